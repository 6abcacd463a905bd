// The service scenes (IAP, Ads, Analytics), the push listeners in Main and the main menu's ad and analytics buttons.
using UnityEngine;
using UnityEngine.UI;
using WelbeVel.Modules.Ads.Config;
using WelbeVel.Modules.Ads.Views;
using WelbeVel.Modules.Analysis.Config;
using WelbeVel.Modules.Analysis.Views;
using WelbeVel.Modules.IAP.Views;
using static Example.Build;
using EventAction = WelbeVel.Modules.Analysis.Config.ActionType;
using StoreAction = WelbeVel.Modules.IAP.Views.ActionType;

namespace Example
{
    public static partial class Scenes
    {
        static partial void IAPViews(GameObject root)
        {
            GameObject store = Fading(root, "IAPStore", 0.3f).gameObject;
            Add<IAPStoreView>(store, "_canvas", store);
            string[] ids = { "gold_small", "gold_medium", "gold_large", "remove_ads" };
            string[] names = { "GoldSmall", "GoldMedium", "GoldLarge", "RemoveAds" };
            for (int i = 0; i < ids.Length; i++)
            {
                GameObject item = Go(store, names[i] + "Item");
                Add<IAPItemView>(item, "_id", ids[i], "_nameLabel", Label(item, names[i] + "Name"),
                    "_descriptionLabel", Label(item, names[i] + "Description"), "_priceLabel", Label(item, names[i] + "Price"),
                    "_button", Button(item, "Buy" + names[i] + "Button", "Buy"));
            }
            Button close = Button(store, "StoreCloseButton", "Close");
            Add<ShowHideStoreView>(close.gameObject, "_action", StoreAction.Hide, "_button", close);
            Add<CurrencyHandlerView>(Go(root, "CurrencyHandler"));
        }

        static partial void AdsViews(GameObject root)
        {
            GameObject system = Go(root, "AdSystem");
            Add<HideBannerAd>(system);
            Add<AdsView>(Go(root, "AdsView"), "_showAdTarget", Add<WelbeVelSystem>(system));
        }

        static partial void AnalyticsViews(GameObject root)
        {
            Add<AnalyticsView>(Go(root, "AnalyticsView"));
        }

        static partial void MainServices(GameObject root)
        {
            Add<NativeGCMListener>(Go(root, "PushListener"));
            Add<NativeNotificationListener>(Go(root, "NotificationListener"));
            GameObject target = Go(root, "MainAnalytics");
            Add<SendAnalyticsEventView>(target);
            Track(Child(root, "StartButton"), target, CategoryType.Game, EventAction.Start);
        }

        static partial void MainMenuServices(GameObject root)
        {
            Button ad = Button(root, "AdButton", "Watch ad");
            Add<ShowAdView>(ad.gameObject, "_showAdButton", ad);
            GameObject target = Go(root, "MenuAnalytics");
            Add<SendAnalyticsEventView>(target);
            Track(ad.gameObject, target, CategoryType.AD, EventAction.Click);
            Track(Child(root, "StoreButton"), target, CategoryType.IAP, EventAction.Show);
            Set(Track(Child(root, "SpaButton"), target, CategoryType.Level, EventAction.Click), "_levelName", "Spa");
        }

        // An AnalyticsEvents on a button, sending to the SendAnalyticsEventView on target.
        static AnalyticsEvents Track(GameObject button, GameObject target, CategoryType category, EventAction action)
        {
            return Add<AnalyticsEvents>(button, "_analyticsTarget", target, "_button", button.GetComponent<Button>(),
                "_category", category, "_actionType", action, "_adType", AdType.User);
        }

        static GameObject Child(GameObject parent, string name)
        {
            for (int i = 0; i < parent.transform.childCount; i++)
            {
                if (parent.transform.GetChild(i).name == name) { return parent.transform.GetChild(i).gameObject; }
            }
            return null;
        }
    }
}

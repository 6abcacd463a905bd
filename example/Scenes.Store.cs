// The boutique (Database scene), its buy notifications (Notifications scene) and the shop inside each mini-game.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using WelbeVel;
using WelbeVel.Modules.Database.Config;
using WelbeVel.Modules.Database.Views;
using WelbeVel.Modules.Notifications.Config;
using WelbeVel.Modules.Notifications.Views;
using static Example.Build;

namespace Example
{
    public static partial class Scenes
    {
        // The item store on a fading canvas: category buttons, the item list, a loading overlay and the close button.
        static partial void DatabaseViews(GameObject root)
        {
            CanvasHandler handler = Fading(root, "Boutique", 0.25f);
            GameObject boutique = handler.gameObject;
            GameObject categories = Go(boutique, "Categories");
            var buttons = new GameObject[MiniGames.Length];
            for (int i = 0; i < buttons.Length; i++)
            {
                buttons[i] = Button(categories, MiniGames[i] + "Category", MiniGames[i]).gameObject;
                Add<ItemCategory>(buttons[i]);
            }
            GameObject list = Go(boutique, "ItemList");
            GameObject loading = Label(boutique, "LoadingOverlay", "Loading...").gameObject;
            loading.SetActive(false);
            GameObject prefab = Host.Prefab("StoreItem");
            StoreItemTile(prefab, null, true);
            Button close = Button(boutique, "CloseBoutiqueButton", "X");
            Add<HideBoutiqueView>(close.gameObject, "_button", close);
            Add<ItemStoreView>(boutique, "_canvasHandler", handler, "_listParent", list.transform, "_buttonsParent", categories.transform,
                "_itemPrefab", prefab, "_loadingOverlay", loading, "_button", buttons);
        }

        static partial void StoreNotifications(GameObject root)
        {
            StoreNotice<BuyItemView>(root, "Buy", NotificationType.BuyItem, true);
            StoreNotice<NotEnoughMoneyView>(root, "NoMoney", NotificationType.NoMoney, false);
            StoreNotice<NotPassedRestrictionLevelView>(root, "Restriction", NotificationType.NotPassedRestrictionLevel, false);
        }

        // Per game: its three items (each shows its image id's sprite), the view that sells them, and a face coloured per option.
        static partial void MiniGameShop(GameObject root, string game)
        {
            GameObject shelf = Go(root, game + "Items");
            var items = new List<GameObject>();
            for (int i = 1; i <= 3; i++)
            {
                GameObject item = Go(shelf, game + "Item" + i);
                StoreItemTile(item, game + "Item" + i, false);
                Add<SpriteView>(item, "_image", item.GetComponent<Image>(), "_imageID", game + "Item" + i);
                items.Add(item);
            }
            Add<BuyableItemsView>(Go(root, game + "Shop"), "_sceneItems", items);
            GameObject face = Go(root, game + "Face");
            Add<ColorCodeView>(face, "_sceneID", "Face", "_image", Add<Image>(face));
        }

        // An item tile that is its own buy button (caption: the cost), with name, level, lock and bought marks.
        static void StoreItemTile(GameObject item, string imageID, bool named)
        {
            Image image = Add<Image>(item);
            Button buy = Add<Button>(item);
            Text cost = Label(item, "CostText");
            Text name = named ? Label(item, "NameText") : null;
            Text level = Label(item, "LevelText");
            Image locked = Add<Image>(Go(item, "LockedImage"));
            locked.sprite = new Sprite("Locked");
            Image bought = Add<Image>(Go(item, "BoughtImage"));
            bought.sprite = new Sprite("Bought");
            bought.enabled = false;
            GameObject use = Go(item, "Use");
            Add<Selectable>(use);
            Add<Interactive>(use);
            Add<ItemBehaviour>(item, "_buyButton", buy, "_itemImage", image, "_restrictionImage", locked, "_restrictionLevelText", level,
                "_costText", cost, "_itemNameText", name, "_selectable", use, "_itemName", imageID, "_boughtImage", bought);
        }

        // A notification on a fading canvas: a window that pops in, with title, question and its buttons.
        static void StoreNotice<T>(GameObject root, string name, NotificationType type, bool ask) where T : BaseNotificationView
        {
            GameObject notice = Fading(root, name + "Notification", 0.25f).gameObject;
            GameObject window = Go(notice, name + "Window");
            Add<ScaleAnimation>(window, "_targetScale", new Vector3(1f, 1f, 1f));
            Add<CollectionAnimations>(notice, "_animationObjects", new[] { window });
            Add<T>(notice, "_notificationType", type, "_notificationObject", window,
                "_titleLabel", Label(window, name + "Title"), "_questionLabel", Label(window, name + "Question"),
                "_yesButton", ask ? Button(window, name + "YesButton", "Y") : null, "_noButton", ask ? Button(window, name + "NoButton", "N") : null,
                "_closeButton", Button(window, name + "CloseButton", "X"), "_canvasHandler", notice, "_collectionAnimationHandler", notice);
        }
    }
}

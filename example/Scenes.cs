// The scenes Unity would load: each builder holds the scene's Root and the views its context mediates.
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using UnityEngine;
using UnityEngine.UI;
using SimpleSpritePacker;
using WelbeVel.Modules.Main.Config;
using WelbeVel.Modules.Main.Views;
using WelbeVel.Modules.MainMenu.Config;
using WelbeVel.Modules.MainMenu.Views;
using WelbeVel.Modules.Database.Config;
using WelbeVel.Modules.Database.Views;
using WelbeVel.Modules.Settings.Config;
using WelbeVel.Modules.Settings.Views;
using WelbeVel.Modules.PersistantData.Config;
using WelbeVel.Modules.PersistantData.Views;
using WelbeVel.Modules.Notifications.Config;
using WelbeVel.Modules.Ads.Config;
using WelbeVel.Modules.Analysis.Config;
using WelbeVel.Modules.IAP.Config;
using WelbeVel.Modules.IAP.Views;
using WelbeVel.Modules.Debugging.Config;
using static Example.Build;

namespace Example
{
    public static partial class Scenes
    {
        public static readonly string[] MiniGames = { "Spa", "Manicure", "Pedicure", "HairSalon", "Makeup", "Dressup" };

        public static void Register()
        {
            Host.RegisterAsset("DatabaseContainer", DatabaseAsset());
            Host.RegisterScene("Main", MainScene);
            Host.RegisterScene("MainMenu", MainMenuScene);
            Host.RegisterScene("Settings", () => Scene("Settings", r => { Add<SettingsRoot>(r); SettingsViews(r); }));
            Host.RegisterScene("PersistantData", () => Scene("PersistantData", r =>
            {
                Add<PersistantDataRoot>(r);
                Add<BaseCurrencyView>(Go(r, "Currency"));
                Add<BaseExperienceView>(Go(r, "Experience"));
            }));
            Host.RegisterScene("Ads", () => Scene("Ads", r => { Add<AdsRoot>(r); AdsViews(r); }));
            Host.RegisterScene("Loading", () => Scene("Loading", r => Add<RemoveAfterSeconds>(r, "seconds", 0.2f)));
            Host.RegisterScene("Analytics", () => Scene("Analytics", r => { Add<AnalyticsRoot>(r); AnalyticsViews(r); }));
            Host.RegisterScene("IAP", () => Scene("IAP", r => { Add<IAPRoot>(r); IAPViews(r); }));
            Host.RegisterScene("Database", () => Scene("Database", r => { Add<DatabaseRoot>(r); DatabaseViews(r); }));
            Host.RegisterScene("Notifications", () => Scene("Notifications", r =>
            {
                Add<NotificationsRoot>(r);
                StoreNotifications(r);
                ProgressNotifications(r);
            }));
            Host.RegisterScene("Debugging", () => Scene("Debugging", r => { Add<DebugRoot>(r); DebugViews(r); }));
            RegisterMiniGames();
        }

        static partial void SettingsViews(GameObject root);
        static partial void AdsViews(GameObject root);
        static partial void AnalyticsViews(GameObject root);
        static partial void IAPViews(GameObject root);
        static partial void DatabaseViews(GameObject root);
        static partial void StoreNotifications(GameObject root);
        static partial void ProgressNotifications(GameObject root);
        static partial void DebugViews(GameObject root);
        static partial void RegisterMiniGames();
        static partial void MainServices(GameObject root);
        static partial void MainMenuResult(GameObject root);
        static partial void MainMenuServices(GameObject root);

        // The DatabaseContainer asset: its prefab, and one atlas of blank sprites per atlas that Database.xml names.
        static DatabaseContainer DatabaseAsset()
        {
            var container = ScriptableObject.CreateInstance<DatabaseContainer>();
            GameObject prefab = Host.Prefab("DatabaseRunner");
            prefab.AddComponent<EmptyMonoBehaviour>();
            var atlases = new Dictionary<string, SPInstance>();
            using (var file = File.OpenRead(Path.Combine(Application.streamingAssetsPath, "Database.xml")))
            {
                var database = (WelbeVel.Data.Entities.Database)new XmlSerializer(typeof(WelbeVel.Data.Entities.Database)).Deserialize(file);
                foreach (var game in database.MiniGames)
                    foreach (var option in game.MiniGameOptions)
                        foreach (var item in option.Items)
                        {
                            if (!atlases.TryGetValue(item.AtlasName, out SPInstance atlas))
                            {
                                atlas = ScriptableObject.CreateInstance<SPInstance>();
                                atlas.name = item.AtlasName;
                                atlases.Add(item.AtlasName, atlas);
                            }
                            var sprite = new Sprite(item.SpriteName);
                            atlas.sprites.Add(new SPSpriteInfo { name = item.SpriteName, source = sprite, targetSprite = sprite });
                        }
            }
            Set(container, "_prefab", prefab);
            Set(container, "Atlassen", new List<SPInstance>(atlases.Values).ToArray());
            return container;
        }

        static void MainScene()
        {
            Scene("Main", r =>
            {
                Add<MainRoot>(r);
                GameObject loading = Go(r, "Loading");
                Image bar = Bar(loading, "LoadingBar");
                Text text = Label(loading, "LoadingText");
                Button start = Button(r, "StartButton", "Start");
                Add<StartGameButtonView>(start.gameObject, "_button", start);
                Add<LoadDatabaseView>(loading, "_loadingBar", bar.gameObject, "_loadingImage", bar,
                    "_loadingText", text, "_startButton", start.gameObject);
                Add<QuitGameView>(Go(r, "Quit"));
                GameObject effects = Go(r, "Effects");
                Add<EffectHandlerView>(effects, "_particleSystem", Add<ParticleSystem>(Go(effects, "Particles")));
                MainServices(r);
            });
        }

        static void MainMenuScene()
        {
            Scene("MainMenu", r =>
            {
                Add<MainMenuRoot>(r);
                GameObject gold = Go(r, "Gold");
                Button store = Button(gold, "GoldStoreButton", "+");
                Add<BaseGoldView>(gold, "_storeButton", store, "_goldText", Label(gold, "GoldText"), "_goldBar", Bar(gold, "GoldBar"));
                GameObject xp = Go(r, "Experience");
                Add<ExperienceImageView>(xp, "_experienceText", Label(xp, "XPText"), "_levelText", Label(xp, "LevelText"), "_experienceBar", Bar(xp, "XPBar"));

                GameObject options = Go(r, "Options");
                CanvasGroup canvas = Add<CanvasGroup>(options);
                canvas.alpha = 0;
                canvas.interactable = canvas.blocksRaycasts = false;
                var optionButtons = new Button[4];
                for (int i = 0; i < 4; i++)
                {
                    optionButtons[i] = Button(options, "Option" + (i + 1), "Option " + (i + 1));
                    Add<ChangeOptionView>(optionButtons[i].gameObject, "_optionType", (OptionType)i, "_button", optionButtons[i]);
                }
                Button close = Button(options, "CloseOptions", "X");
                Type[] views = { typeof(SpaMiniGameButtonView), typeof(ManicureMiniGameButtonView), typeof(PedicureMiniGameButtonView),
                    typeof(HairSalonMiniGameButtonView), typeof(MakeupMiniGameButtonView), typeof(DressupMiniGameButtonView) };
                for (int i = 0; i < views.Length; i++)
                {
                    Button game = Button(r, MiniGames[i] + "Button", MiniGames[i]);
                    Component view = game.gameObject.AddComponent(views[i]);
                    Set(view, "_miniGameType", (MiniGameType)i);
                    Set(view, "_startButton", game);
                    Set(view, "_closeButton", close);
                    Set(view, "_optionButtons", optionButtons);
                    Set(view, "_canvas", canvas);
                    Set(view, "_images", new[] { new Sprite("Option1"), new Sprite("Option2"), new Sprite("Option3"), new Sprite("Option4") });
                    Set(view, "_optionsReady", true);
                }

                Button boutique = Button(r, "BoutiqueButton", "Boutique");
                Add<ShowBoutiqueView>(boutique.gameObject, "_button", boutique);
                Button settings = Button(r, "SettingsButton", "Settings");
                Add<ShowSettingsView>(settings.gameObject, "_button", settings);
                Button storeButton = Button(r, "StoreButton", "Store");
                Add<ShowHideStoreView>(storeButton.gameObject, "_action", WelbeVel.Modules.IAP.Views.ActionType.Show, "_button", storeButton);
                Add<MoreGames>(Button(r, "MoreGamesButton", "More games").gameObject);
                MainMenuResult(r);
                MainMenuServices(r);
            });
        }
    }
}

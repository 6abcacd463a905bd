/*
 * Tests the item store from three sides: the boutique window that lists a mini game's items,
 * buying inside the boutique and inside mini games, and the static StoreHandler. Buying goes
 * through the confirm, no-money and level-restriction windows, and StoreHandler saves purchases
 * and checks unlock level and buying location. Most tests boot the game through TestGame and click
 * named objects, while the last two build small scenes with the Example.Build helpers and drive a
 * view directly. Gold and Experience resolve live services from the PersistantData context each
 * time they are read, so adding gold or experience mid-test shows on the next click.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using WelbeVel.Data.Entities;
using WelbeVel.Modules.Database.Config;
using WelbeVel.Modules.Database.Views.Backup;
using WelbeVel.Modules.Notifications.Config;
using WelbeVel.Modules.PersistantData.Config;
using static Example.Build;

namespace WelbeVel.Tests
{
    public class StoreTests
    {
        static ICurrency Gold { get { return TestGame.ContextOf("PersistantData").injectionBinder.GetInstance<ICurrency>(); } }

        static IExperience Experience { get { return TestGame.ContextOf("PersistantData").injectionBinder.GetInstance<IExperience>(); } }

        /// <summary>
        /// Searches the whole subtree of item for the first component of type T whose object is
        /// named child; First throws when there is none, which fails the test.
        /// </summary>
        static T Part<T>(string item, string child) where T : Component
        {
            return Host.Find(item).GetComponentsInChildren<T>().First(c => c.name == child);
        }

        /// <summary>
        /// A notification counts as shown while an object named &lt;notification&gt;Window exists,
        /// e.g. Shown("Buy") looks for BuyWindow.
        /// </summary>
        static bool Shown(string notification) { return Host.Find(notification + "Window") != null; }

        static string Text(string name) { return Host.Find(name).GetComponent<Text>().text; }

        static void OpenBoutique()
        {
            TestGame.Click("BoutiqueButton");
            Host.Wait(0.5f);
        }

        /// <summary>
        /// Clicks &lt;game&gt;Button and then the option button, and waits one second for the mini
        /// game to come up.
        /// </summary>
        static void StartMiniGame(string game, string option)
        {
            TestGame.Click(game + "Button");
            TestGame.Click(option);
            Host.Wait(1);
        }

        [Fact]
        public void BoutiqueShowsFirstGameByLevelAfterLoadingAndSwitchesCategoryAndCloses()
        {
            TestGame.Boot();
            TestGame.ToMainMenu();
            // The loading overlay appears on the click with an empty item list and is gone after
            // half a second, when the boutique is fully shown.
            Assert.Null(Host.Find("LoadingOverlay"));
            TestGame.Click("BoutiqueButton");
            Assert.NotNull(Host.Find("LoadingOverlay"));
            Assert.Equal(0, Host.Find("ItemList").transform.childCount);
            Host.Wait(0.5f);
            Assert.Null(Host.Find("LoadingOverlay"));
            Assert.Equal(1f, Host.Find("Boutique").GetComponent<CanvasGroup>().alpha);
            foreach (string game in new[] { "Spa", "Manicure", "Pedicure", "HairSalon", "Makeup", "Dressup" })
            {
                Assert.NotNull(Host.Find("Button - MiniGame " + game));
            }

            // Spa is checked as first shown, then Manicure after a category click. The expected
            // tiles are all items of all options of that game, ordered by restriction level.
            // OrderBy is stable, so items of equal level keep their option order. Each tile must
            // carry its item's name, id, sprite, cost and level, be locked only above level 0, and
            // not be bought on a fresh save.
            var games = TestGame.ContextOf("Database").injectionBinder.GetInstance<IMiniGameRepository>();
            foreach (string game in new[] { "Spa", "Manicure" })
            {
                if (game != "Spa")
                {
                    TestGame.Click("Button - MiniGame " + game);
                    Host.Wait(0.5f);
                }
                Item[] expected = games.Get(game).MiniGameOptions.SelectMany(o => o.Items).OrderBy(i => i.RestrictionLevel).ToArray();
                Transform list = Host.Find("ItemList").transform;
                Assert.Equal(expected.Length, list.childCount);
                for (int i = 0; i < expected.Length; i++)
                {
                    GameObject tile = list.GetChild(i).gameObject;
                    Item item = expected[i];
                    Assert.Equal("Item - " + item.DisplayName, tile.name);
                    Assert.Equal(item.UniqueID, tile.GetComponent<ItemBehaviour>().GetItemID());
                    Assert.Equal(item.SpriteName, tile.GetComponent<Image>().sprite.name);
                    Assert.Equal(item.Cost.ToString(), Part<Text>(tile.name, "CostText").text);
                    Assert.Equal(item.RestrictionLevel.ToString(), Part<Text>(tile.name, "LevelText").text);
                    Assert.Equal(item.RestrictionLevel > 0, Part<Image>(tile.name, "LockedImage").enabled);
                    Assert.False(Part<Image>(tile.name, "BoughtImage").enabled);
                }
            }

            // Closing hides the boutique and empties its list, and reopening builds the tiles
            // again.
            TestGame.Click("CloseBoutiqueButton");
            Host.Wait(0.5f);
            Assert.Equal(0f, Host.Find("Boutique").GetComponent<CanvasGroup>().alpha);
            Assert.Equal(0, Host.Find("ItemList").transform.childCount);
            OpenBoutique();
            Assert.NotNull(Host.Find("Item - Face Mask 1"));
        }

        [Fact]
        public void BuyingInBoutiqueAsksThenChargesSavesAndMarksOnlyOnYes()
        {
            string save = TestGame.Boot();
            TestGame.ToMainMenu();
            Gold.AddAmount(100);
            OpenBoutique();

            // With 100 gold, the 25-gold item opens the Buy window. No and Close each dismiss it
            // without charging or marking the item. The loop clicks the item again after each
            // answer, so the next answer, and finally Yes, has a window to act on.
            TestGame.Click("Item - Face Mask 1");
            Assert.True(Shown("Buy"));
            Assert.Equal("Buy Item", Text("BuyTitle"));
            Assert.Equal("Do you want to buy this Face Mask 1 for 25 Gold", Text("BuyQuestion"));
            foreach (string answer in new[] { "BuyNoButton", "BuyCloseButton" })
            {
                TestGame.Click(answer);
                Assert.False(Shown("Buy"));
                Assert.Equal(100, Gold.Amount);
                Assert.False(Host.Find("Item - Face Mask 1").GetComponent<ItemBehaviour>().IsBought);
                TestGame.Click("Item - Face Mask 1");
            }
            // Only Yes reports once through ReportItemBoughtSignal with true, takes 25 of the 100
            // gold to leave 75, marks and shows the tile as bought, and makes it unclickable.
            var reports = new List<bool>();
            TestGame.ContextOf("Main").injectionBinder.GetInstance<ReportItemBoughtSignal>().AddListener(reports.Add);
            TestGame.Click("BuyYesButton");
            Assert.Equal(new[] { true }, reports);
            Assert.False(Shown("Buy"));
            Assert.Equal(75, Gold.Amount);
            Assert.True(Host.Find("Item - Face Mask 1").GetComponent<ItemBehaviour>().IsBought);
            Assert.True(Part<Image>("Item - Face Mask 1", "BoughtImage").enabled);
            Assert.False(Host.Click(Host.Find("Item - Face Mask 1")));

            // Rebooting on the same save folder shows the purchase was stored per item: Face Mask
            // 1 is still bought, Face Mask 2 is not.
            TestGame.Boot(save);
            TestGame.ToMainMenu();
            OpenBoutique();
            Assert.True(Host.Find("Item - Face Mask 1").GetComponent<ItemBehaviour>().IsBought);
            Assert.False(Host.Find("Item - Face Mask 2").GetComponent<ItemBehaviour>().IsBought);
        }

        [Fact]
        public void TooLittleGoldOrTooLowLevelRefusesWithItsNotification()
        {
            TestGame.Boot();
            TestGame.ToMainMenu();
            // 24 gold is one short of Face Mask 1's cost of 25, so the NoMoney window opens
            // instead of Buy.
            Gold.AddAmount(24);
            OpenBoutique();

            TestGame.Click("Item - Face Mask 1");
            Assert.True(Shown("NoMoney"));
            Assert.False(Shown("Buy"));
            Assert.Equal("Not Enough Money", Text("NoMoneyTitle"));
            Assert.Equal("You don't have enough money to buy this item.", Text("NoMoneyQuestion"));
            TestGame.Click("NoMoneyCloseButton");
            Assert.False(Shown("NoMoney"));

            // With 124 gold, money is no longer the limit, so Towel 3 is refused only because it
            // needs level 3, and closing the window charges nothing.
            Gold.AddAmount(100);
            TestGame.Click("Item - Towel 3");
            Assert.True(Shown("Restriction"));
            Assert.False(Shown("Buy"));
            Assert.Equal("Keep playing to go up level!", Text("RestrictionTitle"));
            Assert.Equal("Sorry, you have to be in level 3 to get this item", Text("RestrictionQuestion"));
            TestGame.Click("RestrictionCloseButton");
            Assert.Equal(124, Gold.Amount);
            Assert.False(Host.Find("Item - Towel 3").GetComponent<ItemBehaviour>().IsBought);

            // The level check is inclusive: at level 1 the level-1 items unlock, in the list and for buying.
            Experience.Add(101);
            Assert.Equal(1, Experience.Level);
            // Reopening the boutique rebuilds the tiles, so the lock images reflect the new level.
            TestGame.Click("CloseBoutiqueButton");
            OpenBoutique();
            Assert.False(Part<Image>("Item - Cucumber Slices 1", "LockedImage").enabled);
            TestGame.Click("Item - Cucumber Slices 1");
            Assert.True(Shown("Buy"));
        }

        [Fact]
        public void BuyingInMiniGameMatchesChosenOptionByImageIdAndChargesOnce()
        {
            TestGame.Boot();
            TestGame.ToMainMenu();
            Gold.AddAmount(100);
            // Option2's first Spa item is Face Mask 2 at 30 gold with id Spa_Option2_1, so the
            // slots follow the chosen option.
            StartMiniGame("Spa", "Option2");
            Assert.Equal("30", Part<Text>("SpaItem1", "CostText").text);
            Assert.Equal("Spa_Option2_1", Host.Find("SpaItem1").GetComponent<ItemBehaviour>().GetItemID());

            // No keeps 100 gold. Yes charges 30 once, leaving 70, and StoreHandler.Load then finds
            // the item saved as bought.
            TestGame.Click("SpaItem1");
            Assert.Equal("Do you want to buy this Face Mask 2 for 30 Gold", Text("BuyQuestion"));
            TestGame.Click("BuyNoButton");
            Assert.Equal(100, Gold.Amount);
            TestGame.Click("SpaItem1");
            TestGame.Click("BuyYesButton");
            Assert.Equal(70, Gold.Amount);
            Assert.True(Host.Find("SpaItem1").GetComponent<ItemBehaviour>().IsBought);
            Item bought = TestGame.ContextOf("Database").injectionBinder.GetInstance<IItemRepository>().Get("Spa_Option2_1");
            Assert.True(StoreHandler.Load(bought));

            // SpaItem2 needs level 1. After 60 more gold is taken, leaving 10, SpaItem3 still
            // shows Restriction, so level is checked before money. With 300 experience added and
            // the game restarted, SpaItem1 is still bought and SpaItem3 fails only on money.
            TestGame.Click("SpaItem2");
            Assert.Equal("Sorry, you have to be in level 1 to get this item", Text("RestrictionQuestion"));
            TestGame.Click("RestrictionCloseButton");
            Gold.SubtractAmount(60);
            TestGame.Click("SpaItem3");
            Assert.True(Shown("Restriction"));
            Experience.Add(300);
            TestGame.Click("RestrictionCloseButton");
            TestGame.Click("SpaCloseButton");
            Host.Wait(1);
            StartMiniGame("Spa", "Option2");
            Assert.True(Host.Find("SpaItem1").GetComponent<ItemBehaviour>().IsBought);
            TestGame.Click("SpaItem3");
            Assert.True(Shown("NoMoney"));
        }

        [Fact]
        public void MiniGameSpritesAndFaceColourFollowChosenOption()
        {
            TestGame.Boot();
            TestGame.ToMainMenu();
            StartMiniGame("Makeup", "Option3");
            Assert.Equal("Makeup_Option3_1", Host.Find("MakeupItem1").GetComponent<Image>().sprite.name);
            Assert.Equal("Makeup_Option3_3", Host.Find("MakeupItem3").GetComponent<Image>().sprite.name);
            // Option3 also tints the face: TryParseHexString turns C68642 into the expected Color,
            // and Look reports the same hex.
            Color face = Host.Find("MakeupFace").GetComponent<Image>().color;
            Color.TryParseHexString("C68642", out Color expected);
            Assert.Equal(expected, face);
            Assert.Contains("MakeupFace: colour C68642", Example.Game.Look());
        }

        [Fact]
        public void StoreHandlerUnlocksInclusivelySavesPerItemTextAndChecksLastBuyingLocation()
        {
            // An item needing level 2 is locked at 1 and unlocked at 2, so the check is inclusive;
            // a negative level or a null item throws.
            var item = new Item { UniqueID = "T1", DisplayName = "Tiara", Cost = 10, RestrictionLevel = 2, ImageID = "I", AtlasName = "A", SpriteName = "S" };
            Assert.False(StoreHandler.CheckIfUnlocked(item, 1));
            Assert.True(StoreHandler.CheckIfUnlocked(item, 2));
            Assert.Throws<ArgumentOutOfRangeException>(() => StoreHandler.CheckIfUnlocked(item, -1));
            Assert.Throws<ArgumentNullException>(() => StoreHandler.CheckIfUnlocked(null, 1));
            Assert.Throws<ArgumentNullException>(() => StoreHandler.Load(null));

            // Load runs after a boot. Save(item, true) makes Load true, but raising Cost to 11
            // makes it false again, so the stored entry depends on the item's fields, cost among
            // them. Save(item, false) clears the entry.
            TestGame.Boot();
            Assert.False(StoreHandler.Load(item));
            StoreHandler.Save(item, true);
            Assert.True(StoreHandler.Load(item));
            item.Cost = 11;
            Assert.False(StoreHandler.Load(item));
            item.Cost = 10;
            StoreHandler.Save(item, false);
            Assert.False(StoreHandler.Load(item));

            // CheckCorrectBuyingLocation compares against the location set last, so its answer
            // changes with each SetBuyingLocation call.
            StoreHandler.SetBuyingLocation(BuyingLocation.MiniGame);
            Assert.True(StoreHandler.CheckCorrectBuyingLocation(BuyingLocation.MiniGame));
            Assert.False(StoreHandler.CheckCorrectBuyingLocation(BuyingLocation.Store));
            StoreHandler.SetBuyingLocation(BuyingLocation.Store);
            Assert.True(StoreHandler.CheckCorrectBuyingLocation(BuyingLocation.Store));
        }

        // An item tile as a list holds it: buy button, cost and level texts.
        static GameObject ItemTile(GameObject tile)
        {
            Button buy = Button(tile, "BuyButton", "Buy");
            Add<Interactive>(buy.gameObject);
            Add<ItemBehaviour>(tile, "_buyButton", buy, "_selectable", buy.gameObject,
                "_costText", Label(tile, "CostText"), "_restrictionLevelText", Label(tile, "LevelText"));
            return tile;
        }

        [Fact]
        public void AnItemMarkedBoughtStaysBoughtAndSelectableWhenShownAgain()
        {
            // Reset starts from an empty host and builds a one-tile Shop scene. Deactivating and
            // reactivating the tile must not undo the bought state or make its buy button
            // non-interactive.
            Host.Reset();
            Scene("Shop", r => ItemTile(Go(r, "Tile")));
            var item = Host.Find("Tile").GetComponent<ItemBehaviour>();
            item.SetCost(25);
            item.SetItemBought();
            item.gameObject.SetActive(false);
            item.gameObject.SetActive(true);
            Assert.True(item.IsBought && Host.Find("BuyButton").GetComponent<Interactive>().IsInteractive);
        }

        [Fact]
        public void BackupItemListBuildsATileUnderTheListForEachItem()
        {
            // Boot comes first and Reset then clears the scenes. The view's dependencies are
            // passed through its internal setters before Init builds one tile per item under List,
            // in list order, with each tile named after its item id.
            TestGame.Boot();
            Host.Reset();
            GameObject prefab = ItemTile(Host.Prefab("Tile"));
            var items = new List<Item> { new Item { UniqueID = "A", Cost = 25 }, new Item { UniqueID = "B", Cost = 30, RestrictionLevel = 1 } };
            ItemView view = null;
            Scene("Shop", r => view = Add<ItemView>(r, "_listParent", Go(r, "List").transform, "_itemPrefab", prefab));
            TestGame.Invoke(view, "SetItemRepository", new ItemRepository(new ItemContext(items, new EntitiesFactory())));
            TestGame.Invoke(view, "SetCurrency", new Currency("Gold", 0, 500, false));
            TestGame.Invoke(view, "SetExperience", new Experience("XP", new[] { 100 }));
            TestGame.Invoke(view, "Init");
            Transform list = Host.Find("List").transform;
            Assert.Equal(new[] { "Item - A", "Item - B" }, Enumerable.Range(0, list.childCount).Select(i => list.GetChild(i).name));
            Assert.Equal("30", Part<Text>("Item - B", "CostText").text);
        }
    }
}

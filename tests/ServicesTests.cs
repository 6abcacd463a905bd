/*
 * Drives the booted game through its store, ad, analytics, push-notification and more-games paths,
 * then checks the visible state and the console output each path writes. Most tests boot a fresh
 * save through TestGame, go to the main menu and click named objects. They then read the store's
 * alpha, the Game.Look text dump, or services taken from the PersistantData context's injection
 * binder. Log captures console output around an action, so asserts can look for the lines the game
 * prints in place of real ads, purchases or opened URLs. Buy sets the billing store's paid flag
 * for a single click.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;
using Example;
using WelbeVel.Modules.Common;
using WelbeVel.Modules.PersistantData.Config;

namespace WelbeVel.Tests
{
    public class ServicesTests
    {
        /// <summary>
        /// Swaps Console.Out for a StringWriter while act runs and returns what was written. The
        /// finally puts the previous writer back even when act throws, so a failing assert inside a
        /// capture does not silence the output of later tests. Anything written before or after act
        /// is not included.
        /// </summary>
        static string Log(Action act)
        {
            var writer = new StringWriter();
            TextWriter old = Console.Out;
            Console.SetOut(writer);
            try { act(); }
            finally { Console.SetOut(old); }
            return writer.ToString();
        }

        /// <summary>
        /// The store's canvas group alpha is how these tests tell the store is open (1) or closed
        /// (0).
        /// </summary>
        static float StoreAlpha()
        {
            return Host.Find("IAPStore").GetComponent<CanvasGroup>().alpha;
        }

        /// <summary>
        /// Resolves T from the PersistantData scene's context, so it only works once that module's
        /// scene is loaded; the tests read gold and experience this way.
        /// </summary>
        static T Service<T>()
        {
            return TestGame.ContextOf("PersistantData").injectionBinder.GetInstance<T>();
        }

        /// <summary>
        /// Sets TestPaid so the click on Buy&lt;product&gt;Button counts as paid or unpaid, and
        /// returns the log of that click. For example, Buy("GoldSmall", false) clicks
        /// BuyGoldSmallButton. The finally resets TestPaid to false, so a paid purchase cannot
        /// carry over into a later test.
        /// </summary>
        static string Buy(string product, bool paid)
        {
            BillingStore.Store.TestPaid = paid;
            try { return Log(() => TestGame.Click("Buy" + product + "Button")); }
            finally { BillingStore.Store.TestPaid = false; }
        }

        [Fact]
        public void StoreButtonsOpenAndCloseTheStoreWhoseItemsShowTheBillingProductsAndUnpaidBuysAddNothing()
        {
            TestGame.Boot();
            TestGame.ToMainMenu();
            // The store starts hidden in the main menu, and clicking StoreButton and waiting one
            // second brings it to alpha 1.
            Assert.Equal(0, StoreAlpha());
            TestGame.Click("StoreButton");
            Host.Wait(1);
            Assert.Equal(1, StoreAlpha());
            string look = Game.Look();
            Assert.Contains("GoldMediumName: \"Medium gold pack\"", look);
            Assert.Contains("GoldMediumDescription: \"A medium pack of gold.\"", look);
            Assert.Contains("RemoveAdsPrice: \"$1.99\"", look);

            // An unpaid purchase must only log that gold_small was not paid, leaving gold and
            // experience at their starting zero.
            Assert.Contains("Purchase of gold_small was not paid.", Buy("GoldSmall", false));
            Assert.Equal(0, Service<ICurrency>().Amount);
            Assert.Equal(0, Service<IExperience>().EXP);

            TestGame.Click("StoreCloseButton");
            Host.Wait(1);
            Assert.Equal(0, StoreAlpha());
            // Once the store is closed, Look no longer lists store item names; GoldStoreButton is
            // a second way to open the same store.
            Assert.DoesNotContain("GoldSmallName", Game.Look());
            TestGame.Click("GoldStoreButton");
            Host.Wait(1);
            Assert.Equal(1, StoreAlpha());
        }

        [Fact]
        public void PaidGoldPackAddsGoldAndXpAndRemoveAdsSetsAdRemovalAndHidesTheBanner()
        {
            TestGame.Boot();
            TestGame.ToMainMenu();
            TestGame.Click("StoreButton");
            // From zero, a paid medium gold pack is expected to give exactly 2000 gold and 150
            // experience and to update the main menu gold text.
            Buy("GoldMedium", true);
            Assert.Equal(2000, Service<ICurrency>().Amount);
            Assert.Equal(150, Service<IExperience>().EXP);
            Assert.Contains("GoldText: \"2000\"", Game.Look());

            Assert.False(WelbeVelSystem.IsAdRemovalBought);
            // Buying ad removal sets IsAdRemovalBought and logs the banner being hidden, while
            // gold and experience stay at 2000 and 150.
            Assert.Contains("AdsHandler: the banner ad would be hidden now.", Buy("RemoveAds", true));
            Assert.True(WelbeVelSystem.IsAdRemovalBought);
            Assert.Equal(2000, Service<ICurrency>().Amount);
            Assert.Equal(150, Service<IExperience>().EXP);
        }

        [Fact]
        public void AdButtonAndEndingAMiniGameShowAnAdAfterLoadingTheLoadingScene()
        {
            // Reaching the main menu already logs the banner being hidden. A user ad request first
            // brings up the Loading scene with no interstitial logged, and the interstitial line
            // appears only after a further 0.3 seconds.
            Assert.Contains("AdsHandler: the banner ad would be hidden now.", Log(() => { TestGame.Boot(); TestGame.ToMainMenu(); }));
            string log = Log(() => TestGame.Click("AdButton"));
            Assert.Contains("On Show Ad Requested of type : User", log);
            Assert.DoesNotContain("interstitial", log);
            Assert.Contains(Host.Roots, r => r.name == "Loading");
            Assert.Contains("AdsHandler: an interstitial ad would be loaded and shown now.", Log(() => Host.Wait(0.3f)));

            // Ending a Spa mini game requests an Automatic ad, which also logs an interstitial
            // within half a second.
            TestGame.Click("SpaButton");
            TestGame.Click("Option1");
            Host.Wait(1);
            log = Log(() => { TestGame.Click("SpaEndButton"); Host.Wait(0.5f); });
            Assert.Contains("On Show Ad Requested of type : Automatic", log);
            Assert.Contains("AdsHandler: an interstitial ad would be loaded and shown now.", log);
        }

        [Fact]
        public void AnalyticsButtonsSendCategoryActionAndLabelToTheAnalyticsLog()
        {
            TestGame.Boot();
            // Waiting six seconds lets StartButton appear. Each click logs one event as category /
            // action / label / value, with an empty label and -1 where the button sends none.
            Host.Wait(6);
            Assert.Contains("GoogleAnalyticsV4 event: Game / Start /  / -1", Log(() => TestGame.Click("StartButton")));
            Host.Wait(0.5f);
            Assert.Contains("GoogleAnalyticsV4 event: AD / Click / User / -1", Log(() => TestGame.Click("AdButton")));
            Assert.Contains("GoogleAnalyticsV4 event: Level / Click / Spa / -1", Log(() => TestGame.Click("SpaButton")));
            Assert.Contains("GoogleAnalyticsV4 event: IAP / Show /  / -1", Log(() => TestGame.Click("StoreButton")));
        }

        [Fact]
        public void PushRegistrationReachesTheServerAndNotificationTapsOpenStorePageOrLink()
        {
            // Binding to port 0 makes the OS choose a free loopback port, which is read and
            // released so that HttpListener can serve HTTP on it.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            var server = new HttpListener();
            server.Prefixes.Add("http://127.0.0.1:" + port + "/");
            server.Start();
            // Points the push link at the local server for this boot; the finally clears it and
            // stops the server so later boots do not try to reach it.
            Environment.SetEnvironmentVariable("WELBEVEL_PUSH_LINK", "http://127.0.0.1:" + port);
            try
            {
                Task<HttpListenerContext> request = server.GetContextAsync();
                string log = Log(() => { TestGame.Boot(); Host.Step(); });
                // Takes the registration id from the "registrationId -> <id>" log line; an empty
                // match means no id was logged.
                string code = Regex.Match(log, "registrationId -> (\\S+)").Groups[1].Value;
                Assert.NotEqual("", code);
                // Waits up to ten seconds for the request, then checks its path and that the query
                // carries the logged id, the bundle id and this device's identifier. Closing the
                // response lets the game's request complete.
                Assert.True(request.Wait(10000));
                HttpListenerRequest sent = request.Result.Request;
                Assert.Equal("/androidpush.php", sent.Url.AbsolutePath);
                Assert.Equal(code, sent.QueryString["savedevicecode"]);
                Assert.Equal(vg_interstitial.GBundleId, sent.QueryString["bid"]);
                Assert.Equal(SystemInfo.deviceUniqueIdentifier, sent.QueryString["deviceid"]);
                request.Result.Response.Close();
            }
            finally
            {
                Environment.SetEnvironmentVariable("WELBEVEL_PUSH_LINK", null);
                server.Stop();
            }

            // For notification taps, opengame turns a package id into a market details URL,
            // openurl opens its URL unchanged, and an unknown action opens nothing.
            string taps = Log(() =>
            {
                Game.Run("notify opengame local.game");
                Game.Run("notify openurl http://127.0.0.1/news");
                Game.Run("notify other http://127.0.0.1/none");
            });
            Assert.Contains("OpenURL: market://details?id=local.game", taps);
            Assert.Contains("OpenURL: http://127.0.0.1/news", taps);
            Assert.DoesNotContain("/none", taps);
        }

        [Fact]
        public void MoreGamesButtonOpensTheMoreGamesAddress()
        {
            TestGame.Boot();
            TestGame.ToMainMenu();
            Assert.Contains("OpenURL: " + Global.MoreGameUrl, Log(() => TestGame.Click("MoreGamesButton")));
        }

        [Fact]
        public void BoughtAdRemovalOutlastsARestartAndStopsEveryAd()
        {
            // Boot returns the save folder, so booting again with it restarts on the same saved
            // data. After the restart both kinds of ad request are still logged, but no
            // interstitial follows either of them.
            string save = TestGame.Boot();
            TestGame.ToMainMenu();
            TestGame.Click("StoreButton");
            Buy("RemoveAds", true);
            TestGame.Boot(save);
            TestGame.ToMainMenu();
            string log = Log(() =>
            {
                TestGame.Click("AdButton");
                Host.Wait(0.5f);
                TestGame.Click("SpaButton");
                TestGame.Click("Option1");
                Host.Wait(1);
                TestGame.Click("SpaEndButton");
                Host.Wait(0.5f);
            });
            Assert.Contains("On Show Ad Requested of type : User", log);
            Assert.Contains("On Show Ad Requested of type : Automatic", log);
            Assert.DoesNotContain("interstitial", log);
        }
    }
}

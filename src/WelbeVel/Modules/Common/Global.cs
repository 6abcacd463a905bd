/*
 * Holds static game-wide settings: module switches, currency bounds, experience thresholds,
 * purchasable currency packs, a star maximum and per-mini-game reward caps. Every value is a
 * mutable static field, so any code can change it at runtime. Packs are built once during static
 * initialization by a helper that fills each field through setters.
 */
using WelbeVel.Modules.IAP.Config;
using WelbeVel.Modules.MiniGames.Config;

namespace WelbeVel.Modules.Common
{
    public static class Global
    {
        public static bool DEBUGGING = true;

        public static bool SettingsModuleEnabled = true;
        public static bool PersistentModuleEnabled = true;
        public static bool AdsModuleEnabled = true;
        public static bool AnalyticsModuleEnabled = true;
        public static bool IAPModuleEnabled = true;
        public static bool DatabaseModuleEnabled = true;
        public static bool NotificationModuleEnabled = true;

        public static string CurrencyName = "Gold";
        public static int CurrencyMin = 0;
        public static int CurrencyMax = 99999;

        public static string ExperienceName = "XP";
        /// <summary>
        /// Twelve ascending thresholds, from 100 up to 4500; nothing in this class reads them.
        /// </summary>
        public static int[] ExperienceArray = { 100, 250, 450, 700, 1000, 1350, 1750, 2200, 2700, 3250, 3850, 4500 };

        /// <summary>
        /// Each pack lists its ID, currency amount, experience amount and remove-ads flag, in that
        /// order. The last pack gives no currency or experience and only sets the remove-ads flag.
        /// </summary>
        public static CurrencyPack[] CurrencyPacks =
        {
            CreatePack("gold_small", 500, 50, false),
            CreatePack("gold_medium", 2000, 150, false),
            CreatePack("gold_large", 5000, 400, false),
            CreatePack("remove_ads", 0, 0, true)
        };

        public static float MaxStars = 3f;

        public static string MoreGameUrl = "http://127.0.0.1:8765/moregames";

        /// <summary>
        /// Spa, Manicure and Pedicure share caps of 100 XP and 150 gold; HairSalon and Makeup get
        /// 150 and 200; Dressup gets 200 and 250. Any other value falls back to 100 and 100. Each
        /// call returns a new object.
        /// </summary>
        public static MiniGameData ReturnDataWithName(MiniGameName name)
        {
            switch (name)
            {
                case MiniGameName.Spa:
                    return new MiniGameData(100, 150);
                case MiniGameName.Manicure:
                    return new MiniGameData(100, 150);
                case MiniGameName.Pedicure:
                    return new MiniGameData(100, 150);
                case MiniGameName.HairSalon:
                    return new MiniGameData(150, 200);
                case MiniGameName.Makeup:
                    return new MiniGameData(150, 200);
                case MiniGameName.Dressup:
                    return new MiniGameData(200, 250);
                default:
                    return new MiniGameData(100, 100);
            }
        }

        private static CurrencyPack CreatePack(string packID, int amount, int exp, bool isRemoveAd)
        {
            CurrencyPack pack = new CurrencyPack();
            pack.SetPackID(packID);
            pack.SetAmount(amount);
            pack.SetEXPAmount(exp);
            pack.SetRemoveAd(isRemoveAd);
            return pack;
        }
    }
}

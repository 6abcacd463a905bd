// Stand-in for the ads/push plug-in's vg_interstitial settings. The server link comes from WELBEVEL_PUSH_LINK.
using System;

public static class vg_interstitial
{
    public static string GAndroidPushNotId = "000000000000";

    public static string GBundleId = "local.game";

    public static string houseadslink
    {
        get { return Environment.GetEnvironmentVariable("WELBEVEL_PUSH_LINK") ?? "http://127.0.0.1:8765"; }
    }
}

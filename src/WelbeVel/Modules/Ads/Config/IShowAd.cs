/*
 * Contract for anything that can display an ad on request.
 */
namespace WelbeVel.Modules.Ads.Config
{
    public interface IShowAd
    {
        void ShowAd();
    }
}

/*
 * Distinguishes ads the user asks for from ads shown automatically.
 */
namespace WelbeVel.Modules.Ads.Config
{
    public enum AdType
    {
        User,
        Automatic
    }
}

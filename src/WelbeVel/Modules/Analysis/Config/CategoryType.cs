/*
 * Categories an analytics event can belong to; the analytics mediator sends each one by its name.
 */
namespace WelbeVel.Modules.Analysis.Config
{
    public enum CategoryType
    {
        Unknown,
        Game,
        Level,
        AD,
        IAP
    }
}

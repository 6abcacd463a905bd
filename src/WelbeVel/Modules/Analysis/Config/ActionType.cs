/*
 * Kinds of action reported to analysis: click, show, start, end and buy.
 */
namespace WelbeVel.Modules.Analysis.Config
{
    public enum ActionType
    {
        Click,
        Show,
        Start,
        End,
        Buy
    }
}

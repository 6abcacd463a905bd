/*
 * Button kinds that a disable-button signal matches against a button view's configured type.
 */
namespace WelbeVel.Modules.Common.Config
{
    public enum ButtonTypes
    {
        None,
        SwitchStatePrev,
        SwitchStateNext
    }
}

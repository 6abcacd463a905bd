/*
 * The two trigger phases, start and stop, that are passed to an action.
 */
namespace WelbeVel.Modules.Objectives.Config
{
    public enum TriggerState
    {
        Start,
        Stop
    }
}

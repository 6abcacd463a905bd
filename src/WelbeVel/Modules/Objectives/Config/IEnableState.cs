/*
 * Something whose enabled flag can be read and set.
 */
namespace WelbeVel.Modules.Objectives.Config
{
    public interface IEnableState
    {
        bool IsEnabled { get; }

        void SetEnabledState(bool state);
    }
}

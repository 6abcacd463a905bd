/*
 * Contract for an object whose interactivity can be queried and set.
 */
namespace WelbeVel
{
    public interface IInteractive
    {
        bool IsInteractive { get; }

        void SetInteractive(bool state);
    }
}

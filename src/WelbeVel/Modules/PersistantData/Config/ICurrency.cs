/*
 * Contract for a named currency with a minimum and maximum, a change event carrying an int, an
 * unlimited mode, and set, add and subtract operations.
 */
namespace WelbeVel.Modules.PersistantData.Config
{
    public interface ICurrency
    {
        event System.Action<int> OnCurrencyChanged;

        string Name { get; }
        int Amount { get; }
        int MinAmount { get; }
        int MaxAmount { get; }

        void SetCurrentAmount(int amount);
        void SetUnlitimedMode(bool unlimitedMode);
        void AddAmount(int amount);
        void SubtractAmount(int amount);
    }
}

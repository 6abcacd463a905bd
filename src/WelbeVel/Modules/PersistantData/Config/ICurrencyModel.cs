/*
 * Contract for a stored amount that can be set and that announces its changes.
 */
namespace WelbeVel.Modules.PersistantData.Config
{
    public interface ICurrencyModel
    {
        event System.Action<int> OnCurrentAmountChanged;

        int CurrentAmount { get; }

        void SetCurrentAmount(int amount);
    }
}

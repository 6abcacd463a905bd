/*
 * Contract for a store: load items, look one up by ID, start a purchase.
 */
namespace WelbeVel.Billing
{
	public interface IIAPWrapper
	{
		void Instantiate();

		IIAPItem GetIAPItemById(string id);

		void InitiatePurchase(string id);
	}
}

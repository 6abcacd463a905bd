/*
 * Read-only description of a purchasable item, with its price already localized.
 */
namespace WelbeVel.Billing
{
	public interface IIAPItem
	{
		string ID { get; }

		string Name { get; }

		string Description { get; }

		string LocalizedPrice { get; }
	}
}

/*
 * Event payload holding the bought item, which is set once at construction.
 */
namespace WelbeVel.Billing
{
	public class PurchaseCompleteEvent
	{
		private IIAPItem _iapItem;

		public PurchaseCompleteEvent(IIAPItem iapItem)
		{
			_iapItem = iapItem;
		}

		public IIAPItem IAPItem
		{
			get
			{
				return _iapItem;
			}
		}
	}
}

/*
 * Listener that the wrapper calls directly. PurchaseCompleted wraps the item in a
 * PurchaseCompleteEvent and raises OnPurchaseComplete, and does nothing when no handler is
 * attached.
 */
using System;

namespace WelbeVel.Billing
{
	public class UnibillerEventListener : IIAPEventListener
	{
		#region Events

		public event Action<PurchaseCompleteEvent> OnPurchaseComplete;

		#endregion

		#region Methods

		internal void PurchaseCompleted(IIAPItem iapItem)
		{
			if(OnPurchaseComplete != null)
			{
				OnPurchaseComplete(new PurchaseCompleteEvent(iapItem));
			}
		}

		#endregion
	}
}

/*
 * Source of purchase events, each carrying the bought item.
 */
using System;

namespace WelbeVel.Billing
{
	public interface IIAPEventListener
	{
		event Action<PurchaseCompleteEvent> OnPurchaseComplete;
	}
}

/*
 * Adapts the BillingStore Store to IIAPWrapper. Instantiate copies each store product into an
 * ID-keyed cache of IAPItem; a later product with the same ID replaces an earlier one. Lookups
 * read that cache and give null for an unknown ID or before Instantiate. After Store.Purchase
 * succeeds, the listener is told only if it is a UnibillerEventListener. A failed purchase is
 * logged only in debug mode.
 */
using System.Collections.Generic;
using BillingStore;
using UnityEngine;
using WelbeVel.Modules.IAP.Config;

namespace WelbeVel.Billing
{
	public class UnibillerWrapper : IIAPWrapper
	{
		#region MyVariables

		private IIAPEventListener _eventListener;

		private bool _debug;

		private Dictionary<string, IIAPItem> _items = new Dictionary<string, IIAPItem>();

		#endregion

		#region Constructors

		public UnibillerWrapper(IIAPEventListener eventListener, bool debug)
		{
			_eventListener = eventListener;
			_debug = debug;
		}

		#endregion

		#region IIAPWrapper implementation

		public void Instantiate()
		{
			foreach(Product product in Store.Products)
			{
				_items[product.Id] = new IAPItem(product.Id, product.Name, product.Description, product.LocalizedPrice);
			}
		}

		public IIAPItem GetIAPItemById(string id)
		{
			IIAPItem item;
			_items.TryGetValue(id, out item);
			return item;
		}

		public void InitiatePurchase(string id)
		{
			if(Store.Purchase(id))
			{
				(_eventListener as UnibillerEventListener)?.PurchaseCompleted(GetIAPItemById(id));
			}
			else if(_debug)
			{
				Debug.Log("Purchase of " + id + " was not paid.");
			}
		}

		#endregion
	}
}

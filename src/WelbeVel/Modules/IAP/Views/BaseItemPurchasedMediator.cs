/*
 * Mediator that links the injected IAP event listener's purchase-complete event to a
 * BaseItemPurchasedView on the same GameObject. It subscribes in OnRegister and unsubscribes in
 * OnRemove, so the handler lives only while the mediator is registered. Each completed purchase
 * passes the item's ID to the view's OnPurchased, which subclasses override to grant rewards.
 */
using System;
using WelbeVel.Billing;
using WelbeVel.Modules.Core.Views;
using strange.extensions.mediation.impl;
using strange.extensions.injector.api;
using UnityEngine;

namespace WelbeVel.Modules.IAP.Views
{
	public class BaseItemPurchasedMediator : BaseMediator
	{
		private BaseItemPurchasedView _view;

		#region Dependecies

		[Inject]
		public IIAPEventListener _eventListener {get; set;}

		#endregion

		#region Constructors

		public BaseItemPurchasedMediator()
		{
		}

		#endregion

		#region Mediator methods

		public override void PreRegister()
		{
			SetView(GetComponent<BaseItemPurchasedView>());
		}

		public override void OnRegister()
		{
			_eventListener.OnPurchaseComplete +=  OnPurchaseCompleted;
			
			base.OnRegister();
		}

		public override void OnRemove()
		{
			_eventListener.OnPurchaseComplete -= OnPurchaseCompleted;
		
			base.OnRemove();
		}

		#endregion

		#region Mediator helpers

		public virtual void OnPurchaseCompleted(PurchaseCompleteEvent purchaseCompleteEvent)
		{
			IIAPItem iapItem = purchaseCompleteEvent.IAPItem;

			if(iapItem == null)
			{
				throw new NullReferenceException("iapItem");
			}

			// The private _view is never set in PreRegister, since SetView stores the view in the
			// base, so it is fetched here on first use.
			if(_view == null)
			{
				_view = GetComponent<BaseItemPurchasedView>();
			}

			_view.OnPurchased(iapItem.ID);
		}

		#endregion
	}
}

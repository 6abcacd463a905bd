/*
 * Mediator that fills one store item's labels from the injected IAP wrapper and forwards the
 * item's buy click to it. Register subscribes to the view's purchase event, looks the item up by
 * the view's configured ID and copies its name, description and localized price into the labels; a
 * click calls InitiatePurchase with that ID. Remove drops the subscription.
 */
using System;
using WelbeVel.Modules.Core;
using WelbeVel.Modules.Core.Views;
using WelbeVel.Billing;
using strange.extensions.mediation.impl;
using strange.extensions.injector.api;
using UnityEngine;

namespace WelbeVel.Modules.IAP.Views
{
	public class IAPItemMediator : BaseMediator
	{
		#region Dependecies

		[Inject]
		public IIAPWrapper _wrapper {get; set;}

		#endregion
		
		private IAPItemView _view;

		#region Constructors

		public IAPItemMediator()
		{
		}

		#endregion

		#region Mediator methods

		public override void PreRegister()
		{
			_view = GetComponent<IAPItemView>();

			SetView(GetComponent<IAPItemView>());
		}

		protected override void Register()
		{
			_view.OnPurchaseIAP += OnPurchaseItem;

			base.Register();

			string itemID = _view.GetID();
			IIAPItem iapItemToWatch = _wrapper.GetIAPItemById(itemID);

			// Each label setter throws ArgumentNullException if the matching item field is null.
			_view.SetNameLabel(iapItemToWatch.Name);
			_view.SetDescriptionLabel(iapItemToWatch.Description);
			_view.SetPriceLabel(iapItemToWatch.LocalizedPrice);
			_view.UpdateView();
		}

		protected override void Remove()
		{
			_view.OnPurchaseIAP -= OnPurchaseItem;

			base.Remove();
		}
		
		#endregion

		#region Mediator helpers

		private void OnPurchaseItem(string iapItemID)
		{
			if(_wrapper == null)
			{
				throw new NullReferenceException("_wrapper");
			}

			_wrapper.InitiatePurchase( iapItemID );

		}

		#endregion
	}
}

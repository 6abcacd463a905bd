/*
 * Mediator that turns currency-pack purchases reported by its view into changes to the injected
 * currency and experience stores. Register fetches the CurrencyHandlerView, lets the base
 * register, hands the view the packs from Global.CurrencyPacks and subscribes to its add events;
 * Remove unsubscribes. The view decides which pack matched and raises the events with that pack's
 * amounts, which AddCurrency and AddExperience apply.
 */
using WelbeVel.Billing;
using WelbeVel.Modules.PersistantData.Config;
using WelbeVel.Modules.Common;
using WelbeVel.Modules.IAP.Config;
using strange.extensions.mediation.impl;
using strange.extensions.injector.api;
using UnityEngine;

namespace WelbeVel.Modules.IAP.Views
{
	public class CurrencyHandlerMediator : BaseItemPurchasedMediator
	{
		private CurrencyHandlerView _view;

		#region Dependecies

		[Inject]
		public ICurrency _currency {get; set;}

		[Inject]
		public IExperience _experience {get; set;}

		#endregion

		#region Constructors

		public CurrencyHandlerMediator()
		{
		}

		#endregion

		#region Mediator methods

		protected override void Register()
		{
			_view = GetComponent<CurrencyHandlerView>();


			base.Register();


			CurrencyPack[] currencyPacks = Global.CurrencyPacks;


			// The view throws on a null array, and it must hold the packs before a purchase
			// reaches OnPurchased.
			_view.SetCurrenyPacks(currencyPacks);
			_view.OnAddCurrency += AddCurrency;
			_view.OnAddExperience += AddExperience;
		}


		protected override void Remove()
		{
			base.Remove();

			if(_view != null)
			{
				_view.OnAddCurrency -= AddCurrency;
				_view.OnAddExperience -= AddExperience;
			}
		}

		#endregion

		#region Mediator helpers

		private void AddCurrency(int amount)
		{
			_currency.AddAmount(amount);
		}

		private void AddExperience(int amount)
		{
			_experience.Add(amount);
		}

		#endregion
	}
}

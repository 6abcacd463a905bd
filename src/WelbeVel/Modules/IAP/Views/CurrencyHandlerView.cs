/*
 * View that matches a purchased item ID against the configured currency packs and reports rewards
 * through its events. OnPurchased scans the array given to SetCurrenyPacks: a matching remove-ads
 * pack sets the global ad-removal flag, hides the banner and ends the scan, while any other match
 * raises OnAddCurrency and OnAddExperience with that pack's amounts.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using WelbeVel.Billing;
using WelbeVel.Modules.Core.Views;
using WelbeVel.Modules.IAP.Config;

namespace WelbeVel.Modules.IAP.Views
{
	public class CurrencyHandlerView : BaseItemPurchasedView 
	{
		private CurrencyPack[] _currencyPackCollection;

		#region Events

		public event Action<int> OnAddCurrency;

		public event Action<int> OnAddExperience;

		#endregion

		#region BaseItemPurchasedView methods
		
		internal override void OnPurchased(string purchaseID)
		{
			base.OnPurchased(purchaseID);

			// If SetCurrenyPacks has not been called, the array is null and this loop throws.
			foreach(CurrencyPack currencyPack in _currencyPackCollection)
			{
				// The scan goes on after an ordinary match, so two packs with the same ID both pay
				// out; an ID that matches nothing grants nothing.
				if(currencyPack.PackID.Equals(purchaseID))
				{
					if(currencyPack.IsRemoveAd)
					{
						RemoveAds();
						return;
					}
					else
					{
						AddCurrency(currencyPack.Amount);
						AddExperience(currencyPack.ExpAmount);
					}
				}
			}

		}

		#endregion

		#region View methods

		internal void SetCurrenyPacks(CurrencyPack[] collection)
		{
			if(collection == null)
			{
				throw new ArgumentNullException("collection");
			}

			_currencyPackCollection = collection;

		}

		#endregion

		#region View helpers

		private void AddCurrency(int amount)
		{
			if(OnAddCurrency != null)
			{
				OnAddCurrency(amount);
			}
		}

		private void AddExperience(int amount)
		{
			if(OnAddExperience != null)
			{
				OnAddExperience(amount);
			}
		}

		private void RemoveAds()
		{
			WelbeVelSystem.IsAdRemovalBought = true;
			AdsHandler.Instance.HideBannerAd();
		}

		#endregion
	}
}

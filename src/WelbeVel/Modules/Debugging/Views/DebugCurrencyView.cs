/*
 * Inspector tool for currency. Init caches the currency's bounds, and AddCurrency or
 * SubtractCurrency change the amount by _amount. Each change refreshes the serialized amount and
 * the Progress-based percentage. SetCurrency must run before Init, because every method reads
 * _currency.
 */
using UnityEngine;
using strange.extensions.mediation.impl;
using WelbeVel.Modules.PersistantData.Config;
using WelbeVel.Modules.Objectives.Config;

namespace WelbeVel.Modules.Debugging.Views{
	public class DebugCurrencyView : View {

		private ICurrency _currency;

		private Progress _progress;

		[SerializeField]
		[Header("Amount to add or subtract")]
		private int _amount;

		[SerializeField]
		[Header("Current Amount")]
		private int _currentAmount;

		[SerializeField]
		[Header("Percentage")]
		private float _percentage;

		[Header("Min Amount")]
		[SerializeField]
		private int _minAmount;

		[Header("Max Amount")]
		[SerializeField]
		private int _maxAmount;

		public void Init(){
			// Bounds are read only once here, so later SetInformation calls reuse these cached
			// values.
			_minAmount = _currency.MinAmount;
			_maxAmount = _currency.MaxAmount;

			SetInformation ();
		}

		public void AddCurrency(){
			_currency.AddAmount (_amount);
			SetInformation ();
		}

		public void SubtractCurrency(){
			_currency.SubtractAmount (_amount);
			SetInformation ();
		}

		public void SetCurrency(ICurrency currency){
			_currency = currency;
		}

		public void SetInformation(){
			_currentAmount = _currency.Amount;
			// A new Progress is built from the cached bounds and the current amount on each
			// refresh.
			_progress = new Progress (_minAmount, _maxAmount, _currentAmount);
			_percentage = _progress.Percentage;
		}
	}

}

/*
 * Gives the debug currency view the injected currency and then calls Init, which reads that
 * currency and therefore must come after SetCurrency.
 */
using UnityEngine;
using strange.extensions.mediation.impl;
using WelbeVel.Modules.PersistantData.Config;

namespace WelbeVel.Modules.Debugging.Views{
	public class DebugCurrencyMediator : Mediator {

		private DebugCurrencyView _view;

		[Inject]
		public ICurrency _currency{ get; set; }

		public override void PreRegister(){

			SetView(GetComponent<DebugCurrencyView>());
		}

		public override void OnRegister(){
			_view.SetCurrency (_currency);
			_view.Init ();
		}

		private void SetView(DebugCurrencyView view){
			_view = view;
		}
	}

}

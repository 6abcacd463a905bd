/*
 * Forwards the boutique view's click to ShowBoutiqueSignal. It subscribes in Register and
 * unsubscribes in Remove, so a removed mediator no longer dispatches.
 */
using UnityEngine;
using WelbeVel.Modules.Core.Views;
using WelbeVel.Modules.Database.Config;

namespace WelbeVel.Modules.Database.Views{
	public class ShowBoutiqueMediator : BaseMediator {

		[Inject]
		public ShowBoutiqueView _view{ get; set; }

		[Inject]
		public ShowBoutiqueSignal _showBoutiqueSignal{ get; set; }

		protected override void Register(){
			_view.OnClick +=OnClick;
			base.Register ();
		}

        protected override void Remove()
        {
            _view.OnClick -= OnClick;
            base.Remove();
        }

		private void OnClick(){
			_showBoutiqueSignal.Dispatch ();
		}
	}
}

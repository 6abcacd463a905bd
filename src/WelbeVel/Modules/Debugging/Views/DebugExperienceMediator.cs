/*
 * Connects the debug experience view to the injected experience. It sets the experience before
 * Init, which subscribes to its events, and calls CleanUp on removal to unsubscribe.
 */
using UnityEngine;
using strange.extensions.mediation.impl;
using WelbeVel.Modules.PersistantData.Config;

namespace WelbeVel.Modules.Debugging.Views{
	public class DebugExperienceMediator : Mediator {

		private DebugExperienceView _view;

		[Inject]
		public IExperience _experience{ get; set; }

		public override void PreRegister(){

			SetView(GetComponent<DebugExperienceView>());
		}

		public override void OnRegister(){
			_view.SetExperience (_experience);
			_view.Init ();
		}

		public override void OnRemove(){
			_view.CleanUp ();
		}

		private void SetView(DebugExperienceView view){
			_view = view;
		}
	}

}

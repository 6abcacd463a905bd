/*
 * Mediator that turns a ShowHideStoreView click into a store signal: Show dispatches
 * ShowIAPStoreSignal and Hide dispatches HideIAPStoreSignal, which IAPStoreMediator listens for.
 * The click handler is attached in Register and detached in Remove.
 */
using WelbeVel.Modules.IAP.Config;
using WelbeVel.Modules.Core.Views;
using strange.extensions.mediation.impl;
using strange.extensions.injector.api;

namespace WelbeVel.Modules.IAP.Views
{
	public class ShowHideStoreMediator : BaseMediator 
	{
		#region Dependecies

		[Inject]
		public ShowHideStoreView _view {get; set;}

		[Inject]
		public ShowIAPStoreSignal _showStoreSignal {get; set;}

		[Inject]
		public HideIAPStoreSignal _hideStoreSignal {get; set;}

		#endregion

		#region Constructors

		public ShowHideStoreMediator()
		{
		}

		#endregion

		#region Mediator methods

		protected override void Register()
		{
			_view.OnClick += OnClick;

			base.Register();
		}

		protected override void Remove()
		{
			_view.OnClick -= OnClick;

			base.Remove();
		}
		
		#endregion
		
		#region Mediator helpers

		private void OnClick(ActionType actionType)
		{
			if(actionType == ActionType.Show)
			{
				_showStoreSignal.Dispatch();
			}
			
			// An action that is neither Show nor Hide dispatches nothing.
			if(actionType == ActionType.Hide)
			{
				_hideStoreSignal.Dispatch();
			}
		}

		#endregion
	}
}

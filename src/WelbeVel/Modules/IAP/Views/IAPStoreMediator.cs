/*
 * Mediator that shows and hides the store view in response to the injected show and hide signals.
 * Register adds both listeners before calling the base and Remove takes them off, so while
 * registered each ShowIAPStoreSignal or HideIAPStoreSignal dispatch calls the view's Show or Hide.
 * The view is injected rather than fetched from the GameObject.
 */
using WelbeVel.Modules.Core;
using WelbeVel.Modules.Core.Views;
using WelbeVel.Modules.IAP.Config;
using strange.extensions.mediation.impl;
using strange.extensions.injector.api;

namespace WelbeVel.Modules.IAP.Views
{
	public class IAPStoreMediator : BaseMediator
	{
		#region Dependencies

		[Inject]
		public IAPStoreView _view {get; set;}

		[Inject]
		public ShowIAPStoreSignal _showIAPStoreSignal {get; set;}

		[Inject]
		public HideIAPStoreSignal _hideIAPStoreSignal {get; set;}

		#endregion

		#region Constructors

		public IAPStoreMediator()
		{
		}

		#endregion

		#region Mediator methods

		protected override void Register()
		{
			_showIAPStoreSignal.AddListener(OnShow);
			_hideIAPStoreSignal.AddListener(OnHide);

			base.Register();
		}

		protected override void Remove()
		{
			_showIAPStoreSignal.RemoveListener(OnShow);
			_hideIAPStoreSignal.RemoveListener(OnHide);

			base.Remove();
		}

		#endregion

		#region Mediator helpers

		private void OnShow()
		{
			_view.Show();
		}

		private void OnHide()
		{
			_view.Hide();
		}	

		#endregion
	}
}

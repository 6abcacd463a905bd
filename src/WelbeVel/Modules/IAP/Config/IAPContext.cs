/*
 * Sets up the in-app purchase module. It first creates the event listener and the wrapper, then
 * binds both as singletons. It binds the show and hide store signals cross-context, runs
 * StartIAPCommand on the first StartSignal, and maps the store views to their mediators.
 */
using UnityEngine;
using WelbeVel.Modules.Common.Config;
using strange.extensions.context.api;
using WelbeVel.Billing;
using WelbeVel.Modules.IAP.Views;
using WelbeVel.Modules.IAP.Controllers;

namespace WelbeVel.Modules.IAP.Config{
	public class IAPContext : SignalContext{

		private IIAPEventListener _eventListener;

		private IIAPWrapper _wrapper;

		public IAPContext(MonoBehaviour view) : base(view){}

		public IAPContext(MonoBehaviour view, ContextStartupFlags flags) : base(view, flags){}

		protected override void mapBindings(){
			// Must run before the bindings below, because ToValue binds whatever the fields hold
			// at that moment, and that would be null beforehand.
			Instantiation ();
			//MAPPING THE TYPE TO ANY FOUND IMPLEMENTATION OF THE TYPE.
			injectionBinder.Bind<IIAPEventListener>().ToValue(_eventListener).ToSingleton();
			injectionBinder.Bind<IIAPWrapper>().ToValue (_wrapper).ToSingleton ();


			//REGISTER THE SIGNALS SO WE CAN USE THEM LATER ON WHEN INJECTING.
			injectionBinder.Bind<ShowIAPStoreSignal> ().ToSingleton ().CrossContext ();
			// CrossContext makes other contexts inject the same signal instances, so they can show
			// or hide the store.
			injectionBinder.Bind<HideIAPStoreSignal> ().ToSingleton ().CrossContext ();


			// Once removes the binding after it first fires, so StartIAPCommand runs a single
			// time.
			commandBinder.Bind<WelbeVel.Modules.Common.Config.StartSignal>().To<StartIAPCommand>().Once();

			mediationBinder.Bind<IAPItemView> ().To<IAPItemMediator> ();
			mediationBinder.Bind<CurrencyHandlerView> ().To<CurrencyHandlerMediator> ();
			mediationBinder.Bind<IAPStoreView> ().To<IAPStoreMediator> ();
			mediationBinder.Bind<ShowHideStoreView> ().To<ShowHideStoreMediator> ();
		}

		private void Instantiation(){
			_eventListener = new UnibillerEventListener ();
			// The wrapper is built with the listener, so the purchase events it reports go to the
			// listener bound above.
			_wrapper = new UnibillerWrapper (_eventListener, true);
			_wrapper.Instantiate ();
		}
	}

}

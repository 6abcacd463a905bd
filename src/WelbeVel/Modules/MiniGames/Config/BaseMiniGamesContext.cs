/*
 * Configures dependency injection for a mini-game scene. It binds the mini-game signals as
 * singletons, maps StartSignal to StartMiniGamesCommand once, and pairs each mini-game view type
 * with its mediator. What gets bound depends on whether this context is the first context: only
 * the first binds the result, root-removal and ads signals, while only a later one maps the
 * sprite, colour-code, buyable-item and analytics mediators. The Ads and Analytics bindings also
 * depend on the Global module flags.
 */
using strange.extensions.context.api;
using strange.extensions.context.impl;
using strange.extensions.dispatcher.eventdispatcher.impl;
using strange.extensions.signal.impl;
using UnityEngine;
using WelbeVel.Modules.Common;
using WelbeVel.Modules.Common.Config;
using WelbeVel.Modules.MiniGames.Controllers;
using WelbeVel.Modules.MiniGames.Views;
using Assets.PrinsesCastleStory.Scripts.Modules.Objectives.Views;
using WelbeVel.Modules.Objectives.Views;
using WelbeVel.Modules.Main.Config;
using WelbeVel.Modules.Database.Views;
using WelbeVel.Modules.Ads.Config;
using WelbeVel.Modules.Analysis.Views;

namespace WelbeVel.Modules.MiniGames.Config
{
    public class BaseMiniGamesContext : SignalContext
    {
        public BaseMiniGamesContext(MonoBehaviour view) : base(view)
        {
        }
        public BaseMiniGamesContext(MonoBehaviour view, ContextStartupFlags flags) : base(view, flags)
        {
        }

        protected override void mapBindings()
        {           
            // These five signals are bound in this context as singletons, so the mediators created
            // here share one instance of each.
            injectionBinder.Bind<ResetStateSignal>().ToSingleton();
            injectionBinder.Bind<SwitchStateSignal>().ToSingleton();
            injectionBinder.Bind<DisableButtonSignal>().ToSingleton();
            injectionBinder.Bind<EndMiniGameSignal>().ToSingleton();
            injectionBinder.Bind<ResetMiniGameSignal>().ToSingleton();


            // Bound only when this context is the first one; BaseMiniGameMediator, mapped below,
            // injects both.
            if (firstContext == this)
            {
                injectionBinder.Bind<SubmitResultSignal>().ToSingleton();
                injectionBinder.Bind<RemoveRootSignal>().ToSingleton();
            }

            // Once() drops the mapping after its first StartSignal, so StartMiniGamesCommand runs
            // a single time.
            commandBinder.Bind<StartSignal>().To<StartMiniGamesCommand>().Once();

            mediationBinder.Bind<SwitchStateButtonView>().To<SwitchStateButtonMediator>();
            mediationBinder.Bind<EndMiniGameButtonView>().To<EndMiniGameButtonMediator>();
            mediationBinder.Bind<ResetMiniGameButtonView>().To<ResetMiniGameButtonMediator>();
            mediationBinder.Bind<BaseMiniGameView>().To<BaseMiniGameMediator>();
            mediationBinder.Bind<StateView>().To<StateMediator>();
            // Trigger2DView and TimerActionView are mapped here, whereas the dressup context maps
            // button-driven views in their place.
            mediationBinder.Bind<Trigger2DView>().To<Trigger2DMediator>();
            mediationBinder.Bind<TimerActionView>().To<TimerActionMediator>();
            mediationBinder.Bind<BaseObjectiveView>().To<BaseObjectiveMediator>();
            mediationBinder.Bind<WelbeVel.Modules.MainMenu.Views.RemoveRootView>().To<WelbeVel.Modules.MainMenu.Views.RemoveRootMediator>();
            mediationBinder.Bind<WelbeVel.Modules.Main.Views.CloseContextButtonView>().To<WelbeVel.Modules.Main.Views.CloseContextButtonMediator>();

            // These mediators are mapped only when another context started first.
            if (firstContext != this)
            {
                mediationBinder.Bind<SpriteView>().To<SpriteMediator>();
                mediationBinder.Bind<ColorCodeView>().To<ColorCodeMediator>();
                mediationBinder.Bind<BuyableItemsView>().To<BuyableItemsMediator>();

            }

            if (firstContext != this)
            {
                if (Global.DatabaseModuleEnabled) { }

                // Analytics event views get a mediator only when the Analytics module flag is on
                // and another context started first.
                if (Global.AnalyticsModuleEnabled)
                {
                    mediationBinder.Bind<SendAnalyticsEventView>().To<SendAnalyticsEventMediator>();
                }
            }          

            if (firstContext == this)
            {
                // ShowAdsSignal is bound only in the first context and only with the Ads module
                // flag set; BaseMiniGameMediator injects it.
                if(Global.AdsModuleEnabled) { injectionBinder.Bind<ShowAdsSignal>().ToSingleton(); }
            }
        }
    }
}

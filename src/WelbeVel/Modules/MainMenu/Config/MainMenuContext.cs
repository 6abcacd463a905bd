/*
 * Strange IoC context for the main menu. It shares the result and root-removal signals with other
 * contexts as singletons. It binds each mini-game start signal to a command that loads that game's
 * scene, and pairs the menu's views with their mediators. The analytics and ads mediators are
 * bound only when this is not the first context created and the matching global module flag is on.
 */
using UnityEngine;

using WelbeVel.Modules.Ads.Views;
using WelbeVel.Modules.Analysis.Views;
using WelbeVel.Modules.Common.Config;
using WelbeVel.Modules.Database.Views;
using WelbeVel.Modules.Main.Config;
using WelbeVel.Modules.MainMenu.Controllers;
using WelbeVel.Modules.MainMenu.Views;
using WelbeVel.Modules.MiniGames.Config;
using WelbeVel.Modules.MiniGames.Views;
using WelbeVel.Modules.PersistantData.Views;
using WelbeVel.Modules.Settings.Views;
using WelbeVel.Modules.IAP.Views;

namespace WelbeVel.Modules.MainMenu.Config
{
    public class MainMenuContext : SignalContext
    {
        public MainMenuContext(MonoBehaviour view) : base(view) { }

        public MainMenuContext(MonoBehaviour view, strange.extensions.context.api.ContextStartupFlags flags) : base(view, flags) { }

        protected override void mapBindings()
        {
            Instantiation();

            // CrossContext makes these singletons visible to other contexts, so a signal
            // dispatched in one context reaches the same instance this context listens on.
            injectionBinder.Bind<ReceivedResultSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<SubmitResultSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<RemoveRootSignal>().ToSingleton().CrossContext();

            // Once unbinds the start command after its first run.
            commandBinder.Bind<WelbeVel.Modules.Common.Config.StartSignal>().To<StartMainMenuCommand>().Once();
            // Each mini-game signal maps to a command that loads its scene additively.
            commandBinder.Bind<StartSpaMiniGameSignal>().To<StartSpaMiniGameCommand>();
            commandBinder.Bind<StartManicureMiniGameSignal>().To<StartManicureMiniGameCommand>();
            commandBinder.Bind<StartPedicureMiniGameSignal>().To<StartPedicureMiniGameCommand>();
            commandBinder.Bind<StartHairSalonMiniGameSignal>().To<StartHairSalonMiniGameCommand>();
            commandBinder.Bind<StartMakeupMiniGameSignal>().To<StartMakeupMiniGameCommand>();
            commandBinder.Bind<StartDressupMiniGameSignal>().To<StartDressupMiniGameCommand>();
            commandBinder.Bind<ReceivedResultSignal>().To<ReceiveResultCommand>();

            // When a view of one of these types registers with the context, the paired mediator is
            // created and attached to it.
            mediationBinder.Bind<SpaMiniGameButtonView>().To<SpaMiniGameButtonMediator>();
            mediationBinder.Bind<ManicureMiniGameButtonView>().To<ManicureMiniGameButtonMediator>();
            mediationBinder.Bind<PedicureMiniGameButtonView>().To<PedicureMiniGameButtonMediator>();
            mediationBinder.Bind<HairSalonMiniGameButtonView>().To<HairSalonMiniGameButtonMediator>();
            mediationBinder.Bind<MakeupMiniGameButtonView>().To<MakeupMiniGameButtonMediator>();
            mediationBinder.Bind<DressupMiniGameButtonView>().To<DressupMiniGameButtonMediator>();
            mediationBinder.Bind<ShowBoutiqueView>().To<ShowBoutiqueMediator>();
            mediationBinder.Bind<MiniGameResultView>().To<MiniGameResultMediator>();
            mediationBinder.Bind<ShowSettingsView>().To<ShowSettingsMediator>();
            mediationBinder.Bind<BaseGoldView>().To<BaseGoldMediator>();
            mediationBinder.Bind<ExperienceImageView>().To<ExperienceImageMediator>();
            mediationBinder.Bind<ChangeOptionView>().To<ChangeOptionMediator>();
            mediationBinder.Bind<ShowHideStoreView>().To<ShowHideStoreMediator>();

            //Conditional bindings
            if (this != strange.extensions.context.impl.Context.firstContext)
            {
                if(Common.Global.AnalyticsModuleEnabled)
                    mediationBinder.Bind<SendAnalyticsEventView>().To<SendAnalyticsEventMediator>();
                if(Common.Global.AdsModuleEnabled)
                    mediationBinder.Bind<ShowAdView>().To<ShowAdMediator>();
            }

        }

        private void Instantiation()
        {
        }

    }
}

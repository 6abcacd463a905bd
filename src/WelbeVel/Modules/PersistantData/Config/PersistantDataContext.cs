/*
 * Strange IoC context for persistent data. It builds the save/load service, currency model,
 * currency and experience objects once and binds them as singleton values. It also maps
 * StartSignal to its command and pairs the currency and experience views with their mediators. The
 * currency and experience bindings are cross-context, so other contexts can inject these same
 * instances; the save/load binding stays local to this context.
 */
using UnityEngine;

using strange.extensions.context.api;

using WelbeVel.Modules.Common.Config;
using WelbeVel.Modules.PersistantData.Controllers;
using WelbeVel.Modules.PersistantData.Views;

namespace WelbeVel.Modules.PersistantData.Config
{
    public class PersistantDataContext : SignalContext
    {
        #region MODEL

        private ISaveLoad _saveLoad;
        private ICurrencyModel _currencyModel;
        private ICurrency _currency;
        private IExperience _experience;

        #endregion

        #region INITIALIZATION

        public PersistantDataContext(MonoBehaviour view) : base(view)
        {
        }

        public PersistantDataContext(MonoBehaviour view, ContextStartupFlags flags) : base(view, flags)
        {
        }

        protected override void mapBindings()
        {
            // Must run before the bindings, because ToValue binds the instances held in the fields
            // at that moment.
            Instantiation();

            this.injectionBinder.Bind<ISaveLoad>().ToValue(_saveLoad).ToSingleton();
            this.injectionBinder.Bind<ICurrencyModel>().ToValue(_currencyModel).ToSingleton().CrossContext();
            this.injectionBinder.Bind<ICurrency>().ToValue(_currency).ToSingleton().CrossContext();
            this.injectionBinder.Bind<IExperience>().ToValue(_experience).ToSingleton().CrossContext();

            this.commandBinder.Bind<StartSignal>().To<StartPersistantDataCommand>();

            this.mediationBinder.Bind<BaseCurrencyView>().To<BaseCurrencyMediator>();
            this.mediationBinder.Bind<BaseExperienceView>().To<BaseExperienceMediator>();
        }

        #endregion

        private void Instantiation()
        {
            _saveLoad = new SaveLoadPlayerPrefs();
            _currencyModel = new CurrencyModel();
            // Starts with unlimited mode off, so no change event fires during construction.
            _currency = new Currency(WelbeVel.Modules.Common.Global.CurrencyName, WelbeVel.Modules.Common.Global.CurrencyMin, WelbeVel.Modules.Common.Global.CurrencyMax, false);
            _experience = new Experience(WelbeVel.Modules.Common.Global.ExperienceName, WelbeVel.Modules.Common.Global.ExperienceArray);
        }
    }
}

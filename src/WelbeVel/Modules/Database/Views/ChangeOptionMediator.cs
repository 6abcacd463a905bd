/*
 * Relays option-type button presses from the ChangeOptionView on the same GameObject to the rest
 * of the app. It listens to PassMiniGameNameSignal only to remember the latest mini-game name.
 * When the view reports an option type, the mediator stores it and hands it to the colour-ID
 * factory. It then dispatches the option type, followed by a mini-game change that pairs the
 * remembered name with that type. If no name has arrived yet, the change is sent with the name
 * field's default value.
 */
using WelbeVel.Data.Entities;
using WelbeVel.Modules.Common.Config;
using WelbeVel.Modules.Core.Views;
using WelbeVel.Modules.Database.Config;
using WelbeVel.Modules.MiniGames.Config;

namespace WelbeVel.Modules.Database.Views
{
    public class ChangeOptionMediator : BaseMediator
    {
        [Inject]
        public PassMiniGameNameSignal _passMiniGameName { get; set; }

        [Inject]
        public PassOptionTypeSignal _passOptionType { get; set; }

        [Inject]
        public ChangeMiniGameSignal _changeMiniGame { get; set; }

        [Inject]
        public IColorIDFactory _colorIDFactory { get; set; }

        private ChangeOptionView _view;

        /// <summary>
        /// Last name received from PassMiniGameNameSignal; it holds the enum default until the
        /// first dispatch.
        /// </summary>
        private MiniGameName _miniGameName;

        /// <summary>
        /// Most recent option type from the view, kept for the change-mini-game dispatch.
        /// </summary>
        private OptionType _optionType;

        public override void PreRegister()
        {
            SetView(GetComponent<ChangeOptionView>());
        }

        protected override void SetView(BaseView view)
        {
            base.SetView(view);
            _view = view as ChangeOptionView;
        }

        public override void OnRegister()
        {
            _passMiniGameName.AddListener(OnSwitchMiniGameName);
            base.OnRegister();
            _view.OnSwitchOptionType += OnSwitchOptionType;
        }

        public override void OnRemove()
        {
            _passMiniGameName.RemoveListener(OnSwitchMiniGameName);
            base.OnRemove();
            _view.OnSwitchOptionType -= OnSwitchOptionType;
        }

        private void OnSwitchOptionType(OptionType optionType)
        {
            _optionType = optionType;
            // The factory is updated first, so handlers of the two signals below that read colour
            // IDs already get the new type.
            _colorIDFactory.SetOptionType(_optionType);
            DispatchPassOptionType(_optionType);
            // Sent after the option type signal, and with the remembered name, which can be stale
            // if no new name has been passed since.
            DispatchChangeMiniGame(_miniGameName, _optionType);
        }

        private void OnSwitchMiniGameName(MiniGameName miniGameName)
        {
            _miniGameName = miniGameName;
        }

        private void DispatchPassOptionType(OptionType optionType)
        {
            _passOptionType.Dispatch(optionType);
        }

        private void DispatchChangeMiniGame(MiniGameName miniGameName, OptionType optionType)
        {
            _changeMiniGame.Dispatch(miniGameName, optionType);
        }
    }
}

/*
 * Connects a button view to the shared disable-button signal. On register it initializes the view
 * and starts listening; on remove it cleans up and stops listening. A signal changes the button's
 * interactable state only when its button type equals the view's configured type.
 */
using strange.extensions.mediation.impl;
using WelbeVel.Modules.Common.Config;

namespace WelbeVel.Modules.Common.Views
{
    public class ButtonMediator : Mediator
    {
        [Inject]
        public DisableButtonSignal _disableButtonSignal { get; set; }

        private ButtonView _buttonView;

        public override void OnRegister()
        {
            // The view is looked up on the same game object, and it must exist before Init and
            // before the listener can use it.
            _buttonView = GetComponent<ButtonView>();
            _buttonView.Init();
            _disableButtonSignal.AddListener(onDisableButton);
        }

        public override void OnRemove()
        {
            _buttonView.CleanUp();
            _disableButtonSignal.RemoveListener(onDisableButton);
        }

        private void onDisableButton(ButtonTypes buttonType, bool state)
        {
            if (_buttonView.ButtonType == buttonType)
            {
                _buttonView.SetInteractable(state);
            }
        }
    }
}

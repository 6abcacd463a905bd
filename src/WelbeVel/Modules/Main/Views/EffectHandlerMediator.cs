/*
 * Turns ToggleEffectSignal dispatches into particle emission changes on the EffectHandlerView on
 * the same GameObject: true starts emission and false stops it. The view is fetched in PreRegister
 * so that OnRegister can initialise it before listening, and OnRemove removes the listener again.
 */
using strange.extensions.signal.impl;
using strange.extensions.mediation.impl;
using UnityEngine;
using WelbeVel.Modules.Common.Config;

namespace WelbeVel.Modules.Main.Views
{
    public class EffectHandlerMediator : Mediator
    {
        EffectHandlerView _view;

        [Inject] public ToggleEffectSignal _toggleEffectSignal { get; set; }

        public EffectHandlerMediator(){}

        public override void PreRegister()
        {
            SetView(GetComponent<EffectHandlerView>());
        }

        public override void OnRegister()
        {
            _view.Init();
            _toggleEffectSignal.AddListener(OnToggled);
            Debug.Log("Register Effect Handler");
        }

        public override void OnRemove()
        {
            _view.CleanUp();
            _toggleEffectSignal.RemoveListener(OnToggled);
            Debug.Log("Remove Effect Handler");
        }

        /// <summary>
        /// The two checks are exclusive, so each dispatch calls exactly one of Show or Hide.
        /// </summary>
        void OnToggled(bool state)
        {
            Debug.Log("Effect toggled: " + state);
            if (state == true)
            {
                Show();
            }
            if (state == false)
            {
                Hide();
            }
        }

        void SetView(EffectHandlerView view)
        {
            _view = view;
        }

        void Show()
        {
            _view.Show();
        }

        void Hide()
        {
            _view.Hide();
        }
    }
}

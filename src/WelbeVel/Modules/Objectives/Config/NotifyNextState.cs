/*
 * Shows a next-state button and plays an optional sound when the watched action reaction notifies.
 * It hides the button again when the button is clicked, when the reaction resets, or when the
 * state reaction switches state. The state reaction is looked up on the notify target first and
 * then on this GameObject, the same way the base finds its IActionReaction.
 */
namespace WelbeVel.Modules.Objectives.Config {
    using UnityEngine;
    using UnityEngine.UI;
    using WelbeVel.Modules.MiniGames.Config;
    using WelbeVel.Modules.Settings.Config;

    public class NotifyNextState : NotifyedObject {

        private IAudioHandler _audioHandler;
        private IStateReaction _stateReaction;
        private Button _button;

        [Header("Next State Button")]
        [SerializeField]
        private GameObject _NextStateButton;

        [SerializeField]
        [Header("Play Sound Effect")]
        private GameObject _playSoundEffectTarget;

        protected override void Awake() {
            base.Awake();

            if (_playSoundEffectTarget != null) { 
                _audioHandler = _playSoundEffectTarget.GetComponent<IAudioHandler>();
            }

            if (_notifyTarget != null) {
                _stateReaction = _notifyTarget.GetComponent<IStateReaction>();
            }

            if (_stateReaction == null) {
                _stateReaction = GetComponent<IStateReaction>();
            }

            if (_NextStateButton != null) {
                _button = _NextStateButton.GetComponent<Button>();
            }
        }

        /// <summary>
        /// Subscriptions follow the component's enabled state, so a disabled object ignores state
        /// switches and clicks.
        /// </summary>
        protected override void OnEnable() {
            base.OnEnable();

            if (_stateReaction != null) {
                _stateReaction.OnSwitchState += onSwitchState;
            }

            if (_button != null) {
                _button.onClick.AddListener(onClick);
            }
        }

        protected override void OnDisable() {
            base.OnDisable();

            if (_stateReaction != null) {
                _stateReaction.OnSwitchState -= onSwitchState;
            }

            if (_button != null) {
                _button.onClick.RemoveListener(onClick);
            }
        }

        /// <summary>
        /// Replaces the base handler, which only logs.
        /// </summary>
        protected override void onNotify() {

            if (_NextStateButton != null) {
                _NextStateButton.SetActive(true);
            }

            if (_audioHandler != null) { 
                _audioHandler.Play();
            }
        }

        private void onClick() {
            if (_NextStateButton != null) {
                _NextStateButton.SetActive(false);
            }
        }

        /// <summary>
        /// Reset and state switch both go through ResetState, so either one leaves the button
        /// hidden.
        /// </summary>
        protected override void onReset() {
            ResetState();
        }

        private void onSwitchState() {
            ResetState();
        }

        private void ResetState() { 
            if (_NextStateButton != null) {
                _NextStateButton.SetActive(false);
            }
        }
    }
}

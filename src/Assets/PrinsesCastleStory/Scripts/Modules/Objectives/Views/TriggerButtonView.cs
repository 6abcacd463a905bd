/*
 * Trigger fired by a UI Button: each click sends Start and never Stop. Init adds the click
 * listener and CleanUp removes it. Calling Init twice adds a second listener, so each click would
 * then trigger twice.
 */
using UnityEngine;
using UnityEngine.UI;

using WelbeVel.Modules.Objectives.Config;
using WelbeVel.Modules.Objectives.Views;

namespace Assets.PrinsesCastleStory.Scripts.Modules.Objectives.Views
{
    public class TriggerButtonView : BaseTriggerView
    {
        [SerializeField]
        [Header("The button that triggers")]
        private Button _button;

        public void Init()
        {
            _button.onClick.AddListener(onClick);
        }

        public void CleanUp()
        {
            _button.onClick.RemoveListener(onClick);
        }

        private void onClick()
        {
            Trigger(TriggerState.Start);
        }
    }
}

/*
 * A button that announces its serialized option type. Init wires the button click, CleanUp unwires
 * it, and each click raises OnSwitchOptionType with the Inspector-set value. If no button is
 * assigned, nothing is wired and the event never fires from here.
 */
using System;
using WelbeVel.Modules.Core.Views;
using WelbeVel.Modules.Database.Config;
using UnityEngine;
using UnityEngine.UI;

namespace WelbeVel.Modules.Database.Views
{
    public class ChangeOptionView : BaseView
    {
        [Header("Option Type")]
        [SerializeField]
        private OptionType _optionType;

        [Header("Button")]
        [SerializeField]
        private Button _button;

        public event Action<OptionType> OnSwitchOptionType;

        internal override void Init()
        {
            if (_button != null)
            {
                _button.onClick.AddListener(OnClick);
            }
        }

        internal override void CleanUp()
        {
            if (_button != null)
            {
                _button.onClick.RemoveListener(OnClick);
            }
        }

        private void OnClick()
        {
            SwitchOptionType(_optionType);
        }

        private void SwitchOptionType(OptionType optionType)
        {
            OnSwitchOptionType?.Invoke(optionType);
        }
    }
}

/*
 * Wraps a Unity UI button. Init hooks the button's click to this view and CleanUp unhooks it, and
 * each click raises OnClick for any subscriber. The serialized button type lets signals address
 * buttons by kind, and SetInteractable sets the button's state directly.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using WelbeVel.Modules.Common.Config;
using WelbeVel.Modules.Core.Views;

namespace WelbeVel.Modules.Common.Views
{
    public class ButtonView : BaseView
    {
        public event Action OnClick;

        [Header("The button")]
        [SerializeField]
        protected Button _button;

        [Header("The button type")]
        [SerializeField]
        protected ButtonTypes _buttonType;

        internal ButtonTypes ButtonType
        {
            get
            {
                return _buttonType;
            }
        }

        internal override void Init()
        {
            _button.onClick.AddListener(onClick);
        }

        internal override void CleanUp()
        {
            _button.onClick.RemoveListener(onClick);
        }

        internal void SetInteractable(bool state)
        {
            _button.interactable = state;
        }

        /// <summary>
        /// This handler is virtual, so subclasses can react to clicks; an override that skips the
        /// base call stops OnClick from being raised.
        /// </summary>
        protected virtual void onClick()
        {
            if (OnClick != null)
            {
                OnClick();
            }
        }
    }
}

using System;
using UnityEngine;
using UnityEngine.UI;
using WelbeVel.Modules.Core.Views;

namespace WelbeVel.Modules.Database.Views
{
    public class HideBoutiqueView : BaseView
    {
        [Header("The button")]
        [SerializeField]
        private Button _button;

        public event Action OnClick;

        internal override void Init()
        {
            base.Init();

            _button.onClick.AddListener(Click);
        }

        internal override void CleanUp()
        {
            base.CleanUp();

            _button.onClick.RemoveListener(Click);
        }

        private void Click()
        {
            if (OnClick != null)
            {
                OnClick();
            }
        }
    }
}

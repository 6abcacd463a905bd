/*
 * Button view that reports a fixed, Inspector-chosen ActionType through OnClick on each click.
 * Init attaches and CleanUp detaches the listener, and unlike IAPItemView it does not check that
 * the button is assigned.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using WelbeVel.Modules.Core.Views;

namespace WelbeVel.Modules.IAP.Views
{
	public class ShowHideStoreView : BaseView 
	{
		[Header("Action")]
		[SerializeField]
		private ActionType _action;

		[Header("Button")]
		[SerializeField]
		private Button _button;

		#region Events

		public event Action<ActionType> OnClick;

		#endregion
		#region BaseView methods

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
		
		#endregion
		
		#region View helpers

		private void Click()
		{
			if(OnClick != null)
			{
				OnClick(_action);
			}
		}

		#endregion
	}
}

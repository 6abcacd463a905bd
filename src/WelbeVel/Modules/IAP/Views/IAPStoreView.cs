/*
 * View that shows or hides the store by enabling or disabling an ICanvasHandler found on an
 * Inspector-assigned GameObject. The handler is fetched in Init, so Show and Hide only work after
 * Init has run.
 */
using UnityEngine;
using WelbeVel.Modules.Core.Views;

namespace WelbeVel.Modules.IAP.Views
{
	public class IAPStoreView : BaseView 
	{
		#region Inspector

		[Header("Canvas Handler")]
		[SerializeField]
		private GameObject _canvas;
		private ICanvasHandler _canvasHandler;

		#endregion

		#region BaseView methods

		internal override void Init()
		{
			_canvasHandler = _canvas.GetComponent<ICanvasHandler>();
			
			base.Init();
		}

		internal override void CleanUp()
		{
			base.CleanUp();
		}

		#endregion

		#region View methods

		internal void Show()
		{
			_canvasHandler.Enable();
		}

		internal void Hide()
		{
			_canvasHandler.Disable();
		}

		#endregion
	}
}

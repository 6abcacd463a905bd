using UnityEngine;

/// <summary>
/// Canvas handler. Change the alpha of the canvasgroups alpha and handle the animation of starting and completing.
/// </summary>
public class CanvasHandler : BaseAnimation, ICanvasHandler
{

	[SerializeField]
	[Header("The canvas group")]
	private CanvasGroup _canvas;

	private bool _isEnabled;

	[SerializeField]
	[Header("The Animation time")]
	private float _animationTime = 1f;

	/// <summary>
	/// Sets the enabled state of the _isEnabled variable. true = enables, false disables
	/// </summary>
	public void Enable()
	{
		_isEnabled = true;
		SetCanvasState(_isEnabled);
		StartAnimation(_animationTime);
	}

	/// <summary>
	/// Sets the enabled state of the _isEnabled variable. true = enables, false disables
	/// </summary>
	public void Disable()
	{
		_isEnabled = false;
		SetCanvasState(_isEnabled);
		StartAnimation(_animationTime);
	}

	protected override void UpdateValues ()
	{
		_canvas.alpha = _isEnabled ? Progress : 1f - Progress;
		_canvas.alpha = Mathf.Clamp(_canvas.alpha, 0f, 1f);
	}

	protected override void onCompleted ()
	{
		base.onCompleted ();
	}

	private void SetCanvasState(bool state)
	{
		if (_canvas == null) {
			return;
		}

		_canvas.interactable = state;
		_canvas.blocksRaycasts = state;
	}
}

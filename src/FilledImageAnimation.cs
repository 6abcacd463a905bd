using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Filled image animation. Can be used to animate an image like a loader. Use it together with Progress to do some stuff.
/// </summary>
public class FilledImageAnimation : BaseImageAnimation {

	protected override void UpdateValues ()
	{
		_image.fillAmount = Progress;
	}

	public override void StartAnimation (float animationTime, float customUpdateTime = 0)
	{
		ResetToDefault();
		base.StartAnimation (animationTime, customUpdateTime);
	}

	public override void ResetAnimation()
	{
		base.ResetAnimation ();
		ResetToDefault();
	}

	private void ResetToDefault()
	{
		if (_image != null) {
			_image.fillAmount = 0f;
		}
	}
}

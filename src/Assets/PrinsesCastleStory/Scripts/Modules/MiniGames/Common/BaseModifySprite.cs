/*
 * Base reaction that recolours one UI Image. Awake records the image's starting colour. Subclasses
 * set new colours through ModifyColor. onReset restores the recorded colour and shows the image
 * again.
 */
using UnityEngine;
using UnityEngine.UI;
using WelbeVel.Modules.Objectives.Config;

namespace Assets.PrinsesCastleStory.Scripts.Modules.MiniGames.Common
{
	public class BaseModifySprite : ObjectiveReaction
	{
		[SerializeField]
		[Header("The image to modify")]
		protected Image _image;

		protected Color _imageColor;

		protected override void Awake ()
		{
			base.Awake ();

			_imageColor = _image.color;
		}

		protected void ModifyColor (float r, float g, float b, float a)
		{
			_image.color = new Color(r, g, b, a);
		}

		// Hides the image when the change has made it transparent.
		protected void onCompletedModifying ()
		{
			_image.enabled = _image.color.a > 0f;
		}

		protected override void onReset ()
		{
			base.onReset ();

			_image.color = _imageColor;
			// Re-enable the image, because onCompletedModifying hides it once its alpha reaches
			// zero.
			_image.enabled = true;
		}
	}
}

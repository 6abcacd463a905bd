/*
 * Shows a sprite on a UI Image and exposes an inspector-set image ID, which SpriteMediator uses to
 * choose the sprite.
 */
using UnityEngine;
using WelbeVel.Modules.Core.Views;
using UnityEngine.UI;
using WelbeVel.Data.Images;
using WelbeVel.Data.Common;

namespace WelbeVel.Modules.Database.Views{
	public class SpriteView : BaseView {

		[Header("Image in the scene")]
		[SerializeField]
		private Image _image;

		[Header("Image ID")]
		[SerializeField]
		private string _imageID;

		internal void SetSprite(Sprite sprite){
			if (_image == null) {
				throw new System.NullReferenceException ("image");
			}

			if (sprite == null) {
				throw new System.ArgumentNullException ("sprite");
			}

			_image.sprite = sprite;
			// Resizes the Image's RectTransform to the sprite's pixel size, so the layout follows
			// the assigned sprite.
			_image.SetNativeSize ();

		}

		internal string GetImageID(){
			return _imageID;
		}

	}

}

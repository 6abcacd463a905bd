using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Base image animation, Yep animating image :P
/// </summary>
public class BaseImageAnimation : BaseAnimation 
{
	protected Image _image;

	protected virtual void Awake()
	{
		SetImage(GetComponent<Image>());
	}

	/// <summary>
	/// Sets the image reference.
	/// </summary>
	/// <param name="image">Image.</param>
	protected void SetImage(Image image)
	{
		_image = image;
	}

	/// <summary>
	/// Changes the instance of the current sprite state.
	/// </summary>
	/// <param name="sprite">Sprite.</param>
	protected void ChangeSprite(Sprite sprite)
	{
		_image.sprite = sprite;
	}
}

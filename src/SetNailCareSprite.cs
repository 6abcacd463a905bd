/*
 * Assigns a given sprite to the referenced public Image.
 */
using UnityEngine;
using UnityEngine.UI;

public class SetNailCareSprite : MonoBehaviour {

	public Image image;

	public void SetSprite(Sprite sprite)
	{
		image.sprite = sprite;
	}
}

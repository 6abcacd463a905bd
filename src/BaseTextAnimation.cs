using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Base text animation. Simple animating a text based on customupdatetime and bla bla bla.
/// </summary>
public class BaseTextAnimation : BaseAnimation {

	protected Text _text;

	protected virtual void Awake()
	{
		_text = GetComponent<Text>();
	}
}

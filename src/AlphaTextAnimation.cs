/*
 * Fades a UI Text through its alpha. Awake saves the text colour and makes it transparent, each
 * update sets alpha to Progress or 1 − Progress, and a reset restores the saved colour, fetching
 * the Text first if it is not set.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Alpha text animation.
/// </summary>
public class AlphaTextAnimation : BaseTextAnimation 
{
	private Color _defaultColor;
	public bool FromZeroToOne = false;

	protected override void Awake ()
	{
		base.Awake ();
		_defaultColor = _text.color;

		Color c = _defaultColor;
		c.a = 0f;
		_text.color = c;
	}

	protected override void UpdateValues ()
	{
		Color c = _text.color;
		c.a = FromZeroToOne ? Progress : 1f - Progress;
		_text.color = c;
	}

	public override void ResetAnimation ()
	{
		base.ResetAnimation ();
		if (_text == null) {
			_text = GetComponent<Text>();		
		}

		if(_text != null)
		{
			_text.color = _defaultColor;
		}
	}
}

/*
 * Exposes a UI Button's interactable flag through IInteractive and logs each change.
 */
using UnityEngine;

using UnityEngine.UI;

using WelbeVel;

/// <summary>
/// Script is for button that should change interactivig state 
/// </summary>
public class InteractiveButtonControl : MonoBehaviour, IInteractive {

    public Button _interactiveButton;
	
    public bool IsInteractive
    {
        get
        {
            return _interactiveButton.interactable;
        }
    }

    public void SetInteractive(bool state)
    {
        Debug.Log(_interactiveButton + ": " + state);
        _interactiveButton.interactable = state;
    }

    /// <summary>
    /// Runs from the component's context menu in the editor and fills _interactiveButton with the
    /// Button on this same object.
    /// </summary>
    [ContextMenu("Get Button")]
    public void Instantiate()
    {
        _interactiveButton = GetComponent<Button>();
    }
}

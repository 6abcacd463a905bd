/*
 * Plays the inherited animation while the object is pressed. On release it stops and rewinds the
 * animation and, if chosen, resets the local rotation.
 */
using UnityEngine;

public class PlayUnityAnimationOnTouch : PlayUnityAnimation
{

    [Header("Reset The Rotation of the object")]
    [SerializeField]
    private bool _resetRotation;

    /// <summary>
    /// Unity sends these mouse events only to objects that have a Collider.
    /// </summary>
    private void OnMouseDown()
    {
        PlayAnimation();
    }

    private void OnMouseUp()
    {
        StopAnimation();
        ResetState();
    }

    private void ResetState()
    {
        if (_resetRotation)
        {
            transform.localRotation = Quaternion.identity;
        }
    }
}

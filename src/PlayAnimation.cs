/*
 * Plays this object's Animation component on OnClick, and does nothing if Awake found none.
 */
using UnityEngine;

public class PlayAnimation : MonoBehaviour
{
    private Animation _animation;

    void Awake()
    {
        _animation = GetComponent<Animation>();
    }
    public void OnClick()
    {
        if (_animation != null) {
            _animation.Play();
        }
    }
}

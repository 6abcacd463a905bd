/*
 * Base component that finds an Animation in Awake, on the chosen target or else on itself. It
 * plays that Animation in Start when _playOnStart is set, and gives subclasses overridable play
 * and stop methods.
 */
using UnityEngine;

public class PlayUnityAnimation : MonoBehaviour {

    [Header("Target With an Animation On It")]
    [SerializeField]
    protected GameObject _animationTarget;
    [Header("Play Automatically")]
    [SerializeField]
    protected bool _playAutomatically;
    [Header("Play on Start")]
    [SerializeField]
    protected bool _playOnStart;

    protected Animation _animation;

    protected virtual void Awake() {

        GameObject target = null;
        if(_animationTarget != null) {
            target = _animationTarget;
        }
        // With no target set, the Animation is looked up on this object.
        if(_animationTarget == null) {
            target = this.gameObject;
        }

        _animation = target.GetComponent<Animation>();
        // An object without an Animation is tolerated, because the play and stop methods check for
        // null.
        if(_animation != null) {
            _animation.playAutomatically = _playAutomatically;
        }
    }

    protected virtual void Start () {
	    if (_playOnStart)
        {
            PlayAnimation();
        }
    }

    protected virtual void PlayAnimation() {
        if (_animation != null)
        {
            _animation.Play();
        }
    }

    protected virtual void StopAnimation()
    {
        if (_animation != null)
        {
            // Rewind sets the clips back to their start before Stop ends playback.
            _animation.Rewind();
            _animation.Stop();
        }
    }
}

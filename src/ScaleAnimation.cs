/*
 * Scales this object from the scale it had at Awake toward a target scale as the inherited
 * Progress value moves. It snaps back to the stored scale whenever the animation starts or resets.
 */
using UnityEngine;

public class ScaleAnimation : BaseAnimation
{

    private Transform _transform;
    [Header("The target scale")]
    [SerializeField]
    private Vector3 _targetScale = Vector3.zero;
    private Vector3 _defaultScale = Vector3.zero;

    private void Awake()
    {
        _transform = GetComponent<Transform>();
        if (_transform != null)
        {
            _defaultScale = _transform.localScale;
        }
    }

    protected override void UpdateValues()
    {
        if (_transform != null)
        {
            // Vector3.Lerp clamps Progress to 0..1. With a default of (1,1,1), a target of (0,0,0)
            // and Progress 0.25, the scale is (0.75,0.75,0.75).
            _transform.localScale = Vector3.Lerp(_defaultScale, _targetScale, Progress);
        }
    }

    public override void StartAnimation(float animationTime, float customUpdateTime = 0f)
    {
        ResetToDefault();
        base.StartAnimation(animationTime, customUpdateTime);
    }

    public override void ResetAnimation()
    {
        base.ResetAnimation();
        ResetToDefault();
    }

    /// <summary>
    /// Fetches the Transform here as well, for calls that arrive before Awake.
    /// </summary>
    private void ResetToDefault()
    {
        if (_transform == null)
        {
            _transform = GetComponent<Transform>();
        }

        if (_transform != null)
        {
            _transform.localScale = _defaultScale;
        }
    }
}

/*
 * Runs the IAnimation components of a serialized list of GameObjects one after another, each with
 * its own duration. Init collects the animations, subscribes to their OnCompleted, clamps the
 * requested count and starts index 0. Each completion advances the shared index and starts the
 * next animation until the count is reached. Started, per-step completed and total-completed
 * events are raised along the way, and ResetState clears the run so that a later completion does
 * not continue the chain.
 */
using UnityEngine;
using System;

/// <summary>
/// Collection animations which handles a collection of animations and animation timers, plays them in a 1 by 1 sequance or skips what it needs to skip.
/// </summary>
public class CollectionAnimations : MonoBehaviour, ICollectionAnimations 
{
	[SerializeField]
	private GameObject [] _animationObjects;

	public event Action OnAnimationStarted;
	public event Action OnAnimationCompleted;
	public event Action OnTotalAnimationCompleted;

	/// <summary>
	/// Set by GetAnimations, so ResetAnimations collects the components only when none have been
	/// collected yet.
	/// </summary>
	private bool _instantiated;
	private IAnimation [] _animations;
	private int _animationIndex;
	private int _totalToAnimate;
	private float _animationTime;
	private float[] _animationTimers;
	private bool _isEnabled;

	/// <summary>
	/// Init the specified totalToAnimate and animationTime.
	/// </summary>
	/// <param name="totalToAnimate">Total to animate.</param>
	/// <param name="animationTime">Animation time.</param>
	public void Init(int totalToAnimate, float animationTime)
	{
		// Gives each GameObject the same timer, e.g. three objects and 2f give {2, 2, 2}.
		float[] r = new float[_animationObjects.Length];
		for(int i = 0; i < r.Length; i++)
		{
			r[i] = animationTime;
		}

		Init (totalToAnimate, r);
	}

	/// <summary>
	/// Init the specified totalToAnimate and animationTimers.
	/// </summary>
	/// <param name="totalToAnimate">Total to animate.</param>
	/// <param name="animationTimers">Animation timers.</param>
	public void Init(int totalToAnimate, float[] animationTimers)
	{
		GetAnimations ();
		_totalToAnimate = totalToAnimate;
		_animationTimers = animationTimers;

		// Example: Init(5, …) with three objects runs only three animations. The timer array must
		// hold at least this many entries, because StartAnimation reads it by index.
		if (_totalToAnimate > _animationObjects.Length) 
		{
			_totalToAnimate = _animationObjects.Length;
		}

		if (_totalToAnimate > 0) 
		{
			_isEnabled = true;
			StartAnimation ();
		}

		//Do it straight away if there is no animations.
		if (_totalToAnimate <= 0 && OnTotalAnimationCompleted != null) 
		{
			OnTotalAnimationCompleted ();
		}
	}

	/// <summary>
	/// Resets the animation at the specified index.
	/// </summary>
	/// <param name="index">Index.</param>
	public void ResetAnimation(int index)
	{
		// Out-of-range indices are clamped: −1 resets the first animation, and 7 with three
		// animations resets the last.
		if(index < 0)
		{
			index = 0;
		}

		if(index >= _animations.Length)
		{
			index = _animations.Length - 1;
		}        	
        
		_animations[index].ResetAnimation();
	}

	/// <summary>
	/// Resets all animations (to a default state).
	/// </summary>
	public void ResetAnimations()
	{
		if(!_instantiated)
		{
			GetAnimations();    		
		}

		for(int i = 0; i < _animations.Length; i++)
		{
			ResetAnimation(i);        		
		}

		// ResetState clears _isEnabled, so a completion that arrives afterwards still raises
		// OnAnimationCompleted but starts nothing more.
		ResetState();
	}

	private void OnDisable()
	{
		if (_animationObjects == null) {
			return;
		}

		for(int i = 0; i < _animationObjects.Length; i++)
		{
			GameObject animationObject = _animationObjects[i];
			IAnimation animation = animationObject.GetComponent<IAnimation>();        		
			if(animation != null)
			{
				RemoveListeners(animation);
			}
		}
	}

	private void ResetState()
	{
		_animationIndex = 0;
		_totalToAnimate = 0;
		_animationTime = 0f;
		_animationTimers = null;
		_isEnabled = false;
	}

	private void GetAnimations()
	{
		if (_animationObjects == null) {
			return;
		}

		_animations = new IAnimation[_animationObjects.Length];
        
		for(int i = 0; i < _animationObjects.Length; i++)
		{
			GameObject animationObject = _animationObjects[i];
			IAnimation animation = animationObject.GetComponent<IAnimation>();        		
			
			if(animation != null)
			{
				// Removing first keeps repeated calls from subscribing the handler twice.
				RemoveListeners(animation);
				AddListeners(animation);
				_animations[i] = animation;        			
			}
		}
        
		_instantiated = true;
	}
    
    private void StartAnimation()
    {
        _animationTime = _animationTimers[_animationIndex];
		_animations[_animationIndex].StartAnimation(_animationTime); 
		onStarted();
    }
    
    private void animation_OnCompleted()
    {		
        // The index advances before the checks. With a count of 3, finishing index 2 makes the
        // index 3, which ends the run instead of starting another animation.
        _animationIndex ++;
        onCompleted();

		if(!_isEnabled) { return; }
        
        if (_animationIndex < _totalToAnimate) 
        {
            StartAnimation();
        }
        
        if (_animationIndex >= _totalToAnimate) 
        {        	
			onTotalConpleted();
        }
    }

	private void onStarted()
	{
		if(OnAnimationStarted != null)
		{
			OnAnimationStarted();
		}

		Debug.Log(this + " onStarted");
	}

	private void onCompleted()
	{
		if(OnAnimationCompleted != null)
		{
			OnAnimationCompleted();
		}

		Debug.Log(this + " onCompleted");
	}

	private void onTotalConpleted()
	{
		if(OnTotalAnimationCompleted != null)
		{
			OnTotalAnimationCompleted();
		}

		Debug.Log(this + " onTotalConpleted");
		// Clearing state here means a new Init is needed to run the sequence again.
		ResetState();
	}

    private void AddListeners(IAnimation animation)
    {
		animation.OnCompleted += animation_OnCompleted;
    }
    
    private void RemoveListeners(IAnimation animation)
    {
		animation.OnCompleted -= animation_OnCompleted;
    }
}

using UnityEngine;
using System.Collections;
using System;

/// <summary>
/// Base animation. Animates animationTime in seconds. updates progress every customUpdateTime or every frame.
/// Use Progress to animate a value based on time based on a time. 
/// </summary>
public class BaseAnimation : MonoBehaviour , IAnimation 
{
	[SerializeField]
	[Header("Is this animation looping")]
	protected bool _loop;

	private bool _isAnimating;


	private float _animatationTime;
	private float _animateUpdateTime;
	private float _progress;
	private Coroutine _animateRoutine;

	//Listener for the started event
	public event Action OnStarted;

	//listener for the completed event
	public event Action OnCompleted;

	//listener for the restart event.
	public event Action OnRestart;

	/// <summary>
	/// Whether or not the animation is animating.
	/// </summary>
	/// <value><c>true</c> if this instance is animating; otherwise, <c>false</c>.</value>
	public bool IsAnimating{get{return _isAnimating;}}

	/// <summary>
	/// Whether or not this animation is looping.
	/// </summary>
	/// <value><c>true</c> if loop; otherwise, <c>false</c>.</value>
	public bool Loop{get{return _loop;}}

	/// <summary>
	/// Gets the animation time in seconds.
	/// </summary>
	/// <value>The animation time.</value>
	public float AnimationTime{get{return _animatationTime;}}

	/// <summary>
	/// Gets the progress of the current animation.
	/// This value can be used as an animation state for animating animating object based on (animation) time.
	/// Ex.: Set the scale of an object using a Lerp or Move object form position to position, etc...
	/// </summary>
	/// <value>The progress.</value>
	public float Progress{get{return _progress;}}

	/// <summary>
	/// Gets the gameobject from this monobehaviour. 
	/// </summary>
	/// <value>The this game object.</value>
	public GameObject ThisGameObject{get{return gameObject;}}

	/// <summary>
	/// Start the animation for the specified animationTime and customUpdateTime.
	/// </summary>
	/// <param name="animationTime">Animation time.</param>
	/// <param name="customUpdateTime">Custom update time. (How fast or often do you want to update.</param>
	/// <example>animationTime = 3.0f (seconds), animationUpdateTime = 0.0f (smooth).</example>
	/// <example>animationTime = 3.0f (seconds), animationUpdateTime = 0.5f (sluggish).</example>
	public virtual void StartAnimation(float animationTime, float customUpdateTime = 0.0f)
	{
		_animatationTime = animationTime;
		_animateUpdateTime = customUpdateTime;
		StopAnimation();
		_animateRoutine = StartCoroutine(Animate());
	}


	IEnumerator Animate ()
	{
		float counter = 0.0f;
		_isAnimating = true;
		onStarted();
		while (_isAnimating) 
		{			
			counter += Time.deltaTime;
			_progress = counter/_animatationTime;


			if(counter >= _animatationTime)
			{
				_isAnimating = false;
			}

			yield return new WaitForSeconds(_animateUpdateTime);
			UpdateValues();
		}

		onCompleted();

	}

	/// <summary>
	/// Stops the running animation, if any.
	/// </summary>
	public virtual void StopAnimation()
	{
		if (_animateRoutine != null)
		{
			StopCoroutine(_animateRoutine);
		}
	}

	/// <summary>
	/// Resets all the values to a default state.
	/// </summary>
	public virtual void ResetAnimation ()
	{
		_progress = 0f;
		_isAnimating = false;
		Debug.Log(this + " ResetAnimation!");
	}

	/// <summary>
	/// Restarts the animation. Needs the same start parameters in order to restart.
	/// </summary>
	public virtual void RestartAnimation()
	{

		//raise event
		onRestart();
		//reset values of this class.
		ResetAnimation();

		StartAnimation(_animatationTime, _animateUpdateTime);
	}

	/// <summary>
	/// Override this to update any values.
	/// </summary>
	protected virtual void UpdateValues(){}

	/// <summary>
	/// Calls the OnCompleted event and restarts the animation if this class is looping.
	/// </summary>
	protected virtual void onCompleted()
	{
		if(OnCompleted != null)
		{
			OnCompleted();
		}

		if(_loop){
			RestartAnimation();
		}

	}

	/// <summary>
	/// Call OnStarted if that's not null.
	/// </summary>
	protected virtual void onStarted()
	{
		if(OnStarted != null)
		{
			OnStarted();
		}
	}

	/// <summary>
	/// Calls OnRestart if this event is not null.
	/// </summary>
	protected virtual void onRestart()
	{
		if(OnRestart != null)
		{
			OnRestart();
		}
	}
}

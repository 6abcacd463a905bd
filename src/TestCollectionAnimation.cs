/*
 * Drives an ICollectionAnimations found on Target. It subscribes to the three events while
 * enabled, runs Init(3, 2f) in Start and logs each event.
 */
using UnityEngine;

public class TestCollectionAnimation : MonoBehaviour {

	public GameObject Target;
	private ICollectionAnimations _collectionAnimation;

	private void Awake()
	{
		if (Target != null) {
			_collectionAnimation = Target.GetComponent<ICollectionAnimations>();
		}
	}

	private void Start()
	{
		if (_collectionAnimation == null) {
			return;
		}

		// Unity calls OnEnable before Start, so the handlers are already attached when Init runs,
		// and even an immediate total-completed event is logged.
		_collectionAnimation.Init(3,2f);
	}

	private void OnEnable()
	{
		if (_collectionAnimation == null) {
			return;
		}

		_collectionAnimation.OnAnimationStarted += onStarted;
		_collectionAnimation.OnAnimationCompleted += onCompleted;
		_collectionAnimation.OnTotalAnimationCompleted += onTotalCompleted;
	}

	private void OnDisable()
	{
		if (_collectionAnimation == null) {
			return;
		}

		_collectionAnimation.OnAnimationStarted -= onStarted;
		_collectionAnimation.OnAnimationCompleted -= onCompleted;
		_collectionAnimation.OnTotalAnimationCompleted -= onTotalCompleted;
	}

	private void onStarted()
	{
		Debug.Log("onStarted");
	}

	private void onCompleted()
	{
		Debug.Log("onCompleted");
	}

	private void onTotalCompleted()
	{
		Debug.Log("onTotalCompleted");
	}
}

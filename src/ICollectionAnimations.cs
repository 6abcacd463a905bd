/*
 * Contract for animating a given count of items, raising start and completion events.
 */
using System;

public interface ICollectionAnimations
{
	event Action OnAnimationStarted;
	event Action OnAnimationCompleted;
	event Action OnTotalAnimationCompleted;

	void Init(int totalToAnimate, float animationTime);
	void ResetAnimations();
}

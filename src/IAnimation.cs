/*
 * Contract for a timed, resettable animation that signals completion through OnCompleted.
 */
using System;

public interface IAnimation
{
	event Action OnCompleted;

	void StartAnimation(float animationTime, float customUpdateTime = 0.0f);
	void ResetAnimation();
}

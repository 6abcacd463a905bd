/*
 * A component whose Awake callback is empty, so it has no runtime effect.
 */
using UnityEngine;

public class IncrementingVersion : MonoBehaviour 
{
	public void Awake()
	{

	}
}

/*
 * Each frame builds a Progress from Min, Max and Value, copies its readings and the A == B result
 * into public fields, then advances Value by the frame time.
 */
using UnityEngine;
using System;
using WelbeVel.Modules.Objectives.Config;

public class TestProgress : MonoBehaviour {

	public float Min;
	public float Max = 10f;
	public float Value;

	public float ProgressValue;
	public float ProgressPercentage;
	public bool Is_A_Same_As_B;

	public Progress A;
	public Progress B;

	// Update is called once per frame
	public void Update ()
	{
		Progress progress = new Progress(Min,Max, Value);
		Value += Time.deltaTime;

		ProgressValue = progress.ProgressValue;
		ProgressPercentage = progress.Percentage;
		Is_A_Same_As_B = A == B;
	}
}

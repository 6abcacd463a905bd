/*
 * Shows a four-part Version with IMGUI buttons that each raise one component, and stores the
 * components in PlayerPrefs, which Start reads back with 0 as the default. A toggle chooses
 * between plain increments and automatic ones that reset the lower components to zero.
 */
using UnityEngine;
using Test;

public class TestVersion : MonoBehaviour 
{
	Version _version;

	int _major = 0;
	int _minor = 0;
	int _release = 0;
	int _build = 0;

	bool _automatic = false;

	// Use this for initialization
	void Start () 
	{
		_major = PlayerPrefs.GetInt("Version_Major", 0);
		_minor = PlayerPrefs.GetInt("Version_Minor", 0);
		_release = PlayerPrefs.GetInt("Version_Release", 0);
		_build = PlayerPrefs.GetInt("Version_Build", 0);

		// The Version is built with all four parts, so ToString prints major.minor.release.build.
		_version = new Version (_major, _minor, _release, _build);
	}

	void OnGUI()
	{
		DrawText ();
		DrawButtons ();
	}

	void DrawButtons()
	{
		if (GUILayout.Button ("Switch Automatic"))
		{
			SwitchAutomatic ();
		}

		GUILayout.BeginHorizontal ();

		if (GUILayout.Button ("Add Major"))
		{
			AddMajor ();
		}

		if (GUILayout.Button ("Add Minor"))
		{
			AddMinor ();
		}

		if (GUILayout.Button ("Add Release"))
		{
			AddRelease ();
		}

		if (GUILayout.Button ("Add Build"))
		{
			AddBuild ();
		}

		GUILayout.EndHorizontal ();
	}

	void DrawText()
	{
		GUILayout.Label ("Version : " + _version.ToString());
		GUILayout.Label ("Automatic : " + _automatic);
	}

	void SwitchAutomatic()
	{
		_automatic = !_automatic;
	}

	void AddMajor()
	{
		if (_automatic) {
			_version.AutomaticIncrementMajor ();
		}

		if (!_automatic) {
			_version.IncrementMajor ();
		}
		// Automatic mode resets minor, release and build to 0, so all four keys are written.
		_major = _version.Major;

		PlayerPrefs.SetInt ("Version_Major", _major);
		PlayerPrefs.SetInt ("Version_Minor", _version.Minor);
		PlayerPrefs.SetInt ("Version_Release", _version.Release);
		PlayerPrefs.SetInt ("Version_Build", _version.Build);
	}

	void AddMinor()
	{
		if (_automatic) {
			_version.AutomaticIncrementMinor ();
		}

		if (!_automatic) {
			_version.IncrementMinor ();
		}

		_minor = _version.Minor;

		PlayerPrefs.SetInt ("Version_Minor", _minor);
		PlayerPrefs.SetInt ("Version_Release", _version.Release);
		PlayerPrefs.SetInt ("Version_Build", _version.Build);
	}

	void AddRelease()
	{
		if (_automatic) {
			_version.AutomaticIncrementRelease ();
		}

		if (!_automatic) {
			_version.IncrementRelease ();
		}

		_release = _version.Release;

		PlayerPrefs.SetInt ("Version_Release", _release);
		PlayerPrefs.SetInt ("Version_Build", _version.Build);
	}

	void AddBuild()
	{
		if (_automatic) {
			_version.AutomaticIncrementBuild ();
		}

		if (!_automatic) {
			_version.IncrementBuild ();
		}

		_build = _version.Build;

		PlayerPrefs.SetInt ("Version_Build", _build);
	}
}

/*
 * Plays or stops a set of particle systems, with their children, through Show, Hide or
 * SetEnabledState, and can destroy their GameObjects when hiding.
 */
using UnityEngine;
using WelbeVel.Modules.Objectives.Config;

public class ChangeParticleState : MonoBehaviour, IEnableState 
{

	[SerializeField]
	private bool _destroyAfterDisabling;
	[SerializeField]
	private ParticleSystem[] _particles;
	private bool _isEnabled;

	public bool IsEnabled
	{
		get { return _isEnabled;}
	}

	public void Show()
	{
		SetEnabledState(true);
	}

	public void Hide()
	{
		SetEnabledState(false);
	}

	public void SetEnabledState(bool state)
	{
		// A null or empty array makes the call do nothing, and IsEnabled keeps its old value.
		if (_particles == null) {
			return;
		}

		if (_particles.Length <= 0) {
			return;
		}

		_isEnabled = state;
		for (int i=0; i < _particles.Length; i++) {
			if (state) {
				_particles[i].Play(true);
				continue;
			}
			_particles[i].Stop(true);
			if (_destroyAfterDisabling) {
				Destroy(_particles[i].gameObject);
			}
		}

		// After a destroying hide the array is cleared, so every later call returns early and
		// IsEnabled stays false.
		if (_destroyAfterDisabling && !state) {
			_particles = null;
		}
	}
}

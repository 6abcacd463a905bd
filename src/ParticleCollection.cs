/*
 * Applies duration and start-delay overrides to a list of particle systems in Awake, then plays
 * them all, with children, in Start. Each override comes from a Randomize draw when that Randomize
 * is enabled. Otherwise it comes from the fixed override field when that field is above zero.
 */
using UnityEngine;
using System;

/// <summary>
/// Particle collection. Use multiple particles at once and configure then the way you want to configure them.
/// Set duration or Custom Random Duration values as Random Duration override parameter.
/// Set Duration or Custom Random Delay values as Random Start Delay override parameter.
/// </summary>
public class ParticleCollection : MonoBehaviour 
{
    [SerializeField]
	[Header("Override Duration for all the particle systems")]
    private float _overrideDuration;

    [SerializeField]
	[Header("Override Start Delay  for all the particle systems")]
    private float _overrideStartDelay;

    [Header("Partciles")]
    [SerializeField]
    private ParticleData[] _particles;

    [SerializeField]
	[Header("Random Start Delay")]
    private Randomize _randomStartDelay;

    [Header("Random Durations")]
    [SerializeField]
    private Randomize _randomDuration;

    void Awake()
    {
        OverrideValues();
    }

    void Start()
    {
        PlayAllParticles();
    }
    
    /// <summary>
    /// Particles all particle systems.
    /// </summary>
    public void PlayAllParticles()
    {
        for (int i = 0; i < _particles.Length; i++)
        {
            _particles[i].Play();
        }
    }

    public void OverrideValues()
    {
        // These are declared outside the loop, so a value picked for one entry carries over to
        // later ones. With random off and a fixed override of 0, both stay 0 and nothing is
        // overridden.
        float duration = 0f;
        float delay = 0f;

        for (int i = 0; i < _particles.Length; i++)
        {
            ParticleData p = _particles[i];
            // A null entry ends the whole pass, so the entries after it are not overridden.
            if (p == null) { return; }

            if (_randomDuration.IsEnabled)
            {
                duration = _randomDuration.ReturnRandomValue();
            }

            if (!_randomDuration.IsEnabled && _overrideDuration > 0)
            {
                duration = _overrideDuration;
            }

            if (_randomStartDelay.IsEnabled)
            {
                delay = _randomStartDelay.ReturnRandomValue();
            }

            if (!_randomStartDelay.IsEnabled && _overrideStartDelay > 0)
            {
                delay = _overrideStartDelay;
            }

            // Only positive values are applied; otherwise the particle system's duration or delay
            // is left as it is.
            if (duration > 0)
            {
                p.OverrideDuration(duration);
            }

            if (delay > 0)
            {
                p.OverrideDelay(delay);
            }
        }
    }
}

[Serializable]
public class Randomize
{
    [Header("Random Durations")]
    [SerializeField]
    private bool _isEnabled;

    [Header("")]
    [SerializeField]
    private bool _keepInRange;

    [Header("Min Value")]
    [SerializeField]
    private float _randomMin;

    [Header("Max Value")]
    [SerializeField]
    private float _randomMax;

    [Header("Factor")]
    [SerializeField]
    private float _randomFactor;
    float _lastRandomValue;

    public bool IsEnabled { get { return _isEnabled; } }

    /// <summary>
    /// Draws a value between min and max. Without _keepInRange, the result is drawn again between
    /// min and that value, e.g. min 1, max 5 and a first draw of 3 give a result in [1, 3].
    /// </summary>
    public float ReturnRandomValue()
    {
        float value = UnityEngine.Random.Range(_randomMin, _randomMax);
        
        float minF = _randomMin;
        float maxF = value;
        float rand = 0f;
        // With _keepInRange, the first draw becomes a fixed centre that later calls reuse, and
        // results fall within centre ± factor, e.g. centre 3 and factor 0.5 give [2.5, 3.5]. A
        // stored 0 counts as unset and is drawn again.
        if (_keepInRange)
        {
            if (_lastRandomValue != 0)
            {
                value = _lastRandomValue;
            }     
            minF = value - _randomFactor;
            maxF = value + _randomFactor;
            _lastRandomValue = value;     
        }

        rand = UnityEngine.Random.Range(minF, maxF);

        return rand;
    }
}

[Serializable]
public class ParticleData
{
    [SerializeField]
    [Header("Duration")]
    private float _duration;

    [SerializeField]
    [Header("Start Delay")]
    private float _startDelay;

    [Header("ParticleSystem")]
    [SerializeField]
    private ParticleSystem _particleSystem;

    public void OverrideDuration(float duration)
    {
        _duration = duration;
        // MainModule is a struct that writes through to its particle system, so setting duration
        // on this local copy applies it to the system.
        ParticleSystem.MainModule main = _particleSystem.main;
        main.duration = _duration;
    }

    public void OverrideDelay(float delay)
    {
        _startDelay = delay;
        _particleSystem.startDelay = _startDelay;
    }

    public void Play()
    {
        if (_particleSystem != null)
        {
            _particleSystem.Play(true);
        }
    }
}

/*
 * Switches emission of one serialized particle system on or off for its mediator. Init stops
 * emission when _enableOnStart is set, and both Show and Hide throw if no particle system was
 * assigned.
 */
using System;
using UnityEngine;
using strange.extensions.signal.impl;
using strange.extensions.mediation.impl;
using WelbeVel.Modules.Database.Config;

namespace WelbeVel.Modules.Main.Views
{
    public class EffectHandlerView : View
    {
        [Header("ParticleSystem")]
        [SerializeField] ParticleSystem _particleSystem;

        [Header("Disable On Start")]
        [SerializeField] bool _enableOnStart;

        internal void Init()
        {
            // A true value stops emission at startup; false leaves the particle system as it was
            // configured.
            if (_enableOnStart == true)
            {
                Hide();
            }
        }

        internal void CleanUp()
        {
        }

        internal void Show()
        {
            Emission(true);
        }

        internal void Hide()
        {
            Emission(false);
        }

        void Emission(bool state)
        {
            if (_particleSystem == null) { throw new NullReferenceException("particleSystem"); }
            _particleSystem.enableEmission = state;
        }
    }
}

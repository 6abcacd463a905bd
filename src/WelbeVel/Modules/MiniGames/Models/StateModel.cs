/*
 * Serializable inspector data for one state: SwitchState activates or deactivates the completion
 * marker object and does nothing when none is assigned.
 */
using System;
using UnityEngine;

namespace WelbeVel.Modules.MiniGames.Models
{
    [Serializable]
    public class StateModel
    {
        [SerializeField]
        [Header("State Completed Object")]
        GameObject _stateCompleteObject;

        public void SwitchState(bool state)
        {
            if (_stateCompleteObject != null)
            {
                _stateCompleteObject.SetActive(state);
            }
        }
    }
}

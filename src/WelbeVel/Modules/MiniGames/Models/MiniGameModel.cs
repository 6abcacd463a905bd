/*
 * Serializable inspector data for a mini-game: SwitchState shows or hides the state icon and
 * activates or deactivates the objective parent together, skipping any reference left unassigned.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace WelbeVel.Modules.MiniGames.Models
{
    [Serializable]
    public class MiniGameModel
    {
        [Header("State Icon")]
        [SerializeField] Image StateIcon;


        [SerializeField]
        [Header("Objective Parent")]
        GameObject ObjectiveParent;

        public void SwitchState(bool state)
        {
            if (StateIcon != null)
            {
                StateIcon.enabled = state;
            }

            if (ObjectiveParent != null)
            {
                ObjectiveParent.SetActive(state);
            }
        }
    }
}

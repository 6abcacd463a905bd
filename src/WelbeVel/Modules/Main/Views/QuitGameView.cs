/*
 * Polls the keyboard every frame and raises OnQuitGame when Escape is released, leaving it to the
 * mediator whether a notification is shown.
 */
using System;
using UnityEngine;
using strange.extensions.signal.impl;
using strange.extensions.mediation.impl;

namespace WelbeVel.Modules.Main.Views
{
    public class QuitGameView : View
    {
        void Update()
        {
            // GetKeyUp is true only on the frame of release, so holding the key fires once.
            if (Input.GetKeyUp(KeyCode.Escape))
            {
                onQuitGame();
            }
        }

        public event Action OnQuitGame;

        void onQuitGame()
        {
            if (OnQuitGame != null)
            {
                OnQuitGame();
            }
        }
    }
}

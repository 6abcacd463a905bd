/*
 * Lets code switch a UI Selectable on the same GameObject between interactable and not, and
 * remembers the last state set. The Selectable is looked up once in Awake; SetInteractive throws
 * when none was found. IsInteractive starts false and only changes through SetInteractive,
 * whatever the Selectable's own setting is.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace WelbeVel
{
    public class Interactive : MonoBehaviour, IInteractive
    {
        private Selectable _selectable;
        private bool _isInteractive;

        public bool IsInteractive
        {
            get
            {
                return _isInteractive;
            }
        }

        private void Awake()
        {
            _selectable = this.GetComponent<Selectable>();
        }

        public void SetInteractive(bool state)
        {
            if (_selectable == null)
            {
                throw new NullReferenceException("selectable");
            }
            Debug.Log("SetInteractive - State : " + state);
            _isInteractive = state;
            _selectable.interactable = _isInteractive;
        }
    }
}

/*
 * Abstract item that ItemPool displays, hides and checks for visibility.
 */
using UnityEngine;

namespace Zenrodor {
    public abstract class BaseItem : MonoBehaviour {


        public abstract void Display();
        public abstract void Hide();
        public abstract bool IsHidden();

    }
}

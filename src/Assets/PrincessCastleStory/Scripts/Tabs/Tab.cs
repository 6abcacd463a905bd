/*
 * Base for tabs that TabManager hides and shows through these two methods.
 */
using UnityEngine;

namespace Assets.PrincessCastleStory.Scripts.Tabs
{
    public abstract class Tab : MonoBehaviour
    {
        public abstract void Show();
        public abstract void Hide();
    }
}

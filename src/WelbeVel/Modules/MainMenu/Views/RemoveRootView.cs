/*
 * Climbs the parent links to the topmost transform and destroys that object, which takes every
 * child with it.
 */
using UnityEngine;
using strange.extensions.mediation.impl;

namespace WelbeVel.Modules.MainMenu.Views
{
    public class RemoveRootView : View
    {
        internal void RemoveRoot()
        {
            Transform root = transform;
            while (root.parent != null)
            {
                root = root.parent;
            }

            Destroy(root.gameObject);
        }
    }
}

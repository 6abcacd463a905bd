/*
 * Implements IModule as a component whose per-frame update methods return at once until Init sets
 * the _instantiated flag; once the flag is set, they still do no further work.
 */
using UnityEngine;

/// <summary>
/// If you need UnityContext as component instead of Context
/// </summary>
public class ModuleBehaviour : MonoBehaviour , IModule
{
    /// <summary>
    /// Module Enabled
    /// </summary>
    public bool _instantiated;

    public void Init()
    {
        _instantiated = true;
    }

    public void LateUpdateModule(float delta)
    {
        if (!_instantiated)
        {
            return;
        }
    }

    public void UpdateModule(float delta)
    {
        if (!_instantiated)
        {
            return;
        }
    }
}

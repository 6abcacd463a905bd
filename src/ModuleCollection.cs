/*
 * Holds IModule instances in insertion order and forwards Init, Update and LateUpdate, with the
 * frame delta, to each of them in that order.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

public class ModuleCollection 
{
    private List<IModule> _modules;

    public ModuleCollection()
    {
        _modules = new List<IModule>();
    }

    public void Init()
    {
        foreach (IModule module in _modules)
        {
            module.Init();
        }
    }

    public void AddModule(IModule module)
    {
        // Adding the same instance twice throws, so one module is never called twice in a single
        // pass.
        if (_modules.Contains(module))
        {
            throw new Exception("Could not at the module, it's allready added " + module);
        }
        _modules.Add(module);
    }

    public void LateUpdate(float delta)
    {
        foreach (IModule module in _modules)
        {
            module.LateUpdateModule(delta);
        }
    }

    public void Update(float delta)
    {
        foreach (IModule module in _modules)
        {
            module.UpdateModule(delta);
        }
    }
}

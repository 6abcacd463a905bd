/*
 * Gathers the IModule components on this object and its children in Awake, initializes them in
 * Start, and passes Time.deltaTime to them on each Update and LateUpdate.
 */
using UnityEngine;

public class ModuleManager : MonoBehaviour {

    private ModuleCollection _moduleCollection;

    private void Awake()
    {
        _moduleCollection = new ModuleCollection();

        IModule[] modules = GetComponentsInChildren<IModule>();
        foreach (IModule m in modules)
        {
            _moduleCollection.AddModule(m);
        }
    }

    private void Start()
    {
        _moduleCollection.Init();
    }

    private void Update()
    {
        _moduleCollection.Update(Time.deltaTime);
    }

    private void LateUpdate()
    {
        _moduleCollection.LateUpdate(Time.deltaTime);
    }
}

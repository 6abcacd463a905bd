/// <summary>
/// Contract for a module that is initialised, then updated and late-updated with a time delta.
/// </summary>
public interface IModule
{
    void Init();
    void UpdateModule(float delta);
    void LateUpdateModule(float delta);
}

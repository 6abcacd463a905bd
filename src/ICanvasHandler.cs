/// <summary>
/// Contract for something that can be switched on and off.
/// </summary>
public interface ICanvasHandler
{
	void Enable();
	void Disable();
}

/*
 * Two actions, show and hide, declared in the IAP views namespace.
 */
namespace WelbeVel.Modules.IAP.Views
{
	public enum ActionType
	{
		Show,
		Hide
	}
}

/*
 * Scene root that creates the main context when its object wakes.
 */
using strange.extensions.context.impl;

namespace WelbeVel.Modules.Main.Config
{
	public class MainRoot : ContextView
	{
		public MainRoot()
		{
		}

		void Awake()
		{
			context = new MainContext(this);
		}
	}
}

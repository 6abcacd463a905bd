/*
 * Scene root that creates the debug context when its object wakes.
 */
using strange.extensions.context.impl;

namespace WelbeVel.Modules.Debugging.Config{
	public class DebugRoot : ContextView{

		public DebugRoot(){}

		void Awake(){
			context = new DebugContext(this);
		}
	}
}

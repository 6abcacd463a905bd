/*
 * Scene root that creates the IAP context when its object wakes.
 */
using strange.extensions.context.impl;

namespace WelbeVel.Modules.IAP.Config{
	public class IAPRoot : ContextView{

		public IAPRoot(){}

		void Awake(){
			context = new IAPContext(this);
		}
	}
}

/*
 * Base view for reacting to a completed purchase; OnPurchased receives the purchased item's ID and
 * does nothing unless a subclass overrides it.
 */
using WelbeVel.Modules.PersistantData.Config;
using UnityEngine;
using WelbeVel.Modules.Core.Views;

namespace WelbeVel.Modules.IAP.Views
{
	public class BaseItemPurchasedView : BaseView 
	{
		#region Constructors

		public BaseItemPurchasedView()
		{
		}

		#endregion

		#region BaseView methods

		#endregion
		
		#region View helpers

		internal virtual void OnPurchased(string purchaseID)
		{

		}

		#endregion
	}
}

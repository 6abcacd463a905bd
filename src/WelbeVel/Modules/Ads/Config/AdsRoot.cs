/*
 * Starts the ads module: when Unity calls Awake, it builds an AdsContext for this view and stores
 * it in context.
 */
using strange.extensions.context.impl;
using UnityEngine;
using UnityEngine.UI;

namespace WelbeVel.Modules.Ads.Config
{
	public class AdsRoot : ContextView
	{
		public AdsRoot()
		{
		}

		private void Awake()
		{
			context = new AdsContext (this);
		}
	}
}

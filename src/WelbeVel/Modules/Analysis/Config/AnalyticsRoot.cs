/*
 * Starts the analytics module: when Unity calls Awake, it builds an AnalyticsContext for this view
 * and stores it in context.
 */
using strange.extensions.context.impl;
using UnityEngine;

namespace WelbeVel.Modules.Analysis.Config
{
	public class AnalyticsRoot : ContextView
	{
		public AnalyticsRoot()
		{
		}

		private void Awake()
		{
			context = new AnalyticsContext (this);
		}
	}
}

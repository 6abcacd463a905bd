/*
 * Base context that, on launch, takes the start signal from its injection binder and dispatches
 * it. The start signal therefore has to be bound before Launch runs.
 */
using UnityEngine;
using strange.extensions.context.api;
using strange.extensions.context.impl;

namespace WelbeVel.Modules.Common.Config
{
    public class SignalContext : Context
    {
        public SignalContext(MonoBehaviour view) : base(view)
        {
        }

        public SignalContext(MonoBehaviour view, ContextStartupFlags flags) : base(view, flags)
        {
        }

        protected override void Launch()
        {
            injectionBinder.GetInstance<StartSignal>().Dispatch();
        }
    }
}

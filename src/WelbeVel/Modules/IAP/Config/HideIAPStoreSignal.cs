/*
 * Signal with no payload, bound cross-context by IAPContext.
 */
using strange.extensions.signal.impl;
namespace WelbeVel.Modules.IAP.Config
{
    public class HideIAPStoreSignal : Signal
    {
    }
}

/*
 * Creates and stores a PersistantDataContext for this root component when Unity calls Awake.
 */
using strange.extensions.context.impl;

namespace WelbeVel.Modules.PersistantData.Config
{
    public class PersistantDataRoot : ContextView
    {
        public PersistantDataRoot()
        {
        }

        void Awake()
        {
            context = new PersistantDataContext(this);
        }
    }
}

/*
 * Unity calls Awake when the object loads, and the new context is stored in the inherited context
 * field.
 */
using strange.extensions.context.api;
using strange.extensions.context.impl;

namespace WelbeVel.Modules.Database.Config
{
    public class DatabaseRoot : ContextView
    {
        public DatabaseRoot()
        {
        }

        void Awake()
        {
            context = new DatabaseContext(this);
        }
    }
}

/*
 * Typed front over an ImageIDContext.
 */
using System;
using WelbeVel.Data.Common;

namespace WelbeVel.Data.Images
{
    public interface IImageIDRepository
    {
        /// <summary>
        /// Unlike the atlas and sprite repositories, this one lets the context be replaced after
        /// construction.
        /// </summary>
        void SetContext(IContext context);
        ISpriteLocation Get(string imageID);
    }

    public class ImageIDRepository : IImageIDRepository
    {
        private IContext _context;

        public ImageIDRepository(IContext context)
        {
            // Goes through SetContext so the constructor and later replacements share the same
            // null check.
            SetContext(context);
        }

        public void SetContext(IContext context)
        {
            if (context == null)
            {
                throw new NullReferenceException("context");
            }
            _context = context;
        }

        public ISpriteLocation Get(string imageID)
        {
            // Callers must handle null here, since the as cast turns any non-location value into
            // null.
            return _context.Get(imageID) as ISpriteLocation;
        }
    }
}

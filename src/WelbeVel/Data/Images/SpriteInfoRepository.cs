/*
 * Typed front over a SpriteInfoContext.
 */
using System;
using WelbeVel.Data.Common;

namespace WelbeVel.Data.Images
{
    public interface ISpriteInfoRepository
    {
        ISpriteInfo Get(string spriteName);
    }

    public class SpriteInfoRepository : ISpriteInfoRepository
    {
        private readonly IContext _context;

        public SpriteInfoRepository(IContext context)
        {
            if (context == null)
            {
                // Rejects a missing context at construction; unlike ImageIDRepository, the context
                // cannot be replaced later.
                throw new NullReferenceException("context");
            }
            _context = context;
        }

        public ISpriteInfo Get(string spriteName)
        {
            // The as cast turns any non-ISpriteInfo result into null instead of throwing.
            return _context.Get(spriteName) as ISpriteInfo;
        }
    }
}

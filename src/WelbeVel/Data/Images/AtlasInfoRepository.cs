/*
 * Typed front over an AtlasInfoContext.
 */
using System;
using WelbeVel.Data.Common;

namespace WelbeVel.Data.Images
{
    public interface IAtlasInfoRepository
    {
        IAtlasInfo Get(string atlasName);
    }

    public class AtlasInfoRepository : IAtlasInfoRepository
    {
        private readonly IContext _context;

        public AtlasInfoRepository(IContext context)
        {
            // Fails at construction rather than at the first Get when no context is given.
            if (context == null)
            {
                throw new NullReferenceException("context");
            }
            _context = context;
        }

        public IAtlasInfo Get(string atlasName)
        {
            // The as cast yields null, not an exception, when the context returns something other
            // than an IAtlasInfo.
            return _context.Get(atlasName) as IAtlasInfo;
        }
    }
}

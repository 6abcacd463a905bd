/*
 * Makes the placeholder atlas returned for an unknown atlas name: a fixed name and no sprites.
 */
using System.Collections.Generic;

namespace WelbeVel.Data.Images
{
    public interface IAtlasInfoFactory
    {
        IAtlasInfo GetAtlasInfo();
    }

    public class AtlasInfoFactory : IAtlasInfoFactory
    {
        /// <summary>
        /// Name reported by every placeholder atlas, which lets callers recognise a missed lookup.
        /// </summary>
        private const string DEFAULT_ATLAS_NAME = "DEFAULT_ATLAS_NAME";

        public IAtlasInfo GetAtlasInfo()
        {
            // Returns a new instance on each call, so each placeholder has its own empty sprite
            // list.
            return new DefaultAtlasInfo();
        }

        private class DefaultAtlasInfo : IAtlasInfo
        {
            /// <summary>
            /// Starts empty and is handed out by reference, so sprites a caller adds stay in this
            /// one placeholder.
            /// </summary>
            private readonly List<ISpriteInfo> _spriteInfos = new List<ISpriteInfo>();

            public string AtlasName
            {
                get
                {
                    return DEFAULT_ATLAS_NAME;
                }
            }

            public List<ISpriteInfo> SpriteInfos
            {
                get
                {
                    return _spriteInfos;
                }
            }
        }
    }
}

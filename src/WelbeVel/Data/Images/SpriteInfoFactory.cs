/*
 * Makes the placeholder sprite returned for an unknown sprite name: a fixed name and no sprite.
 */
using UnityEngine;

namespace WelbeVel.Data.Images
{
    public interface ISpriteInfoFactory
    {
        ISpriteInfo GetSpriteInfo();
    }

    public class SpriteInfoFactory : ISpriteInfoFactory
    {
        /// <summary>
        /// Name reported by every placeholder sprite; it is the placeholder's only non-null member.
        /// </summary>
        private const string DEFAULT_SPRITE_NAME = "DEFAULT_SPRITE_NAME";

        public ISpriteInfo GetSpriteInfo()
        {
            // Returns a new placeholder on each call; it holds no state, so all instances behave
            // alike.
            return new DefaultSpriteInfo();
        }

        /// <summary>
        /// Source and TargetSprite are both null, so callers must check them even when a lookup
        /// returns an object.
        /// </summary>
        private class DefaultSpriteInfo : ISpriteInfo
        {
            public UnityEngine.Object Source
            {
                get
                {
                    return null;
                }
            }

            public Sprite TargetSprite
            {
                get
                {
                    return null;
                }
            }

            public string SpriteName
            {
                get
                {
                    return DEFAULT_SPRITE_NAME;
                }
            }
        }
    }
}

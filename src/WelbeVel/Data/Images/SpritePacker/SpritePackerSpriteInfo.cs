/*
 * Adapts one Simple Sprite Packer sprite entry to ISpriteInfo. The constructor reads the entry's
 * source object, packed target sprite and name once, and the properties return those stored
 * values, so reassigning the entry's fields later does not change them.
 */
using System;
using UnityEngine;

namespace WelbeVel.Data.Images.SpritePacker
{
    public class SpritePackerSpriteInfo : ISpriteInfo
    {
        private readonly SimpleSpritePacker.SPSpriteInfo _spriteInfo;
        private UnityEngine.Object _source;
        private Sprite _targetSprite;
        private string _spriteName;

        public SpritePackerSpriteInfo(SimpleSpritePacker.SPSpriteInfo spriteInfo)
        {
            if (spriteInfo == null)
            {
                // A null entry throws here, which also aborts the SpritePackerAtlasInfo
                // constructor that creates it.
                throw new ArgumentNullException("spriteInfo");
            }

            _spriteInfo = spriteInfo;

            _source = _spriteInfo.source;
            _targetSprite = _spriteInfo.targetSprite;
            _spriteName = _spriteInfo.name;
        }


        #region ISpriteInfo implementation

        public UnityEngine.Object Source
        {
            get
            {
                return _source;
            }
        }

        public Sprite TargetSprite
        {
            get
            {
                return _targetSprite;
            }
        }

        public string SpriteName
        {
            get
            {
                return _spriteName;
            }
        }

        #endregion
    }
}

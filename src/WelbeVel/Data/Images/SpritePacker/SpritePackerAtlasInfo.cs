/*
 * Wraps a Simple Sprite Packer instance as an IAtlasInfo: the constructor takes the atlas name
 * from the instance's object name and wraps each packed sprite entry in a SpritePackerSpriteInfo,
 * in list order. After construction both values are fixed; later changes to the instance's sprite
 * list are not reflected.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace WelbeVel.Data.Images.SpritePacker
{
    public class SpritePackerAtlasInfo : IAtlasInfo
    {
        private SimpleSpritePacker.SPInstance _spInstance;
        private string _atlasName;
        private List<ISpriteInfo> _spritesInfos;

        public SpritePackerAtlasInfo(SimpleSpritePacker.SPInstance spInstance)
        {
            if (spInstance == null)
            {
                throw new ArgumentNullException("spInstance");
            }

            _spInstance = spInstance;
            _atlasName = _spInstance.name;
            List<SimpleSpritePacker.SPSpriteInfo> spriteList = _spInstance.sprites;
            _spritesInfos = new List<ISpriteInfo>();

            // A null sprite list throws NullReferenceException; an empty list gives an empty
            // SpriteInfos.
            if (spriteList == null)
            {
                throw new NullReferenceException("spriteList");
            }
                
            List<ISpriteInfo> sliced = new List<ISpriteInfo>();

            foreach (var thisSPI in spriteList)
            {
                // A null entry in the list makes SpritePackerSpriteInfo throw
                // ArgumentNullException, aborting the whole constructor.
                ISpriteInfo iInfo = new SpritePackerSpriteInfo(thisSPI);
                sliced.Add(iInfo);
            }

            _spritesInfos = sliced;
        }

        #region IAtlasInfo implementation

        public string AtlasName
        {
            get
            {
                return _atlasName;
            }
        }

        /// <summary>
        /// Returns the internal list itself, so a caller that adds or removes entries changes this
        /// atlas info.
        /// </summary>
        public List<ISpriteInfo> SpriteInfos
        {
            get
            {
                return _spritesInfos;
            }
        }

        #endregion
    }
}

/*
 * The sprites of one atlas, looked up by SpriteName. The list is kept by reference. With duplicate
 * names the last one wins; an unknown name logs a warning and returns the factory's placeholder.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using WelbeVel.Data.Common;

namespace WelbeVel.Data.Images
{
    public class SpriteInfoContext : Context
    {
        private readonly List<ISpriteInfo> _spriteInfos;
        private readonly ISpriteInfoFactory _factory;

        public SpriteInfoContext(ISpriteInfoFactory factory, List<ISpriteInfo> spriteInfos)
        {
            _spriteInfos = spriteInfos;
            _factory = factory;
        }

        public override void Add(object objectToAdd)
        {
            base.Add(objectToAdd);

            var spriteInfo = objectToAdd as ISpriteInfo;
            if (spriteInfo == null)
            {
                throw new NullReferenceException("spriteInfo");
            }

            _spriteInfos.Add(spriteInfo);
        }

        public override void DeleteAll()
        {
            _spriteInfos.Clear();
        }

        public override object Get(string name)
        {
            ISpriteInfo found = null;
            foreach (var spriteInfo in _spriteInfos)
            {
                if (spriteInfo.SpriteName == name)
                {
                    found = spriteInfo;
                }
            }

            if (found == null)
            {
                Debug.LogWarning("The SpriteInfo is null, so I return a empty one.");
                found = _factory.GetSpriteInfo();
            }
            return found;
        }

        public override object[] GetAll()
        {
            return _spriteInfos.ToArray();
        }
    }
}

/*
 * An atlas by name with its sprites, and one sprite of it.
 */
using System.Collections.Generic;
using UnityEngine;

namespace WelbeVel.Data.Images
{
    public interface IAtlasInfo
    {
        string AtlasName { get; }
        List<ISpriteInfo> SpriteInfos { get; }
    }

    public interface ISpriteInfo
    {
        UnityEngine.Object Source { get; }
        Sprite TargetSprite { get; }
        string SpriteName { get; }
    }
}

// Stand-in for the Simple Sprite Packer plug-in's atlas asset types (the plug-in is not available here).
using System;
using System.Collections.Generic;
using UnityEngine;

namespace SimpleSpritePacker
{
    public class SPInstance : ScriptableObject
    {
        public List<SPSpriteInfo> sprites = new List<SPSpriteInfo>();
    }

    [Serializable]
    public class SPSpriteInfo
    {
        public UnityEngine.Object source;
        public Sprite targetSprite;
        public string name;
    }
}

/*
 * Serializable record of a mini-game option: an ID matched by MiniGameOptionContext.Get, and its
 * items.
 */
using System;

namespace WelbeVel.Data.Entities
{ 
    [Serializable]
    public class MiniGameOption
    {
        public string ID;
        public Item[] Items;
    }
}

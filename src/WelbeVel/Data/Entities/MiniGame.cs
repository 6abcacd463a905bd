/*
 * Serializable record of a mini-game: an ID that MiniGameContext.Get matches on, and its options.
 */
using System;

namespace WelbeVel.Data.Entities
{
    [Serializable]
    public class MiniGame
    {
        public string ID;
        public MiniGameOption[] MiniGameOptions;
    }
}

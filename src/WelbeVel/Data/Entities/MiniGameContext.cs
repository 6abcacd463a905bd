/*
 * Keeps MiniGame objects in a list and serves the IContext operations that MiniGameRepository
 * forwards to it: adding, removing, clearing, listing and looking up by ID. A lookup with no match
 * logs a warning and returns a fresh placeholder from the IMiniGameFactory (one option, one item)
 * rather than null, without storing it. Each operation first requires the list to be non-null,
 * which can only fail when the list-taking constructor is given null.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using WelbeVel.Data.Common;

namespace WelbeVel.Data.Entities
{
    public class MiniGameContext : Context
    {
        readonly List<MiniGame> _miniGames;
        readonly IMiniGameFactory _factory;

        public MiniGameContext(IMiniGameFactory factory)
        {
            _miniGames = new List<MiniGame>();
            _factory = factory;
        }

        /// <summary>
        /// The list is kept by reference, so Add, Delete and DeleteAll change the caller's list as
        /// well.
        /// </summary>
        public MiniGameContext(List<MiniGame> miniGames, IMiniGameFactory factory)
        {
            _miniGames = miniGames;
            _factory = factory;
        }

        public override void Add(object objectToAdd)
        {
            base.Add(objectToAdd);

            if (_miniGames == null)
            {
                throw new NullReferenceException("miniGames");
            }

            var mGame = objectToAdd as MiniGame;

            if (mGame == null)
            {
                throw new NullReferenceException("miniGame");
            }

            _miniGames.Add(mGame);
        }

        public override void Delete(object objectToDelete)
        {
            base.Delete(objectToDelete);

            if (_miniGames == null)
            {
                throw new NullReferenceException("miniGames");
            }

            var miniGame = objectToDelete as MiniGame;

            if (miniGame == null)
            {
                throw new NullReferenceException("miniGame");
            }

            // MiniGame has no Equals override, so this removes the first entry that is the same
            // object; an equal-looking copy or an absent entry leaves the list unchanged without
            // error.
            _miniGames.Remove(miniGame);
        }

        public override void DeleteAll()
        {
            if (_miniGames == null)
            {
                throw new NullReferenceException("miniGames");
            }

            _miniGames.Clear();
        }

        public override object Get(string miniGameName)
        {
            if (_miniGames == null)
            {
                throw new NullReferenceException("miniGames");
            }

            MiniGame foundGame = null;

            foreach (MiniGame thisGame in _miniGames)
            {
                // No break: the last game with a matching ID wins, a null ID on a stored game
                // throws, and a null name never matches.
                if (thisGame.ID.Equals(miniGameName))
                {
                    foundGame = thisGame;
                }
            }

            if (foundGame == null)
            {
                Debug.LogWarning("The MiniGame is null, so I return a empty one.");
                foundGame = _factory.GetMiniGame();
            }

            return foundGame;
        }

        public override object[] GetAll()
        {
            if (_miniGames == null)
            {
                throw new NullReferenceException("miniGames");
            }

            return _miniGames.ToArray();
        }
    }
}

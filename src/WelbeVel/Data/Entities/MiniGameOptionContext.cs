/*
 * Keeps MiniGameOption objects in a list and serves the IContext operations that
 * MiniGameOptionRepository forwards to it: adding, removing, clearing, listing and looking up by
 * ID. A lookup with no match logs a warning and returns a fresh placeholder option holding one
 * default item, rather than null, and does not store it. Each operation first requires the list to
 * be non-null, which can only fail when the list-taking constructor is given null. Add and Delete
 * run the base Context call before any check here.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using WelbeVel.Data.Common;

namespace WelbeVel.Data.Entities
{
    public class MiniGameOptionContext : Context
    {
        readonly List<MiniGameOption> _miniGameOptions;
        readonly IMiniGameOptionFactory _factory;

        public MiniGameOptionContext(IMiniGameOptionFactory factory)
        {
            _miniGameOptions = new List<MiniGameOption>();
            _factory = factory;
        }

        /// <summary>
        /// The list is kept by reference, so changes made through this context appear in the
        /// caller's list.
        /// </summary>
        public MiniGameOptionContext(List<MiniGameOption> miniGameOptions, IMiniGameOptionFactory factory)
        {
            _miniGameOptions = miniGameOptions;
            _factory = factory;
        }

        public override void Add(object objectToAdd)
        {
            base.Add(objectToAdd);

            if (_miniGameOptions == null)
            {
                throw new NullReferenceException("miniGameOptions");
            }

            MiniGameOption mGameOption = objectToAdd as MiniGameOption;

            if (mGameOption == null)
            {
                throw new NullReferenceException("miniGameOption");
            }

            _miniGameOptions.Add(mGameOption);
        }

        public override void Delete(object objectToDelete)
        {
            base.Delete(objectToDelete);

            if (_miniGameOptions == null)
            {
                throw new NullReferenceException("miniGameOptions");
            }

            MiniGameOption option = objectToDelete as MiniGameOption;

            if (option == null)
            {
                throw new NullReferenceException("miniGameOption");
            }

            // Removes the first entry that is the same object, since MiniGameOption has no Equals
            // override; an absent option is ignored without error.
            _miniGameOptions.Remove(option);
        }

        public override void DeleteAll()
        {
            if (_miniGameOptions == null)
            {
                throw new NullReferenceException("miniGameOptions");
            }

            _miniGameOptions.Clear();
        }

        public override object Get(string name)
        {
            if (_miniGameOptions == null)
            {
                throw new NullReferenceException("miniGameOptions");
            }

            MiniGameOption foundOption = null;

            foreach (var thisOption in _miniGameOptions)
            {
                // No break: among options sharing an ID the last one wins; a stored option with a
                // null ID throws here, and a null name never matches.
                if (thisOption.ID.Equals(name))
                {
                    foundOption = thisOption;
                }
            }

            if (foundOption == null)
            {
                Debug.LogWarning("The MiniGameOption is null, so I return a empty one.");
                foundOption = _factory.GetMiniGameOption();
            }

            return foundOption;
        }

        public override object[] GetAll()
        {
            if (_miniGameOptions == null)
            {
                throw new NullReferenceException("miniGameOptions");
            }

            // A new array each call; editing it does not change the stored list.
            return _miniGameOptions.ToArray();
        }
    }
}

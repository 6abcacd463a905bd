/*
 * Pairs a mini-game state with the index it was registered under and a completion flag;
 * BaseMiniGameMediator creates one per child state with IsCompleted false.
 */
using System;

namespace WelbeVel.Modules.MiniGames.Config
{
    public struct StateData
    {
        IState _state;
        int _id;
        bool _isCompleted;

        public StateData(IState state, int id, bool isCompleted)
        {
            _state = state;
            _id = id;
            _isCompleted = isCompleted;
        }

        public IState State { get { return _state; } }
        public int ID { get { return _id; } }
        public bool IsCompleted { get { return _isCompleted; } }

        /// <summary>
        /// Equality looks only at the state reference and the ID, so two values that differ just in
        /// IsCompleted compare equal.
        /// </summary>
        public static bool operator ==(StateData a, StateData b)
        {
            if (System.Object.ReferenceEquals(a, b))
            {
                return false;
            }
            return a._state == b._state && a._id == b._id;
        }

        public static bool operator !=(StateData a, StateData b)
        {
            if (System.Object.ReferenceEquals(a, b))
            {
                return false;
            }
            return a._state != b._state || a._id != b._id;
        }
    }
}

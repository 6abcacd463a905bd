/*
 * Immutable summary of one mini-game run: its name, how many states it has and how many were
 * completed. Its helpers scale the completion ratio into a percentage, a reward amount or a star
 * count.
 */
using UnityEngine;
using System;

namespace WelbeVel.Modules.MiniGames.Config
{
    public struct Result
    {
        private MiniGameName _name;
        private int _totalStates;
        private int _completedStates;

        public Result(MiniGameName name, int total, int completed)
        {
            _name = name;
            _totalStates = total;
            _completedStates = completed;
        }

        public MiniGameName Name { get { return _name; } }
        public int TotalStates { get { return _totalStates; } }
        public int CompletedStates { get { return _completedStates; } }
        public float Percentage { get { return ReturnPercentage(_completedStates, _totalStates); } }

        public float Fraction { get { return ReturnFraction(_completedStates, _totalStates); } }

        /// <summary>
        /// The ints arrive as floats, so 3 of 4 gives 0.75 rather than integer 0. With a zero
        /// total, float division yields Infinity, or NaN when completed is also zero.
        /// </summary>
        float ReturnFraction(float current, float maximum)
        {
            return current / maximum;
        }

        float ReturnPercentage(float current, float maximum)
        {
            return ReturnFraction(current, maximum) * 100f;
        }

        float ReturnOnePercent(float amount)
        {
            return amount / 100f;
        }

        /// <summary>
        /// Reward in proportion to completion: 3 of 4 states with 200 to win gives 2 × 75 = 150.
        /// </summary>
        public float CalculateResult(float totalAmountToWin)
        {
            return ReturnOnePercent(totalAmountToWin) * ReturnPercentage(_completedStates, _totalStates);
        }

        /// <summary>
        /// Stars in proportion to completion: 3 of 4 states with 3 max stars gives 75 × 0.03 =
        /// 2.25, not rounded.
        /// </summary>
        public float CalculateStars(float maxStars)
        {
            return ReturnPercentage(_completedStates, _totalStates) * (maxStars / 100f);
        }

        /// <summary>
        /// Compares name, total and completed counts field by field.
        /// </summary>
        public static bool operator ==(Result a, Result b)
        {
            if (System.Object.ReferenceEquals(a, b))
            {
                return false;
            }
            return a._name == b._name && a._totalStates == b._totalStates && a._completedStates == b._completedStates;
        }

        public static bool operator !=(Result a, Result b)
        {
            if (System.Object.ReferenceEquals(a, b))
            {
                return false;
            }
            return a._name != b._name || a._totalStates != b._totalStates || a._completedStates != b._completedStates;
        }
    }
}

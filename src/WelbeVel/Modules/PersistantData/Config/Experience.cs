/*
 * Tracks an experience total against a table of XP thresholds and derives the level from it. Each
 * gain raises OnXpChanged, and OnLevelUp is raised when the level rises. The Level getter returns
 * the level and also records the thresholds on either side of it. GetXPForLastLevel and
 * GetXPForNextLevel read those recorded thresholds after evaluating Level themselves, so the
 * values they use are current.
 */
using System;
using UnityEngine;

namespace WelbeVel.Modules.PersistantData.Config
{
    [Serializable]
    public class Experience : IExperience
    {
        public event System.Action OnLevelUp;
        public event System.Action<int> OnXpChanged;

        private int[] levelRequirements;

        private string _name = string.Empty;
        private int _lastLevel;
        private int _exp;
        private int _nextLevelXP;
        private int _lastLevelXP;

        public string Name
        {
            get
            {
                return _name;
            }
        }

        public int EXP
        {
            get
            {
                return _exp;
            }
        }

        public int Level
        {
            get
            {
                if (levelRequirements == null)
                {
                    return 1;
                }

                for (int i = 0; i < levelRequirements.Length; i++)
                {
                    // Example with ascending thresholds {100, 250, 500}: 150 XP first fits at i =
                    // 1, giving level 1 with next 250 and last 100. 50 XP gives level 0 with next
                    // 100 and last 0. 600 XP fits nowhere, so Level returns MaxLevel, which is 3.
                    if (_exp <= levelRequirements[i])
                    {
                        //setting next level
                        _nextLevelXP = levelRequirements[i];

                        //setting last level xp requirment
                        _lastLevelXP = i > 0 ? levelRequirements[i - 1] : 0;

                        return i;
                    }
                }

                return MaxLevel;
            }
        }

        public int MaxLevel
        {
            get
            {
                return levelRequirements.Length;
            }
        }

        #region CONSTRUCTORS

        public Experience(string name, int[] experienceArray)
        {
            _name = name;
            levelRequirements = experienceArray;
        }

        #endregion

        #region WRAPPERS

        private void onLevelUp()
        {
            if (this.OnLevelUp != null)
            {
                this.OnLevelUp();
            }
        }

        private void onXpChanged(int exp)
        {
            if (this.OnXpChanged != null)
            {
                this.OnXpChanged(exp);
            }
        }

        #endregion

        #region METHODS

        public void SetCurrentAmount(int exp)
        {
            // Sets the total without raising OnXpChanged or checking for a level-up.
            _exp = exp;
        }

        public void Add(int exp)
        {
            _lastLevel = Level;
            _exp += exp;
            onXpChanged(_exp);

            // _lastLevel takes the new level inside the loop, so a single gain that crosses
            // several levels raises OnLevelUp once, after OnXpChanged.
            while (_lastLevel < Level)
            {
                onLevelUp();
                _lastLevel = Level;
            }
        }

        public int GetXPForLastLevel()
        {
            // At the top level this returns the last threshold in the table, for example 500 for
            // the table above.
            return Level == MaxLevel ? levelRequirements[MaxLevel - 1] : _lastLevelXP;
        }

        public int GetXPForNextLevel()
        {
            //past the last level: the max amount of xp, to avoid strange edge bugs
            return Level == MaxLevel ? 100000 : _nextLevelXP;
        }

        /// <summary>
        /// Raises no events, so listeners keep the old total until the next gain.
        /// </summary>
        public void ResetExperience()
        {
            _exp = 0;
            _lastLevel = 0;
        }

        #endregion
    }
}

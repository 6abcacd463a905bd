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
        private int nextLevel;
        private int remainder;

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
                    if (_exp <= levelRequirements[i])
                    {
                        //setting next level
                        if (i + 1 != MaxLevel)
                        {
                            nextLevel = levelRequirements[i + 1];
                        }
                        else
                        {
                            //set next level to the max amount of xp, to avoid strange edge bugs
                            nextLevel = 100000;
                        }

                        //setting last level xp requirment
                        remainder = levelRequirements[i];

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
            _exp = exp;
        }

        public void Add(int exp)
        {
            _lastLevel = Level;
            _exp += exp;
            onXpChanged(_exp);

            while (_lastLevel < Level)
            {
                onLevelUp();
                _lastLevel = Level;
            }
        }

        public int GetXPForLastLevel()
        {
            return remainder;
        }

        public int GetXPForNextLevel()
        {
            return nextLevel;
        }

        public void ResetExperience()
        {
            _exp = 0;
            _lastLevel = 0;
        }

        #endregion
    }
}

/*
 * Persists an experience total through ISaveLoad under one key and relays the tracker's XP and
 * level-up events. Init subscribes to the tracker, loads the stored total and hands it to the
 * tracker. From then on, each XP change updates _currentExp, re-raises OnXpChanged and saves the
 * total.
 */
using UnityEngine;
using System;
using System.Text;
using strange.extensions.mediation.impl;
using WelbeVel.Modules.PersistantData.Config;
using WelbeVel.Modules.Common.Config;

namespace WelbeVel.Modules.PersistantData.Views
{
    public class BaseExperienceView : View
    {
        public event Action OnLevelUp;
        public event Action<int> OnXpChanged;

        private const string SAVE_PREFIX = "EXP_";

        //MODEL
        private ISaveLoad _saveLoad;
        private IExperience _experience;

        //Fileds
        private int _currentLevel;
        private int _currentExp;

        //SAVE KEYS
        private string _experienceAmountKey = string.Empty;

        //GETTERS
        public int CurrentLevel
        {
            get
            {
                return _currentLevel;
            }
        }

        #region SETUP

        internal virtual void Init()
        {
            // BuildKey puts SAVE_PREFIX in front, so the key here is EXP_EXP.
            _experienceAmountKey = BuildKey("EXP");
            _experience.OnLevelUp += onLevelUp;
            _experience.OnXpChanged += onXpChanged;
            Load();
            // SetCurrentAmount raises no XP event, so initialising neither saves nor notifies.
            _experience.SetCurrentAmount(_currentExp);
        }

        #endregion

        #region CLEAN UP

        internal virtual void CleanUp()
        {
            _experience.OnLevelUp -= onLevelUp;
            _experience.OnXpChanged -= onXpChanged;
        }

        #endregion
        #region SETTERS

        internal void SetSaveLoad(ISaveLoad saveLoad)
        {
            _saveLoad = saveLoad;
        }

        internal void SetExperience(IExperience experience)
        {
            _experience = experience;
        }

        #endregion

        #region METHODS

        internal void Save()
        {
            _saveLoad.SetInt(_experienceAmountKey, _currentExp);
        }

        internal void Load()
        {
            _currentExp = _saveLoad.GetInt(_experienceAmountKey, 0);
        }

        internal void Delete()
        {
            // Removes only the stored value; the tracker and _currentExp keep their totals.
            _saveLoad.Deletekey(_experienceAmountKey);
        }

        internal void Add(int exp)
        {
            // Gains go through the tracker, so the tracker's events drive saving and level-up
            // notifications.
            _experience.Add(exp);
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
            _currentExp = exp;
            if (this.OnXpChanged != null)
            {
                this.OnXpChanged(_currentExp);
            }
            Save();
        }

        private string BuildKey(string key)
        {
            StringBuilder builder = new StringBuilder();
            builder.Append(SAVE_PREFIX);
            builder.Append(key);
            return builder.ToString();
        }

        #endregion

    }
}

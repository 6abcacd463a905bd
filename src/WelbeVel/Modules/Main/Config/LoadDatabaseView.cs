/*
 * Drives a timed loading screen. Init resets the bar, hides the start button, loads the
 * DatabaseContainer asset from Resources and subscribes to its database callback. StartLoading
 * runs a coroutine that asks the container to instantiate the database, fills the bar over a fixed
 * time, then swaps the bar for the start button. When the container reports a cached database, the
 * view raises OnLoadModules for its mediator. How long the bar takes depends only on the two
 * serialized times, not on when the database actually arrives.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using strange.extensions.signal.impl;
using WelbeVel.Data.Entities;
using WelbeVel.Modules.Core.Views;
using WelbeVel.Modules.Objectives.Config;

namespace WelbeVel.Modules.Main.Config
{
    public class LoadDatabaseView : BaseView
    {
        [Header("Database Loading Time")]
        [SerializeField] float _LoadTimeDatabase = 3f;

        [Header("Modules Loading Time")]
        [SerializeField] float _LoadTimeModules = 2f;

        [Header("Loading bar")]
        [SerializeField] GameObject _loadingBar;

        [Header("Loading Image")]
        [SerializeField] Image _loadingImage;

        [Header("Loading Text")]
        [SerializeField] Text _loadingText;

        [Header("Start Button")]
        [SerializeField] GameObject _startButton;

        DatabaseContainer _databaseContainer;
        WelbeVel.Data.Entities.Database _database;

        /// <summary>
        /// Sum of both serialized times in seconds; with the defaults 3 + 2 it is 5.
        /// </summary>
        float _totalLoadingTime;
        /// <summary>
        /// Seconds elapsed so far in the loading loop; the bar fill is derived from it.
        /// </summary>
        float _loadValue;

        public event Action OnLoadModules;

        internal override void Init()
        {
            base.Init();

            _totalLoadingTime = _LoadTimeDatabase + _LoadTimeModules;
            SetLoadingValue(0f);
            SetLoadingText("Loading");
            _startButton.SetActive(false);
            // LoadDatabase uses the container found here, so this must run before StartLoading.
            // Resources.Load returns null when no asset named DatabaseContainer exists, and the
            // subscription then throws.
            GetDatabaseContainer();
        }

        internal override void CleanUp()
        {
            base.CleanUp();

            // Covers CleanUp when the container was never loaded, so there is nothing to
            // unsubscribe.
            if (_databaseContainer != null)
            {
                _databaseContainer.OnRecievedDatabase -= OnReceivedDatabase;
            }
        }

        internal void GetDatabaseContainer()
        {
            _databaseContainer = (DatabaseContainer)Resources.Load("DatabaseContainer");
            _databaseContainer.OnRecievedDatabase += OnReceivedDatabase;
        }

        IEnumerator Load()
        {
            // Instantiation is requested first, so the database callback can arrive while the bar
            // is still filling.
            LoadDatabase();
            yield return StartCoroutine(Loading());
            DoneLoading();
        }

        IEnumerator Loading()
        {
            // Advances by frame time until the total is reached. With a 5 s total at 60 frames per
            // second this takes about 300 frames, and the last step can overshoot the total
            // slightly.
            while (_loadValue < _totalLoadingTime)
            {
                _loadValue += Time.deltaTime;
                // A Progress is rebuilt each frame from the range 0 to the total and the elapsed
                // time, and its value becomes the image fill amount.
                Progress progress = new Progress(0f, _totalLoadingTime, _loadValue);
                SetLoadingValue(progress.ProgressValue);
                yield return null;
            }
        }

        internal void StartLoading()
        {
            StartCoroutine(Load());
        }

        void LoadDatabase()
        {
           _databaseContainer.Instantiation();
        }

        void LoadModules()
        {
            if (OnLoadModules != null) { OnLoadModules(); }
        }

        void DoneLoading()
        {
            if (_loadingBar != null)
            {
                _loadingBar.SetActive(false);
            }

            if (_startButton != null)
            {
                _startButton.SetActive(true);
            }
        }

        void SetLoadingText(string text)
        {
            // Throws when the Text reference was not assigned in the inspector, so a missing
            // reference stops Init with an exception.
            if (_loadingText == null) { throw new ArgumentNullException("_loadingText"); }
            _loadingText.text = text;
        }

        void SetLoadingValue(float value)
        {
            if (_loadingImage == null) { throw new ArgumentNullException("_loadingImage"); }
            _loadingImage.fillAmount = value;
        }

        void OnReceivedDatabase(WelbeVel.Data.Entities.Database database)
        {
            // Null or uncached databases are rejected with exceptions, so OnLoadModules only fires
            // for a database the container reports as cached.
            if (database == null) { throw new ArgumentNullException("database"); }
            _database = database;

            if (_databaseContainer.IsDatabaseCached() == false)
            {
                throw new NullReferenceException("Database is loaded but not cached.");
            }

            LoadModules();
        }
    }
}

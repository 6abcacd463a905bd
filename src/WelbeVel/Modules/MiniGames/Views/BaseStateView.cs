/*
 * Tracks a mini-game state's objectives and decides when the state is complete. Init must run
 * before any objective is added, because it creates the list. Each objective completion goes
 * through onCompleted, which marks the matching entry and checks all the others. On the first full
 * completion the state model is switched on and OnCompleted fires with this state; ResetState
 * undoes this depending on whether the reset is hard or soft.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace WelbeVel.Modules.MiniGames.Views
{
  using WelbeVel.Modules.MiniGames.Config;
  using WelbeVel.Modules.MiniGames.Models;
  using WelbeVel.Modules.Objectives.Config;
  using strange.extensions.mediation.impl;

  public class BaseStateView : View, IState
  {
    [Header("Shown when the state is completed")]
    [SerializeField]
    StateModel _stateModel = new StateModel();

    List<ObjectiveData> _objectives;
    protected bool _isCompleted;

    #region EVENTS
    public event Action<IState> OnCompleted;
    public event Action OnReset;
    #endregion

    #region INITIALIZATION
    internal virtual void Init()
    {
      _objectives = new List<ObjectiveData>();
    }

    internal virtual void CleanUp()
    {
      _objectives.Clear();
    }
    #endregion

    #region OBJECTIVES
    internal void AddObjective(ObjectiveData objective)
    {
      _objectives.Add(objective);
    }

    // The state completes once, when all its objectives are completed.
    internal void onCompleted(IObjective objective)
    {
      bool completed = true;
      // The loop does not stop at the first incomplete entry, because the matching entry may sit
      // later in the list and still has to be marked.
      for (int count = 0; count < _objectives.Count; count++)
      {
        ObjectiveData oData = _objectives[count];
        // The entry is replaced with a new one rather than edited in place, and the write-back at
        // the end of the loop stores it.
        if (oData.Objective == objective)
          oData = new ObjectiveData(oData.Objective, oData.ID, true);

        if (!oData.IsCompleted)
          completed = false;

        _objectives[count] = oData;
      }

      // The flag stops a second completion, for example from a repeated objective event, from
      // switching the model and raising OnCompleted again.
      if (completed && !_isCompleted)
      {
        _isCompleted = true;
        _stateModel.SwitchState(true);
        if (OnCompleted != null) OnCompleted(this);
      }
    }

    // A soft reset keeps a completed state and the completed objectives, which are not reset either.
    internal void ResetState(bool isHardReset)
    {
      if (!isHardReset && _isCompleted) return;

      // A hard reset clears every objective and the completed flag, so the state can complete
      // again.
      if (isHardReset)
      {
        for (int count = 0; count < _objectives.Count; count++)
        {
          ObjectiveData oData = _objectives[count];
          _objectives[count] = new ObjectiveData(oData.Objective, oData.ID, false);
        }

        _isCompleted = false;
        _stateModel.SwitchState(false);
      }

      // OnReset fires after a hard reset and after a soft reset of a state that is not complete.
      if (OnReset != null) OnReset();
    }
    #endregion
  }
}

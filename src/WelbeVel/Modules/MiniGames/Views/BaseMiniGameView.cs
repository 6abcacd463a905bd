using System;
using System.Collections.Generic;
using UnityEngine;
using WelbeVel.Modules.Common.Config;

namespace WelbeVel.Modules.MiniGames.Views
{
  using WelbeVel.Modules.MiniGames.Config;
  using WelbeVel.Modules.MiniGames.Models;
  using WelbeVel.Modules.Objectives.Config;
  using strange.extensions.mediation.impl;

  public class BaseMiniGameView : View, IMiniGame, ICompletable
  {
    [Header("MiniGameName")]
    [SerializeField]
    MiniGameName _miniGameName;

    /// <summary>
    /// The minimum value of the index. typically 0.
    /// </summary>
    int _listIndexMin;
    /// <summary>
    /// The maximum value of the index. typically is the size of the list.
    /// </summary>
    int _listIndexMax;
    /// <summary>
    /// The current index of the list.
    /// </summary>
    int _listIndex;

    List<StateData> _states;
    protected bool _isCompleted;

    [Header("List with State Data")]
    public MiniGameModel[] List;

    #region EVENTS
    public event Action OnCompleted;
    public event Action<ButtonTypes, bool> OnDisableButton;
    public event Action OnSwitchState;
    #endregion

    #region PROPERTIES
    public MiniGameName MiniGameName
    {
      get { return _miniGameName; }
    }
    #endregion

    #region INITIALIZATION
    internal virtual void Init()
    {
      _listIndexMin 	= 0;
      _listIndexMax 	= List.Length - 1;

      _states         = new List<StateData>();

      // Switch to first index, and every other state off.
      for (int i = 0; i < List.Length; i++) List[i].SwitchState(i == _listIndex);
      
      // Disable the buttons when needed.
      HandleDisableButtons();
    }

    internal virtual void CleanUp()
    {
      _states.Clear();
    }
    #endregion

    #region GAMECYCLE
    
    #region SWITCHSTATE
    internal void SwitchState(int step)
    {
      // Switch state off.
      List[_listIndex].SwitchState(false);

      // Index movement
      _listIndex += step;
      KeepInBounds();

      // Switch to the state.
      List[_listIndex].SwitchState(true);

      // Handle the buttons and stuff.
      HandleDisableButtons();

      // Notify that a switch occured.
      if (OnSwitchState != null) OnSwitchState();
    }

    internal void SwitchToFirstState()
    {
      // Switch state off.
      List[_listIndex].SwitchState(false);

      // The mini-game starts over: no state is completed.
      for (int i = 0; i < _states.Count; i++) _states[i] = SetStateData(_states[i], false);
      _isCompleted = false;

      // Index movement
      _listIndex = 0;
      KeepInBounds();

      // Switch to the state.
      List[_listIndex].SwitchState(true);

      // Handle the buttons and stuff.
      HandleDisableButtons();
    }
    #endregion

    #region STATE METHODS
    internal StateData SetStateData(StateData state, bool isCompleted)
    {
      return new StateData(state.State, state.ID, isCompleted);
    }

    internal void AddState(StateData state)
    {
      if (_states.Contains(state)) return;
        
      _states.Add(state);
    }

    internal int ReportStatesCompleted()
    {
      int completed = 0;
      foreach(StateData sData in _states)
        if (sData.IsCompleted) completed++;

      return completed;
    }
    #endregion

    #region COMPLETION
    /// <summary>
    /// Notification that the state has been completed.
    /// </summary>
    internal void onCompleted(IState state)
    {
      bool completed = true;
      for (int count = 0; count < _states.Count; count++)
      {
        StateData sData = _states[count];
        // Update the state to completed.
        if (sData.State == state)
          sData = SetStateData(sData, true);

        // If any of the states is not completed, the minigame as a whole is not completed.
        if (!sData.IsCompleted)
          completed = false;

        _states[count] = sData;
      }

      if (completed)
      {
        if (OnCompleted != null) OnCompleted();
        _isCompleted = true;
      }
    }
    #endregion
    #endregion

    #region AUXILIARIES
    /// <summary>
    /// Clamps the index, to make sure it doesn't go out of bounds.
    /// </summary>
    void KeepInBounds()
    {
      _listIndex	= Mathf.Clamp(_listIndex, _listIndexMin, _listIndexMax);
    }

    /// <summary>
    /// Disables the buttons when needed.
    /// </summary>
    void HandleDisableButtons()
    {
      if (OnDisableButton == null) return;

      if (_listIndex == _listIndexMin) OnDisableButton(ButtonTypes.SwitchStatePrev, false);
      if (_listIndex > _listIndexMin)  OnDisableButton(ButtonTypes.SwitchStatePrev, true);

      if (_listIndex == _listIndexMax) OnDisableButton(ButtonTypes.SwitchStateNext, false);
      if (_listIndex < _listIndexMax)	 OnDisableButton(ButtonTypes.SwitchStateNext, true);
    }
    #endregion
  }
}

/*
 * Mediates a BaseStateView and the IObjective components found on its GameObject and children. On
 * registration it initializes the view, wraps each objective in an ObjectiveData whose ID is its
 * position, and forwards each objective's completion to the view. ResetStateSignal is relayed to
 * the view's ResetState with its flag unchanged. OnRemove drops every listener and clears the
 * list.
 */
using System.Collections.Generic;
using UnityEngine;
using WelbeVel.Modules.MiniGames.Config;
using WelbeVel.Modules.Objectives.Config;

namespace WelbeVel.Modules.MiniGames.Views
{
  using WelbeVel.Modules.MiniGames.Views;
  using strange.extensions.mediation.impl;

  public class BaseStateMediator : Mediator
  {
    // Injections
    [Inject]
    public ResetStateSignal ResetStateSignal { get; set; }

    BaseStateView _view;
    IState _state;
    List<IObjective> _objectives;

    /// <summary>
    /// PreRegister runs before OnRegister, so the list exists when the objectives are subscribed.
    /// </summary>
    public override void PreRegister()
    {
      SetView(GetComponent<BaseStateView>());

      SetCompletable(GetComponent<IState>());

      _objectives = new List<IObjective>();
    }

    public override void OnRegister()
    {
      ResetStateSignal.AddListener(onResetState);

      // The view is initialized before any objective is added to it.
      _view.Init();
      // Unity's GetComponentsInChildren also returns components on this GameObject; their order
      // sets the IDs 0, 1, 2 and so on.
      IObjective[] objectives = GetComponentsInChildren<IObjective>();
      for (int count = 0; count < objectives.Length; count++)
        onSubscribeObjective(objectives[count], count);
    }

    public override void OnRemove()
    {
      ResetStateSignal.RemoveListener(onResetState);

      _view.CleanUp();
      RemoveListeners();
      _objectives.Clear();
    }

    /// <summary>
    /// Setting the view for this mediator.
    /// </summary>
    void SetView(BaseStateView view)
    {
      _view = view;
    }

    void onSubscribeObjective(IObjective objective, int objectiveId)
    {
      // Create Data object.
      ObjectiveData oData = new ObjectiveData(objective, objectiveId, false);
      _view.AddObjective(oData);

      _objectives.Add(objective);
      // Count - 1 is the index of the objective just appended.
      AddListener(_objectives.Count - 1);
    }

    void AddListener(int index)
    {
      _objectives[index].OnCompleted += onCompleted;
    }

    /// <summary>
    /// Must run before _objectives.Clear(), or the handlers would stay attached.
    /// </summary>
    void RemoveListeners()
    {
      for (int count = 0; count < _objectives.Count; count++)
        _objectives[count].OnCompleted -= onCompleted;
    }

    void SetCompletable(IState state)
    {
      _state = state;
    }

    void onCompleted(IObjective objective)
    {
      _view.onCompleted(objective);
    }

    void onResetState(bool isHardReset)
    {
      _view.ResetState(isHardReset);
    }
  }
}

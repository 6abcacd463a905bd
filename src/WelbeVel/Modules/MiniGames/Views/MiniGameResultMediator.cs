/*
 * Connects MiniGameResultView to signals. The injected currency and experience services are handed
 * to the view before its Init. Each SubmitResultSignal result is shown by the view and then passed
 * on as ReceivedResultSignal.
 */
namespace WelbeVel.Modules.MiniGames.Views {
  using UnityEngine;
  using WelbeVel.Modules.MainMenu.Config;
  using WelbeVel.Modules.MiniGames.Config;
  using WelbeVel.Modules.PersistantData.Config;
  using strange.extensions.mediation.impl;

  public class MiniGameResultMediator : Mediator {
    // Injections
    [Inject]
    public SubmitResultSignal SubmitResultSignal { get; set; }

    [Inject]
    public ReceivedResultSignal ReceivedResultSignal { get; set; }

    [Inject]
    public ICurrency _currency { get; set; }

    [Inject]
    public IExperience _experience { get; set; }

    MiniGameResultView _view;

    public override void PreRegister()
    {
      SetView(GetComponent<MiniGameResultView>());
    }

    public override void OnRegister()
    {
      SubmitResultSignal.AddListener(onResult);

      // The view credits rewards to these services later, when its bar animation completes.
      _view.SetCurrency(_currency);
      _view.SetExperience(_experience);

      _view.Init();
    }

    public override void OnRemove()
    {
      SubmitResultSignal.RemoveListener(onResult);

      _view.CleanUp();
    }

    void SetView(MiniGameResultView view)
    {
      _view = view;
    }

    /// <summary>
    /// The view updates first, so the screen is already filled when ReceivedResultSignal listeners
    /// run.
    /// </summary>
    void onResult(Result result)
    {
      // Send the result to the mini game view, to update and show the screen.
      _view.onResult(result);
      
      // Send the result to whatever screen might be interested.
      ReceivedResultSignal.Dispatch(result);
    }
  }
}

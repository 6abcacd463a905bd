namespace WelbeVel.Modules.MiniGames.Views
{
  using UnityEngine;
  using WelbeVel.Modules.MainMenu.Config;
  using WelbeVel.Modules.MiniGames.Config;
  using strange.extensions.mediation.impl;

  public class BaseMiniGameResultMediator : Mediator
  {
    // Injections
    [Inject]
    public SubmitResultSignal SubmitResultSignal { get; set; }

    [Inject]
    public ReceivedResultSignal ReceivedResultSignal { get; set; }

    BaseMiniGameResultView _view;

    public override void PreRegister()
    {
      SetView(GetComponent<BaseMiniGameResultView>());
    }

    public override void OnRegister()
    {
      _view.Init();

      SubmitResultSignal.AddListener(onResult);
    }

    public override void OnRemove()
    {
      SubmitResultSignal.RemoveListener(onResult);

      _view.CleanUp();
    }

    void SetView(BaseMiniGameResultView view)
    {
      _view = view;
    }

    void onResult(Result result)
    {
      // Send the result to the mini game view, to update and show the screen.
      _view.onResult(result);
      
      // Send the result to whatever screen might be interested.
      ReceivedResultSignal.Dispatch(result);
    }
  }
}

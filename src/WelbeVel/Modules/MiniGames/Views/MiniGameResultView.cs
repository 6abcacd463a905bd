/*
 * Result screen built on collection-animation components. Init looks up an optional canvas
 * handler, star and bar ICollectionAnimations and an audio handler on configured GameObjects, and
 * subscribes to the total-completion events of the animation collections. onResult enables the
 * canvas, resets the values and animations, plays audio, computes the rewards, shows the screen
 * and starts both collections. Gold and XP are credited only when the bar collection reports
 * completion. SetCurrency, SetExperience and Init must run before onResult.
 */
namespace WelbeVel.Modules.MiniGames.Views
{
  using UnityEngine;
  using UnityEngine.UI;
  using WelbeVel.Modules.Common;
  using WelbeVel.Modules.MiniGames.Config;
  using WelbeVel.Modules.Settings.Config;
  using WelbeVel.Modules.PersistantData.Config;
  using strange.extensions.mediation.impl;

  /// <summary>
  /// This class holds the standard logic for flexible result screen.
  /// Handles the animations of the result screen.
  /// </summary>
  public class MiniGameResultView : View
  {
    protected Result _result;
    /// <summary>
    /// Supplied by the mediator; if either is null, that reward is not credited.
    /// </summary>
    ICurrency        _currency;
    IExperience      _expierence;

    /// <summary>
    /// Found in Init; null when the target is unset or lacks the component, and every use checks
    /// for that.
    /// </summary>
    ICollectionAnimations _starAnimations;
    ICollectionAnimations _barAnimations;

    int _resultXP;
    int _resultGold;
    int _resultStars;

    IAudioHandler _audioHandler;
    ICanvasHandler _canvasHandler;

    /// <summary>
    /// GameObject searched for the star ICollectionAnimations.
    /// </summary>
    [Header("Collection Animations - Star")]
    [SerializeField]
    GameObject _targetStarAnimations;

    [Header("Collection Animations - Bar")]
    [SerializeField]
    GameObject _targerBarAnimations;

    [Header("The amount of time an star animation takes")]
    [SerializeField]
    float _starAnimationTime;

    [Header("The amount of time an text animation takes")]
    [SerializeField]
    float _textAnimationTime;

    [Header("Result Screen")]
    [SerializeField]
    GameObject _screen;

    [Header("Xp Text")]
    [SerializeField]
    Text _xpText;

    [Header("Gold Text")]
    [SerializeField]
    Text _goldText;

    [Header("Close Button")]
    [SerializeField]
    Button _closeButton;

    [Header("The target who plays audio effect")]
    [SerializeField]
    GameObject _audioHandlerTarget;

    [Header("The target who handles the canvas")]
    [SerializeField]
    GameObject _canvasHandlerTarget;

    #region INITIALIZATION
    /// <summary>
    /// GetComponent yields null when a target lacks the interface, so every handler here is
    /// optional.
    /// </summary>
    internal void Init()
    {
      _closeButton.onClick.AddListener(onCloseScreen);

      if (_canvasHandlerTarget != null)
        _canvasHandler = _canvasHandlerTarget.GetComponent<ICanvasHandler>();

      if (_targetStarAnimations != null)
        _starAnimations = _targetStarAnimations.GetComponent<ICollectionAnimations>();   

      if (_targerBarAnimations != null)
        _barAnimations = _targerBarAnimations.GetComponent<ICollectionAnimations>();

      // Subscribes only when a collection was found; CleanUp mirrors this.
      if (_starAnimations != null) _starAnimations.OnTotalAnimationCompleted += onTotalCompleted;
      if (_barAnimations != null) _barAnimations.OnTotalAnimationCompleted += onTotalBarAnimationCompleted;

      if (_audioHandlerTarget != null)
        _audioHandler = _audioHandlerTarget.GetComponent<IAudioHandler>();
    }

    internal void CleanUp()
    {
      _closeButton.onClick.RemoveListener(onCloseScreen);

      if (_starAnimations != null) _starAnimations.OnTotalAnimationCompleted -= onTotalCompleted;
      if (_barAnimations != null) _barAnimations.OnTotalAnimationCompleted -= onTotalBarAnimationCompleted;
    }

    internal void SetCurrency(ICurrency currency)
    {
      _currency = currency;
    }

    internal void SetExperience(IExperience experience)
    {
      _expierence = experience;
    }
    #endregion

    #region EVENTS
    /// <summary>
    /// ResetState runs before the new values are set, so the previous animations are reset before
    /// the new ones start.
    /// </summary>
    internal virtual void onResult(Result result)
    {
      if (_canvasHandler != null)
        _canvasHandler.Enable();

      // Reset Values
      ResetState();

      // Play the win result audio.
      if (_audioHandler != null)
        _audioHandler.Play();

      // Set the current result
      _result	            = result;

      // Retrieve Mini Game information.
      MiniGameData mData  = Global.ReturnDataWithName(result.Name);

      // Calculate rewards.
      _resultXP           = CalculateResult(mData.MaximumXP);
      // The casts truncate: a gold value of 12.9 becomes 12.
      _resultGold         = CalculateResult(mData.MaximumGold);
      _resultStars        = CalculateStars(Global.MaxStars);

      // Switch screen state.
      SwitchScreenState(true);

      // Update the Result information (initiate all animations and stuff).
      UpdateResult();
    }
    #endregion

    #region SCREEN
    /// <summary>
    /// The star collection gets the earned star count. The bar collection always gets the fixed
    /// count 2, whatever the result.
    /// </summary>
    void UpdateResult()
    {
      // First set the text value;
      if (_xpText != null) 	UpdateText(_xpText, "Xp : " + _resultXP);
      if (_goldText != null) 	UpdateText(_goldText, "Gold : " + _resultGold);

      // Now start the star animation.
      if (_starAnimations != null)
        _starAnimations.Init(_resultStars, _starAnimationTime);

      // Now start the bar animation.
      if (_barAnimations != null)
        _barAnimations.Init(2, _textAnimationTime);
    }

    /// <summary>
    /// Calculates the value based on score and total.
    /// </summary>
    protected int CalculateResult(float amount)
    {
      return (int)_result.CalculateResult(amount);
    }

    /// <summary>
    /// Calculates the star amount.
    /// </summary>
    protected int CalculateStars(float maxStars)
    {
      return (int)_result.CalculateStars(maxStars);
    }

    void SwitchScreenState(bool state)
    {
      _screen.SetActive(state);
    }

    void UpdateText(Text text, string mssg)
    {
      text.text = mssg;
    }

    /// <summary>
    /// Empty hooks that subclasses may override.
    /// </summary>
    protected virtual void onStarted()
    {

    }

    protected virtual void onCompleted()
    {

    }

    /// <summary>
    /// Receives the star collection's completion; its base body is empty.
    /// </summary>
    protected virtual void onTotalCompleted()
    {
      
    }

    /// <summary>
    /// Skips crediting only when both rewards are at most zero. Example: 0 XP and 10 gold still
    /// adds 10 gold and 0 XP.
    /// </summary>
    protected virtual void onTotalBarAnimationCompleted()
    {
      if (_resultXP <= 0 && _resultGold <= 0) return;

      if (_currency != null)
        _currency.AddAmount(_resultGold);

      if (_expierence != null)
        _expierence.Add(_resultXP);
    }

    /// <summary>
    /// Zeroes the rewards and resets both collections so they can replay.
    /// </summary>
    void ResetState()
    {
      // Reset Values
      _resultXP	          = 0;
      _resultGold	        = 0;
      _resultStars	      = 0;

      if (_starAnimations != null)
        _starAnimations.ResetAnimations();

      if (_barAnimations != null)
        _barAnimations.ResetAnimations();
    }
    #endregion

    #region BUTTONS
    /// <summary>
    /// Only hides _screen; the canvas enabled in onResult is not touched.
    /// </summary>
    public void onCloseScreen()
    {
      SwitchScreenState(false);
    }
    #endregion
  }
}

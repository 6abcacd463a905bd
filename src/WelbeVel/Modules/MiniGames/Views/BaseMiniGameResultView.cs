/*
 * Drives a result screen that chains per-object animations. Init wires the close button and
 * collects the IAnimation components from the star, text and bar lists. Each onResult then resets
 * the counters, computes the XP, gold and star counts from the mini game's maximums, shows the
 * screen, writes the labels and starts the first star. Each star's completion starts the next
 * earned star. After the last earned star, the text and bar at index zero start, and every text
 * completion moves both of them one index forward. _counterStars and _counterText are the shared
 * progress state between these handlers. CleanUp removes the subscriptions.
 */
namespace WelbeVel.Modules.MiniGames.Views
{
  using System.Collections.Generic;
  using UnityEngine;
  using UnityEngine.UI;
  using WelbeVel.Modules.Common;
  using WelbeVel.Modules.MiniGames.Config;
  using strange.extensions.mediation.impl;

  /// <summary>
  /// This class holds the standard logic for flexible result screen.
  /// Handles the animations of the result screen.
  /// </summary>
  public class BaseMiniGameResultView : View
  {
    /// <summary>
    /// Set by onResult; CalculateResult and CalculateStars read it, so they must only run after a
    /// result has arrived.
    /// </summary>
    protected Result _result;

    /// <summary>
    /// Passed as the first argument to StartAnimation for every star.
    /// </summary>
    [Header("The amount of time an star animation takes")]
    [SerializeField]
    float _starAnimationTime;

    /// <summary>
    /// Used for both the text and the bar animations.
    /// </summary>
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

    /// <summary>
    /// Each element must carry an IAnimation; the array order is the order in which stars play.
    /// </summary>
    [Header("Star List")]
    [SerializeField]
    GameObject[] _starList;

    [Header("Text List")]
    [SerializeField]
    GameObject[] _textList;

    /// <summary>
    /// Bars play in step with the text index; their own completions are never subscribed.
    /// </summary>
    [Header("Bar List")]
    [SerializeField]
    GameObject[] _barList;

    [Header("Effect for when the Star animation is finished")]
    [SerializeField]
    ParticleSystem _starEffect;

    [Header("Effect for when the Bar animation is finished")]
    [SerializeField]
    ParticleSystem _barEffect;

    /// <summary>
    /// Rebuilt in parallel with the GameObject lists on every RetrieveInformation call.
    /// </summary>
    IAnimation[] _animatedStars;
    IAnimation[] _animatedText;
    IAnimation[] _animatedBar;

    int _resultXP;
    int _resultGold;
    int _resultStars;

    /// <summary>
    /// Index of the star or text animation now playing; reset to zero for each result.
    /// </summary>
    int _counterStars;
    int _counterText;

    #region INITIALIZATION
    /// <summary>
    /// Collects the animations here so that CleanUp has arrays to unsubscribe even if no result
    /// ever arrives.
    /// </summary>
    internal virtual void Init()
    {
      _closeButton.onClick.AddListener(onCloseScreen);

      RetrieveInformation();
    }

    /// <summary>
    /// The null checks cover lists that were null, for which retrieval returned early and left the
    /// arrays unset.
    /// </summary>
    internal virtual void CleanUp()
    {
      _closeButton.onClick.RemoveListener(onCloseScreen);

      if (_animatedStars != null)
        for (int count = 0; count < _animatedStars.Length; count++)
          _animatedStars[count].OnCompleted -= onAnimatedStarCompleted;

      if (_animatedText != null)
        for (int count = 0; count < _animatedText.Length; count++)
          _animatedText[count].OnCompleted -= onAnimatedTextCompleted;
    }
    #endregion

    #region EVENTS
    /// <summary>
    /// Retrieval runs again after ResetState, so every animation is returned to its start and
    /// subscribed once before the first star is started.
    /// </summary>
    internal virtual void onResult(Result result)
    {
      // Reset Values
      ResetState();

      // Set the current result
      _result	            = result;

      // Reset Counters
      _counterStars       = 0;

      // Retrieve Mini Game information.
      MiniGameData mData  = Global.ReturnDataWithName(result.Name);

      // Calculate rewards.
      _resultXP           = CalculateResult(mData.MaximumXP);
      // The cast truncates: a computed 2.7 stars becomes 2, so only two stars animate.
      _resultGold         = CalculateResult(mData.MaximumGold);
      _resultStars        = CalculateStars(Global.MaxStars);

      // Set references to all the objects involved.
      RetrieveInformation();

      // Switch screen state.
      SwitchScreenState(true);

      // Update the Result information (initiate all animations and stuff).
      UpdateResult();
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
    #endregion

    #region SCREEN
    void UpdateResult()
    {
      // Either label may be left unassigned, and it is then skipped.
      if (_xpText != null) 	UpdateText(_xpText, "Xp : " + _resultXP);
      if (_goldText != null) 	UpdateText(_goldText, "Gold : " + _resultGold);

      // Star animations
      if (_animatedStars != null && _animatedStars.Length > 0 && _resultStars > 0)
        _animatedStars[_counterStars].StartAnimation(_starAnimationTime, 0f);
    }

    /// <summary>
    /// Example: with 3 stars earned and 5 in the list, the first two completions start stars 1 and
    /// 2. The third makes the counter 3, which is not below 3, so text 0 and bar 0 start. If no
    /// star is earned, nothing starts, so the text and bar never play either.
    /// </summary>
    void onAnimatedStarCompleted()
    {
      // Star animation is completed, so play effect.
      PlayEffect(_starEffect);

      _counterStars++;
      if (_counterStars < _resultStars && _counterStars < _animatedStars.Length)
        _animatedStars[_counterStars].StartAnimation(_starAnimationTime, 0f);
      else
      {
        // _counterText is still zero here, so the first text and the first bar begin together.
        if (_animatedText != null && _animatedText.Length > 0 && _counterText < _animatedText.Length)
          _animatedText[_counterText].StartAnimation(_textAnimationTime, 0f);

        if (_animatedBar != null && _animatedBar.Length > 0 && _counterText < _animatedBar.Length)
          _animatedBar[_counterText].StartAnimation(_textAnimationTime, 0f);
      }
    }

    /// <summary>
    /// Advances the index shared by text and bars. After the last text completes, the counter
    /// equals the length and nothing further starts.
    /// </summary>
    void onAnimatedTextCompleted()
    {
      // Star animation is completed, so play effect.
      PlayEffect(_barEffect);

      _counterText++;
      if (_counterText < _animatedText.Length)
        _animatedText[_counterText].StartAnimation(_textAnimationTime, 0f);

      if (_counterText < _animatedBar.Length)
        _animatedBar[_counterText].StartAnimation(_textAnimationTime, 0f);
    }

    /// <summary>
    /// Moves the effect to the target's local position, or to the origin when there is no target,
    /// before playing it.
    /// </summary>
    void PlayEffectAtLocation(ParticleSystem particleSystem, GameObject target)
    {
      if (particleSystem == null) return;

      Vector3 position = Vector3.zero;
      if (target != null) position = target.transform.localPosition;

      particleSystem.transform.localPosition = position;
      PlayEffect(particleSystem);
    }

    void PlayEffect(ParticleSystem particleSystem)
    {
      particleSystem.Play(this);
    }

    void UpdateText(Text text, string mssg)
    {
      text.text = mssg;
    }
    #endregion

    #region RETRIEVAL
    /// <summary>
    /// Removing the handler before adding it keeps exactly one subscription per animation, although
    /// Init and every onResult call this.
    /// </summary>
    void RetrieveAnimatedStars()
    {
      if (_starList == null) return;

      _animatedStars = new IAnimation[_starList.Length];
      for (int count = 0; count < _starList.Length; count++)
      {
        IAnimation animation = _starList[count].GetComponent<IAnimation>();
        _animatedStars[count] = animation;
        _animatedStars[count].OnCompleted -= onAnimatedStarCompleted;
        _animatedStars[count].OnCompleted += onAnimatedStarCompleted;

        animation.ResetAnimation();
      }
    }

    void RetrieveAnimatedText()
    {
      if (_textList == null) return;

      _animatedText = new IAnimation[_textList.Length];
      for (int count = 0; count < _textList.Length; count++)
      {
        IAnimation animation = _textList[count].GetComponent<IAnimation>();
        _animatedText[count] = animation;
        _animatedText[count].OnCompleted -= onAnimatedTextCompleted;
        _animatedText[count].OnCompleted += onAnimatedTextCompleted;

        animation.ResetAnimation();
      }
    }

    /// <summary>
    /// Bars are only reset here, not subscribed; they are started from onAnimatedTextCompleted.
    /// </summary>
    void RetrieveAnimatedBar()
    {
      if (_barList == null) return;

      _animatedBar = new IAnimation[_barList.Length];
      for (int count = 0; count < _barList.Length; count++)
      {
        IAnimation animation = _barList[count].GetComponent<IAnimation>();
        _animatedBar[count] = animation;

        animation.ResetAnimation();
      }
    }
    #endregion

    void SwitchScreenState(bool state)
    {
      _screen.SetActive(state);
    }

    void RetrieveInformation()
    {
      RetrieveAnimatedStars();
      RetrieveAnimatedText();
      RetrieveAnimatedBar();
    }

    /// <summary>
    /// Clears the rewards and both counters, so a new result restarts the chain from the first
    /// star.
    /// </summary>
    void ResetState()
    {
      // Reset Values
      _resultXP	          = 0;
      _resultGold	        = 0;
      _resultStars	      = 0;

      _counterStars       = 0;
      _counterText        = 0;
    }

    #region BUTTONS
    /// <summary>
    /// Only hides _screen; counters and animations keep their state until the next onResult resets
    /// them.
    /// </summary>
    public void onCloseScreen()
    {
      SwitchScreenState(false);
    }
    #endregion
  }
}

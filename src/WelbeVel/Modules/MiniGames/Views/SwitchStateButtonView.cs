/*
 * Button view that reports its inspector-configured step to OnClick listeners when clicked.
 */
namespace WelbeVel.Modules.MiniGames.Views
{
  using System;
  using UnityEngine;
  using WelbeVel.Modules.Common.Views;

  public class SwitchStateButtonView : ButtonView
  {
    #region EVENTS
    public event Action<int> OnClick;

    /// <summary>
    /// Set in the inspector and sent unchanged with every click.
    /// </summary>
    [Header("Switch State Step")]
    [SerializeField]
    int _step;
    #endregion

    #region MONOBEHAVIOUR
    /// <summary>
    /// Public accessor to make sure the object initialized correctly.
    /// </summary>
    internal override void Init()
    {
      base.Init();
    }

    internal override void CleanUp()
    {
      base.CleanUp();
    }
    #endregion

    #region EVENTS
    /// <summary>
    /// With no subscribers, a click does nothing.
    /// </summary>
    protected override void onClick()
    {
      if (OnClick != null) OnClick(_step);
    }
    #endregion
  }
}

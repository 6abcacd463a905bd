/*
 * Holds the labels for a notification: title, question, and the yes, no and close button labels,
 * plus optional extra parameters, all exposed through read-only properties. Button labels that are
 * omitted or null are stored as NOTSETVALUE, so consumers can compare against that constant.
 */
namespace WelbeVel.Modules.Notifications.Config
{
  public class NotificationConfiguration
  {
    /// <summary>
    /// Sentinel stored for any button label that was omitted or null.
    /// </summary>
    public const string NOTSETVALUE = "NotSet";

    string _titleLabel;
    string _questionLabel;
    string _yesButtonLabel;
    string _noButtonLabel;
    string _closeButtonLabel;
    object[] _extraParameters;

    /// <summary>
    /// Example: new NotificationConfiguration("T", "Q") sets all three button labels to "NotSet",
    /// and params yields an empty extra array. A null title or question is kept as null.
    /// </summary>
    public NotificationConfiguration(string title, string question, string yes = null, string no = null, string close = null, params object[] extra)
    {
      string yesString 	= yes;
      string noString 	= no;
      string closeString	= close;

      if (yes == null) yesString 		= NOTSETVALUE;
      if (no == null) noString 		= NOTSETVALUE;
      if (close == null) closeString 	= NOTSETVALUE;

      Instantiation(title, question, yesString, noString, closeString);

      // extra is null only when the caller passes null explicitly; ExtraParameters then stays
      // null.
      if (extra != null)
        _extraParameters = extra;
    }

    #region PROPERTIES
    public string TitleLabel
    {
      get { return _titleLabel; }
    }

    public string QuestionLabel
    {
      get { return _questionLabel; }
    }

    public string YesButtonLabel
    {
      get { return _yesButtonLabel; }
    }

    public string NoButtonLabel
    {
      get { return _noButtonLabel; }
    }

    public string CloseButtonLabel
    {
      get { return _closeButtonLabel; }
    }

    public object[] ExtraParameters
    {
      get { return _extraParameters; }
    }
    #endregion

    #region AUXILIARIES
    /// <summary>
    /// Instantiate class with local variables.
    /// </summary>
    void Instantiation(string title, string question, string yes, string no, string close)
    {
      _titleLabel 		= title;
      _questionLabel 		= question;
      _yesButtonLabel		= yes;
      _noButtonLabel		= no;
      _closeButtonLabel 	= close;
    }
    #endregion
  }
}

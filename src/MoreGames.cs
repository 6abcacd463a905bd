using UnityEngine;
using UnityEngine.UI;
using WelbeVel.Modules.Common;

/// <summary>
/// More games button which redirects nicely to the other games or apps
/// </summary>
public class MoreGames : MonoBehaviour
{
    Button _button;
    string _moreGamesUrl = string.Empty;

    void Awake()
    {
		_button = GetComponent<Button>();
		_moreGamesUrl = Global.MoreGameUrl;

    }

    void OnEnable()
    {
        _button.onClick.AddListener(onClick);
    }

    void OnDisable()
    {
        _button.onClick.RemoveListener(onClick);
    }

    public void onClick()
    {
        Application.OpenURL(_moreGamesUrl);       
    }
    
}

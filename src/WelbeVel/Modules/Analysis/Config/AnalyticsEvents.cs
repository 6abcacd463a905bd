/*
 * Inspector-configured button hook that reports a click as one analytics event. On enable it finds
 * an IAnalyticsEvents component on the target object and subscribes to the button; each click
 * sends the configured action under the chosen category. The ad type is only passed for the AD
 * category, and the level name only for Level.
 */
using UnityEngine;
using UnityEngine.UI;
using WelbeVel.Modules.Ads.Config;

namespace WelbeVel.Modules.Analysis.Config
{
    public class AnalyticsEvents : MonoBehaviour
    {
        IAnalyticsEvents _analyticsEvents;

        [SerializeField, Header("The Target to send events to")]
        GameObject _analyticsTarget;

        [SerializeField, Header("The button it response to")]
        Button _button;

        [SerializeField, Header("The Category")]
        CategoryType _category;

        [SerializeField, Header("The Action")]
        ActionType _actionType;

        [SerializeField, Header("Works only when you choose the ad category")]
        AdType _adType;

        [SerializeField, Header("Works only when you choose the level category")]
        string _levelName = string.Empty;

        void OnEnable()
        {
            // Resolved once and kept across disable and enable; with no target, or no
            // IAnalyticsEvents on it, the reference stays null and every click except Unknown
            // throws NullReferenceException.
            if (_analyticsEvents == null && _analyticsTarget != null)
            {
                _analyticsEvents = _analyticsTarget.GetComponent<IAnalyticsEvents>();
            }

            if (_button != null)
            {
                _button.onClick.AddListener(onClick);
            }
        }

        /// <summary>
        /// Removing here pairs with the add in OnEnable, so disabling and enabling again never
        /// leaves two listeners firing twice per click.
        /// </summary>
        void OnDisable()
        {
            if (_button != null)
            {
                _button.onClick.RemoveListener(onClick);
            }
        }


        void onClick()
        {
            switch (_category)
            {
                // Unknown and any value outside the enum send nothing.
                case CategoryType.Unknown:
                    break;
                case CategoryType.Game:
                    SendGame();
                    break;
                case CategoryType.Level:
                    SendLevel();
                    break;
                case CategoryType.AD:
                    SendAd();
                    break;
                case CategoryType.IAP:
                    SendIAP();
                    break;
                default:
                    break;
            }
        }

        void SendGame()
        {
            _analyticsEvents.SendGameEvent(_actionType);
        }

        void SendLevel()
        {
            _analyticsEvents.SendLevelEvent(_actionType, _levelName);
        }

        void SendAd()
        {
            _analyticsEvents.SendADEvent(_actionType, _adType);
        }

        void SendIAP()
        {
            _analyticsEvents.SendIAPEvent(_actionType);
        }
    }
}

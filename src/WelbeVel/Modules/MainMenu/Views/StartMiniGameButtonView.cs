/*
 * Button view that opens a mini-game's option screen and reports which option was chosen. The
 * start button records this view's game in the static CurrentMiniGame, raises OnMiniGameChanged,
 * arms _isClicked and shows the CanvasGroup. An option click raises OnClick with that option's
 * index only while the view is armed and CurrentMiniGame still matches, then closes the screen.
 * CleanUp removes the listeners that Init stored, so Init must run first.
 */
using System;

using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace WelbeVel.Modules.MainMenu.Views
{
    public class StartMiniGameButtonView : strange.extensions.mediation.impl.View
    {
        /// <summary>
        /// Static, so every instance shares it. Opening one button's screen makes every other
        /// button's game no longer current.
        /// </summary>
        public static MiniGameType CurrentMiniGame;

        [SerializeField]
        private bool _isClicked;

        [SerializeField]
        private MiniGameType _miniGameType;

        [Header("The button for start a MiniGame")]
        [SerializeField]
        private Button _startButton;

        [Header("The button for close the option screen")]
        [SerializeField]
        private Button _closeButton;

        [Header("The option buttons")]
        [SerializeField]
        private Button[] _optionButtons;

        [SerializeField]
        [Header("The CanvasGroup with the option screen")]
        private CanvasGroup _canvas;

        [SerializeField]
        [Header("Temp! remove this when database is done!")]
        private Sprite[] _images;

        /// <summary>
        /// When false, only the first option gets its image, and every other option is disabled and
        /// blacked out.
        /// </summary>
        public bool _optionsReady;

        private UnityAction[] _optionListeners;

        public event Action<MiniGameType> OnMiniGameChanged;
        public event Action<int> OnClick;

        virtual internal void Init()
        {
            // Attach buttons
            _startButton.onClick.AddListener(onClickOptionsScreen);
            _closeButton.onClick.AddListener(onClose);
            _optionListeners = new UnityAction[_optionButtons.Length];
            for (int i = 0; i < _optionButtons.Length; i++)
            {
                // The copy gives each lambda its own index. Capturing i would leave every listener
                // with the loop's final value.
                var index = i;
                _optionListeners[i] = () => onClick(index);
                // The listeners are kept so that CleanUp can remove the same delegate instances.
                _optionButtons[i].onClick.AddListener(_optionListeners[i]);
            }
        }

        virtual internal void CleanUp()
        {
            // Remove buttons
            _startButton.onClick.RemoveListener(onClickOptionsScreen);
            _closeButton.onClick.RemoveListener(onClose);
            for (int i = 0; i < _optionButtons.Length; i++)
            {
                _optionButtons[i].onClick.RemoveListener(_optionListeners[i]);
            }
        }

        virtual protected void onClick(int i)
        {
         
            // If our CurrentMiniGame is differnt from our _MiniGameType, then we should not start a mini game
            if (!CurrentMiniGame.Equals(_miniGameType))
            {
                _isClicked = false;
            }

            // Start certain MiniGame if clicked // but dont if not 
            if (_isClicked)
            {
                if (OnClick != null)
                {
                    OnClick(i);
                }
                onClose();
            }
            // Disarms after every option click, so a second click does nothing until the screen is
            // opened again.
            _isClicked = false;
        }

        virtual protected void onClickOptionsScreen()
        {

            CurrentMiniGame = _miniGameType;
            MiniGameChanged(_miniGameType);

            _isClicked = true;
            CheckIndex();
            SwitchCanvasState(true);
        }

        virtual protected void onClose()
        {
            SwitchCanvasState(false);
        }

        virtual protected void SwitchCanvasState(bool state)
        {
            // Hiding leaves the screen in place but makes it transparent and stops it taking
            // clicks or input.
            _canvas.alpha = (state) ? 1 : 0;
            _canvas.blocksRaycasts = state;
            _canvas.interactable = state;
        }

        public void Close()
        {
            onClose();
        }

        /// <summary>
        /// With _optionsReady set, each button gets its sprite and is enabled. Otherwise option 0
        /// gets its sprite and keeps its interactable state, while every other option is disabled
        /// and tinted opaque black.
        /// </summary>
        private void CheckIndex()
        {
            for (int i = 0; i < _optionButtons.Length; i++)
            {
                if (_optionsReady)
                {
                    SwitchImage(i);
                    _optionButtons[i].interactable = true;
                }
                else
                {
                    if (i == 0)
                    {
                        SwitchImage(0);
                    }
                    else
                    {
                        _optionButtons[i].interactable = false;
                        _optionButtons[i].image.color = new Color(0, 0, 0, 1);
                    }
                }
            }
        }

        private void HideImage(int index)
        {
            Image image = _optionButtons[index].image;
            image.color = new Color(1, 1, 1, 0);
        }

        private void SwitchImage(int index)
        {
            Image image = _optionButtons[index].image;
            // _images is read by the same index, so it needs a sprite for every option button this
            // is called for.
            image.sprite = _images[index];
            image.color = new Color(1, 1, 1, 1);
        }

        private void MiniGameChanged(MiniGameType miniGameType)
        {
            if (OnMiniGameChanged != null)
                OnMiniGameChanged(miniGameType);
        }
    }
}

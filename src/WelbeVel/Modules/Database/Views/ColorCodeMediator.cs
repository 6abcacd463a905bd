/*
 * Colours a ColorCodeView's image when it registers. The view's scene ID is turned into a colour
 * ID by the colour-ID factory. The colour code for that ID is then fetched from the repository,
 * and its hex string is parsed into a Color and applied to the view. This happens once, during
 * Register; nothing here reacts to later option changes.
 */
using WelbeVel.Data.Entities;
using UnityEngine;
using WelbeVel.Modules.Core.Views;

namespace WelbeVel.Modules.Database.Views
{
    public class ColorCodeMediator : BaseMediator
    {
        [Inject]
        public IColorCodeRepository _colorCodeRepository { get; set; }

        [Inject]
        public IColorIDFactory _colorIDFactory { get; set; }

        private ColorCodeView _view;
        private ColorCode _colorCode;

        private Color _color;

        public override void PreRegister()
        {
            SetView(GetComponent<ColorCodeView>());
        }

        protected override void SetView(BaseView view)
        {
            base.SetView(view);
            _view = view as ColorCodeView;
        }

        protected override void Register()
        {
            base.Register();
            // Runs after base.Register and uses the view cast in SetView, so PreRegister must have
            // found a ColorCodeView.
            OnGetColorID(_view.GetSceneID());
            var colorCodeList = _colorCodeRepository.GetAll();
        }

        private void OnGetColorID(string id)
        {
            // The colour ID depends on the factory's current option type as well as the scene ID
            // given.
            var colorID = _colorIDFactory.GetColorID(id);
            SetColor(colorID);
        }

        private void SetColor(string colorID)
        {
            _colorCode = _colorCodeRepository.Get(colorID);
            // On a failed parse only a warning is logged, and whatever value the parse left in
            // _color is still applied to the image.
            if (!Color.TryParseHexString(_colorCode.HexValue, out _color))
            {
                Debug.LogWarning($"Could not parse the hex into a color {_colorCode.HexValue}");
            }

            _view.ChangeImageColor(_color);
        }
    }
}

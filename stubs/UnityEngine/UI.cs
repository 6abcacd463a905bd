// Stand-in for UnityEngine.UI's components (Unity engine is not available here).
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        public Color color { get; set; } = new Color(1f, 1f, 1f, 1f);
    }

    public class Text : Graphic
    {
        public string text { get; set; } = "";
    }

    public class Image : Graphic
    {
        public enum FillMethod { Horizontal, Vertical, Radial90, Radial180, Radial360 }

        public Sprite sprite { get; set; }
        private float _fillAmount = 1f;
        public float fillAmount { get { return _fillAmount; } set { _fillAmount = Mathf.Clamp(value, 0f, 1f); } }
        public FillMethod fillMethod { get; set; } = FillMethod.Radial360;

        /// <summary>
        /// Empty in this stub; Unity resizes the RectTransform to the sprite's native size.
        /// </summary>
        public void SetNativeSize() { }
    }

    public class Selectable : MonoBehaviour
    {
        public bool interactable { get; set; } = true;

        /// <summary>
        /// Found with GetComponent in this stub, while Unity returns the selectable's target
        /// graphic cast to Image.
        /// </summary>
        public Image image { get { return GetComponent<Image>(); } }
    }

    public class Button : Selectable
    {
        public class ButtonClickedEvent : UnityEvent
        {
        }

        private readonly ButtonClickedEvent _onClick = new ButtonClickedEvent();

        public ButtonClickedEvent onClick { get { return _onClick; } }
    }

    public class Slider : Selectable
    {
        private readonly UnityEvent<float> _onValueChanged = new UnityEvent<float>();
        private float _minValue, _maxValue = 1f, _value;

        public UnityEvent<float> onValueChanged { get { return _onValueChanged; } }

        public float minValue { get { return _minValue; } set { _minValue = value; this.value = _value; } }

        public float maxValue { get { return _maxValue; } set { _maxValue = value; this.value = _value; } }

        public float value
        {
            get { return _value; }
            set
            {
                float v = Mathf.Clamp(value, _minValue, _maxValue);
                if (v == _value) return;
                _value = v;
                _onValueChanged.Invoke(v);
            }
        }
    }

    public class Toggle : Selectable
    {
        private bool _isOn;

        public UnityEvent<bool> onValueChanged = new UnityEvent<bool>();

        public bool isOn
        {
            get { return _isOn; }
            set
            {
                if (value == _isOn) return;
                _isOn = value;
                onValueChanged.Invoke(value);
            }
        }
    }

    public class ScrollRect : MonoBehaviour
    {
        public Vector2 velocity { get; set; }
        public float horizontalNormalizedPosition { get; set; }
        public float verticalNormalizedPosition { get; set; }
    }
}

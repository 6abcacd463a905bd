/*
 * Value type holding a minimum, a maximum and a current value. It gives the current value's
 * position between the bounds as a clamped 0–1 fraction and as a clamped percentage.
 */
using UnityEngine;

namespace WelbeVel.Modules.Objectives.Config
{
    public struct Progress
    {
        private float _minValue;
        private float _maxValue;
        private float _value;

        public Progress(float minValue, float maxValue, float value)
        {
            _minValue = minValue;
            _maxValue = maxValue;
            _value = value;
        }

        public float Minimum { get { return _minValue; } }
        public float Maximum { get { return _maxValue; } }
        public float Value { get { return _value; } }
        /// <summary>
        /// Example: min 10, max 20, value 15 gives (15 - 10) / 10 = 0.5 and 50 percent. Value 25
        /// gives 1.5, which is clamped to 1. Values below the minimum clamp to 0.
        /// </summary>
        public float ProgressValue { get { return Mathf.Clamp((_value - _minValue) / (_maxValue - _minValue), 0f, 1f); } }
        public float Percentage { get { return Mathf.Clamp(((_value - _minValue) / (_maxValue - _minValue)) * 100f, 0f, 100f); } }

        public static bool operator ==(Progress a, Progress b)
        {
            if (object.ReferenceEquals(a, b))
            {
                return false;
            }

            // Equal only when all three floats match exactly.
            return a._minValue == b._minValue && a._maxValue == b._maxValue && a._value == b._value;
        }

        public static bool operator !=(Progress a, Progress b)
        {
            if (object.ReferenceEquals(a, b))
            {
                return false;
            }

            return a._minValue != b._minValue || a._maxValue != b._maxValue || a._value != b._value;
        }
    }
}

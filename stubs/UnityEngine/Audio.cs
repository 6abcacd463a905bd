// Stand-in for UnityEngine.Audio's AudioMixer (Unity engine is not available here).
using System.Collections.Generic;

namespace UnityEngine.Audio
{
    public class AudioMixer : Object
    {
        private readonly Dictionary<string, float> _values = new Dictionary<string, float>();

        public bool SetFloat(string name, float value)
        {
            _values[name] = value;
            return true;
        }

        public bool GetFloat(string name, out float value) { return _values.TryGetValue(name, out value); }
    }
}

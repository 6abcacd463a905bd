/*
 * Keeps values in Unity's PlayerPrefs, storing booleans as integers: 1 for true, 0 for false.
 */
using UnityEngine;

namespace WelbeVel.Modules.Common.Config
{
    public class SaveLoadPlayerPrefs : ISaveLoad
    {
        public void SetInt(string key, int value)
        {
            PlayerPrefs.SetInt(key, value);
        }

        public int GetInt(string key, int defaultValue)
        {
            return PlayerPrefs.GetInt(key, defaultValue);
        }

        public void SetBoolean(string key, bool value)
        {
            PlayerPrefs.SetInt(key, value ? 1 : 0);
        }

        public bool GetBoolean(string key)
        {
            // A missing key reads as false, and so does any stored integer other than 1, such as
            // 2.
            return PlayerPrefs.GetInt(key, 0) == 1;
        }

        public void Deletekey(string key)
        {
            PlayerPrefs.DeleteKey(key);
        }
    }
}

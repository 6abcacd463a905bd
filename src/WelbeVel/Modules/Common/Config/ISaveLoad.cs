/*
 * Contract for storing and reading keyed integers and booleans, and for deleting a key.
 */
namespace WelbeVel.Modules.Common.Config
{
    public interface ISaveLoad
    {
        void SetInt(string key, int value);
        int GetInt(string key, int defaultValue);
        void SetBoolean(string key, bool value);
        bool GetBoolean(string key);
        void Deletekey(string key);
    }
}

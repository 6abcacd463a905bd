/*
 * Contract for named experience points with a level, level-up and change events, and the XP needed
 * for the previous and next levels.
 */
namespace WelbeVel.Modules.PersistantData.Config
{
    public interface IExperience
    {
        event System.Action OnLevelUp;
        event System.Action<int> OnXpChanged;

        string Name { get; }
        int EXP { get; }
        int Level { get; }

        void SetCurrentAmount(int exp);
        void Add(int exp);
        int GetXPForLastLevel();
        int GetXPForNextLevel();
    }
}

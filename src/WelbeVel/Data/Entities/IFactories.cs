/*
 * Factories of placeholder entities (EntitiesFactory) and of color identifiers (ColorIDFactory).
 */
using WelbeVel.Modules.Database.Config;

namespace WelbeVel.Data.Entities
{
    /// <summary>
    /// Marker interface with no members.
    /// </summary>
    public interface IFactory
    {
    }

    /// <summary>
    /// Each factory interface below has one parameterless getter returning its entity type.
    /// </summary>
    public interface IMiniGameFactory
    {
        MiniGame GetMiniGame();
    }

    public interface IMiniGameOptionFactory
    {
        MiniGameOption GetMiniGameOption();
    }

    public interface IItemFactory
    {
        Item GetItem();
    }

    public interface IColorCodeFactory
    {
        ColorCode GetColorCode();
    }

    /// <summary>
    /// Takes its option type through SetOptionType rather than as a GetColorID argument, so it
    /// holds state between calls.
    /// </summary>
    public interface IColorIDFactory
    {
        void SetOptionType(OptionType optionType);
        string GetColorID(string sceneID);
    }
}

/*
 * The typed repositories the modules are given.
 */
using WelbeVel.Data.Common;

namespace WelbeVel.Data.Entities
{
    /// <summary>
    /// Each repository below closes IRepository over one entity type, keyed by string, and adds no
    /// members.
    /// </summary>
    public interface IMiniGameRepository : IRepository<MiniGame, string>
    {
    }

    public interface IMiniGameOptionRepository : IRepository<MiniGameOption, string>
    {
    }

    public interface IItemRepository : IRepository<Item, string>
    {
    }

    public interface IColorCodeRepository : IRepository<ColorCode, string>
    {
    }
}

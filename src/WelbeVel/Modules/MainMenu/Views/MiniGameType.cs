/*
 * Mini-game kinds with fixed values 0 to 5, the same values MiniGameName uses.
 */
namespace WelbeVel.Modules.MainMenu.Views
{
    public enum MiniGameType
    {
        Spa = 0,
        Manicure = 1,
        Pedicure = 2,
        HairSalon = 3,
        Makeup = 4,
        Dressup = 5
    }
}

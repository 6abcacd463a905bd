/*
 * The six mini-games, numbered 0 to 5; Global maps each one to reward caps.
 */
namespace WelbeVel.Modules.MiniGames.Config
{
    public enum MiniGameName
    {
        Spa = 0,
        Manicure = 1,
        Pedicure = 2,
        HairSalon = 3,
        Makeup = 4,
        Dressup = 5
    }
}

/*
 * Execute has an empty body, so running this StrangeIoC command has no effect.
 */
namespace WelbeVel.Modules.MiniGames.Controllers
{
  using strange.extensions.command.impl;

  public class StartMiniGamesCommand : Command
  {
    public override void Execute()
    {
    }
  }
}

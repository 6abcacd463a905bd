/*
 * Mediator for button actions; all behaviour comes from BaseActionMediator.
 */
using WelbeVel.Modules.Objectives.Views;

namespace Assets.PrinsesCastleStory.Scripts.Modules.Objectives.Views
{
    public class ButtonActionMediator : BaseActionMediator
    {
    }
}

/*
 * View for the dressup button whose overrides only call through to StartMiniGameButtonView. It
 * gives MainMenuContext a distinct type to bind a mediator to.
 */
namespace WelbeVel.Modules.MainMenu.Views
{
    public class DressupMiniGameButtonView : StartMiniGameButtonView
    {
        internal override void Init()
        {
            base.Init();
        }

        internal override void CleanUp()
        {
            base.CleanUp();
        }

        protected override void onClick(int i)
        {
            base.onClick(i);
        }


    }
}

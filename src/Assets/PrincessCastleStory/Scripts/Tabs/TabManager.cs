/*
 * Keeps one Tab visible. Awake shows startTab if it is set, and each ChangeTab hides the previous
 * tab before showing the new one.
 */
using UnityEngine;


namespace Assets.PrincessCastleStory.Scripts.Tabs
{
    public class TabManager : MonoBehaviour
    {

        public Tab startTab;

        private Tab currentTab;
        internal void Awake()
        {
            if (startTab != null)
            {
                ChangeTab(startTab);
            }
        }

        public void ChangeTab(Tab tab)
        {
            if (currentTab != null)
            {
                currentTab.Hide();
            }

            // Passing the tab that is already shown hides it and then shows it again.
            currentTab = tab;
            currentTab.Show();
        }
    }
}

/*
 * Keeps at most one item displayed. Start shows startItem if it is set, and ShowItem hides the
 * current item before displaying another.
 */
using UnityEngine;

namespace Zenrodor {
    public class ItemPool : MonoBehaviour {

        private BaseItem currentItem;
        public BaseItem startItem;
        public bool hideItem = true;

        void Start () {
            if(startItem != null) {
                ShowItem(startItem);
            }
        }

        public void ShowItem(BaseItem item) {
            if(currentItem != null) {
                // With hideItem on, asking again for the item already visible toggles it off but
                // keeps it as current, so the next request displays it again.
                if (currentItem == item && !currentItem.IsHidden() && hideItem)
                {
                    currentItem.Hide();
                    return;
                }
                else
                {
                    currentItem.Hide();
                }
            }

            currentItem = item;
            currentItem.Display();
        }

        public void HideCurrent() {
            if(currentItem != null) {
                // currentItem is kept, so a later ShowItem of the same item hides and then
                // displays it.
                currentItem.Hide();
            }
        }
    }
}

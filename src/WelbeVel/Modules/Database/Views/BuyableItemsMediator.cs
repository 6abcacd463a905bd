/*
 * Connects a BuyableItemsView to the app's signals: on Register it gives the view every repository
 * item and forwards the view's notification requests to the show-notification signal, recording
 * MiniGame as the buying location first. A purchase result arriving through ReportItemBoughtSignal
 * reaches the view only if StoreHandler still holds MiniGame as the location. A result tagged by
 * another store, such as ItemStoreMediator's Store location, is therefore ignored. Remove
 * unsubscribes both handlers.
 */
using WelbeVel.Data.Entities;
using WelbeVel.Modules.Core.Views;
using WelbeVel.Modules.Database.Config;
using WelbeVel.Modules.Notifications.Config;

namespace WelbeVel.Modules.Database.Views
{
    public class BuyableItemsMediator : BaseMediator
    {
        [Inject]
        public BuyableItemsView _view { get; set; }

        [Inject]
        public IItemRepository _itemRepository { get; set; }

        [Inject]
        public ShowNotificationWithConfigurationSignal _showNotificationSignal { get; set; }

        [Inject]
        public ReportItemBoughtSignal _reportItemBoughtSignal { get; set; }

        /// <summary>
        /// Tag that marks notifications and purchase results as belonging to this mini-game shop.
        /// </summary>
        private BuyingLocation _buyingLocation = BuyingLocation.MiniGame;

        protected override void Register()
        {
            _reportItemBoughtSignal.AddListener(OnReportBack);

            _view.OnNotificiationRequest += OnNotificiationRequest;
            var allItems = _itemRepository.GetAll();
            // The item array must reach the view before its Init, because the view's matching
            // throws when it has no items.
            _view.SetItemList(allItems);
            base.Register();
        }

        protected override void Remove()
        {
            _reportItemBoughtSignal.RemoveListener(OnReportBack);

            _view.OnNotificiationRequest -= OnNotificiationRequest;
            base.Remove();
        }

        private void OnReportBack(bool isBought)
        {
            if (!StoreHandler.CheckCorrectBuyingLocation(_buyingLocation))
            {
                return;
            }

            _view.ReportBack(isBought);
        }

        private void OnNotificiationRequest(NotificationType notificationType, NotificationConfiguration configuration)
        {
            // The location is recorded before dispatching, so the later purchase report can be
            // matched back to this mediator.
            StoreHandler.SetBuyingLocation(_buyingLocation);
            _showNotificationSignal.Dispatch(notificationType, configuration);
        }
    }
}

/*
 * Connects an ItemView to shared services. On Register it gives the view the item repository,
 * currency and experience, and subscribes to the view's notification requests and to
 * ReportItemBoughtSignal. The view's requests are forwarded to
 * ShowNotificationWithConfigurationSignal, and the bought result is passed back to the view.
 * Remove detaches both subscriptions.
 */
namespace WelbeVel.Modules.Database.Views.Backup {
	using strange.extensions.mediation.impl;
	using UnityEngine;
	using WelbeVel.Data.Entities;
	using WelbeVel.Modules.Core.Views;
	using WelbeVel.Modules.Notifications.Config;
	using WelbeVel.Modules.PersistantData.Config;

	public class ItemMediator : BaseMediator
	{

		[Inject]
		public ItemView _view { get; set; }

		[Inject]
		public IItemRepository _itemRepository { get; set; }

		[Inject]
		public ICurrency _currency { get; set; }

		[Inject]
		public IExperience _experience { get; set; }

		[Inject]
		public ShowNotificationWithConfigurationSignal _showNotificationSignal { get; set; }

		[Inject]
		public ReportItemBoughtSignal _reportItemBoughtSignal { get; set; }

		public ItemMediator() : base() {
		}

		/// <summary>
		/// The signal listener is added before SetView, and base.Register runs only after the view
		/// has all its services.
		/// </summary>
		protected override void Register() {
			_reportItemBoughtSignal.AddListener(OnNotificationResult);
			SetView(_view);
			_view.OnNotificiationRequest += OnNotificiationRequest;
			_view.SetItemRepository(_itemRepository);
			_view.SetCurrency (_currency);
			_view.SetExperience (_experience);
			base.Register();
		}

		protected override void Remove() {
			_reportItemBoughtSignal.RemoveListener(OnNotificationResult);
			base.Remove();
			_view.OnNotificiationRequest -= OnNotificiationRequest;
		}

		private void OnNotificiationRequest(NotificationType type, NotificationConfiguration configuration) {
			_showNotificationSignal.Dispatch(type, configuration);
		}

		private void OnNotificationResult(bool isBought) {
			_view.SetItemBought(isBought);
		}

	}
}

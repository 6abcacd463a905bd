/*
 * Drives a mini-game shop whose item objects are placed in the scene. On Init each object's
 * IItemBehaviour is matched to an Item by image ID, subscribed to for buy events, and given cost,
 * level, ID, bought and unlocked state through StoreHandler. SetItemList must be called before
 * Init, since matching throws while the item array is null. A buy request runs OnBuy, which checks
 * bought state, level and currency, then raises OnNotificiationRequest with a configuration built
 * by StoreHandler. The confirmation result returns through ReportBack, which charges the selected
 * item, saves it and marks its behaviour bought.
 */
using System;
using System.Collections.Generic;
using WelbeVel.Data.Entities;
using WelbeVel.Modules.Database.Config;
using WelbeVel.Modules.Notifications.Config;
using WelbeVel.Modules.PersistantData.Config;
using UnityEngine;
using WelbeVel.Modules.Core.Views;

namespace WelbeVel.Modules.Database.Views
  {
    public class BuyableItemsView : BaseView
    {
        private const string ITEM_BOUGHT = "ITEM_BOUGHT_";
        private const string TITLE_BUY_ITEM = "Buy Item";
        private const string TITLE_NO_MONEY = "Not Enough Money";
        private const string QUESTION_BUY_ITEM_FIRST_PART = "Do you want to buy this";
        private const string QUESTION_NO_MONEY = "You don't have enough money to buy this item.";
        private const string BUTTON_YES = "Y";
        private const string BUTTON_NO = "N";
        private const string BUTTON_CLOSE = "X";
        private const string TITLE_NOT_PASSED_RESTRICTION_LEVEL = "Keep playing to go up level!";
        private const string QUESTION_NOT_PASSED_RESTRICTION_LEVEL_FIRST_PART = "Sorry, you have to be level";
        private const string QUESTION_NOT_PASSED_RESTRICTION_LEVEL_SECOND_PART = "to get this item";
        
        [Header("Scene Items")]
        [SerializeField]
        private List<GameObject> _sceneItems;
        
        [Inject]
        public ICurrency _currency { get; set; }

        [Inject]
        public IExperience _experience { get; set; }

        /// <summary>
        /// Behaviours found on _sceneItems, in list order, including ones whose name matched no
        /// item; objects without the component are left out.
        /// </summary>
        private List<IItemBehaviour> _itemBehaviours;
        /// <summary>
        /// Item data supplied by SetItemList and searched linearly by GetItem.
        /// </summary>
        private Item[] _items;

        private Item _currentSelectedItem;
        /// <summary>
        /// Behaviour matched by the latest OnBuy; CheckIfBought sets it even when the purchase goes
        /// no further, and ReportBack relies on it.
        /// </summary>
        private IItemBehaviour _currentSelectedItemBehaviour;

        public event Action<NotificationType, NotificationConfiguration> OnNotificiationRequest;

        internal override void Init()
        {
            base.Init();
            GetItemBehaviours();
        }

        internal override void CleanUp()
        {
            base.CleanUp();

            // Behaviours that never subscribed because no item matched are included; removing a
            // handler that was never added has no effect on a C# event.
            foreach (var behaviour in _itemBehaviours)
            {
                behaviour.OnBuyItem -= OnBuy;
            }
        }

        internal void SetItemList(Item[] items)
        {
            _items = items;
        }

        /// <summary>
        /// False leaves both selections untouched; true uses the item and behaviour chosen by
        /// OnBuy, then clears both.
        /// </summary>
        internal void ReportBack(bool isBought)
        {
            if (isBought)
            {
                _currency.SubtractAmount(_currentSelectedItem.Cost);
                StoreHandler.Save(_currentSelectedItem, isBought: true);
                _currentSelectedItemBehaviour.SetBoughtState(true);
                _currentSelectedItemBehaviour = null;
                _currentSelectedItem = null;
            }
        }

        private void GetItemBehaviours()
        {
            if (_sceneItems == null)
            {
                throw new NullReferenceException(nameof(_items));
            }

            _itemBehaviours = new List<IItemBehaviour>();
            foreach (var item in _sceneItems)
            {
                var itemBehaviour = item.GetComponent<IItemBehaviour>();
                // Objects lacking an IItemBehaviour are not kept or configured.
                if (itemBehaviour != null)
                {
                    SetItemBehaviour(itemBehaviour);
                    _itemBehaviours.Add(itemBehaviour);
                }
            }
        }

        private void SetItemBehaviour(IItemBehaviour itemBehaviour)
        {
            if (itemBehaviour == null)
            {
                throw new ArgumentNullException(nameof(itemBehaviour));
            }
            // The behaviour's name is matched against Item.ImageID, and the behaviour is then
            // given the item's UniqueID, which OnBuy uses for later lookups.
            var name = itemBehaviour.GetItemName();
            var item = GetItemByImageID(name);
            if (item != null)
            {
                itemBehaviour.OnBuyItem += OnBuy;
                itemBehaviour.SetCost(item.Cost);
                itemBehaviour.SetRestrictionLevel(item.RestrictionLevel);
                itemBehaviour.SetItemID(item.UniqueID);

                var isBought = StoreHandler.Load(item);
                var isUnlocked = false;
                itemBehaviour.SetBoughtState(isBought);
                // Unlock state is computed only for items not yet bought.
                if (!isBought)
                {
                    isUnlocked = StoreHandler.CheckIfUnlocked(item, _experience.Level);
                    itemBehaviour.SetUnlockedState(isUnlocked);
                }
            }

            // An unmatched behaviour gets no buy handler and no state; only a warning is logged.
            if (item == null)
            {
                Debug.LogWarning($"Item : {name} is null");
            }
        }

        private Item GetItem(string id, bool byID)
        {
            if (_items == null)
            {
                throw new NullReferenceException(nameof(_items));
            }
            
            Item itemToReturn = null;
            // There is no early exit, so when several items share the same value, the last match
            // in array order is returned; no match returns null.
            foreach (var item in _items)
            {
                if (byID && item.UniqueID.Equals(id))
                {
                    itemToReturn = item;
                }
                if (!byID && item.ImageID.Equals(id))
                {
                    itemToReturn = item;
                }
            }

            return itemToReturn;
        }

        private Item GetItemByID(string id)
        {
            return GetItem(id, byID: true);
        }
        
        private Item GetItemByImageID(string name)
        {                                       
            return GetItem(name, byID: false);
        }
        
        private bool CheckIfBought(string uniqueID)
        {
            var isBought = false;
            // Also records the matching behaviour as the current selection; with duplicate IDs the
            // last match is selected, and the result is true if any match is bought.
            foreach (var itemBehaviour in _itemBehaviours)
            {
                Debug.Log($"{this}itemBehaviour: {itemBehaviour}");
                if (itemBehaviour.GetItemID().Equals(uniqueID))
                {
                    if (itemBehaviour.IsBought)
                    {
                        isBought = true;
                    }
                
                    _currentSelectedItemBehaviour = itemBehaviour;
                }
            }

            return isBought;
        }

        private void OnBuy(string uniqueID)
        {
            Debug.Log($"OnBuy Item Name : {uniqueID}");
            var item = GetItemByID(uniqueID);
            // This runs before the level check because it sets the selected behaviour that
            // ReportBack later updates.
            var itemBought = CheckIfBought(uniqueID);
            if (itemBought)
            {
                return;
            }

            // The level rule comes from StoreHandler, given the current experience level.
            var isUnlocked = StoreHandler.CheckIfUnlocked(item, _experience.Level);
            if (isUnlocked)
            {
                var currency = _currency.Amount;
                var itemCost = item.Cost;
                // Only the affordable branch selects the item: with 100 currency, a cost of 100
                // prompts confirmation, while 120 shows the no-money notice.
                if (currency >= itemCost)
                {
                    _currentSelectedItem = item;
                    var configuration = StoreHandler.ReturnConfigurationBuyItem(item.DisplayName, item.Cost,
                        _currency.Name);
                    NotificationRequest(NotificationType.BuyItem, configuration);
                }

                if (currency < itemCost)
                {
                    var configuration = StoreHandler.ReturnConfigurationNoMoney();
                    NotificationRequest(NotificationType.NoMoney, configuration);
                }
            }

            // A locked item shows the required level whatever the player's currency.
            if (!isUnlocked)
            {
                var configuation = StoreHandler.ReturnConfigurationNotPassedRestrictionLevel(item.RestrictionLevel);
                NotificationRequest(NotificationType.NotPassedRestrictionLevel, configuation);
            }
        }

        private void NotificationRequest(NotificationType type, NotificationConfiguration configuration)
        {
            OnNotificiationRequest?.Invoke(type, configuration);
        }
    }
}

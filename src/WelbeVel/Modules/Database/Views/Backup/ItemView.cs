/*
 * Builds a shop list from an item repository by instantiating one prefab per item under a list
 * parent, then fills each entry's cost, level requirement, bought state and unlock state. Bought
 * flags are kept in PlayerPrefs under a key made of a fixed prefix plus the item's ToString().
 * OnBuy remembers the chosen item and raises OnNotificiationRequest with either a confirmation or
 * a not-enough-money notification. SetItemBought then deducts the cost and saves the flag. The
 * repository, currency and experience must be set before Init, since Init reads the repository at
 * once and CheckIfUnlocked throws when experience is missing.
 */
using System;
using System.Collections.Generic;
using WelbeVel.Data.Entities;
using WelbeVel.Modules.Database.Config;
using WelbeVel.Modules.Notifications.Config;
using WelbeVel.Modules.PersistantData.Config;
using UnityEngine;
using WelbeVel.Modules.Core.Views;

namespace WelbeVel.Modules.Database.Views.Backup
{
public class ItemView : BaseView
{
    /// <summary>
    /// Prefix of the PlayerPrefs key; the full key appends item.ToString(), and the stored value is
    /// 1 for bought and 0 otherwise.
    /// </summary>
    private const string ITEM_BOUGHT = "ITEM_BOUGHT_";
    private const string TITLE_BUY_ITEM = "Buy Item";
    private const string TITLE_NO_MONEY = "Not Enough Money";
    private const string QUESTION_BUY_ITEM = "Do you want to buy this";
    private const string QUESTION_NO_MONEY = "You don't have enough money to buy this item.";
    private const string BUTTON_YES = "Y";
    private const string BUTTON_NO = "N";
    private const string BUTTON_CLOSE = "X";

    [Header("Parent of the list")]
    [SerializeField]
    private Transform _listParent;

    [SerializeField]
    [Header("Prefab of the item")]
    private GameObject _itemPrefab;
    
    private IItemRepository _itemRepository;

    /// <summary>
    /// One entry per repository item, in GetAll order; it stays null until Init runs, which
    /// LoopThroughItems checks for.
    /// </summary>
    private List<IItemBehaviour> _items;

    private ICurrency _currency;

    private IExperience _experience;

    /// <summary>
    /// Item awaiting confirmation; OnBuy sets it only when the player can afford the item, and
    /// Reset clears it.
    /// </summary>
    private Item _currentSelectedItem;

    public event Action<NotificationType, NotificationConfiguration> OnNotificiationRequest;

    internal override void Init()
    {
        // Clearing the selection first means a re-init cannot carry over an item chosen before.
        Reset();
        SetupItemBehaviours();
    }

    internal override void CleanUp()
    {
        Reset();
    }

    /// <summary>
    /// Receives the outcome of the buy confirmation; false does nothing. True charges and saves
    /// _currentSelectedItem, so OnBuy must have selected an item first.
    /// </summary>
    internal void SetItemBought(bool isBought)
    {
        if (isBought)
        {
            _currency.SubtractAmount(_currentSelectedItem.Cost);
            Save(_currentSelectedItem, isBought: true);
        }
    }

    internal void SetItemRepository(IItemRepository itemRepository)
    {
        _itemRepository = itemRepository;
    }

    internal void SetExperience(IExperience experience)
    {
        _experience = experience;
    }

    internal void SetCurrency(ICurrency currency)
    {
        _currency = currency;
    }

    private void SetupItemBehaviours()
    {
        var items = _itemRepository.GetAll();
        _items = new List<IItemBehaviour>();
        foreach (var item in items)
        {
            var go = Instantiate(_itemPrefab);
            // Passing false keeps the prefab's local position, rotation and scale relative to the
            // new parent instead of preserving its world placement.
            go.transform.SetParent(_listParent, false);
            var itemBehaviour = go.GetComponent<IItemBehaviour>();
            // Both the displayed name and the ID are set to UniqueID.
            itemBehaviour.SetItemName(item.UniqueID);
            itemBehaviour.SetItemID(item.UniqueID);
            _items.Add(itemBehaviour);
        }

        // A second pass looks each entry up again by its ID to fill cost, level and saved state.
        LoopThroughItems();
    }
    
    private void OnBuy(string itemName)
    {
        var item = _itemRepository.Get(itemName);
        var itemBought = false;
        // All entries are scanned; any bought entry with this ID makes OnBuy return without a
        // notification.
        foreach (var itemBehaviour in _items)
        {
            if (itemBehaviour.IsBought && itemBehaviour.GetItemID() == itemName)
            {
                itemBought = true;
            }
        }

        if (itemBought)
        {
            return;
        }

        var currency = _currency.Amount;
        var itemCost = item.Cost;
        // The two checks are exclusive: with 50 currency, an item costing 50 prompts the buy
        // confirmation, while one costing 51 shows the no-money message.
        if (currency >= itemCost)
        {
            _currentSelectedItem = item;
            var configuration = new NotificationConfiguration(TITLE_BUY_ITEM,
                $"{QUESTION_BUY_ITEM} {item.UniqueID} for {item.Cost} {_currency.Name}",
                BUTTON_YES, BUTTON_NO, BUTTON_CLOSE, itemCost);
            NotificationRequest(NotificationType.BuyItem, configuration);
        }

        if (currency < itemCost)
        {
            var configuration = new NotificationConfiguration(TITLE_NO_MONEY,
                QUESTION_NO_MONEY);
            NotificationRequest(NotificationType.NoMoney, configuration);
        }
    }

    private void NotificationRequest(NotificationType type, NotificationConfiguration configuration)
    {
        OnNotificiationRequest?.Invoke(type, configuration);
    }

    private void LoopThroughItems()
    {
        if (_items == null)
        {
            return;
        }

        foreach (var item in _items)
        {
            var name = item.GetItemID();
            // An entry without an ID aborts the whole pass with an exception.
            if (name == null)
            {
                throw new NullReferenceException("itemName");
            }

            var data = _itemRepository.Get(name);
            SetItem(item, data);
        }
    }

    private void SetItem(IItemBehaviour itemBehaviour, Item item)
    {
        if (item == null)
        {
            throw new NullReferenceException("itemName");
        }

        itemBehaviour.SetCost(item.Cost);
        itemBehaviour.SetRestrictionLevel(item.RestrictionLevel);
        var isBought = Load(item);
        itemBehaviour.SetBoughtState(isBought);
        // Unlock state is set only for unbought entries; bought ones keep whatever unlock state
        // they already had.
        if (!isBought)
        {
            var isUnlocked = CheckIfUnlocked(item);
            itemBehaviour.SetUnlockedState(isUnlocked);
        }
    }

    private bool CheckIfUnlocked(Item item)
    {
        if (_experience == null)
        {
            throw new NullReferenceException(nameof(_experience));
        }

        // A negative level is rejected with an exception rather than treated as locked.
        if (_experience.Level < 0)
        {
            throw new ArgumentOutOfRangeException("_experience.Level");
        }

        // An equal level unlocks: level 3 opens an item restricted at 3 but not one restricted at
        // 4.
        return _experience.Level >= item.RestrictionLevel;
    }

    private bool Load(Item item)
    {
        // A missing key defaults to 0, so never-saved items load as not bought; any nonzero value
        // counts as bought.
        return PlayerPrefs.GetInt(ITEM_BOUGHT + item.ToString(), 0) == 0 ? false : true;
    }

    private void Save(Item item, bool isBought)
    {
        PlayerPrefs.SetInt(ITEM_BOUGHT + item.ToString(), isBought ? 1 : 0);
    }

    private void Reset()
    {
        _currentSelectedItem = null;
    }
}
}

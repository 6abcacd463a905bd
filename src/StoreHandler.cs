/*
 * Builds the store's pop-up configurations from fixed text and the caller's values, checks an
 * item's unlock level against the player's level, and keeps each item's bought flag in PlayerPrefs
 * under the ITEM_BOUGHT prefix. It also holds one static buying location shared by every caller:
 * SetBuyingLocation records it, and CheckCorrectBuyingLocation compares a given location to the
 * last one recorded. A set must therefore come before the check it is meant to satisfy. Apart from
 * that pair, no member depends on the order of calls.
 */
using System;
using UnityEngine;
using WelbeVel.Data.Entities;
using WelbeVel.Modules.Database.Config;
using WelbeVel.Modules.Notifications.Config;

/// <summary>
/// Table save data
/// </summary>
public static class StoreHandler
{
    /// <summary>
    /// Save data
    /// </summary>
    public const string ITEM_BOUGHT = "ITEM_BOUGHT_";
    /// <summary>
    /// Notification title if you want to buy item
    /// </summary>
    public const string TITLE_BUY_ITEM = "Buy Item";
    /// <summary>
    /// Notification title if you don't have enough money
    /// </summary>
    public const string TITLE_NO_MONEY = "Not Enough Money";
    /// <summary>
    /// Notification first part of question if you want to buy item
    /// </summary>
    public const string QUESTION_BUY_ITEM_FIRST_PART = "Do you want to buy this";
    /// <summary>
    /// Notification question if you don't have enough money
    /// </summary>
    public const string QUESTION_NO_MONEY = "You don't have enough money to buy this item.";
    /// <summary>
    /// Notification accepting button
    /// </summary>
    public const string BUTTON_YES = "Y";
    /// <summary>
    /// Notification cancel button
    /// </summary>
    public const string BUTTON_NO = "N";
    /// <summary>
    /// Notification close button
    /// </summary>
    public const string BUTTON_CLOSE = "X";
    /// <summary>
    /// Notification title if player don't pass restriction level
    /// </summary>
    public const string TITLE_NOT_PASSED_RESTRICTION_LEVEL = "Keep playing to go up level!";
    /// <summary>
    /// Notification first part of question if player don't pass restriction level
    /// </summary>
    public const string QUESTION_NOT_PASSED_RESTRICTION_LEVEL_FIRST_PART = "Sorry, you have to be in level";
    /// <summary>
    /// Notification second part of question if player don't pass restriction level
    /// </summary>
    public const string QUESTION_NOT_PASSED_RESTRICTION_LEVEL_SECOND_PART = "to get this item";
    /// <summary>
    /// Current buying location
    /// </summary>
    private static BuyingLocation _buyingLocation;

    /// <summary>
    /// Current buying location
    /// </summary>
    public static BuyingLocation BuyingLocation { get { return _buyingLocation; } }

    /// <summary>
    /// Return configuration if you want to buy item
    /// </summary>
    /// <param name="itemName">item name</param>
    /// <param name="itemCost">item cost</param>
    /// <param name="currencyName">currency name</param>
    /// <returns>Configuration if you want to buy item</returns>
    public static NotificationConfiguration ReturnConfigurationBuyItem(string itemName, int itemCost, string currencyName)
    {
        // The parts are joined with single spaces, so "Sword", 50 and "Coins" give "Do you want to
        // buy this Sword for 50 Coins". The cost is also passed as the last argument, after the
        // yes, no and close button labels.
        return new NotificationConfiguration(TITLE_BUY_ITEM
            , string.Format("{0} {1} {2} {3} {4}", QUESTION_BUY_ITEM_FIRST_PART, itemName, "for", itemCost, currencyName)
            , BUTTON_YES, BUTTON_NO, BUTTON_CLOSE, itemCost);
    }

    /// <summary>
    /// Return configuration if player don't pass restriction level
    /// </summary>
    /// <param name="restrictionLevel">current restriction</param>
    /// <returns>Return configuration if player don't pass restriction level</returns>
    public static NotificationConfiguration ReturnConfigurationNotPassedRestrictionLevel(int restrictionLevel)
    {
        // This message has no button labels; level 5 yields "Sorry, you have to be in level 5 to
        // get this item".
        return new NotificationConfiguration(TITLE_NOT_PASSED_RESTRICTION_LEVEL
            , string.Format("{0} {1} {2}", QUESTION_NOT_PASSED_RESTRICTION_LEVEL_FIRST_PART, restrictionLevel,QUESTION_NOT_PASSED_RESTRICTION_LEVEL_SECOND_PART));
    }

    /// <summary>
    /// Return configuration if player don't have enough money
    /// </summary>
    /// <returns>Return configuration if player don't have enough money</returns>
    public static NotificationConfiguration ReturnConfigurationNoMoney()
    {
        return new NotificationConfiguration(TITLE_NO_MONEY, QUESTION_NO_MONEY);
    }

    /// <summary>
    /// Return if it is unlocked
    /// </summary>
    /// <param name="item">item</param>
    public static bool CheckIfUnlocked(Item item, int currentExperienceLevel)
    {
        // A null item throws before any level is read.
        if (item == null)
        {
            throw new ArgumentNullException("item");
        }

        // Negative levels are rejected, but zero is allowed, so an item with restriction level 0
        // is unlocked from the start.
        if (currentExperienceLevel < 0)
        {
            throw new ArgumentOutOfRangeException("currentExperienceLevel");
        }

        // The comparison is inclusive: at level 5 an item restricted to 5 is unlocked, while level
        // 4 returns false.
        return currentExperienceLevel >= item.RestrictionLevel;
    }

    /// <summary>
    /// Load value from Player Prefs
    /// </summary>
    /// <param name="item">item</param>
    /// <returns>Loaded value</returns>
    public static bool Load(Item item)
    {
        if (item == null)
        {
            throw new ArgumentNullException("item");
        }

        // The key is the prefix plus the item's ToString text, so Save and Load match only when
        // that text is the same for the item. A key that was never saved reads as the default 0,
        // which gives false; any nonzero stored value gives true.
        return (PlayerPrefs.GetInt(ITEM_BOUGHT + item.ToString(), 0) == 0) ? false : true;
    }

    /// <summary>
    /// Save to Player Prefs
    /// </summary>
    /// <param name="item">item</param>
    /// <param name="isBought">bool if bought</param>
    public static void Save(Item item, bool isBought)
    {
        if (item == null)
        {
            throw new ArgumentNullException("item");
        }

        // Stores 1 for bought and 0 otherwise, overwriting any earlier value under the same key.
        PlayerPrefs.SetInt(ITEM_BOUGHT + item.ToString(), (!isBought) ? 0 : 1);
    }

    /// <summary>
    /// Assign value to the current buying location
    /// </summary>
    /// <param name="buyingLocation">Current buying location</param>
    public static void SetBuyingLocation(BuyingLocation buyingLocation)
    {
        _buyingLocation = buyingLocation;
    }

    /// <summary>
    /// Return true if buying value is correct
    /// </summary>
    /// <param name="buyingLocation">buying location</param>
    /// <returns>Return true if buying value is correct</returns>
    public static bool CheckCorrectBuyingLocation(BuyingLocation buyingLocation)
    {
        // Compares, using Equals, against the location stored by the most recent SetBuyingLocation
        // call.
        return _buyingLocation.Equals(buyingLocation);
    }
}

/*
 * Contracts for a store item and a category button. The item's name, ID, cost, level, unlock,
 * bought and usage state and image are each set separately, and it raises a purchase event
 * carrying a string. The category button raises a string when clicked.
 */
namespace WelbeVel.Modules.Database.Config {
	using System;
	using UnityEngine;

	public interface IItemBehaviour {
		event Action<string> OnBuyItem;
		bool IsBought { get; }
		string GetItemID();
		string GetItemName();
		void SetItemName(string name);
		void SetItemID(string itemID);
		void SetCost(int cost);
		void SetRestrictionLevel(int restritionLevel);
		void SetUnlockedState(bool isUnlocked);
		void SetBoughtState(bool isBought);
		void SetUsageName(bool isUse);
		void SetItemImage(Sprite sprite);
	}

	public interface IItemCategory {
		event Action<string> OnButtonClicked;
		void SetCategoryName(string categoryName);
	}
}

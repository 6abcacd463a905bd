/*
 * Drives one shop item tile. It shows and hides the buy button, cost, restriction level and bought
 * marker, and reports a click on the buy button as OnBuyItem carrying the item ID. A caller fills
 * the tile through SetItemName, SetItemID, SetCost, SetRestrictionLevel and SetItemImage, then
 * chooses a state with SetUnlockedState, SetBoughtState or SetItemBought. An optional IInteractive
 * on the _selectable object is switched on for bought or free items.
 */
namespace WelbeVel.Modules.Database.Config {
	using UnityEngine;
	using System;
	using UnityEngine.UI;

	/// <summary>
	/// Handels all the item related behaviour.
	/// </summary>
	public class ItemBehaviour : MonoBehaviour, IItemBehaviour {
		[Header("Buy Button")]
		[SerializeField]
		private Button _buyButton;

		[Header("Item Image")]
		[SerializeField]
		private Image _itemImage;

		[Header("Restriction Image")]
		[SerializeField]
		private Image _restrictionImage;

		[Header("RestrictionLevel Text")]
		[SerializeField]
		private Text _restrictionLevelText;

		[Header("Cost Image")]
		[SerializeField]
		private Image _costImage;

		[SerializeField]
		private Image _costTagImage;

		[Header("Cost Text")]
		[SerializeField]
		private Text _costText;

		[Header("Item Name")]
		[SerializeField]
		private Text _itemNameText;

		[Header("Selectable")]
		[SerializeField]
		private GameObject _selectable;

		[Header("Use Image Name")]
		[SerializeField]
		private bool _useImageName;

		[SerializeField]
		[Header("Item Name")]
		private string _itemName;

		[Header("BoughtImage")]
		[SerializeField]
		private Image _boughtImage;

		/// <summary>
		/// Raised with _itemID when the buy button is clicked. Nothing is raised if there are no
		/// subscribers.
		/// </summary>
		public event Action<string> OnBuyItem;

		/// <summary>
		/// This stays null when _selectable is unset or has no IInteractive, and
		/// SetInteractiveState then does nothing.
		/// </summary>
		private IInteractive _interactive;

		private int _cost;

		private int _restrictionLevel;

		private bool _isBought;

		private string _itemID;

		public bool IsBought {
			get { return _isBought; }
		}


		/// <summary>
		/// If _useImageName is set, _itemNameText must be assigned, because SetTextVisablity throws
		/// on a null Text.
		/// </summary>
		private void Awake() {
			if (_selectable != null) {
				_interactive = _selectable.GetComponent<IInteractive>();
			}

			if (_useImageName) {
                SetTextVisablity(_itemNameText, true);
				SetItemNameLabel(_itemName);
			}

            if (!_useImageName && _itemNameText != null) {
                SetTextVisablity(_itemNameText, false);
			}
		}

		/// <summary>
		/// The listener is added on each enable and removed on each disable, so it never stacks.
		/// _cost stays 0 until SetCost is called, so this lock only applies if the cost was set
		/// before enabling.
		/// </summary>
		private void OnEnable() {
			if (_buyButton == null) {
				throw new ArgumentNullException("buy button");
			}
			_buyButton.onClick.AddListener(BuyItem);

			if (!IsBought && _cost > 0) {
				SetInteractiveState(false);
			}
		}

		private void OnDisable() {
			if (_buyButton == null) {
				throw new ArgumentNullException("buy button");
			}
			_buyButton.onClick.RemoveListener(BuyItem);
		}


		/// <summary>
		/// Updates the visibility of the name label and, when it is shown, writes the current
		/// _itemName into it.
		/// </summary>
		public void SetUsageName(bool isUse) {
			_useImageName = isUse;
			SetTextVisablity(_itemNameText, _useImageName);
			SetItemNameLabel(_itemName);
		}

		public string GetItemID() {
			return _itemID;
		}

		public string GetItemName() {
			return _itemName;
		}


		/// <summary>
		/// Also renames the GameObject, e.g. "Hat" becomes "Item - Hat". The label is not refreshed
		/// until SetUsageName is called.
		/// </summary>
		public void SetItemName(string name) {
			_itemName = name;
			gameObject.name = "Item - " + name;
		}

		public void SetItemID(string itemID) {
			_itemID = itemID;
		}

		public void SetCost(int cost) {
			if (cost < 0 && _costText == null) {
				throw new NullReferenceException("cost text");
			}
			_cost = cost;
			_costText.text = _cost.ToString();
		}

		/// <summary>
		/// Negative levels throw. The text colour comes from GetLevelColor.
		/// </summary>
		public void SetRestrictionLevel(int restritionLevel) {
			if (restritionLevel < 0) {
				throw new ArgumentOutOfRangeException("name");
			}
			if (_restrictionLevelText == null) {
				throw new NullReferenceException("restriction level text");
			}
			_restrictionLevel = restritionLevel;
			_restrictionLevelText.text = _restrictionLevel.ToString();
			_restrictionLevelText.color = GetLevelColor(_restrictionLevel);
		}

		/// <summary>
		/// Levels 1 to 12 each map to a fixed opaque colour. Any other value, such as 0 or 13,
		/// falls back to white.
		/// </summary>
		private Color GetLevelColor(int level) {
			switch (level) {
				case 1:
					return new Color32(255, 211, 28, 255);
				case 2:
					return new Color32(0, 216, 242, 255);
				case 3:
					return new Color32(255, 70, 170, 255);
				case 4:
					return new Color32(153, 21, 255, 255);
				case 5:
					return new Color32(78, 231, 128, 255);
				case 6:
					return new Color32(255, 169, 67, 255);
				case 7:
					return new Color32(75, 100, 255, 255);
				case 8:
					return new Color32(255, 129, 248, 255);
				case 9:
					return new Color32(191, 219, 0, 255);
				case 10:
					return new Color32(255, 92, 91, 255);
				case 11:
					return new Color32(68, 138, 255, 255);
				case 12:
					return new Color32(252, 255, 0, 255);
				default:
					return new Color32(255, 255, 255, 255);
			}
		}

		/// <summary>
		/// Sets the unlocked state.
		/// </summary>
		/// <param name="isUnlocked">If set to <c>true</c> is unlocked.</param>
		public void SetUnlockedState(bool isUnlocked) {
			// The buy button is re-enabled and the restriction marker hidden once unlocked. A cost
			// of 0 or less counts as free: cost visuals and the button are hidden and the tile
			// becomes interactive. _isBought is left unchanged.
			SetButtonVisability(true);
			SetImageVisablity(_restrictionImage, !isUnlocked);
            SetTextVisablity(_restrictionLevelText, !isUnlocked);

			bool freeItem = _cost <= 0;
			if (freeItem) {
				SetImageVisablity(_costImage, false);
				SetImageVisablity(_costTagImage, false);
                SetTextVisablity(_costText, false);
				SetButtonVisability(false);
				SetInteractiveState(true);
			}
		}

		/// <summary>
		/// Sets the bought state.
		/// </summary>
		/// <param name="isBought">If set to <c>true</c> is bought.</param>
		public void SetBoughtState(bool isBought) {
			// Passing true has exactly the same effect as SetItemBought. Passing false restores
			// the buy button and cost visuals and makes the tile non-interactive.
			SetButtonVisability(!isBought);
			SetImageVisablity(_restrictionImage, !isBought);
            SetTextVisablity(_restrictionLevelText, !isBought);
            SetTextVisablity(_costText, !isBought);
			SetImageVisablity(_costImage, !isBought);
			SetImageVisablity(_costTagImage, !isBought);
			SetImageVisablity(_boughtImage, isBought);
			SetInteractiveState(isBought);
			_isBought = isBought;
		}

		/// <summary>
		/// Sets the item bought. Will only be called if the buy is succesfull.
		/// </summary>
		public void SetItemBought() {
			SetButtonVisability(false);
			SetImageVisablity(_restrictionImage, false);
            SetTextVisablity(_restrictionLevelText, false);
            SetTextVisablity(_costText, false);
			SetImageVisablity(_costImage, false);
			SetImageVisablity(_costTagImage, false);
			SetImageVisablity(_boughtImage, true);
			SetInteractiveState(true);
			_isBought = true;
		}

		/// <summary>
		/// Sets the item image.
		/// </summary>
		/// <param name="sprite">Sprite.</param>
		public void SetItemImage(Sprite sprite) {
			if (sprite == null) {
				throw new ArgumentNullException("sprite");
			}

			if (_itemImage == null) {
				throw new NullReferenceException("_itemImage");
			}

			_itemImage.sprite = sprite;
		}

		private void BuyItem() {
			if (OnBuyItem != null) {
				OnBuyItem(_itemID);
			}
		}

		/// <summary>
		/// Only the IInteractive component is affected. The buy button is handled separately by
		/// SetButtonVisability.
		/// </summary>
		private void SetInteractiveState(bool state) {
			if (_interactive != null) {
				_interactive.SetInteractive(state);
			}
		}

		private void SetButtonVisability(bool state) {
			if (_buyButton == null) {
				throw new NullReferenceException("buy button");
			}
			// This toggles the Button component's enabled flag rather than hiding its GameObject.
			_buyButton.enabled = state;
		}

		/// <summary>
		/// Null images are skipped silently. By contrast, SetTextVisablity throws on a null Text.
		/// </summary>
		private void SetImageVisablity(Image image, bool state) {
			if (image == null) {
				return;
			}

			image.enabled = state;
		}

		private void SetTextVisablity(Text text, bool state) {
			if (text == null) {
				throw new ArgumentNullException("text");
			}

			text.enabled  = state;
		}

		private void SetItemNameLabel(string name) {
			if (_useImageName) {
				if (_itemNameText == null) {
					throw new NullReferenceException("image name text");
				}
				_itemNameText.text = _itemName;
			}
		}
	}
}

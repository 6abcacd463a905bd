namespace WelbeVel.Modules.Database.Config {
	using System;
	using UnityEngine;
	using UnityEngine.UI;

	/// <summary>
	/// Item category, used to categorize into minigames.
	/// </summary>
	public class ItemCategory : MonoBehaviour, IItemCategory {
		private string _categoryName;
		private Button _button;

		public event Action<string> OnButtonClicked;

		/// <summary>
		/// Sets the name of the category.
		/// </summary>
		/// <param name="categoryName">Category name.</param>
		public void SetCategoryName(string categoryName) {
			_categoryName = categoryName;
			gameObject.name = "Button - MiniGame " + categoryName;
		}

		private void OnEnable() {
			_button = GetComponent<Button>();
			_button.onClick.AddListener(OnClick);
		}

		private void OnDisable() {
			_button.onClick.RemoveListener(OnClick);

		}

		private void OnClick() {
			ButtonClicked(_categoryName);
		}

		private void ButtonClicked(string name) {
			if (OnButtonClicked != null) {
				OnButtonClicked(name);
			}
		}
	}
}

/*
 * Store-item view that shows an item's name, description and price in Inspector-assigned Text
 * labels and raises OnPurchaseIAP with its Inspector-set ID when its button is clicked. Init and
 * CleanUp attach and detach the click listener, skipping both when no button is assigned. The
 * setters and GetID throw ArgumentNullException on null instead of leaving a label blank or
 * returning nothing.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using WelbeVel.Modules.Core.Views;

namespace WelbeVel.Modules.IAP.Views
{
	public class IAPItemView : BaseView 
	{
		#region Inspector

		[Header("Button")]
		[SerializeField]
		private Button _button;

		[Header("Name Label")]
		[SerializeField]
		private Text _nameLabel;

		[Header("Description Label")]
		[SerializeField]
		private Text _descriptionLabel;

		[Header("Price Label")]
		[SerializeField]
		private Text _priceLabel;

		/// <summary>
		/// The mediator passes this ID both to the wrapper's item lookup and, on click, to
		/// InitiatePurchase.
		/// </summary>
		[Header("IAP Item ID")]
		[SerializeField]
		private string _id;

		private string _name;
		private string _description;
		private string _price;


		#endregion

		#region Events

		public event Action<string> OnPurchaseIAP;
		#endregion

		#region BaseView methods

		internal override void Init()
		{
			if(_button != null)
			{
				_button.onClick.AddListener(OnClick);
			}
		}

		internal override void CleanUp()
		{
			if(_button != null)
			{
				_button.onClick.RemoveListener(OnClick);
			}
		}

		#endregion

		#region View methods

		internal void SetNameLabel(string name)
		{
			if(name == null)
			{
				throw new ArgumentNullException("name");
			}
			_nameLabel.text = name;
		}

		internal void SetDescriptionLabel(string description)
		{
			if(description == null)
			{
				throw new ArgumentNullException("description");
			}
			_descriptionLabel.text = description;
		}

		internal void SetPriceLabel(string price)
		{
			if(price == null)
			{
				throw new ArgumentNullException("price");
			}
			_priceLabel.text = price;
		}

		internal string GetID()
		{
			if(_id == null)
			{
				throw new ArgumentNullException("id");
			}

			return _id;
		}

		internal void UpdateView()
		{
		}
		
		#endregion

		#region View helpers

		private void OnClick()
		{
			PurchaseIAP(_id);
		}

		/// <summary>
		/// A null ID throws before any listener runs; with no listener attached a click does
		/// nothing.
		/// </summary>
		private void PurchaseIAP(string id)
		{
			if(id == null)
			{
				throw new ArgumentNullException("id");
			}

			if(OnPurchaseIAP != null)
			{
				OnPurchaseIAP(id);
			}
		}

		#endregion
	}
}

using System;
using strange.extensions.signal.impl;
using UnityEngine;
using WelbeVel.Billing;

namespace WelbeVel.Modules.IAP.Config
{
    public class IAPItem : IIAPItem
    {
        #region MyVariables

        private string _id;

        private string _name;

        private string _description;

        private string _localizedPrice;
        
        #endregion MyVariables

        public IAPItem(string id, string name, string description, string price)
        {
             SetID(id);
             SetName(name);
             SetDescription(description);
             SetLocalizedPrice(price);
        }

        #region Properties

        /// <summary>
        /// The id as it was setup on iTunes and google.
        /// </summary>
        public string ID
        {
            get
            {
                return _id;
            }
        }

        /// <summary>
        /// Just the plate name as it appears on iTunes and google.
        /// </summary>
        public string Name
        {
            get
            {
                return _name;
            }
        }

        /// <summary>
        /// The desription as it appears on iTunes and google.
        /// </summary>
        public string Description
        {
            get
            {
                return _description;
            }
        }

        /// <summary>
        /// The price in it's local currency.
        /// </summary>
        public string LocalizedPrice
        {
            get
            {
                return _localizedPrice;
            }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Sets the item's Unique ID.
        /// </summary>
        /// <param name="id"></param>
        public void SetID(string id)
        {
            if (id == null)
            {
                throw new ArgumentNullException("id");
            }
            _id = id;
        }

        /// <summary>
        /// Sets the name displayed for the IAP.
        /// </summary>
        /// <param name="name"></param>
        public void SetName(string name)
        {
            if (name == null)
            {
                throw new ArgumentNullException("name");
            }
            _name = name;
        }

        /// <summary>
        /// Sets the description of the item.
        /// </summary>
        /// <param name="description"></param>
        public void SetDescription(string description)
        {
            if (description == null)
            {
                throw new ArgumentNullException("description");
            }
            _description = description;
        }

        /// <summary>
        /// Sets the IAP's localized price.
        /// </summary>
        /// <param name="price"></param>
        public void SetLocalizedPrice(string price)
        {
            if (price == null)
            {
                throw new ArgumentNullException("price");
            }
            _localizedPrice = price;
        }

        #endregion Methods

        public override bool Equals(System.Object other)
        {
            if ((IAPItem)other == null)
            {
                throw new ArgumentNullException("other");
            }

            return ((IAPItem)other).ID == _id;
        }
    }
}

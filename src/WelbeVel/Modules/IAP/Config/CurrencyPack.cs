/*
 * Serializable data for one currency pack. It pairs a pack id with the coins and experience to
 * grant and an ad-removal flag. SerializeField lets Unity serialize the private fields for
 * inspector editing, and the setters let code fill them.
 */
using System;
using UnityEngine;
using strange.extensions.signal.impl;
using WelbeVel.Billing;

namespace WelbeVel.Modules.IAP.Config
{
    [Serializable]
    public class CurrencyPack
    {
        [Header("The pack id, should match the iap id.")]
        [SerializeField]
        private string _packID;

        [Header("Amount of currency to give.")]
        [SerializeField]
        private int _coins;

        [Header("Amount of experience to give.")]
        [SerializeField]
        private int _exp;

        [Header("Amount of experience to give.")]
        [SerializeField]
        private bool _isRemoveAd;

        public string PackID
        {
            get
            {
                return _packID;
            }
        }

        /// <summary>
        /// Returns the coin count stored in _coins.
        /// </summary>
        public int Amount
        {
            get
            {
                return _coins;
            }
        }

        public int ExpAmount
        {
            get
            {
                return _exp;
            }
        }

        public bool IsRemoveAd
        {
            get
            {
                return _isRemoveAd;
            }
        }

        public void SetPackID(string packID)
        {
            _packID = packID;
        }

        public void SetAmount(int amount)
        {
            _coins = amount;
        }

        public void SetEXPAmount(int amount)
        {
            _exp = amount;
        }

        public void SetRemoveAd(bool isRemoveAd)
        {
            _isRemoveAd = isRemoveAd;
        }
    }
}

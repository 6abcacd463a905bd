/*
 * Runs the in-game item store screen. It asks outside code for an item list for each category,
 * builds one item prefab per Item and handles buy clicks. Show or a category click raises
 * OnRequestList with the loading overlay on. The listener answers with SetList, which creates and
 * fills the item behaviours, and with DoneLoading, which hides the overlay. A buy click on a
 * behaviour reaches OnBuy, which checks bought, unlock and money state and raises
 * OnNotificiationRequest. The outcome comes back through ReportBack, which charges the currency
 * and saves the purchase. _currentSelectedItem and _currentSelectedItemBehaviour carry the
 * selection from OnBuy to ReportBack.
 */
using System;
using System.Collections.Generic;
using WelbeVel.Modules.Core.Views;
using WelbeVel.Modules.PersistantData.Config;
using WelbeVel.Modules.Objectives.Config;
using UnityEngine;
using WelbeVel.Data.Images;
using WelbeVel.Data.Common;
using WelbeVel.Modules.Notifications.Config;
using WelbeVel.Data.Entities;
using WelbeVel.Modules.Database.Config;

namespace WelbeVel.Modules.Database.Views
{
    public class ItemStoreView : BaseView
    {

        [Header("Canvas Handler")]
        [SerializeField]
        private CanvasHandler _canvasHandler;

        [Header("Item List Parent")]
        [SerializeField]
        private Transform _listParent;

        [Header("Buttons Parent")]
        [SerializeField]
        private Transform _buttonsParent;

        [SerializeField]
        [Header("Category Button Prefab")]
        private GameObject _categoryButtonPrefab;

        [SerializeField]
        [Header("Item Prefabr")]
        private GameObject _itemPrefab;

        [SerializeField]
        [Header("Loading Overlay")]
        private GameObject _loadingOverlay;

        [Header("Catagory Button list")]
        [SerializeField]
        private GameObject[] _button;

        private const string ITEM_BOUGHT = "ITEM_BOUGHT_";

        private const string TITLE_BUY_ITEM = "Buy Item";

        private const string TITLE_NO_MONEY = "Not Enough Money";

        private const string QUESTION_BUY_ITEM_FIRST_PART = "Do you want to buy this";

        private const string QUESTION_NO_MONEY = "You don't have enough money to buy this item.";

        private const string BUTTON_YES = "Y";

        private const string BUTTON_NO = "N";

        private const string BUTTON_CLOSE = "X";

        private const string TITLE_NOT_PASSED_RESTRICTION_LEVEL = "Keep playing to go up a level!";

        private const string QUESTION_NOT_PASSED_RESTRICTION_LEVEL_FIRST_PART = "Sorry, you have to be level";

        private const string QUESTION_NOT_PASSED_RESTRICTION_LEVEL_SECOND_PART = "to get this item";

        /// <summary>
        /// Injected, but SetCurrency can replace it later. OnBuy reads the player's money from it
        /// and ReportBack charges it.
        /// </summary>
        [Inject]
        public ICurrency _currency
        {
            get;
            set;
        }

        /// <summary>
        /// Its Level decides whether an unbought item counts as unlocked, both when the list is
        /// built and when a buy click is handled. SetExperience can replace the injected value.
        /// </summary>
        [Inject]
        public IExperience _experience
        {
            get;
            set;
        }

        [Inject]
        public IAtlasInfoRepository _spritePackerAtlasRepository
        {
            get;
            set;
        }

        [Inject]
        public IImageIDRepository _imageIDRepository
        {
            get;
            set;
        }

        [Inject]
        public ISpriteInfoFactory _spriteInfoFactory
        {
            get;
            set;
        }

        private IItemRepository _itemRepository;

        /// <summary>
        /// Items last passed to SetList, in the order their prefabs are created.
        /// </summary>
        private List<Item> _currentList;

        /// <summary>
        /// Behaviours created by the latest SetupItemBehaviours. OnBuy searches it by item ID, and
        /// CleanUp unsubscribes from each one.
        /// </summary>
        private List<IItemBehaviour> _itemBehaviours;

        private List<IItemCategory> _buttonCategories;

        private Dictionary<string, GameObject> _list = new Dictionary<string, GameObject>();

        private string[] _miniGameNames;

        private Item _currentSelectedItem;

        private IItemBehaviour _currentSelectedItemBehaviour;

        /// <summary>
        /// Name of the category on screen. OnButtonClicked compares against it so it can skip
        /// reloading the same list.
        /// </summary>
        private string _currentViewableList;

        private bool _isLoading = false;

        /// <summary>
        /// Rebuilt on every sprite lookup in GetImage, so at any time it holds only the sprite
        /// infos of the last atlas used.
        /// </summary>
        private IContext _imageContext = null;

        private ISpriteInfoRepository _spriteInfoRepository = null;

        /// <summary>
        /// This event will request to load the given list and apply the appropriate filter.
        /// </summary>
        public event Action<string, SortType> OnRequestList;

        /// <summary>
        /// This event will request to send a notification message back to the player with additional information.
        /// </summary>
        public event Action<NotificationType, NotificationConfiguration> OnNotificiationRequest;


        #region InitAndCleanUp

        internal override void Init()
        {
            base.Init();
            Reset();
        }

        internal override void CleanUp()
        {
            base.CleanUp();
            // Null until the first SetList, so CleanUp called before any list arrives has nothing
            // to unsubscribe.
            if (_itemBehaviours != null)
            {
                foreach (IItemBehaviour behaviour in _itemBehaviours)
                {
                    behaviour.OnBuyItem -= OnBuy;
                }
            }
        }

        #endregion InitAndCleanUp

        internal void Reset()
        {
            // Placeholder name, so the next category click loads its list unless a category is
            // named exactly UnKnown.
            _currentViewableList = "UnKnown";
            ClearItemListInScene();
        }

        internal void Show()
        {
            _canvasHandler.Enable();
            // The store always opens on the first category, so SetMiniGameNames must have been
            // called with a non-empty array before Show. Old items are cleared before the new
            // request goes out.
            _currentViewableList = _miniGameNames[0];
            ClearItemListInScene();
            RequestList(_currentViewableList, SortType.ByLevel);
        }

        internal void Hide()
        {
            _canvasHandler.Disable();
        }

        internal void Instantiate()
        {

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

        /// <summary>
        /// This will set the mini game button names.
        /// </summary>
        /// <param name="names"></param>
        internal void SetMiniGameNames(string[] names)
        {
            // Category buttons are wired here, which is why the names must be set before Show
            // reads the first one.
            _miniGameNames = names;
            //SETUP THE CATEGORY BUTTONS
            SetCategoryButtons();
        }

        /// <summary>
        /// This will turn off the loading overlay.
        /// </summary>
        internal void DoneLoading()
        {
            SetLoading(false);
        }

        /// <summary>
        /// This will set the list of buyables.
        /// </summary>
        /// <param name="newList"></param>
        internal void SetList(List<Item> newList)
        {
            // A null list is rejected. An empty list is accepted and simply creates no items.
            if (newList == null)
            {
                throw new ArgumentNullException("newList");
            }
            _currentList = newList;
            //SETUP THE ITEM IN THE SCENE.
            SetupItemBehaviours();
        }

        internal void ReportBack(bool isBought)
        {
            // Only a confirmed purchase changes state. On false, the selection stays as OnBuy set
            // it until the next buy click overwrites it.
            if (isBought == true)
            {
                // Precondition: OnBuy must already have stored the selected item and behaviour,
                // since both are dereferenced here and cleared afterwards.
                _currency.SubtractAmount(_currentSelectedItem.Cost);
                StoreHandler.Save(_currentSelectedItem, true);
                _currentSelectedItemBehaviour.SetBoughtState(true);
                _currentSelectedItemBehaviour = null;
                _currentSelectedItem = null;
            }
        }

        #region UI

        private Sprite GetSprite(Item item)
        {
            string atlasName = item.AtlasName;
            string spriteName = item.SpriteName;

            // Turns the item's atlas and sprite names into a Sprite. Any failed lookup throws
            // instead of returning null.
            return LoadImage(atlasName, spriteName);
        }

        private Sprite LoadImage(string atlasName, string spriteName)
        {
            IAtlasInfo atlasInfo = GetAtlas(atlasName);
            if (atlasInfo == null)
            {
                throw new NullReferenceException("spInstance");
            }

            ISpriteInfo spriteInfo = GetImage(atlasInfo, spriteName);
            if (spriteInfo == null)
            {
                throw new NullReferenceException("spriteinfo");
            }

            return spriteInfo.TargetSprite;
        }

        private IAtlasInfo GetAtlas(string atlasName)
        {
            if (atlasName == null)
            {
                throw new ArgumentNullException("atlasname");
            }

            // The injected repository is required; without it every sprite lookup stops here.
            if (_spritePackerAtlasRepository == null)
            {
                throw new NullReferenceException("spritePackerAtlasRepository");
            }

            IAtlasInfo atlasInfo = _spritePackerAtlasRepository.Get(atlasName);
            if (atlasInfo == null)
            {
                throw new NullReferenceException("Could not find the atlasInfo with the name : " + atlasName);
            }
            return atlasInfo;
        }

        private ISpriteInfo GetImage(IAtlasInfo atlasInfo, string spriteName)
        {
            if (atlasInfo == null)
            {
                throw new ArgumentNullException("spInstance");
            }

            if (spriteName == null)
            {
                throw new ArgumentNullException("spriteName");
            }

            // A new context and repository are built over the chosen atlas's sprite infos on each
            // call and stored in the fields, replacing the previous ones. The sprite name is then
            // looked up only inside that atlas.
            _imageContext = new SpriteInfoContext(_spriteInfoFactory, atlasInfo.SpriteInfos);
            _spriteInfoRepository = new SpriteInfoRepository(_imageContext);
            ISpriteInfo spriteInfo = _spriteInfoRepository.Get(spriteName);
            if (spriteInfo == null)
            {
                throw new NullReferenceException("Could not find the spriteInfo with the name : " + spriteName);
            }
            return spriteInfo;
        }

        #endregion UI

        #region ItemBehaviour


        private void SetupItemBehaviours()
        {
            if (_currentList == null)
            {
                return;
            }

            // Show and OnButtonClicked clear the old prefabs before requesting a list, and here
            // the behaviour list is replaced rather than appended to match.
            _itemBehaviours = new List<IItemBehaviour>();

            foreach (Item item in _currentList)
            {
                GameObject instance = UnityEngine.Object.Instantiate(_itemPrefab);
                // A prefab without an IItemBehaviour is still parented under the list, but it gets
                // no data and is not tracked for buy clicks.
                IItemBehaviour behaviour = instance.GetComponent<IItemBehaviour>();

                if (behaviour != null)
                {
                    // Sprite loading throws if the atlas or sprite is missing. That aborts the
                    // loop and leaves the remaining items uncreated.
                    Sprite sprite = GetSprite(item);
                    behaviour.SetItemImage(sprite);
                    behaviour.OnBuyItem += OnBuy; //Because of the way strange handles mediation, it is not easy to communicate with lower behaviours. We have to directly listen to the behaviour, if we woudl use a signal, strange signals are not useful for communicating to lower level behaviours.
                    behaviour.SetItemName(item.DisplayName);
                    SetItem(behaviour, item);
                    behaviour.SetItemID(item.UniqueID);
                    // An item already bought skips the unlock check; otherwise its unlock state
                    // comes from the current experience level.
                    bool isBought = StoreHandler.Load(item);
                    bool isUnlocked = false;
                    behaviour.SetBoughtState(isBought);
                    if (!isBought)
                    {
                        isUnlocked = StoreHandler.CheckIfUnlocked(item, _experience.Level);
                        behaviour.SetUnlockedState(isUnlocked);
                    }
                    _itemBehaviours.Add(behaviour);
                }

                if (_listParent != null)
                {
                    // With worldPositionStays set to false, the prefab keeps its local layout
                    // values relative to the list parent instead of keeping its world position.
                    instance.transform.SetParent(_listParent, false);
                }

            }
        }

        private void OnBuy(String itemName)
        {
            // The item data comes from the repository by ID, while the matching on-screen
            // behaviour comes from _itemBehaviours. The loop remembers the last behaviour whose ID
            // equals itemName.
            Item item = _itemRepository.Get(itemName);

            bool isBought = false;

            foreach (IItemBehaviour behaviour in _itemBehaviours)
            {
                if (behaviour.GetItemID().Equals(itemName))
                {
                    if (behaviour.IsBought == true)
                    {
                        isBought = true;
                    }
                    _currentSelectedItemBehaviour = behaviour;
                }
            }

            // A bought item ignores further clicks and sends no notification.
            if (isBought == true)
            {
                return;
            }

            // Unlock is checked again against the level at click time, not the state shown when
            // the list was built.
            bool isUnLocked = StoreHandler.CheckIfUnlocked(item, _experience.Level);

            if (isUnLocked == true)
            {
                int playerMoney = _currency.Amount;
                int itemCost = item.Cost;
                Debug.Log("Current Money : " + playerMoney);
                Debug.Log("Item Cost : " + itemCost);
                // The item is affordable when money is at least its cost. With 80 money, an item
                // costing 80 opens the BuyItem confirmation, while one costing 81 falls to the
                // NoMoney branch below. Only this path stores _currentSelectedItem for ReportBack.
                if (playerMoney >= itemCost)
                {
                    _currentSelectedItem = item;

                    NotificationConfiguration configurationBuyItem = StoreHandler.ReturnConfigurationBuyItem(item.DisplayName, item.Cost, _currency.Name);

                    NotificationRequest(NotificationType.BuyItem, configurationBuyItem);

                }

                if (playerMoney < itemCost)
                {
                    NotificationConfiguration noConfigurationMoney = StoreHandler.ReturnConfigurationNoMoney();

                    NotificationRequest(NotificationType.NoMoney, noConfigurationMoney);

                }
            }

            // A locked item passes its RestrictionLevel so the notification can show the level it
            // needs.
            if (isUnLocked == false)
            {
                NotificationConfiguration configurationPasswRestrictionLevel = StoreHandler.ReturnConfigurationNotPassedRestrictionLevel(item.RestrictionLevel);

                NotificationRequest(NotificationType.NotPassedRestrictionLevel, configurationPasswRestrictionLevel);
            }
        }

        #endregion ItemBehaviour

        #region MessageRequests

        private void NotificationRequest(NotificationType type, NotificationConfiguration configuration)
        {
            // With no subscriber, the notification is dropped without any effect.
            if (OnNotificiationRequest != null)
            {
                OnNotificiationRequest(type, configuration);
            }
        }

        #endregion MessageRequests

        #region ButtonItemHandling

        private void SetCategoryButtons()
        {

            // The names drive the loop, so buttons beyond the number of names get no category name
            // or click handler.
            for (int i = 0; i < _miniGameNames.Length; i++)
            {

                // Each button needs an IItemCategory component. _button needs at least
                // _miniGameNames.Length entries, or the indexing throws.
                IItemCategory theButton = _button[i].GetComponent<IItemCategory>();
                theButton.SetCategoryName(_miniGameNames[i]);
                // The button sends its category name back, and OnButtonClicked uses that name as
                // the list id.
                theButton.OnButtonClicked += OnButtonClicked;
            }
        }

        private void OnButtonClicked(string name)
        {
            // Clicking the category already on screen does nothing, so the list is neither rebuilt
            // nor requested again.
            if (_currentViewableList.Equals(name) == false)
            {
                _currentViewableList = name;
                ClearItemListInScene();
                RequestList(name, SortType.ByLevel);
            }
        }
        #endregion ButtonItemHandling

        #region MialScene

        private void ClearItemListInScene()
        {
            if (_listParent == null)
            {
                return;
            }
            // GetComponentsInChildren also returns the parent's own Transform, which is why it is
            // skipped below. Grandchildren are returned too and destroyed along with their
            // parents. Unity carries out Destroy at the end of the frame, so the old items remain
            // until then.
            Transform[] children = _listParent.GetComponentsInChildren<Transform>();
            foreach (Transform t in children)
            {
                if (t != _listParent)
                {
                    UnityEngine.Object.Destroy(t.gameObject);
                }
            }
        }

        #endregion ButtonItemHandling

        #region LoadingOverlay

        private void SetLoading(bool isLoading)
        {
            // The flag is stored even when no overlay is assigned.
            _isLoading = isLoading;
            if (_loadingOverlay != null)
            {
                _loadingOverlay.SetActive(_isLoading);
            }
        }

        /// <summary>
        /// This will request a list with the given id.
        /// </summary>
        /// <param name="miniGameID"></param>
        private void RequestList(string miniGameID, SortType sortType)
        {
            // The overlay stays on until whoever answers OnRequestList calls DoneLoading. With no
            // subscriber, it is never turned off by this path.
            SetLoading(true);
            if (OnRequestList != null)
            {
                OnRequestList(miniGameID, sortType);
            }
        }

        #endregion LoadingOverlay

        private void SetItem(IItemBehaviour itemBehaviour, Item item)
        {
            if (itemBehaviour == null)
            {
                // Null arguments throw NullReferenceException here rather than
                // ArgumentNullException.
                throw new NullReferenceException("itemBehaviour");
            }
            if (item == null)
            {
                throw new NullReferenceException("item");
            }

            // Pushes cost, restriction level and the usage flag, then the same bought and unlocked
            // logic used in SetupItemBehaviours.
            itemBehaviour.SetCost(item.Cost);
            itemBehaviour.SetRestrictionLevel(item.RestrictionLevel);
            itemBehaviour.SetUsageName(true);
            bool isBought = StoreHandler.Load(item);
            itemBehaviour.SetBoughtState(isBought);

            if (isBought == false)
            {
                bool unlocked = StoreHandler.CheckIfUnlocked(item, _experience.Level);
                itemBehaviour.SetUnlockedState(unlocked);
            }
        }
    }
}

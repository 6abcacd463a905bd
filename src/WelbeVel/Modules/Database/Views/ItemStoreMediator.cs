/*
 * Runs the item store. On Register it builds one CachedStoreResult per mini-game and gathers every
 * mini-game's unsorted items into one list for the restriction-level info. It tells the view to
 * instantiate once every cache has reported completion. When the view requests a mini-game's list
 * with a sort type, a short coroutine delay runs first. The cached items are then sorted and
 * wrapped in a new ItemContext and ItemRepository, which replaces the injected repository and is
 * pushed to the view. _isLoading blocks overlapping requests, and buy notifications and purchase
 * results are matched through the Store buying location.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using WelbeVel.Data.Common;
using WelbeVel.Data.Entities;
using WelbeVel.Data.Images;
using WelbeVel.Modules.Core.Views;
using WelbeVel.Modules.Database.Config;
using WelbeVel.Modules.Notifications.Config;
using UnityEngine;

namespace WelbeVel.Modules.Database.Views
{
    public class ItemStoreMediator : BaseMediator
    {
        [Inject]
        public ItemStoreView _view { get; set; }
        
        [Inject]
        public IMiniGameRepository _miniGameRepository { get; set; }
        
        [Inject]
        public IItemFactory _itemFactory { get; set; }
        
        [Inject]
        public IItemRepository _itemRepository { get; set; }
        
        [Inject]
        public ShowNotificationWithConfigurationSignal _showNotificationSignal { get; set; }

        [Inject]
        public ReportItemBoughtSignal _reportItemBoughtSignal { get; set; }        
        
        [Inject]
        public IRestrictionLevelInfo _restrictionLevelInfo { get; set; }

        [Inject]
        public ISpriteInfoFactory _spriteInfoFactory { get; set; }

        [Inject]
        public ShowBoutiqueSignal _showBoutiqueSignal { get; set; }

        [Inject]
        public HideBoutiqueSignal _hideBoutiqueSignal { get; set; }

        private MiniGame[] _miniGames;
        /// <summary>
        /// Keyed by mini-game ID; Dictionary.Add throws on a duplicate key, so the mini-game IDs
        /// must be unique.
        /// </summary>
        private Dictionary<string, CachedStoreResult> _cachedResults;
        private SortType _sortedType;
        /// <summary>
        /// Set when a list request is accepted; cleared by SetViewList, or by FakeLoading when the
        /// cache has not finished.
        /// </summary>
        private bool _isLoading;
        private int _totalMiniGames;
        /// <summary>
        /// Counts completion callbacks; the view is instantiated when this count equals
        /// _totalMiniGames.
        /// </summary>
        private int _totalCachingCompleted;
        /// <summary>
        /// Items of all mini-games combined, filled as each cache is created.
        /// </summary>
        private List<Item> _totalItems;
        private bool _isShowing;
        private BuyingLocation _buyingLocation = BuyingLocation.Store;

        protected override void Register()
        {
            _showBoutiqueSignal.AddListener(OnShowBoutique);
            _hideBoutiqueSignal.AddListener(OnHideBoutique);
            _reportItemBoughtSignal.AddListener(OnReportBack);
            _view.OnRequestList += OnRequestList;
            _view.OnNotificiationRequest += OnNotificiationRequest;
            base.Register();
            // The collections are created after base.Register and before SetMiniGames fills them;
            // Remove iterates _cachedResults, so Register must have run first.
            _cachedResults = new Dictionary<string, CachedStoreResult>();
            _totalItems = new List<Item>();
            SetMiniGames();
        }

        protected override void Remove()
        {
            _showBoutiqueSignal.RemoveListener(OnShowBoutique);
            _hideBoutiqueSignal.RemoveListener(OnHideBoutique);
            _reportItemBoughtSignal.RemoveListener(OnReportBack);
            _view.OnRequestList -= OnRequestList;
            _view.OnNotificiationRequest -= OnNotificiationRequest;
            base.Remove();
            foreach (var result in _cachedResults)
            {
                result.Value.OnCachingComplete -= OnCachingComplete;
            }
        }

        private void OnShowBoutique()
        {
            if (_isShowing)
            {
                return;
            }
            _view.Show();
        }

        private void OnHideBoutique()
        {
            _view.Hide();
            // Hiding is followed by a reset of the view's state.
            _view.Reset();
        }

        private void OnReportBack(bool isBought)
        {
            if (!StoreHandler.CheckCorrectBuyingLocation(_buyingLocation))
            {
                return;
            }
            _view.ReportBack(isBought);
        }

        private void OnNotificiationRequest(NotificationType notificationType, NotificationConfiguration configuration)
        {
            StoreHandler.SetBuyingLocation(_buyingLocation);
            _showNotificationSignal.Dispatch(notificationType, configuration);
        }

        private void OnRequestList(string miniGameID, SortType sortType)
        {
            if (_isLoading)
            {
                return;
            }
            
            _isLoading = true;
            _sortedType = sortType;
            
            // Keys are unique, so at most one loading coroutine starts per request.
            foreach (var result in _cachedResults)
            {
                if (result.Key.Equals(miniGameID))
                {
                    StartCoroutine(FakeLoading(result.Value));
                }
            }
        }

        /// <summary>
        /// Waits until the summed frame time reaches 0.1 s; at 60 fps, with about 0.0167 s per
        /// frame, that happens on the sixth frame (6 × 0.0167 ≈ 0.1002). A finished cache is then
        /// sorted and shown, which clears _isLoading through SetViewList. Otherwise the view stops
        /// loading with nothing new shown. The loop ends after that frame's yield because the
        /// counter has passed the limit.
        /// </summary>
        private IEnumerator FakeLoading(CachedStoreResult result)
        {
            float counter = 0;
            var maxTime = 0.1f;
            while (counter < maxTime)
            {
                counter += Time.deltaTime;
                if (counter >= maxTime)
                {
                    if (result.CachingCompleted)
                    {
                        // The sort type is read when loading ends, so it is the one saved by the
                        // accepted request.
                        SetSortedList(result, _sortedType);    
                        _view.DoneLoading();
                    }

                    if (!result.CachingCompleted)
                    {
                        _view.DoneLoading();
                        _isLoading = false;
                    }
                }
                yield return null;
            }
        }

        private void SetSortedList(CachedStoreResult cachedResult, SortType sortType)
        {
            var sortedList = cachedResult.ReturnSortedList(sortType);
            SetContext(sortedList);
        }

        private void SetContext(List<Item> sortedList)
        {
            // A fresh context is built each time, so the list shown holds only this mini-game's
            // sorted items.
            IContext itemContext = new ItemContext(_itemFactory);
            foreach (var item in sortedList)
            {
                itemContext.Add(item);
            }
            SetViewList(itemContext);
        }
        
        private void SetViewList(IContext context)
        {
            // Overwrites the injected repository; afterwards _itemRepository here holds only the
            // last list shown.
            _itemRepository = new ItemRepository(context);
            _view.SetItemRepository(_itemRepository);
            _view.SetList(_itemRepository.GetAll().ToList());
            _isLoading = false;
        }

        private void SetMiniGames()
        {
            _miniGames = _miniGameRepository.GetAll();
            _totalMiniGames = _miniGames.Length;
            var names = new string[_totalMiniGames];
            for (int i = 0 ; i < _totalMiniGames ; i++)
            {
                names[i] = _miniGames[i].ID;
            }
            _view.SetMiniGameNames(names);
            foreach (var miniGame in _miniGames)
            {
                SetCachedResult(miniGame);
            }
            // Receives the combined list as SetCachedResult filled it, right after each cache
            // started, not when caching completes.
            _restrictionLevelInfo.Instantiation(_totalItems);
        }

        private void SetCachedResult(MiniGame miniGame)
        {
            var cachedResult = new CachedStoreResult(miniGame);
            // The subscription comes before caching starts, so a completion raised during
            // GetEverythingAndChacheIt is still counted.
            cachedResult.OnCachingComplete += OnCachingComplete;
            _cachedResults.Add(miniGame.ID, cachedResult);
            cachedResult.GetEverythingAndChacheIt();
            var list =  cachedResult.ReturnUnsortedList();
            // The items are added right after caching begins, so they are whatever
            // ReturnUnsortedList holds at that moment.
            _totalItems.AddRange(list);
        }

        /// <summary>
        /// With three mini-games the view is instantiated on the third callback; with none, no
        /// cache exists and it is never instantiated here.
        /// </summary>
        public void OnCachingComplete()
        {
            _totalCachingCompleted++;
            if (_totalCachingCompleted == _totalMiniGames)
            {
                _view.Instantiate();
            }   
        }
    }
}

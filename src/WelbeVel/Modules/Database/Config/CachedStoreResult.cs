namespace WelbeVel.Modules.Database.Config {
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using WelbeVel.Data.Entities;

	// Collects every item of a mini-game's options at once, in database order.
	public class CachedStoreResult {
		public event Action OnCachingComplete;

		private readonly MiniGame _miniGame;
		private readonly List<Item> _items;

		public bool CachingCompleted { get; private set; }

		public CachedStoreResult(MiniGame miniGame) {
			_miniGame = miniGame;
			_items = new List<Item>();
		}

		public void GetEverythingAndChacheIt() {
			foreach (MiniGameOption option in _miniGame.MiniGameOptions) {
				_items.AddRange(option.Items);
			}
			CachingCompleted = true;
			if (OnCachingComplete != null) {
				OnCachingComplete();
			}
		}

		public List<Item> ReturnUnsortedList() {
			return _items;
		}

		// A new list; items of the same level keep their database order.
		public List<Item> ReturnSortedList(SortType sortType) {
			List<Item> sorted = new List<Item>(_items);
			switch (sortType) {
				case SortType.ByLevel:
					sorted = _items.OrderBy(item => item.RestrictionLevel).ToList();
					break;
			}
			return sorted;
		}
	}
}

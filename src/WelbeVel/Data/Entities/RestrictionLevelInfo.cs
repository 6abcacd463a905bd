/*
 * Counts how many items sit at each restriction level. Instantiation takes the item list, sorts a
 * copy by level, grows a counter list so every level up to the highest has a slot, and records
 * each level's running count in a dictionary. GetItemsForLevel reads that dictionary, so it only
 * works after Instantiation has run.
 */
using System;
using System.Collections.Generic;
using System.Linq;



namespace WelbeVel.Data.Entities
{
    public class RestrictionLevelInfo : IRestrictionLevelInfo
    {
        #region Fields (3) 

        private List<Item> _items;
        private Dictionary<int, int> _levelInfos;
        private List<int> _counters;

        #endregion Fields 

        #region Constructors (1) 

        public RestrictionLevelInfo()
        {
            _items = new List<Item>();
        }

        #endregion Constructors 

        #region Methods (5) 

        // Public Methods (3) 

        public void Instantiation(List<Item> items)
        {
            if (items == null)
            {
                throw new ArgumentNullException("items");
            }

            _items = items;
            _levelInfos = new Dictionary<int, int>();
            _counters = new List<int> {0};
            // OrderBy builds a new list, so the caller's list keeps its own order and is not
            // stored here.
            ChangeOrder();

            //initate counters und dictionary
            foreach (var thisItem in _items)
            {
                // Example: levels [2,0,2] sort to [0,2,2]; counters end as [1,0,2] and the
                // dictionary as {0:1, 2:2}. A negative level skips this loop and then throws
                // ArgumentOutOfRangeException in SetInfo.
                while (thisItem.RestrictionLevel > _counters.Count - 1)
                {
                    _counters.Add(0);
                }
                SetInfo(thisItem.RestrictionLevel);
            }
        }
        /// <summary>
        /// Only appends to the list; the counts read by GetItemsForLevel are not changed here.
        /// </summary>
        public void AddItem(Item item)
        {
            if (item == null)
            {
                throw new ArgumentNullException("item");
            }

            _items.Add(item);
        }
            
        // Private Methods (2)

        private void ChangeOrder()
        {
            _items = _items.OrderBy(o => o.RestrictionLevel).ToList();
        } 
        private void SetInfo(int level)
        {
            var currentCount = _counters [level];
            currentCount++;
            _counters [level] = currentCount;

            if (_levelInfos.ContainsKey(level))
            {
               _levelInfos[level] = currentCount;
            }
            if (!_levelInfos.ContainsKey(level))
            {
                _levelInfos.Add(level, currentCount);
            }
        }

        /// <summary>
        /// A level inside the range but with no items, such as 1 in the example above, has no key
        /// and throws; before Instantiation the dictionary is null.
        /// </summary>
        public int GetItemsForLevel(int level)
        {
            if (!_levelInfos.ContainsKey(level))
            {
                throw new ArgumentOutOfRangeException("level number is out of range!");
            }
            
            return _levelInfos[level];
        }

        #endregion Methods 
    }
}

/*
 * Keeps Item objects in a list and serves the IContext operations that ItemRepository forwards to
 * it: adding, deleting, clearing, listing and looking up by UniqueID. A lookup that finds no
 * match logs a warning and returns a fresh placeholder from the IItemFactory instead of null,
 * without storing it. Every operation first requires the list to be non-null, which can only fail
 * when the list-taking constructor is given null.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using WelbeVel.Data.Common;

namespace WelbeVel.Data.Entities
{
    public class ItemContext : Context
    {
        readonly List<Item> _items;
        readonly IItemFactory _factory;

        public ItemContext(IItemFactory factory)
        {
            _items = new List<Item>();
            _factory = factory;
        }

        /// <summary>
        /// The list is kept by reference, so Add, Delete and DeleteAll also change the caller's list;
        /// passing null makes every later call throw.
        /// </summary>
        public ItemContext(List<Item> items,IItemFactory factory)
        {
            _items = items;
            _factory = factory;
        }

        public override void Add(object objectToAdd)
        {
            base.Add(objectToAdd);

            if (_items == null)
            {
                throw new NullReferenceException("items");
            }

            var item = objectToAdd as Item;

            if (item == null)
            {
                throw new NullReferenceException("Item");
            }

            _items.Add(item);
        }

        public override void Delete(object objectToDelete)
        {
            base.Delete(objectToDelete);

            if (_items == null)
            {
                throw new NullReferenceException("items");
            }

            var item = objectToDelete as Item;

            if (item == null)
            {
                throw new NullReferenceException("Item");
            }

            _items.Remove(item);
        }

        public override void DeleteAll()
        {
            if (_items == null)
            {
                throw new NullReferenceException("items");
            }

            _items.Clear();
        }

        public override object Get(string name)
        {
            if (_items == null)
            {
                throw new NullReferenceException("items");
            }

            Item foundItem = null;

            foreach (var thisItem in _items)
            {
                // There is no break, so with duplicate IDs the last matching item wins; an item
                // whose UniqueID is null throws here, and a null name never matches.
                if (thisItem.UniqueID.Equals(name))
                {
                    foundItem = thisItem;
                }
            }

            if (foundItem == null)
            {
                Debug.LogWarning("The Item is null, so I return a empty one.");
                foundItem = _factory.GetItem();
            }

            return foundItem;
        }

        public override object[] GetAll()
        {
            if (_items == null)
            {
                throw new NullReferenceException("items");
            }

            // Returns a new array each call, so changing it leaves the stored list untouched.
            return _items.ToArray();
        }
    }
}

/*
 * Typed front over an IContext for items: each method forwards to the context and casts the object
 * result back to Item. SetContext rejects null and the constructor calls it, so _context is never
 * null once constructed; the context can still be swapped later. Add and Delete also reject a null
 * entity with ArgumentNullException before forwarding.
 */
using System;
using UnityEngine;
using WelbeVel.Data.Common;

namespace WelbeVel.Data.Entities
{
    public class ItemRepository : IRepository<Item,string>, IItemRepository
    {
        IContext _context;

        public ItemRepository(IContext context)
        {
            SetContext(context);
        }

        public void SetContext(IContext context)
        {
            if (context == null)
                throw new NullReferenceException("context");
            _context = context;

        }

        public Item Get(string id)
        {
            if (_context == null)
            {
                throw new NullReferenceException("context");
            }
            Debug.Log("Item ID: " + id);
            // A context that returns something other than an Item makes the 'as' cast yield null
            // rather than throw.
            return _context.Get(id) as Item;
        }

        public void Add(Item entity)
        {
            if (_context == null)
            {
                throw new NullReferenceException("context");
            }

            if (entity == null)
                throw new ArgumentNullException("entity");

            _context.Add(entity);
        }

        public void Delete(Item entity)
        {
            if (_context == null)
            {
                throw new NullReferenceException("context");
            }

            if (entity == null)
                throw new ArgumentNullException("entity");

            _context.Delete(entity);
        }

        public void DeleteAll()
        {
            if (_context == null)
            {
                throw new NullReferenceException("context");
            }

            _context.DeleteAll();
        }

        public Item[] GetAll()
        {
            if (_context == null)
            {
                throw new NullReferenceException("context");
            }

            // With an ItemContext the array from List<Item>.ToArray is an Item[] behind its
            // object[] type, so this cast succeeds; any other array type gives null.
            return _context.GetAll() as Item[];
        }
    }
}

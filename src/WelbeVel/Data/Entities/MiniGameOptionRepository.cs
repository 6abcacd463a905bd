/*
 * Typed front over an IContext for mini-game options: each method forwards to the context and
 * casts the object result back to MiniGameOption. SetContext rejects null and the constructor
 * calls it, so _context is never null once constructed, though it can be replaced at any time. Add
 * and Delete also reject a null entity with ArgumentNullException.
 */
using System;
using WelbeVel.Data.Common;

namespace WelbeVel.Data.Entities
{
    public class MiniGameOptionRepository : IRepository<MiniGameOption, string>, IMiniGameOptionRepository
    {
        IContext _context;

        public MiniGameOptionRepository(IContext context)
        {
            SetContext(context);
        }

        public void SetContext(IContext context)
        {
            if (context == null)
                throw new NullReferenceException("context");

            _context = context;
        }

        public MiniGameOption Get(string id)
        {
            if (_context == null)
            {
                throw new NullReferenceException("context");
            }

            // Through a MiniGameOptionContext a miss still returns a placeholder option, so null
            // here only comes from a context returning another type.
            return _context.Get(id) as MiniGameOption;
        }

        public void Add(MiniGameOption entity)
        {
            if (_context == null)
            {
                throw new NullReferenceException("context");
            }

            if (entity == null)
                throw new ArgumentNullException("entity");

            _context.Add(entity);
        }

        public void Delete(MiniGameOption entity)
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

        public MiniGameOption[] GetAll()
        {
            if (_context == null)
            {
                throw new NullReferenceException("context");
            }

            // Succeeds with a MiniGameOptionContext, whose array comes from
            // List<MiniGameOption>.ToArray; an array of another element type gives null.
            return _context.GetAll() as MiniGameOption[];
        }
    }
}

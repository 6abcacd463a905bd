/*
 * Typed front over an IContext for mini-games: each method forwards to the context and casts the
 * object result back to MiniGame. SetContext rejects null and the constructor calls it, so
 * _context is never null once constructed, though it can be swapped later. Add and Delete reject a
 * null entity with ArgumentNullException.
 */
using System;
using WelbeVel.Data.Common;

namespace WelbeVel.Data.Entities
{
    public class MiniGameRepository : IRepository<MiniGame,string>, IMiniGameRepository
    {
        IContext _context;

        public MiniGameRepository(IContext context)
        {
            SetContext(context);
        }

        public void SetContext(IContext context)
        {
            if (context == null)
                throw new NullReferenceException("context");
            _context = context;

        }

        public MiniGame Get(string id)
        {
            if (_context == null)
            {
                throw new NullReferenceException("context");
            }

            // Through a MiniGameContext this never yields null, because a miss returns a
            // placeholder; any other object type makes the 'as' cast give null.
            return _context.Get(id) as MiniGame;
        }

        public void Add(MiniGame entity)
        {
            if (_context == null)
            {
                throw new NullReferenceException("context");
            }

            if (entity == null)
                throw new ArgumentNullException("entity");

            _context.Add(entity);
        }

        public void Delete(MiniGame entity)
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

        public MiniGame[] GetAll()
        {
            if (_context == null)
            {
                throw new NullReferenceException("context");
            }
            
            // A MiniGameContext builds its array from a List<MiniGame>, so it really is a
            // MiniGame[] and the cast succeeds.
            return _context.GetAll() as MiniGame[];
        }
    }
}

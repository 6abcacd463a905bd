/*
 * Typed front over an IContext. Each call checks the context and entity for null, then forwards
 * the call and casts results back to ColorCode.
 */
using System;
using WelbeVel.Data.Common;

namespace WelbeVel.Data.Entities
{
	public class ColorCodeRepository : IRepository<ColorCode, string>,IColorCodeRepository
	{
		private IContext _context;

		public ColorCodeRepository (IContext context)
		{
			SetContext(context);
		}

		public void SetContext (IContext context)
		{
			if (context == null)
			{
				throw new NullReferenceException("context");
			}
			_context = context;
		}
		
		public void Add (ColorCode entity)
		{
			if (_context == null)
			{
				throw new NullReferenceException("context");
			}
			if (entity == null)
			{
				throw new ArgumentNullException("entity");
			}
			_context.Add(entity);
		}
		
		public ColorCode Get (string id)
		{
			if (_context == null)
			{
				throw new NullReferenceException("context");
			}
			// The as cast returns null when the context hands back any other type.
			return _context.Get(id) as ColorCode;
		}
		
		public void Delete (ColorCode entity)
		{
			if (_context == null)
			{
				throw new NullReferenceException("context");
			}
			if (entity == null)
			{
				throw new ArgumentNullException("entity");
			}
			_context.Delete(entity);
		}
		
		public void DeleteAll ()
		{
			if (_context == null)
			{
				throw new NullReferenceException("context");
			}
			_context.DeleteAll();
		}
		
		public ColorCode[] GetAll ()
		{
			if (_context == null)
			{
				throw new NullReferenceException("context");
			}
			// With ColorCodeContext this works because its GetAll returns a ColorCode array typed
			// as object[]; a plain object array would cast to null.
			return _context.GetAll() as ColorCode[];
		}
	}
}

/*
 * Base of every context. Add and Delete only reject null; Add with a key ignores the key unless a
 * subclass stores by key.
 */
using System;

namespace WelbeVel.Data.Common
{
	public abstract class Context : IContext
	{
		public virtual void Add(object objectToAdd)
		{
			if (objectToAdd == null)
			{
				throw new ArgumentNullException("objectToAdd");
			}
		}

		public virtual void Add(string key, object value)
		{
			Add(value);
		}

		public virtual void Delete(object objectToDelete)
		{
			if (objectToDelete == null)
			{
				throw new ArgumentNullException("objectToDelete");
			}
		}

		public abstract void DeleteAll();

		public abstract object Get(string name);

		public abstract object[] GetAll();
	}
}

/*
 * Typed front over an IContext.
 */
namespace WelbeVel.Data.Common
{
	/// <summary>
	/// Typed operations mirroring IContext, with Get keyed by TKey instead of a string name.
	/// </summary>
	public interface IRepository<TEntity, TKey>
	{
		void SetContext(IContext context);
		void Add(TEntity entity);
		TEntity Get(TKey id);
		void Delete(TEntity entity);
		void DeleteAll();
		TEntity[] GetAll();
	}
}

/*
 * Untyped store behind the repositories: objects are added, deleted and looked up by name or ID.
 */
namespace WelbeVel.Data.Common
{
	public interface IContext
	{
		void Add(object objectToAdd);
		void Add(string key, object value);
		void Delete(object objectToDelete);
		void DeleteAll();
		object Get(string name);
		object[] GetAll();
	}
}

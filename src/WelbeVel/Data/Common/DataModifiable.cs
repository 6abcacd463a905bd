/*
 * Reads a file at an absolute path at once and deserializes it with the wrapper; Write serializes
 * and overwrites the file, or appends when asked.
 */
using System.IO;

namespace WelbeVel.Data.Common
{
	public class DataModifiable : IModifiable
	{
		private readonly IWrapper _wrapper;

		public DataModifiable(IWrapper wrapper)
		{
			_wrapper = wrapper;
		}

		public T Read<T>(string path)
		{
			return _wrapper.Deserialize<T>(File.ReadAllText(path));
		}

		public void Write<T>(string path, T data, bool append)
		{
			string text = _wrapper.Serialize(data);
			if (append)
			{
				File.AppendAllText(path, text);
			}
			else
			{
				File.WriteAllText(path, text);
			}
		}
	}
}

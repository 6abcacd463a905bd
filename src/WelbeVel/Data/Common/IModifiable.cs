/*
 * Reads and writes data files; the wrapper turns objects into text and back.
 */
namespace WelbeVel.Data.Common
{
	public interface IModifiable
	{
		T Read<T>(string path);
		void Write<T>(string path, T data, bool append);
	}

	public interface IWrapper
	{
		string Serialize<T>(T data);
		T Deserialize<T>(string text);
	}
}

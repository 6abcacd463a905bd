/*
 * Hands out the wrapper for a data type.
 */
namespace WelbeVel.Data.Common
{
	public enum DataType
	{
		Xml
	}

	public class DataFactory
	{
		public IWrapper GetWrapper(DataType dataType)
		{
			IWrapper wrapper = null;
			switch (dataType)
			{
				case DataType.Xml:
					wrapper = new XmlWrapper();
					break;
			}
			return wrapper;
		}
	}
}

/*
 * XmlSerializer over the public fields of the data classes.
 */
using System.IO;
using System.Xml.Serialization;

namespace WelbeVel.Data.Common
{
	public class XmlWrapper : IWrapper
	{
		public string Serialize<T>(T data)
		{
			// A new XmlSerializer is built on each call for the type T.
			XmlSerializer serializer = new XmlSerializer(typeof(T));
			using (MemoryStream stream = new MemoryStream())
			{
				serializer.Serialize(stream, data);
				// Rewind after writing, otherwise the reader starts at the end and returns an
				// empty string.
				stream.Position = 0;
				return new StreamReader(stream).ReadToEnd();
			}
		}

		public T Deserialize<T>(string text)
		{
			XmlSerializer serializer = new XmlSerializer(typeof(T));
			using (StringReader reader = new StringReader(text))
			{
				// Deserialize throws InvalidOperationException when the text is not valid XML for
				// T.
				return (T)serializer.Deserialize(reader);
			}
		}
	}
}

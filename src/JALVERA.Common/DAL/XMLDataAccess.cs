using System.IO;
using System.Xml.Serialization;

namespace JALVERA.Common.DAL
{
	public static class XMLDataAccess
	{
		// Reads the whole stream from its beginning, so one stream can be read again.
		public static T Read<T> (Stream pStream)
		{
			pStream.Position = 0;
			return (T)new XmlSerializer (typeof(T)).Deserialize (pStream);
		}
	}
}

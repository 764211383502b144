/*
 * Deserialises a whole XML stream into a T with XmlSerializer; a malformed document makes it
 * throw.
 */
using System.IO;
using System.Xml.Serialization;

namespace JALVERA.Common.DAL
{
	public static class XMLDataAccess
	{
		public static T Read<T> (Stream pStream)
		{
			return (T)new XmlSerializer (typeof(T)).Deserialize (pStream);
		}
	}
}

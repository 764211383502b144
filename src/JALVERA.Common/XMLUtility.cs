/*
 * Converts objects to and from XML text with XmlSerializer, taking the object's runtime type when
 * writing.
 */
using System;
using System.IO;
using System.Xml.Serialization;

namespace JALVERA.Common
{
	public static class XMLUtility
	{
		public static string Serialise (object pObject)
		{
			StringWriter writer = new StringWriter ();
			new XmlSerializer (pObject.GetType ()).Serialize (writer, pObject);
			return writer.ToString ();
		}

		public static object Deserialise (string psXml, Type pType)
		{
			// Null or empty text gives null rather than a parse exception.
			if (string.IsNullOrEmpty (psXml)) {
				return null;
			}
			return new XmlSerializer (pType).Deserialize (new StringReader (psXml));
		}
	}
}

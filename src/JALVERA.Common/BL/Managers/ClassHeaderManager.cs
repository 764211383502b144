/*
 * Loads the list of class headers by deserialising an XML stream.
 */
using System.IO;
using JALVERA.Common.DAL;

namespace JALVERA.Common.BL.Managers
{
	public static class ClassHeaderManager
	{
		public static AppClassHeaders PopulateAppClassHeadersFromStream (Stream pStream)
		{
			return XMLDataAccess.Read<AppClassHeaders> (pStream);
		}
	}
}

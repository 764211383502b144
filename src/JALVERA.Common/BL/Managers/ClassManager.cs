/*
 * Reads class data from XML streams and narrows a loaded set of classes to one Setting value.
 */
using System.IO;
using JALVERA.Common.DAL;

namespace JALVERA.Common.BL.Managers
{
	public static class ClassManager
	{
		public static AppClass PopulateAppClass (Stream pStream)
		{
			return XMLDataAccess.Read<AppClass> (pStream);
		}

		public static AppClasses PopulateAppClasses (Stream pStream)
		{
			return XMLDataAccess.Read<AppClasses> (pStream);
		}

		/// <summary>
		/// The result holds a new list, but its Class objects are the same instances as in
		/// pAppClasses; no match gives an empty list.
		/// </summary>
		public static AppClasses GetAppClasses (AppClasses pAppClasses, int piSetting)
		{
			AppClasses myAppClasses = new AppClasses ();
			myAppClasses.Classes = pAppClasses.Classes.FindAll (c => c.Setting == piSetting);
			return myAppClasses;
		}
	}
}

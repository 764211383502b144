using System.Collections.Generic;
using System.Linq;
using JALVERA.Common.BL;
using jalvera.droidapp.common.adapters;
using jalvera.droidapp.local;

namespace jalvera.droidapp.common.helpers
{
	public static class HelperPinnedClasses
	{
		// The rows of JALVERAApp.gblCalcResult: a section row (group name, algorithm) before a group's first dosage, a
		// row a dosage, and a row of the group's links after its last dosage when it has any.
		public static List<PinnedSectionItem> PrepareItems ()
		{
			List<PinnedSectionItem> myItems = new List<PinnedSectionItem> ();
			foreach (ClassCalcDosage myClass in JALVERAApp.gblCalcResult.ClassCalcDosages) {
				foreach (CalcDosage myDosage in myClass.CalcDosages) {
					if (myDosage.ContainsHeader) {
						myItems.Add (new PinnedSectionItem { Type = PinnedSectionItem.SECTION, ClassName = myClass.ClassName, Text = Join (myClass.ClassName, myClass.Algorithm == null ? null : myClass.Algorithm.Text) });
					}
					myItems.Add (new PinnedSectionItem { Dosage = myDosage, Text = Join (myDosage.Drug, myDosage.Route, myDosage.Dose, myDosage.Formula, myDosage.Comments, myDosage.Administration, ShowValue (myDosage.AdditionalValue1), ShowValue (myDosage.AdditionalValue2)) });
					if (myDosage.ContainsFooter && myClass.LinkClasses.Count > 0) {
						myItems.Add (new PinnedSectionItem { Text = Join (myClass.LinkClasses.Select (l => l.Name + " " + l.Url).ToArray ()) });
					}
				}
			}
			return myItems;
		}

		static string ShowValue (string psValue)
		{
			if (string.IsNullOrEmpty (psValue)) {
				return null;
			}
			AdditionalValue myValue = HelperDrugsFormulaCalculator.GetAdditionalValueFromString (0, psValue);
			return string.Format ("{0}: {1}", myValue.Name, myValue.Value);
		}

		static string Join (params string[] psParts)
		{
			return string.Join (" | ", psParts.Where (s => !string.IsNullOrEmpty (s)));
		}
	}
}

using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using JALVERA.Common.BL;

namespace jalvera.droidapp.common.adapters
{
	// A row of the dose list: a group's section row, or a dosage or links row under it.
	public class PinnedSectionItem
	{
		public const int ITEM = 0;
		public const int SECTION = 1;

		public int Type;
		public string ClassName, Text;
		public CalcDosage Dosage;

		public override string ToString ()
		{
			return Text;
		}
	}

	// ReturnValue is the list position to move to, or empty for none.
	public class MyEventArgs : EventArgs
	{
		public string ReturnValue { get; set; }
	}

	// A tap on a section row offers the groups to jump to (MoveTo); one on a row with additional values changes them.
	public class MyPinnedSectionListAdapter : ArrayAdapter<PinnedSectionItem>, IPinnedSectionListAdapter
	{
		List<AdditionalCriteria> myAdditionalCriterias;
		public event EventHandler<MyEventArgs> MoveTo;

		public MyPinnedSectionListAdapter (Context context, int resource, int textViewResourceId, List<PinnedSectionItem> objects, List<AdditionalCriteria> additionalCriterias, string classHeaderName, string appId)
			: base (context, resource, textViewResourceId, objects)
		{
			myAdditionalCriterias = additionalCriterias;
		}

		public override int GetItemViewType (int position)
		{
			return this [position].Type;
		}

		public bool IsItemViewTypePinned (int viewType)
		{
			return viewType == PinnedSectionItem.SECTION;
		}

		public override View GetView (int position, View convertView, ViewGroup parent)
		{
			View view = base.GetView (position, convertView, parent);
			CalcDosage dosage = this [position].Dosage;
			if (this [position].Type == PinnedSectionItem.SECTION) {
				view.Click += (sender, e) => ShowGroups ();
			} else if (dosage != null && (dosage.HasAdditionalValue1 == "Y" || dosage.HasAdditionalValue2 == "Y")) {
				view.Click += (sender, e) => ShowAdditionalValues (dosage);
			}
			return view;
		}

		void ShowGroups ()
		{
			List<int> sections = Enumerable.Range (0, Count).Where (p => this [p].Type == PinnedSectionItem.SECTION).ToList ();
			new AlertDialog.Builder (Context)
				.SetItems (sections.Select (p => this [p].ClassName).ToArray (), (sender, e) => MoveTo (this, new MyEventArgs { ReturnValue = sections [e.Which].ToString () }))
				.SetNegativeButton ("Cancel", (sender, e) => MoveTo (this, new MyEventArgs { ReturnValue = string.Empty }))
				.Show ();
		}

		// OK stores each number, a common one into every value of its name; text that is not a number is passed over.
		void ShowAdditionalValues (CalcDosage dosage)
		{
			AdditionalCriteria criteria = myAdditionalCriterias.Find (c => c.DosageNumber == Convert.ToInt32 (dosage.Number));
			LinearLayout layout = new LinearLayout (Context);
			List<EditText> fields = new List<EditText> ();
			foreach (AdditionalValue value in criteria.AdditionValues) {
				fields.Add (new EditText (Context) { Text = value.Value.ToString () });
				layout.AddView (new TextView (Context) { Text = value.Name });
				layout.AddView (fields.Last ());
			}
			new AlertDialog.Builder (Context).SetTitle (dosage.Drug).SetView (layout).SetNegativeButton ("Cancel", null)
				.SetPositiveButton ("OK", (sender, e) => {
					for (int i = 0; i < fields.Count; i++) {
						double number;
						AdditionalValue value = criteria.AdditionValues [i];
						if (double.TryParse (fields [i].Text, out number)) {
							foreach (AdditionalValue each in myAdditionalCriterias.SelectMany (c => c.AdditionValues).Where (v => v == value || (value.CommonOrIndividual == "C" && v.Name == value.Name))) {
								each.Value = number;
							}
						}
					}
					((Activity)Context).Recreate ();
				})
				.Show ();
		}
	}
}

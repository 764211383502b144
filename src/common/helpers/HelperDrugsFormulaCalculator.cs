/*
 * Works out one dose for a patient. A dosage is first filtered by age and sex, then its formula
 * placeholders are replaced with the weight and additional values, and DataTable.Compute evaluates
 * the expression. piDosageNumber is passed by reference and advanced only when a dosage matches,
 * so a caller that threads it through successive calls gets consecutive numbers. That number also
 * keys the user's saved additional criteria.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using JALVERA.Common.BL;

namespace jalvera.droidapp.common.helpers
{
	public static class HelperDrugsFormulaCalculator
	{
		// Fills pobjCalcDosage when the patient's age and sex fit the dosage, which then takes the next number. The
		// dose is Formula with W = weight and V1/V2 = the additional values (the criteria's where given), capped.
		public static void CalculateDosage (bool pbOption, string psDataLocation, string psMode, double pdWeightInKgs, double pdAgeInDays, string psSex, ref int piDosageNumber, AlgorithmClass pobjAlgorithm, ref int piDrugNumber, Drug pobjDrug, CalcDosage pobjCalcDosage, Dosage pobjDosage, string psDrugNumber, List<AdditionalCriteria> pobjAdditionalCriterias, object pobjOption, bool pbOption1, bool pbOption2, bool pbOption3, bool pbOption4)
		{
			// Both bounds are inclusive; a dosage outside the range leaves the counter and
			// pobjCalcDosage untouched.
			if (pdAgeInDays < pobjDosage.MinAgeDays || pdAgeInDays > pobjDosage.MaxAgeDays) {
				return;
			}
			// An empty Sex or "B" matches any patient; any other value must equal psSex exactly.
			if (!string.IsNullOrEmpty (pobjDosage.Sex) && pobjDosage.Sex != "B" && pobjDosage.Sex != psSex) {
				return;
			}
			// Incremented before use, so a counter starting at 0 gives 1 for the first match; the
			// local copy exists because a ref parameter cannot be captured by the lambda below.
			piDosageNumber += 1;
			int iDosageNumber = piDosageNumber;
			AdditionalCriteria myCriteria = pobjAdditionalCriterias.Find (c => c.DosageNumber == iDosageNumber);
			string sFormula = pobjDosage.Formula;
			string[] sValues = { pobjDosage.AdditionalValue1, pobjDosage.AdditionalValue2 };
			for (int i = 0; i < 2; i++) {
				if (string.IsNullOrEmpty (sValues [i])) {
					continue;
				}
				// A value saved in the criteria for this dosage number and slot wins over the
				// default parsed from the dosage's own "C|Name|Value" string.
				AdditionalValue myValue = (myCriteria == null ? null : myCriteria.AdditionValues.Find (v => v.Number == i + 1)) ?? GetAdditionalValueFromString (i + 1, sValues [i]);
				// Invariant culture keeps '.' as the decimal point, which the expression evaluator
				// expects.
				string sValue = myValue.Value.ToString (CultureInfo.InvariantCulture);
				// Rebuilt so the shown value is the one actually used in the formula.
				sValues [i] = string.Format ("{0}|{1}|{2}", myValue.CommonOrIndividual, myValue.Name, sValue);
				// V placeholders are replaced before W; for example, "W*V1" with V1 of 10 and a
				// weight of 12.5 becomes "W*10" and then "12.5*10", which Compute evaluates to
				// 125.
				sFormula = sFormula.Replace ("V" + (i + 1), sValue);
			}
			sFormula = sFormula.Replace ("W", pdWeightInKgs.ToString (CultureInfo.InvariantCulture));
			double dDose = Convert.ToDouble (new DataTable ().Compute (sFormula, null));
			// A MaxDose of zero or less means no cap; for example, 125 with MaxDose 100 gives 100.
			if (pobjDosage.MaxDose > 0 && dDose > pobjDosage.MaxDose) {
				dDose = pobjDosage.MaxDose;
			}

			pobjCalcDosage.Number = iDosageNumber.ToString ();
			pobjCalcDosage.Drug = pobjDrug.Name;
			pobjCalcDosage.Route = pobjDosage.Route;
			// "0.##" drops trailing zeros, so 100 shows as "100" and 12.5 as "12.5".
			pobjCalcDosage.Dose = string.Format ("{0} {1}", dDose.ToString ("0.##"), pobjDosage.Units);
			// The stored formula is the original text, not the one with values filled in.
			pobjCalcDosage.Formula = pobjDosage.Formula;
			pobjCalcDosage.Comments = pobjDosage.Comments;
			pobjCalcDosage.Administration = pobjDosage.Administration;
			pobjCalcDosage.AdditionalValue1 = sValues [0];
			pobjCalcDosage.AdditionalValue2 = sValues [1];
			// These "Y"/"N" flags decide whether tapping the row in the dose list opens the
			// additional value editor.
			pobjCalcDosage.HasAdditionalValue1 = string.IsNullOrEmpty (sValues [0]) ? "N" : "Y";
			pobjCalcDosage.HasAdditionalValue2 = string.IsNullOrEmpty (sValues [1]) ? "N" : "Y";
		}

		// "C|Bolus (ml/kg)|10" gives the common value "Bolus (ml/kg)" of 10.
		public static AdditionalValue GetAdditionalValueFromString (int piNumber, string psValue)
		{
			// Expects "kind|name|number"; fewer than three parts throws IndexOutOfRangeException,
			// and the number must use '.' as its decimal point.
			string[] sParts = psValue.Split ('|');
			AdditionalValue myValue = new AdditionalValue ();
			myValue.Number = piNumber;
			myValue.CommonOrIndividual = sParts [0];
			myValue.Name = sParts [1];
			myValue.Value = double.Parse (sParts [2], CultureInfo.InvariantCulture);
			return myValue;
		}
	}
}

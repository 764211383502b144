/*
 * Plain data holders for computed results. They carry a patient's age, weight and sex, and the
 * dosages worked out for them, grouped by drug class with each class's links and algorithm. They
 * also hold the user's additional values per dosage number, which can be written out as XML.
 */
using System.Collections.Generic;

namespace JALVERA.Common.BL
{
	public class CalcResults
	{
		public double AgeInDays, WeightInKgs;
		public string Sex;
		public List<ClassCalcDosage> ClassCalcDosages = new List<ClassCalcDosage> ();
	}

	public class ClassCalcDosage
	{
		public int ID;
		public string ClassName;
		public List<CalcDosage> CalcDosages = new List<CalcDosage> ();
		public List<LinkClass> LinkClasses = new List<LinkClass> ();
		public AlgorithmClass Algorithm;
	}

	public class CalcDosage
	{
		public string Number, Drug, Route, Dose, Formula, Comments, Administration;
		public string HasAdditionalValue1, HasAdditionalValue2, AdditionalValue1, AdditionalValue2;
		public bool ContainsHeader, ContainsFooter;
	}

	public class AppAdditionalCriterias
	{
		public List<AdditionalCriteria> AdditionalCriterias = new List<AdditionalCriteria> ();

		public string Serialise ()
		{
			return XMLUtility.Serialise (this);
		}
	}

	public class AdditionalCriteria
	{
		public int DosageNumber;
		public List<AdditionalValue> AdditionValues = new List<AdditionalValue> ();
		public bool hasCommonValues;
	}

	public class AdditionalValue
	{
		public int Number;
		/// <summary>
		/// CommonOrIndividual "C" marks a value that the dose list's editor copies to every value
		/// of the same Name across all dosages.
		/// </summary>
		public string CommonOrIndividual, Name;
		public double Value;
	}
}

using System.Collections.Generic;
using System.Xml.Serialization;

namespace JALVERA.Common.BL
{
	public class AppClasses
	{
		[XmlElement("Class")]
		public List<Class> Classes = new List<Class> ();
	}

	public class AppClass
	{
		public Class Class;
	}

	public class Class
	{
		[XmlAttribute]
		public string Name;
		[XmlAttribute]
		public int Setting;
		public AlgorithmClass Algorithm;
		[XmlElement("LinkClass")]
		public List<LinkClass> LinkClasses = new List<LinkClass> ();
		[XmlElement("Drug")]
		public List<Drug> Drugs = new List<Drug> ();
	}

	public class AlgorithmClass
	{
		[XmlAttribute]
		public string Text;
	}

	public class LinkClass
	{
		[XmlAttribute]
		public string Name, Url;
	}

	public class Drug
	{
		[XmlAttribute]
		public string Name, Number;
		[XmlElement("Dosage")]
		public List<Dosage> Dosages = new List<Dosage> ();
	}

	// One dosage of a drug for the ages MinAgeDays..MaxAgeDays and Sex ("", "B", "M" or "F"). Formula uses W for
	// the weight in kg and V1, V2 for the additional values, written "C|Name|Value" (C common, I individual).
	public class Dosage
	{
		[XmlAttribute]
		public string Route, Formula, Units, Sex, Comments, Administration, AdditionalValue1, AdditionalValue2;
		[XmlAttribute]
		public double MaxDose;
		[XmlAttribute]
		public int MinAgeDays, MaxAgeDays;
	}

	public class AppClassHeaders
	{
		[XmlElement("ClassHeader")]
		public List<ClassHeader> ClassHeaders = new List<ClassHeader> ();
	}

	// isActive "Y" opens the topic, "N" shows the lite notice.
	public class ClassHeader
	{
		[XmlAttribute]
		public string Name, isActive;
	}
}

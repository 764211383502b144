/*
 * Tests drive the app's screens through the statically imported Start, Run and Screen helpers.
 * They check which screen is on top of the back stack, the intent extras it received and the text
 * rows it shows. One test calls the dosage calculator directly instead of going through a screen.
 * Each test begins from an empty back stack with no dialog open.
 */
using Android.App;
using jalvera.droidapp.common.activities;
using jalvera.droidapp.common.helpers;
using jalvera.droidapp.local;
using JALVERA.Common.BL;
using Xunit;
using static Phone;

// The screens share the back stack and the dialog on screen.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class JobTests
{
	/// <summary>
	/// A 20 kg male aged 2190 days, written as key=value arguments for Open.
	/// </summary>
	const string Patient = "WeightInKgs=20 AgeinDay=2190 Gender=M";
	/// <summary>
	/// Opens PinnedClassScreen directly with an empty ClassHeaderName and the same patient
	/// arguments.
	/// </summary>
	const string AllGroups = "PinnedClassScreen DataLocation=XML/ ClassHeaderName= " + Patient;

	/// <summary>
	/// xUnit builds a new instance for each test, so this resets the shared static state before
	/// every test.
	/// </summary>
	public JobTests()
	{
		Activity.BackStack.Clear();
		AlertDialog.Current = null;
	}

	/// <summary>
	/// The most recently opened screen is the last entry, and reading it throws once the stack is
	/// empty.
	/// </summary>
	static Activity Top => Activity.BackStack[^1];
	/// <summary>
	/// Splitting on single spaces means no argument value can contain a space.
	/// </summary>
	static void Open(string args) => Start(args.Split(' '));
	/// <summary>
	/// Values come back in the order the names are given, so each expected array follows that
	/// order.
	/// </summary>
	static string[] Extras(params string[] names) => names.Select(Top.Intent.GetStringExtra).ToArray();

	[Fact]
	public void StartOpensTheTopicListWithThePatientAndTheEdition()
	{
		Open(Patient);

		Assert.IsType<ClassHeaderScreen>(Assert.Single(Activity.BackStack));
		Assert.Equal("en-GB", Thread.CurrentThread.CurrentCulture.Name);
		Assert.Equal(new[] { "2190", Constants.Application.Name, "XML/", "YOUR_APP_ID" }, Extras("AgeinDay", "Title", "DataLocation", "AppId"));
	}

	[Fact]
	public void TopicListOpensAnActiveTopicWithTheDetailsPassedOn()
	{
		Open(Patient);
		Assert.Equal(new[] { "Paediatric Emergencies Lite (14 Sp)", "0: Resuscitation", "1: Anti Emetics (Oral)", "2: Sedation" }, Screen());

		Run("tap 1");

		Assert.IsType<PinnedClassScreen>(Top);
		Assert.Equal(new[] { "XML/", "20", "2190", "M", "YOUR_APP_ID", "Anti Emetics (Oral)" }, Extras("DataLocation", "WeightInKgs", "AgeinDay", "Gender", "AppId", "ClassHeaderName"));

		Open("--tablet " + Patient);
		// The --tablet flag changes only the count shown in the header text.
		Assert.Equal("Paediatric Emergencies Lite (21 Sp)", Screen()[0]);
	}

	[Fact]
	public void InactiveTopicShowsTheLiteNotice()
	{
		Open(Patient);
		Run("tap 2");

		Assert.IsType<ClassHeaderScreen>(Top);
		// Skip(4) passes the header and the three topic rows, leaving the dialog's title and
		// message.
		Assert.Equal(new[] { "Lite Version", "This topic is in the full version only." }, Screen().Skip(4));
	}

	[Fact]
	public void DoseListWorksOutEachDrugForThePatient()
	{
		Open(Patient);
		Run("tap 0");

		List<string> rows = Screen();
		Assert.Equal(8, rows.Count);
		// V1 defaults to 10 here, so W*V1 = 20 * 10 = 200 ml.
		Assert.Equal("3: Sodium Chloride 0.9% | IV | 200 ml | W*V1 | Bolus (ml/kg): 10", rows[4]);
		Assert.StartsWith("6: Resuscitation guidelines", rows[7]);
	}

	[Fact]
	public void AllGroupsComeFromClassesFilteredByAPositiveSetting()
	{
		Open(AllGroups + " Settings=2");
		Assert.Equal(4, Screen().Count);
		Assert.StartsWith("0: Anti Emetics (Oral) | ", Screen()[1]);

		Open(AllGroups);
		Assert.Equal(11, Screen().Count);
	}

	[Fact]
	public void DosageRulesForAgeSexCapAndAdditionalValues()
	{
		// Fresh counters and a new Drug go in each call, and Dose stays null when the rule
		// excludes the patient.
		string Dose(Dosage dosage, double kgs, double days, string sex, params AdditionalCriteria[] criterias)
		{
			int dosageNumber = 0, drugNumber = 0;
			CalcDosage calcDosage = new CalcDosage();
			HelperDrugsFormulaCalculator.CalculateDosage(true, "XML/", "CALC", kgs, days, sex, ref dosageNumber, null, ref drugNumber, new Drug(), calcDosage, dosage, null, criterias.ToList(), null, false, false, false, true);
			return calcDosage.Dose;
		}
		Dosage band = new Dosage { Formula = "W*0.1", MaxDose = 4, Units = "mg", MinAgeDays = 30, MaxAgeDays = 2190, Sex = "F" };
		// Age 29 is under the minimum, 2191 is over the maximum and M does not match F, giving
		// three nulls. Then 2.345 * 0.1 = 0.2345 shows as 0.23 mg, and 60 * 0.1 = 6 is capped at
		// 4.
		Assert.Equal(new[] { null, null, null, "0.23 mg", "4 mg" },
			new[] { Dose(band, 20, 29, "F"), Dose(band, 20, 2191, "F"), Dose(band, 20, 30, "M"), Dose(band, 2.345, 30, "F"), Dose(band, 60, 2190, "F") });
		// With Sex set to "B" a male now gets 20 * 0.1 = 2 mg.
		band.Sex = "B";
		Assert.Equal("2 mg", Dose(band, 20, 30, "M"));

		Dosage bolus = new Dosage { Formula = "W*V1", Units = "ml", MaxAgeDays = 9, AdditionalValue1 = "C|Bolus|10" };
		AdditionalCriteria entered = new AdditionalCriteria { DosageNumber = 1 };
		entered.AdditionValues.Add(new AdditionalValue { Number = 1, Value = 5 });
		// The default V1 of 10 gives 20 * 10 = 200 ml, and the entered value 5 for dosage 1 gives
		// 20 * 5 = 100 ml.
		Assert.Equal(new[] { "200 ml", "100 ml" }, new[] { Dose(bolus, 20, 0, "M"), Dose(bolus, 20, 0, "M", entered) });
	}

	[Fact]
	public void SectionRowOffersTheGroupsToJumpTo()
	{
		Open(AllGroups);

		Run("tap 0");
		// The eleven list rows come first, followed by the dialog's choices.
		Assert.Equal(new[] { "0: Resuscitation", "1: Anti Emetics (Oral)" }, Screen().Skip(11));
		Run("cancel");
		Assert.StartsWith("0: ", Screen()[1]);

		Run("tap 0");
		Run("choose 1");
		Assert.StartsWith("7: Anti Emetics (Oral)", Screen()[1]);
	}

	[Fact]
	public void EnteredValueWorksTheDosesOutAgainAndSurvivesARotation()
	{
		Open(Patient);
		Run("tap 0");
		// "abc" is typed first, then "20", which gives 20 * 20 = 400 ml for the bolus row checked
		// after the rotation.
		foreach (string text in new[] { "abc", "20" })
		{
			Run("tap 3");
			Assert.Equal(new[] { "Sodium Chloride 0.9%", "Bolus (ml/kg)", "10" }, Screen().Skip(8));
			Run("type 0 " + text);
			Run("ok");
		}
		Run("rotate");

		Assert.Equal(new[] { "400 ml", "400 ml", "40 ml" }, Screen().Skip(4).Take(3).Select(r => r.Split(" | ")[2]));
	}

	[Fact]
	public void ScrolledListPinsTheGroupOfItsTopRow()
	{
		Open(Patient);
		Run("tap 1");
		// After scrolling so that row 2 is at the top, row 1 shows that row's group.
		Run("scroll 2");

		Assert.StartsWith("Anti Emetics (Oral) | ", Screen()[1]);
		Assert.StartsWith("2: Cyclizine | Oral | 20 mg", Screen()[2]);
	}

	[Fact]
	public void BackAndUpFinishBothScreens()
	{
		Open(Patient);
		Run("tap 1");
		Run("back");
		Run("tap 1");
		Run("up");
		Assert.IsType<ClassHeaderScreen>(Top);

		// The second "up" finishes the topic list as well, which empties the stack.
		Run("up");
		Assert.Empty(Activity.BackStack);
	}
}

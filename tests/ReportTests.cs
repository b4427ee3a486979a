/*
 * Checks the home window's print report and quality reports by writing chart notes straight into
 * the note collection, calling the private button handlers and reading the text of the last report
 * preview. Each test gets its own logged-in home window from the constructor. Fill pads the
 * collection with default notes up to an index and sets the date, times and CPT code. Rate calls
 * the private scoring method on all notes, so validation messages and scores can be checked note
 * by note, in note order. The theories trace the edges of the time rules, the CPT rules across
 * notes, and how signed dates count toward the 45-point total.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ChartnotesManager.Helper;
using ChartnotesManager.Model;
using ChartNotesManager.Enums;
using ChartNotesManager.Helper;
using ChartNotesManager.Model;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraReports.UI;
using Xunit;

namespace ChartnotesManager.Tests
{
    public class ReportTests : AppTest
    {
        /// <summary>
        /// The category name of the CPT column, used both as a key in each note and to find that
        /// category.
        /// </summary>
        private const string Cpt = "CPTCode(Psychological)";
        private readonly HomeView home;

        public ReportTests()
        {
            // xUnit creates a new instance for every test, so each test starts from its own login
            // and home window.
            home = LogIn();
        }

        /// <summary>
        /// The last preview form is the one opened by the most recent report call.
        /// </summary>
        private static string Preview() => Application.OpenForms.OfType<ReportPreviewForm>().Last().PreviewText;

        /// <summary>Fills note <paramref name="index"/>, adding default notes up to it.</summary>
        private static IDictionary<string, object> Fill(int index, DateTime? dos, string start, string end, string cpt)
        {
            // The <= comparison makes sure that index itself exists after the loop; with the
            // single default note present, Fill(2, ...) adds two notes.
            while (HomeView.vm.ChartNotesCollection.Count <= index)
            {
                HomeView.vm.ChartNotesCollection.Add(ExpandoObjectManager.CreateDefaultChartNote());
            }
            var note = Note(index);
            note["DateOfService"] = dos;
            note["AppointmentStartTime"] = start;
            note["AppointmentEndTime"] = end;
            note[Cpt] = cpt;
            // The note is returned so callers can set further keys such as FinalSign or
            // SessionNote.
            return note;
        }

        private List<ChartNoteQualityReport> Rate()
        {
            // Passes a copy of the collection and gets back one report per note in the same order,
            // which the tests index by note.
            return (List<ChartNoteQualityReport>)Call(home, "SetChartNotesQualityValue", HomeView.vm.ChartNotesCollection.ToList());
        }

        /// <summary>A second CPT column, as a provider with two CPT categories has.</summary>
        private static void AddSecondCptCategory()
        {
            var first = HomeView.vm.Categories.First(x => x.CategoryName == Cpt);
            // Cloned so the second column keeps all the first column's settings and differs only
            // in name and caption.
            var second = (Category)first.Clone();
            second.CategoryName = Cpt + "2";
            second.CategoryCaption = "Second CPT Code";
            HomeView.vm.Categories.Insert(HomeView.vm.Categories.IndexOf(first) + 1, second);
            // The category list goes through AddProperties again after the insert, as the tests do
            // before any note uses a new category name.
            HomeView.vm.AddProperties(HomeView.vm.Categories);
        }

        [Theory]
        [InlineData(true, "Patient Name:\tAnn Smith", "Health Record Number:\tHR-1001")]
        [InlineData(false, "Patient Name:\t******", "Health Record Number:\t*******")]
        public void PrintReportPreviewsTheDatedNotesWithPatientAndSignatures(bool showPii, string name, string record)
        {
            ProviderInfo.Instance.FirstName = "Jane".Encrypt();
            ProviderInfo.Instance.License = "LIC-42".Encrypt();
            Get<TextEdit>(home, "textEditFirstName").Text = "Ann";
            Get<TextEdit>(home, "textEditLastName").Text = "Smith";
            Get<TextEdit>(home, "textEditPatientID").Text = "HR-1001";
            Get<ComboBoxEdit>(home, "comboBoxEditGender").SelectedIndex = 1;
            // The toggle decides whether patient details print as entered or are masked with
            // asterisks.
            Get<BarToggleSwitchItem>(home, "barToggleHidePII").Checked = showPii;
            var note = Fill(0, new DateTime(2026, 12, 1), "0900a", "0945a", "90834");
            note["FinalSign"] = "True";
            // ThePatient in the note prints as "The" plus the first name, or as "The Name" when
            // details are hidden.
            note["SessionNote"] = "ThePatient slept well.";
            // Note 1 has no date of service, so it is left out of the report.
            Fill(1, null, "1000a", null, "90832");
            Fill(2, new DateTime(2026, 12, 8), "1100a", "1130a", "90837");

            Call(home, "btnPrintReport_Click", null, EventArgs.Empty);

            // Each dated note prints its own values on its own page; the undated one gets none.
            var pages = Preview().Split(new[] { new string('-', 60) }, StringSplitOptions.None);
            // The two pages come from notes 0 and 2, each page holding only its own note's values.
            Assert.Equal(2, pages.Length);
            var text = pages[0];
            Assert.Contains(name, text);
            Assert.Contains(record, text);
            Assert.Contains("Birth Gender:\t" + (showPii ? "Female" : "******"), text);
            Assert.Contains("Session Note:\tThe " + (showPii ? "Ann" : "Name") + " slept well.", text);
            Assert.Contains("Date of Service:\tTue, Dec/1/2026", text);
            Assert.Contains("Appointment Start Time:\t09:00 AM", text);
            Assert.Contains("CPT Code (Psychological):\t90834", text);
            // Only note 0 is final-signed, so only its page carries the final eSign line, and no
            // provisional eSign line shows.
            Assert.Contains("Provider Final eSign:\tDr Test", text);
            Assert.Contains("First Name:\tJane", text);
            Assert.Contains("License:\tLIC-42", text);
            Assert.DoesNotContain("Provider Provisional eSign:", text);
            Assert.DoesNotContain("90837", text);
            Assert.Contains("Date of Service:\tTue, Dec/8/2026", pages[1]);
            Assert.Contains("CPT Code (Psychological):\t90837", pages[1]);
            Assert.DoesNotContain("Provider Final eSign:\tDr Test", pages[1]);
            Assert.DoesNotContain("90832", pages[0] + pages[1]);
        }

        [Fact]
        public void PrintReportWithoutADatedNoteShowsTheError()
        {
            // The single default note has no date of service, so the report cannot be built and
            // the error shows instead.
            Call(home, "btnPrintReport_Click", null, EventArgs.Empty);

            Assert.True(Dialogs.Any("Some error occurred.\n"), string.Join("\n---\n", Dialogs.Seen));
            Assert.Empty(Application.OpenForms.OfType<ReportPreviewForm>());
        }

        [Fact]
        public void FullQualityReportPreviewsCountsScoreAndValidations()
        {
            // Setting the date of service also dates both sign dates (the program asks, the test answers Yes).
            Fill(0, new DateTime(2026, 12, 1), "0900a", "0945a", "90837")["FinalSign"] = "True";

            Call(home, "btnFullQualityReport_Click", null, EventArgs.Empty);

            var text = Preview();
            Assert.Contains("Chart Note Quality Report", text);
            Assert.Contains("Date Of Service:\t" + new DateTime(2026, 12, 1), text);
            Assert.Contains("Quality Report:\tHighest", text);
            Assert.Contains("Billing:\t6 out of 9", text);
            Assert.Contains("Legal:\t7 out of 11", text);
            Assert.Contains("Medical Necessity:\t0 out of 4", text);
            // 6 + 6 + 4 + 7 + 0 + 0 = 23 of 45.
            Assert.Contains("Total QUALITY SCORE:\tHigh (51%)", text);
            // Forty-five minutes of 90837 fails that code's 53-minute rule, which is listed under
            // the CPT violations.
            Assert.Contains("Failed Validations & Concerns:\tPotential CPT Code Violations", text);
            Assert.Contains("   - CPT  Time for 90837 must be 53 or more minutes.", text);
        }

        [Fact]
        public void SelectedQualityReportNeedsACheckedNoteAndCoversOnlyThose()
        {
            Fill(0, new DateTime(2026, 12, 1), "0900a", "0945a", "90834");
            Fill(1, new DateTime(2026, 12, 8), "0900a", "0945a", "90834");

            // No note is checked yet, so the handler shows a message and opens no preview.
            Call(home, "btnSelectedQualityReport_Click", null, EventArgs.Empty);
            Assert.True(Dialogs.Any("Please check at least one chart note to use this option."));
            Assert.Empty(Application.OpenForms.OfType<ReportPreviewForm>());

            // With only note 1 checked, the report covers that note's date alone.
            Note(1)["IsSelected"] = true;
            Call(home, "btnSelectedQualityReport_Click", null, EventArgs.Empty);
            var text = Preview();
            Assert.Contains(new DateTime(2026, 12, 8).ToString(), text);
            Assert.DoesNotContain(new DateTime(2026, 12, 1).ToString(), text);
        }

        [Theory]
        [InlineData("90837", "0952a", null, "CPT  Time for 90837 must be 53 or more minutes.", true)]
        [InlineData("90837", "0953a", null, "CPT  Time for 90837 must be 53 or more minutes.", false)]
        [InlineData("90834", "0937a", null, "CPT  Time for 90834 must be", true)]
        [InlineData("90834", "0938a", null, "CPT  Time for 90834 must be", false)]
        [InlineData("90834", "0953a", null, "CPT  Time for 90834 must be", false)]
        [InlineData("90834", "0954a", null, "CPT  Time for 90834 must be", true)]
        [InlineData("90832", "0915a", null, "CPT  90832 must be", true)]
        [InlineData("90832", "0916a", null, "CPT  90832 must be", false)]
        [InlineData("90832", "0936a", null, "CPT  90832 must be", false)]
        [InlineData("90832", "0937a", null, "CPT  90832 must be", true)]
        [InlineData(null, "0959a", null, "between 60 to 90 minutes", false)]
        [InlineData(null, "1000a", null, "between 60 to 90 minutes", true)]
        [InlineData(null, "1030a", null, "between 60 to 90 minutes", true)]
        [InlineData(null, "1030a", null, "greater than 90 minutes", false)]
        [InlineData(null, "1031a", null, "between 60 to 90 minutes", false)]
        [InlineData(null, "1031a", null, "greater than 90 minutes", true)]
        [InlineData(null, "1015a", "Worked on the safety plan.", "between 60 to 90 minutes", false)]
        [InlineData(null, "1100a", "Worked on the safety plan.", "greater than 90 minutes", false)]
        public void TimeRulesFireOnlyOutsideTheirLimits(string cpt, string end, string sessionNote, string message, bool fires)
        {
            // Every row starts at 0900a, so the end time sets the length. 90837 needs at least 53
            // minutes: 52 fires and 53 passes. 90834 passes from 38 to 53 minutes and fires at 37
            // or 54. 90832 passes from 16 to 36 and fires at 15 or 37. Without a code, 60 to 90
            // minutes gives the between message and 91 gives the greater-than one. A session note
            // about a safety plan silences both.
            Fill(0, new DateTime(2026, 12, 1), "0900a", end, cpt)["SessionNote"] = sessionNote;

            Assert.Equal(fires, Rate()[0].ValidationMessage.Contains(message));
        }

        [Theory]
        [InlineData("90791", "90834", null, "Can use 90791 only once", false)]
        [InlineData(null, "90834", "90834", "Cannot have the same CPT used more than once", true)]
        [InlineData(null, "90834", "90832", "Cannot have the same CPT used more than once", false)]
        [InlineData(null, "90839", "90834", "90839 may have a 90840 only as the second cpt code", true)]
        [InlineData(null, "90839", "90840", "90839 may have a 90840 only as the second cpt code", false)]
        [InlineData(null, "90834", "90837", "There should be an Extended Session Reason", true)]
        public void CodeRulesFlagTheSecondNote(string firstCode, string secondCode, string secondNoteSecondCode, string message, bool fires)
        {
            // The second CPT column lets a note carry two codes.
            AddSecondCptCategory();
            Fill(0, new DateTime(2026, 12, 1), "0900a", "0945a", firstCode);
            Fill(1, new DateTime(2026, 12, 8), "0900a", "0945a", secondCode)[Cpt + "2"] = secondNoteSecondCode;

            var rated = Rate();

            // The first note is never flagged, since these rules land on the second note. A 90791
            // in an earlier note does not flag a later 90834. The same code twice in one note
            // does. 90839 is flagged unless its second code is 90840. 90837 beside 90834 at 45
            // minutes needs an extended session reason.
            Assert.DoesNotContain(message, rated[0].ValidationMessage);
            Assert.Equal(fires, rated[1].ValidationMessage.Contains(message));
        }

        [Fact]
        public void SingleUseCodeFlagsOnlyTheNotesThatUseItAgain()
        {
            Fill(0, new DateTime(2026, 12, 1), "0900a", "0945a", "90791");
            Fill(1, new DateTime(2026, 12, 8), "0900a", "0945a", "90791");
            Fill(2, new DateTime(2026, 12, 15), "0900a", "0945a", "90834");

            var flagged = Rate().Select(x => x.ValidationMessage.Contains("Can use 90791 only once"));

            // The first use of 90791 is allowed, only the repeat in note 1 is flagged, and the
            // note with another code is left alone.
            Assert.Equal(new[] { false, true, false }, flagged);
        }

        [Fact]
        public void CompleteNotesSharingAStartTimeAreFlagged()
        {
            Fill(0, new DateTime(2026, 12, 1), "0900a", "0945a", "90834")["FinalSign"] = "True";
            Fill(1, new DateTime(2026, 12, 8), "0900a", "0945a", "90834")["FinalSign"] = "True";

            // Both signed notes start at 0900a on different days, and each of them is flagged, not
            // just the later one.
            Assert.All(Rate(), x => Assert.Contains("Multiple Chart notes have same start time", x.ValidationMessage));
        }

        [Fact]
        public void ACategoryWithoutANameLeavesTheExtendedSessionRule()
        {
            // A category with no CategoryName but marked exceptionally high standard does not stop
            // the extended session rule from firing on 60 minutes of 90837.
            HomeView.vm.Categories.Insert(1, new Category { CategoryCaption = "Unnamed", ExceptionallyHighStandard = true });
            Fill(0, new DateTime(2026, 12, 1), "0900a", "1000a", "90837");

            Assert.Contains("There should be an Extended Session Reason", Rate()[0].ValidationMessage);
        }

        [Fact]
        public void SignedDateNamedWithASpaceScoresItsSignature()
        {
            HomeView.vm.Categories.Add(new Category { CategoryName = "Supervisor Sign Date", CategoryCaption = "Supervisor Sign Date", CategoryType = CategoryType.SignedDate, LegallyRequired = true, ExceptionallyHighStandard = true });
            HomeView.vm.AddProperties(HomeView.vm.Categories);
            // The category name holds a space, and both the date key and the matching Sign key are
            // set on note 0.
            Note(0)["Supervisor Sign Date"] = "Tue, Dec/1/2026";
            Note(0)["Supervisor Sign"] = "True";

            // The default note earns 1 legal point. The new legally required signed date raises
            // the legal total from 11 to 13 and adds 2 earned points, one for the date and one for
            // the signature, so the count is 3.
            Assert.Equal("3 out of 13", Rate()[0].LegallyRequiredCount);
        }

        [Fact]
        public void QualityReportWithoutADisplayedCptRowReportsNoMissingCode()
        {
            // With the Clinical Content header ticked, the report must neither fail nor list a
            // missing code for a note with no CPT.
            TickHeader(home, "Clinical Content");
            Fill(0, new DateTime(2026, 12, 1), "0900a", "0945a", null);

            Call(home, "btnFullQualityReport_Click", null, EventArgs.Empty);

            Assert.False(Dialogs.Any("Some error occurred."), string.Join("\n---\n", Dialogs.Seen));
            Assert.Contains("Chart Note Quality Report", Preview());
            Assert.DoesNotContain("There is no CPT code", Preview());
        }

        [Fact]
        public void GeneralAndConcernTextsBelongToTheirOwnNote()
        {
            // Note 0 stays empty, so it gets only the general violations.
            Fill(0, null, null, null, null);
            Fill(1, new DateTime(2026, 12, 1), "0900a", "0930a", "90834")["FinalSign"] = "True";
            Fill(2, new DateTime(2026, 12, 1), "1000a", "1030a", "90832")["FinalSign"] = "True";
            Fill(3, new DateTime(2026, 12, 2), "1100a", "1145a", null)["FinalSign"] = "True";

            var messages = Rate().Select(x => x.ValidationMessage).ToList();

            Assert.Equal("\nGeneral Violations\n   - Date of service missing\n   - Appointment start time missing\n   - Appointment stop time missing\n   - Failure to provide final signature\n", messages[0].Replace("\r\n", "\n"));
            // Concern texts count notes from 1, so notes 1 and 2 appear as 2 and 3, and the shared
            // date is listed on both. Line endings are normalized before each comparison.
            var sameDate = "\n\nConcerns:\n   - Notes[ 2, 3 ] have same Date of Service [ " + new DateTime(2026, 12, 1).ToShortDateString() + " ]";
            // Thirty minutes fails the 90834 time rule, while thirty minutes of 90832 in note 2
            // passes.
            Assert.Equal("Potential CPT Code Violations\n   - CPT  Time for 90834 must be less than 53 minutes and more than 38\n" + sameDate, messages[1].Replace("\r\n", "\n"));
            Assert.Equal(sameDate, messages[2].Replace("\r\n", "\n"));
            // Note 3 has no code, so it gets the missing-code concern and no time rule.
            Assert.Equal("\nConcerns:\n   - There is no CPT code\n", messages[3].Replace("\r\n", "\n"));
        }

        [Theory]
        [InlineData(null, "False", "Legal", "1 out of 11", "Minimum (4%)")]
        [InlineData("Tue, Dec/1/2026", "False", "Legal", "2 out of 11", "Minimum (13%)")]
        [InlineData("Tue, Dec/1/2026", "True", "Legal", "3 out of 11", "Minimum (22%)")]
        [InlineData("Tue, Dec/1/2026", "True", "Billing", "2 out of 9", "Minimum (22%)")]
        public void SignedDateCountsOnceForTheDateAndOnceForTheSignature(string finalSignDate, string finalSign, string measure, string count, string total)
        {
            // Works on the default note alone, setting the date and signature keys directly.
            var note = Note(0);
            note["FinalSignDate"] = finalSignDate;
            note["FinalSign"] = finalSign;

            var rated = Rate()[0];

            // The maximum stays 45 points, 11 of them legal, so the percentages of the four rows
            // match 2, 6 and 10 points of 45, rounded to 4, 13 and 22.
            Assert.Equal(45, new ChartNoteMaxQuality().GetTotalMaxQuality());
            Assert.Equal(11, new ChartNoteMaxQuality().TotalLegallyRequiredCount);
            var counts = new Dictionary<string, string> { ["Legal"] = rated.LegallyRequiredCount, ["Billing"] = rated.BillingRequiredCount };
            // A date alone adds one legal point over none and the signature adds another, while
            // billing counts the dated, signed note as 2.
            Assert.Equal(count, counts[measure]);
            Assert.Equal(total, rated.TotalQualityScore);
        }
    }
}

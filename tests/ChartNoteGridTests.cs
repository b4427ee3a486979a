/*
 * Drives the logged-in HomeView through its chart-note grid and checks what reaches the note
 * records, the display text, dialogs and colours. Each test starts with LogIn and keeps the form
 * in home. It then acts on controls or cells through small helpers: Row finds a grid row by field
 * name, GridCall reaches non-public grid methods by reflection, and Open puts a cell's editor up
 * as a click would. HomeView keeps filters and settings in static fields, so every test instance
 * clears them before and after it runs. The last tests call CategoryGroupHelper and TimeHelper
 * directly.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ChartnotesManager.Enums;
using ChartnotesManager.Helper;
using ChartnotesManager.Model;
using ChartNotesManager.Model;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Popup;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraVerticalGrid;
using DevExpress.XtraVerticalGrid.Events;
using DevExpress.XtraVerticalGrid.Rows;
using Xunit;

namespace ChartnotesManager.Tests
{
    // The chart-note grid: which rows show, editing in place, note colours, patient details and PII.
    public class ChartNoteGridTests : AppTest, IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for every test, so this reset runs before each one and no
        /// test sees the categories or reminders that an earlier test left behind.
        /// </summary>
        public ChartNoteGridTests()
        {
            ResetGridState();
        }

        /// <summary>
        /// xUnit calls this after each test. The unqualified Dispose() below cannot bind to this
        /// explicit interface implementation, so it calls another Dispose member reachable from the
        /// class instead of recursing.
        /// </summary>
        void IDisposable.Dispose()
        {
            ResetGridState();
            Dispose();
        }

        // The grid's filters are static; each test starts and ends without them.
        private static void ResetGridState()
        {
            HomeView.VisibleCategories = null;
            HomeView.CustomSelectedCategories = new List<Category>();
            HomeView.ReminderConfiguration = new List<Reminder>();
            // The chained assignment sets both manual-edit flags to false.
            HomeView.endTimeManuallyEdited = HomeView.durationManuallyEdited = false;
        }

        /// <summary>
        /// Set by each test from LogIn. The IsDisplayed and helper tests leave it null, so Grid and
        /// Row must not be used there.
        /// </summary>
        private HomeView home;

        /// <summary>
        /// Looked up by control name on every use, so it always reflects the grid on the current
        /// home.
        /// </summary>
        private VGridControl Grid => Get<VGridControl>(home, "VGridChartNotes");

        /// <summary>
        /// With child false only top-level rows are searched, and with child true only the direct
        /// children of each top-level row. The result is null when no such row is shown, and the
        /// tests read null as "row hidden".
        /// </summary>
        private BaseRow Row(string field, bool child = false) =>
            Grid.Rows.SelectMany(r => child ? r.ChildRows.ToList() : new List<BaseRow> { r }).FirstOrDefault(r => r.Properties.FieldName == field);

        /// <summary>
        /// GetMethod by name finds a non-public instance method on the base grid type. It throws
        /// when more than one overload matches, and Invoke fails on null when the name is absent.
        /// </summary>
        private object GridCall(string method, params object[] args) =>
            typeof(VGridControlBase).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Grid, args);

        // Clicks the cell as the grid does: focuses it and opens the row's editor over it.
        private BaseEdit Open(BaseRow row, int record = 0)
        {
            // The record is focused before the row so the editor opens in the wanted column.
            // Single() throws unless exactly one editor control is then on the grid.
            Grid.FocusedRecord = record;
            Grid.FocusedRow = row;
            GridCall("ShowEditor");
            return Grid.Controls.OfType<BaseEdit>().Single();
        }

        /// <summary>
        /// Returns the text the grid would paint in that cell, after any formatting or masking.
        /// </summary>
        private string Shown(BaseRow row, int record = 0) => (string)GridCall("GetDisplayText", row, record);

        // Types text into a cell and leaves it.
        private void Type(string field, string text, bool child = false)
        {
            ((TextEdit)Open(Row(field, child))).MaskBox.Text = text;
            // The tests read the note after this call, so closing the editor is the step that
            // takes the typed text into the record.
            Grid.CloseEditor();
        }

        /// <summary>
        /// Only child rows are searched here. The cast fails if the row's editor has no search
        /// lookup popup.
        /// </summary>
        private PopupSearchLookUpEditForm OpenList(string field) => (PopupSearchLookUpEditForm)((PopupBaseEdit)Open(Row(field, true))).PopupWindow;

        private void Pick(string field, string option)
        {
            var item = (RepositoryItemSearchLookUpEdit)Row(field, true).Properties.RowEdit;
            // Chooses by position in the editor's string data source. An option that is not in the
            // list gives index -1.
            OpenList(field).Choose(((List<string>)item.DataSource).IndexOf(option));
        }

        /// <summary>
        /// Reads HomeView.vm, so it works only after LogIn. First throws for an unknown name.
        /// </summary>
        private static Category Cat(string name) => HomeView.vm.Categories.First(c => c.CategoryName == name);

        [Fact]
        public void ChangingQualityChangesTheRows()
        {
            home = LogIn();
            Assert.NotNull(Row("Duration"));

            Get<ComboBoxEdit>(home, "comboBoxEditChartNoteQuality").SelectedIndex = (int)ChartNoteQuality.SOAPNote;

            // SOAPNote hides Duration but keeps DateOfService.
            Assert.Null(Row("Duration"));
            Assert.NotNull(Row("DateOfService"));
        }

        [Fact]
        public void CustomQualityIsRefusedInTheFreeVersion()
        {
            home = LogIn();
            Get<ComboBoxEdit>(home, "comboBoxEditChartNoteQuality").SelectedIndex = (int)ChartNoteQuality.Custom;

            Assert.True(Dialogs.Any("Custom is not available in free version."));
            // The refused choice leaves the quality at SOAPNote.
            Assert.Equal(ChartNoteQuality.SOAPNote, HomeView.SelectedChartNoteQuality);
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void CheckedHeadersLimitTheRowsToTheirGroups(bool headerInQuality)
        {
            home = LogIn();
            if (!headerInQuality)
            {
                // SkipWhile keeps the categories from ComplianceAndSignatures to the end of the
                // list in order, header included. Turning their flag off takes the header out of
                // the current quality.
                HomeView.vm.Categories.SkipWhile(c => c.CategoryName != "ComplianceAndSignatures").ToList().ForEach(c => c.ExceptionallyHighStandard = false);
            }
            TickHeader(home, "Compliance and Signatures");

            // Rows outside the ticked header's group vanish in both cases. The group's own row
            // FinalSignDate shows only when the header still belongs to the quality.
            Assert.Null(Row("DateOfService"));
            Assert.Null(Row("SessionNote"));
            Assert.Equal(headerInQuality, Row("FinalSignDate") != null);
            Assert.Equal(!headerInQuality, Dialogs.Any("The Header category you selected is not part of Chart Note Quality selected."));
        }

        [Fact]
        public void ACheckedHeaderStillBelongsToItsQualityAfterNew()
        {
            home = LogIn();
            TickHeader(home, "Compliance and Signatures");
            // New is triggered through its handler with null sender and arguments, while the
            // header stays ticked.
            Call(home, "barButtonItemNew_ItemClick", null, null);

            Get<ComboBoxEdit>(home, "comboBoxEditChartNoteQuality").SelectedIndex = (int)ChartNoteQuality.High;

            Assert.NotNull(Row("FinalSignDate"));
            Assert.False(Dialogs.Any("The Header category you selected is not part of Chart Note Quality selected."));
        }

        [Fact]
        public void QualityMeasureHighlightsItsCaptionsAndSelectClearsIt()
        {
            home = LogIn();
            var measure = Get<ComboBoxEdit>(home, "cmbBoxQualityMeasure");
            // Runs the real header-draw handler on fresh arguments and returns the back colour it
            // chose.
            Color Caption(string field)
            {
                var row = Row(field);
                var args = new CustomDrawRowHeaderCellEventArgs(row, row.Properties.Caption, new AppearanceObject());
                Call(home, "VGridChartNotes_CustomDrawRowHeaderCell", Grid, args);
                return args.Appearance.BackColor;
            }

            measure.SelectedIndex = (int)QualityMeasures.Billing_Required;
            Assert.Equal(Color.LightYellow, Caption("DateOfService"));

            measure.SelectedIndex = 0;
            // Index 0 brings back the category colours. DateOfService takes the colour of its
            // header SessionInformation, and HIPAANotice takes that of ComplianceAndSignatures.
            Assert.Equal(Cat("SessionInformation").CategoryColor, Caption("DateOfService"));
            Assert.Equal(Cat("ComplianceAndSignatures").CategoryColor, Caption("HIPAANotice"));
        }

        [Fact]
        public void FixedTopRowsNumberTheNotesAndHeightsFollowTheDropDowns()
        {
            home = LogIn();
            // The count is passed as a decimal. One added note gives records 0 and 1, which show
            // as "1" and "2".
            Call(home, "AddBlankChartNotes", 1m);
            Grid.Refresh();

            Assert.All(new[] { "RowNumber", "IsSelected", "DateOfService" }, f => Assert.Equal(FixedStyle.Top, Row(f).Fixed));
            Assert.Equal(new[] { "1", "2" }, new[] { 0, 1 }.Select(i => Shown(Row("RowNumber"), i)));

            Get<ComboBoxEdit>(home, "comboBoxEditMultiSelect").SelectedItem = "5";
            Get<ComboBoxEdit>(home, "comboBoxEditSingleSelect").SelectedItem = "4";
            // Both expectations come to 30 per chosen count: 5 gives 150 and 4 gives 120.
            Assert.Equal(150, Row("ClinicalPracticeGuidelines").Height);
            Assert.Equal(120, Row("CPTCode(Psychological)").Height);
        }

        [Theory]
        [InlineData("DateOfService", "01152026", false, "Thu, Jan/15/2026")]
        [InlineData("DateOfService", "12312099", false, "MMddyyyy")]
        [InlineData("AppointmentStartTime", "0930a", false, "09:30 AM")]
        [InlineData("AppointmentStartTime", "9:30", false, "Invalid Time")]
        [InlineData("HIPAANotice", "Seen.", true, "Seen.")]
        [InlineData("ProvisionalSignDate", "01102026", false, "Sat, Jan/10/2026")]
        [InlineData("AddendumToRecord", "Late entry.", true, "Late entry.")]
        [InlineData("AddendumSignDate", "01122026", true, "Mon, Jan/12/2026")]
        public void TypedValueLandsInTheNoteAndShowsBack(string field, string typed, bool child, string shown)
        {
            home = LogIn();

            Type(field, typed, child);

            Assert.Equal(shown, Shown(Row(field, child)));
            // A date that shows the bare mask "MMddyyyy" leaves the field null. Every other case
            // stores a value, even "9:30", which shows "Invalid Time".
            Assert.Equal(shown == "MMddyyyy", Note(0)[field] == null);
        }

        [Theory]
        [InlineData("RiskAssessmentCompleted", false, true)]
        [InlineData("ProvisionalSign", true, "True")]
        [InlineData("AddendumSign", true, "True")]
        public void ClickingACheckBoxTicksIt(string field, bool child, object stored)
        {
            home = LogIn();

            Open(Row(field, child));
            Grid.CloseEditor();

            // The parameter is an object so the stored type is compared too: the top-level check
            // box stores bool true, and the child rows store the string "True".
            Assert.Equal(stored, Note(0)[field]);
        }

        [Fact]
        public void SingleSelectPicksAnOptionAndClearEmptiesIt()
        {
            home = LogIn();

            Pick("Diagnosis(primary)", Cat("Diagnosis(primary)").CategoryOptions.Last().Options);
            Assert.Equal(Cat("Diagnosis(primary)").CategoryOptions.Last().Options, Note(0)["Diagnosis(primary)"]);
            Assert.Equal(Note(0)["Diagnosis(primary)"], Shown(Row("Diagnosis(primary)")));

            OpenList("Diagnosis(primary)").ClearButton.PerformClick();
            // The lookup's clear button sets the field to null, not to an empty string.
            Assert.Null(Note(0)["Diagnosis(primary)"]);
        }

        [Theory]
        [InlineData(false, true)]
        [InlineData(true, false)]
        public void Cpt90837ShowsTheExtendedSessionReminderUnlessTurnedOff(bool turnedOff, bool shown)
        {
            home = LogIn();
            // Set after LogIn and before picking, so the reminder check reads the new value.
            UserChoices.Instance.StopShowingCPTCode90837PrerequisitePopUp = turnedOff;

            Pick("CPTCode(Psychological)", "90837");

            Assert.Equal("90837", Note(0)["CPTCode(Psychological)"]);
            Assert.Equal(shown, Dialogs.Any("Extended Session Reason for a 90837"));
        }

        [Theory]
        [InlineData(DialogResult.Yes, "Thu, Jan/15/2026")]
        [InlineData(DialogResult.No, null)]
        public void ChangingTheDateOfServiceAsksToSetTheSignedDates(DialogResult answer, string signed)
        {
            home = LogIn();
            // Answers only the date-of-service question and leaves every other dialog at its
            // default.
            Dialogs.Answer = (form, text) => text.Contains("date of service has changed") ? answer : Dialogs.DefaultAnswer(form);

            Type("DateOfService", "01152026");

            // Yes copies the service date, as displayed, into both sign dates, and No leaves them
            // null.
            Assert.Equal(signed, Note(0)["ProvisionalSignDate"]);
            Assert.Equal(signed, Note(0)["FinalSignDate"]);
        }

        [Fact]
        public void ParagraphAndMultiSelectKeepCheckedOptionsOnePerLine()
        {
            home = LogIn();
            var list = (CheckedPopupContainerForm)((PopupBaseEdit)Open(Row("SessionNote", true))).PopupWindow;
            list.ToggleItem(0);
            list.ToggleItem(2);
            list.ClosePopup(PopupCloseMode.ButtonClick, true);

            var options = Cat("SessionNote").CategoryOptions.Select(o => o.Options).ToList();
            // The stored options are separated by '\n'. Trim lets the test pass whether or not the
            // lines carry '\r' or spaces.
            Assert.Equal(new[] { options[0], options[2] }, Note(0)["SessionNote"].ToString().Split('\n').Select(s => s.Trim()));
            // PII is hidden by default, so the placeholder "Name" shows instead of a patient name.
            Assert.StartsWith("Name attended the session", Shown(Row("SessionNote")));
            // The list opens again over the two stored choices.
            Grid.CloseEditor();
            Assert.NotNull(((PopupBaseEdit)Open(Row("SessionNote", true))).PopupWindow);
            Grid.CloseEditor();

            // The guidelines list can't be ticked in the free version.
            var guidelines = (CheckedPopupContainerForm)((PopupBaseEdit)Open(Row("ClinicalPracticeGuidelines", true))).PopupWindow;
            guidelines.ToggleItem(1);
            guidelines.ClosePopup(PopupCloseMode.ButtonClick, true);
            // The as-cast gives null for a non-string, so the check passes for null, empty or
            // non-string values.
            Assert.True(string.IsNullOrEmpty(Note(0)["ClinicalPracticeGuidelines"] as string));
        }

        [Fact]
        public void StartEndAndDurationFollowEachOther()
        {
            home = LogIn();
            Type("AppointmentStartTime", "0930a");
            Type("AppointmentEndTime", "1015a");
            Grid.Refresh();
            // 09:30 to 10:15 is 45 minutes, stored as a double.
            Assert.Equal(45d, Note(0)["Duration"]);

            // Once saved, repaints that write the same time or duration leave the session unchanged.
            HomeView.vm.IsDirty = false;
            Grid.Refresh();
            Assert.False(HomeView.vm.IsDirty);

            Type("Duration", "60");
            Grid.Refresh();
            // 09:30 plus 60 minutes gives 10:30, written as "1030a".
            Assert.Equal("1030a", Note(0)["AppointmentEndTime"]);
            HomeView.vm.IsDirty = false;
            Grid.Refresh();
            Assert.False(HomeView.vm.IsDirty);

            // An end in the afternoon is written on the 12-hour clock.
            Type("Duration", "285");
            Grid.Refresh();
            // 09:30 plus 285 minutes (4 h 45) is 14:15, which becomes "0215p".
            Assert.Equal("0215p", Note(0)["AppointmentEndTime"]);
        }

        [Fact]
        public void NoteColoursMarkCheckedCopiedNotesAndReminderCells()
        {
            home = LogIn();
            Call(home, "AddBlankChartNotes", 1m);
            Note(1)["IsSelected"] = true;
            HomeView.vm.CopiedRecords = new List<System.Dynamic.ExpandoObject> { HomeView.vm.ChartNotesCollection[0] };
            HomeView.ReminderConfiguration.Add(new Reminder { SourceNoteIndex = 1, TargetNoteIndex = 1, CategoryName = "DateOfService" });
            AppearanceObject Style(int record)
            {
                var args = new GetCustomRowCellStyleEventArgs(Row("DateOfService"), record, new AppearanceObject());
                Call(home, "VGridChartNotes_RecordCellStyle", Grid, args);
                return args.Appearance;
            }

            // Record 0 is the copied note and is painted LightBlue. Record 1 is ticked and is
            // painted Silver, and the reminder on its DateOfService cell makes the text red.
            Assert.Equal(Color.LightBlue, Style(0).BackColor);
            Assert.Equal(Color.Silver, Style(1).BackColor);
            Assert.Equal(Color.Red, Style(1).ForeColor);
        }

        [Fact]
        public void PatientDetailsFillThePatientAndPiiIsMaskedUntilShown()
        {
            home = LogIn();
            Get<TextEdit>(home, "textEditPatientID").Text = "P100";
            Get<TextEdit>(home, "textEditFirstName").Text = "Jane";
            Get<TextEdit>(home, "textEditLastName").Text = "Doe";
            Get<ComboBoxEdit>(home, "comboBoxEditGender").SelectedIndex = 1;
            Get<DateEdit>(home, "dobEdit").EditValue = new DateTime(1980, 3, 15);
            Note(0)["SessionNote"] = Cat("SessionNote").CategoryOptions[1].Options;
            var p = HomeView.vm.PatientInfo;
            // Gender is stored as the selected index, here 1.
            Assert.Equal("P100 Jane Doe 1 1980", $"{p.PatientID} {p.FirstName} {p.LastName} {p.Gender} {p.DOB?.Year}");

            Assert.Equal('*', Get<TextEdit>(home, "textEditFirstName").Properties.PasswordChar);
            // While PII is hidden, the names are masked with '*' and the note text keeps the
            // "Name" and "His-Her" placeholders.
            Assert.StartsWith("Name reported that His-Her", Shown(Row("SessionNote")));

            Get<DevExpress.XtraBars.BarCheckItem>(home, "barCheckItemShowPII").Checked = true;
            Assert.Equal('\0', Get<TextEdit>(home, "textEditFirstName").Properties.PasswordChar);
            // Once PII is shown the mask character is cleared. The placeholders are filled from
            // the patient, with the first name and "Her" for gender index 1.
            Assert.StartsWith("Jane reported that Her anxiety", Shown(Row("SessionNote")));
        }

        [Theory]
        [InlineData(ChartNoteQuality.SOAPNote, false, false)]
        [InlineData(ChartNoteQuality.CoordinatedCareNote, false, true)]
        [InlineData(ChartNoteQuality.Minimum, true, false)]
        [InlineData(ChartNoteQuality.Moderate, true, false)]
        [InlineData(ChartNoteQuality.High, true, true)]
        [InlineData(ChartNoteQuality.Highest, true, true)]
        public void IsDisplayedReadsTheFlagOfTheLevel(ChartNoteQuality quality, bool duration, bool hipaa)
        {
            // The returned form is not kept, because IsDisplayed reads the static quality and
            // needs no grid.
            LogIn();
            HomeView.SelectedChartNoteQuality = quality;

            // Duration is hidden only for SOAPNote and CoordinatedCareNote, and HIPAANotice shows
            // for CoordinatedCareNote, High and Highest.
            Assert.Equal(duration, Cat("Duration").IsDisplayed);
            Assert.Equal(hipaa, Cat("HIPAANotice").IsDisplayed);
        }

        [Fact]
        public void IsDisplayedKeepsHeadersOfShownCategoriesAndCustomTakesTheChosenOnes()
        {
            LogIn();
            Cat("ClinicalContent").ExceptionallyHighStandard = false;
            // A header whose own flag is off still shows while its group is displayed.
            Assert.True(Cat("ClinicalContent").IsDisplayed);

            HomeView.SelectedChartNoteQuality = ChartNoteQuality.Custom;
            HomeView.CustomSelectedCategories = new List<Category> { Cat("Duration") };
            // Under Custom only the chosen categories show, whatever their quality flags.
            Assert.True(Cat("Duration").IsDisplayed);
            Assert.False(Cat("DateOfService").IsDisplayed);
        }

        [Fact]
        public void CategoryGroupHelperFindsGroupMembersAndTheirHeader()
        {
            LogIn();
            // The members come back in list order and without the header itself.
            Assert.Equal(new[] { "SessionNote", "MeasurementTowardsGoal", "ClinicalPracticeGuidelines", "RiskAssessmentCompleted" },
                CategoryGroupHelper.GetAllCategoriesByHeaderCategory(Cat("ClinicalContent")).Select(c => c.CategoryName));
            Assert.Same(Cat("SessionInformation"), CategoryGroupHelper.GetHeaderCategoryByCategory(Cat("DateOfService")));
            // A header's header is itself.
            Assert.Same(Cat("ClinicalContent"), CategoryGroupHelper.GetHeaderCategoryByCategory(Cat("ClinicalContent")));
        }

        [Fact]
        public void ValidateRowsDropsValuesThatAreNoLongerOptions()
        {
            home = LogIn();
            var guideline = Cat("ClinicalPracticeGuidelines").CategoryOptions[1].Options;
            Note(0)["CPTCode(Psychological)"] = "99999";
            Note(0)["Diagnosis(primary)"] = "";
            Note(0)["ClinicalPracticeGuidelines"] = " " + guideline + "\nRetired option";

            Call(home, "ValidateRows");

            // A single-select value that is not an option is cleared to null, but an empty string
            // is kept as it is.
            Assert.Null(Note(0)["CPTCode(Psychological)"]);
            Assert.Equal("", Note(0)["Diagnosis(primary)"]);
            // Each line is trimmed and kept only when it is still an option, so the leading space
            // and "Retired option" go and no trailing newline remains.
            Assert.Equal(guideline, Note(0)["ClinicalPracticeGuidelines"]);
        }

        [Theory]
        [InlineData("0930a", true, "09:30 AM")]
        [InlineData("215p", true, "02:15 PM")]
        [InlineData("1200a", true, "12:00 AM")]
        [InlineData("1415p", true, "02:15 PM")]
        [InlineData("", true, "")]
        [InlineData("0960a", false, "")]
        [InlineData("9:30", false, "")]
        public void TimeHelperReadsTypedTimes(string text, bool valid, string formatted)
        {
            // The result is "" whenever the text is rejected. Three digits such as "215p" are read
            // as h:mm, and an hour past 12 with "p" still gives PM ("1415p" → 02:15 PM). Minutes
            // over 59 and a colon are rejected, while empty text is valid and formats to "".
            Assert.Equal(valid, TimeHelper.IsTimeValid(text, out string result));
            Assert.Equal(formatted, result);
        }

        [Theory]
        [InlineData("0930a", "1015a", 45d)]
        [InlineData("1000a", "0930a", -30d)]
        [InlineData(null, "1015a", null)]
        [InlineData("0930a", "later", null)]
        public void TimeHelperGivesMinutesBetweenTimes(string start, string end, double? minutes)
        {
            // An end before the start gives a negative count (10:00 → 09:30 = −30). A null or
            // unreadable time on either side gives null.
            Assert.Equal(minutes, TimeHelper.GetAppointmentDuration(start, end));
        }
    }
}

/*
 * Tests the home window's file handling: Save As, Load, templates, New, category versions,
 * automatic backups, closing and Exit. Each test logs in, fills fields or notes, and installs
 * answers for the prompts and file dialogs it expects before calling the handler, because those
 * dialogs are modal and only the installed answer can close them. It then asserts on the files
 * written under C:/LocalStorage, the header caption, the view model and the dialog texts recorded
 * in Dialogs.Seen. AnswerFileDialog chains to whatever answer was installed before it, so a prompt
 * answer set first still handles every dialog with a different title.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ChartnotesManager.Model;
using ChartNotesManager.Model;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using Ionic.Zip;
using Xunit;

namespace ChartnotesManager.Tests
{
    /// <summary>Files: Save As, Load, templates, New, category versions, auto backup, Exit.</summary>
    public class SessionFileTests : AppTest
    {
        /// <summary>
        /// The name Save As is expected to propose for the patient filled by LogInWithJane: first
        /// and last name, the birth date 1980-03-15 as 03151980, the diagnosis code F41.1 and the
        /// date of service 2024-03-04 as 03042024.
        /// </summary>
        private const string JaneFile = "C:/LocalStorage/ChartNotes/Jane-Doe-03151980-F41.1-03042024.xml";

        /// <summary>Logs in and fills the patient and the first note as a user would.</summary>
        private HomeView LogInWithJane()
        {
            var home = LogIn();
            Get<TextEdit>(home, "textEditPatientID").Text = "P100";
            Get<TextEdit>(home, "textEditFirstName").Text = "Jane";
            Get<TextEdit>(home, "textEditLastName").Text = "Doe";
            Get<DateEdit>(home, "dobEdit").DateTime = new DateTime(1980, 3, 15);
            // Index 1 is the gender value the load test later expects to come back after it is
            // changed to 0.
            Get<ComboBoxEdit>(home, "comboBoxEditGender").SelectedIndex = 1;
            Note(0)["DateOfService"] = new DateTime(2024, 3, 4);
            Note(0)["AppointmentStartTime"] = "09:30 AM";
            // The code in parentheses is the part of the diagnosis that appears in the proposed
            // file name.
            Note(0)["Diagnosis(primary)"] = "Generalized anxiety disorder (F41.1)";
            return home;
        }

        /// <summary>
        /// Answers the file dialog titled <paramref name="title"/> by typing <paramref name="fileName"/>
        /// (null keeps the proposed name) and pressing its Save/Open button; other dialogs as before.
        /// </summary>
        private void AnswerFileDialog(string title, string fileName = null)
        {
            // The earlier answer is kept so that dialogs with other titles still go to it; the
            // Replace prompt test relies on this by calling AnswerPrompt first and
            // AnswerFileDialog second.
            var previous = Dialogs.Answer;
            Dialogs.Answer = (form, text) =>
            {
                if (!text.StartsWith(title))
                {
                    return previous(form, text);
                }
                var controls = Dialogs.AllControls(form).ToList();
                // The name box is the ComboBox whose exact type is ComboBox and whose text is not
                // the "XML Files" filter; its proposed text is recorded in Seen before it is
                // overwritten, so tests can assert on the name the program suggested.
                var nameBox = controls.OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.Text != "XML Files");
                Dialogs.Seen.Add(title + ": " + nameBox.Text);
                nameBox.Text = fileName ?? nameBox.Text;
                // Clicking Save or Open closes the dialog by itself, so the callback returns null
                // instead of a result.
                controls.OfType<Button>().First(b => b.Text == "Save" || b.Text == "Open").PerformClick();
                return null;
            };
        }

        /// <summary>Answers the prompt containing <paramref name="prompt"/> with the button captioned <paramref name="button"/>.</summary>
        private void AnswerPrompt(string prompt, string button)
        {
            // This replaces Dialogs.Answer outright rather than chaining, so it must be installed
            // before any AnswerFileDialog that should fall back to it; Single fails the test
            // unless exactly one button carries the caption.
            Dialogs.Answer = (form, text) => text.Contains(prompt)
                ? Dialogs.AllControls(form).OfType<IButtonControl>().Single(b => ((Control)b).Text == button).DialogResult
                : Dialogs.DefaultAnswer(form);
        }

        /// <summary>Loads a copy of the default categories with "Session Note" renamed, as a category version.</summary>
        private static void LoadOldVersion(HomeView home)
        {
            // The copy differs only in one caption, so after loading it the change shows up both
            // in the categories and in the grid rows.
            File.WriteAllText("C:/LocalStorage/Category_Versions/Categories_Old.xml",
                File.ReadAllText("C:/LocalStorage/Categories.xml").Replace(">Session Note<", ">Old Session Note<"));
            var list = Get<BarListItem>(home, "barListCategoryVersions");
            // Choosing an entry is simulated by passing a link whose caption is the version file
            // name.
            Call(home, "barListCategoryVersions_ItemClick", null, new ItemClickEventArgs(list, new BarItemLink(list, "Categories_Old.xml")));
        }

        /// <summary>
        /// The captions are flattened because category rows can hold child rows, and a caption may
        /// sit at any depth.
        /// </summary>
        private static List<string> RowCaptions(HomeView home) =>
            AllRowCaptions(Get<DevExpress.XtraVerticalGrid.VGridControl>(home, "VGridChartNotes").Rows).ToList();

        /// <summary>
        /// Walks depth first, yielding each row's caption before those of its children.
        /// </summary>
        private static IEnumerable<string> AllRowCaptions(DevExpress.XtraVerticalGrid.Rows.VGridRows rows)
        {
            foreach (DevExpress.XtraVerticalGrid.Rows.BaseRow row in rows)
            {
                yield return row.Properties.Caption;
                foreach (var child in AllRowCaptions(row.ChildRows))
                {
                    yield return child;
                }
            }
        }

        /// <summary>Sets an empty backup folder for the provider.</summary>
        private static string BackupFolder()
        {
            // The folder is resolved against the current directory, created if needed, and its
            // full path is stored on the provider singleton that the backup code reads.
            ProviderInfo.Instance.BackUpFolderPath = Directory.CreateDirectory("backups").FullName;
            return ProviderInfo.Instance.BackUpFolderPath;
        }

        private static string Header(HomeView home) => Get<BarHeaderItem>(home, "barHeaderChartNotePath").Caption;

        [Fact]
        public void SaveAsThenLoadRestoresTheNotesAndThePatient()
        {
            var home = LogInWithJane();
            // The session note and the reminder set next are written only to check that both
            // survive the save and load round trip.
            Note(0)["SessionNote"] = "10.5";
            HomeView.ReminderConfiguration = new List<Reminder> { new Reminder { CategoryName = "SessionNote", SourceNoteIndex = 0, TargetNoteIndex = 2 } };
            AnswerFileDialog("Save Chart Notes As...");
            Call(home, "barButtonItemSaveAs_ItemClick", null, null);

            // Save As proposes the name built from the patient and the first note; the answer
            // keeps it unchanged.
            Assert.True(Dialogs.Any("Save Chart Notes As...: Jane-Doe-03151980-F41.1-03042024.xml"));
            Assert.Equal("Chart Note: " + JaneFile, Header(home));
            string saved = File.ReadAllText(JaneFile);
            // The file's plain text holds the patient ID but neither "<FirstName>Jane" nor the
            // birth year, yet loading below still restores both.
            Assert.Contains("<PatientID>P100</PatientID>", saved);
            Assert.DoesNotContain("<FirstName>Jane", saved);
            Assert.DoesNotContain("1980", saved);
            // Save As also writes a category version named after the patient and the date of
            // service, the custom categories file, and the saved path into ProviderInfo.xml.
            Assert.True(File.Exists("C:/LocalStorage/Category_Versions/Categories_Jane_Doe_03042024.xml"));
            Assert.True(File.Exists("C:/LocalStorage/CustomCategories.xml"));
            Assert.Contains(JaneFile, File.ReadAllText("C:/LocalStorage/ProviderInfo.xml"));

            // Another patient and note take their place, then File > Load brings the file back.
            Get<TextEdit>(home, "textEditFirstName").Text = "Other";
            Get<DateEdit>(home, "dobEdit").DateTime = new DateTime(2001, 1, 1);
            Get<ComboBoxEdit>(home, "comboBoxEditGender").SelectedIndex = 0;
            Note(0)["DateOfService"] = new DateTime(2025, 1, 1);
            HomeView.ReminderConfiguration = new List<Reminder>();
            // Clearing the dirty flag stops Load from first asking to save the changes made just
            // above.
            HomeView.vm.IsDirty = false;
            AnswerFileDialog("Load Chart Note...", Path.GetFileName(JaneFile));
            Call(home, "barButtonItemLoad_ItemClick", null, null);

            // Reminders come back from the file as written, shown here in the form
            // name:source>target.
            Assert.Equal("SessionNote:0>2", string.Join(",", HomeView.ReminderConfiguration.Select(r => $"{r.CategoryName}:{r.SourceNoteIndex}>{r.TargetNoteIndex}")));
            Assert.Single(HomeView.vm.ChartNotesCollection);
            // The date of service comes back formatted for display, not as the DateTime that was
            // set.
            Assert.Equal("Mon, Mar/4/2024", Note(0)["DateOfService"]);
            Assert.Equal("09:30 AM", Note(0)["AppointmentStartTime"]);
            Assert.Equal("Generalized anxiety disorder (F41.1)", Note(0)["Diagnosis(primary)"]);
            Assert.Equal("10.5", Note(0)["SessionNote"]);
            Assert.Equal("Jane", Get<TextEdit>(home, "textEditFirstName").Text);
            Assert.Equal("P100", HomeView.vm.PatientInfo.PatientID);
            Assert.Equal(1, Get<ComboBoxEdit>(home, "comboBoxEditGender").SelectedIndex);
            Assert.Equal(new DateTime(1980, 3, 15), HomeView.vm.PatientInfo.DOB);
            Assert.Equal(new DateTime(1980, 3, 15), Get<DateEdit>(home, "dobEdit").DateTime);
        }

        [Fact]
        public void TemplateRoundTripLeavesThePatientOutAndTheChartNoteInPlace()
        {
            var home = LogInWithJane();
            AnswerFileDialog("Save Chart Notes As...");
            Call(home, "barButtonItemSaveAs_ItemClick", null, null);
            // The expected template name uses today's date as MMddyyyy, the name the template
            // dialog is left to propose.
            string template = $"C:/LocalStorage/Templates/Template{DateTime.Now:MMddyyyy}.xml";
            AnswerFileDialog("Save Template As...");
            Call(home, "barButtonSaveTemplate_ItemClick", null, null);

            // Saving a template never asks to replace the chart note file and leaves it in place.
            Assert.False(Dialogs.Any("Replace old file?"));
            Assert.True(File.Exists(JaneFile));
            string saved = File.ReadAllText(template);
            Assert.Contains("Generalized anxiety disorder (F41.1)", saved);
            // The template keeps the note's values but no patient section or patient ID.
            Assert.DoesNotContain("PatientInfo", saved);
            Assert.DoesNotContain("P100", saved);

            // The diagnosis is cleared so that loading the template visibly puts it back.
            Note(0)["Diagnosis(primary)"] = null;
            AnswerFileDialog("Load Template...", Path.GetFileName(template));
            Call(home, "barButtonLoadTemplate_ItemClick", null, null);

            Assert.Equal("Generalized anxiety disorder (F41.1)", Note(0)["Diagnosis(primary)"]);
            Assert.Equal("Mon, Mar/4/2024", Note(0)["DateOfService"]);
            // After the template loads, the patient fields are empty and the DOB has no value,
            // while the last session still names the saved chart note.
            Assert.Equal("", Get<TextEdit>(home, "textEditFirstName").Text);
            Assert.Null(Get<DateEdit>(home, "dobEdit").EditValue);
            Assert.Null(HomeView.vm.PatientInfo.DOB);
            Assert.Equal(JaneFile, ProviderInfo.Instance.LastSessionChartNoteName);
        }

        [Fact]
        public void SaveAsWhoseDialogIsCancelledLeavesTheChangeUnsaved()
        {
            var home = LogIn();
            Note(0)["SessionNote"] = "Talked";
            // No file dialog answer is installed, so the save dialog gets the default answer and
            // nothing is saved.
            Call(home, "barButtonItemSaveAs_ItemClick", null, null);

            Assert.True(Dialogs.Any("Save Chart Notes As..."));
            Assert.True(HomeView.vm.IsDirty);
        }

        /// <summary>
        /// Columns: the prompt button, whether the second save dialog is answered, whether the old
        /// file survives, and whether a second save dialog appears. Replace with the save completed
        /// deletes the old file; Replace with the dialog unanswered keeps it; Keep Both keeps it;
        /// Cancel stops before the dialog.
        /// </summary>
        [Theory]
        [InlineData("Replace", true, false, true)]
        [InlineData("Replace", false, true, true)]
        [InlineData("Keep Both", false, true, true)]
        [InlineData("Cancel", false, true, false)]
        public void ReplaceOldFilePromptDeletesKeepsOrStops(string button, bool save, bool oldFileKept, bool saveDialogShown)
        {
            var home = LogInWithJane();
            AnswerFileDialog("Save Chart Notes As...");
            Call(home, "barButtonItemSaveAs_ItemClick", null, null);
            Assert.True(File.Exists(JaneFile));

            // A new date of service gives another name, so saving asks about the old file.
            Note(0)["DateOfService"] = new DateTime(2024, 3, 11);
            // The new date changes the proposed name to end in 03112024, which is what makes
            // saving ask about the old file.
            AnswerPrompt("Replace old file?", button);
            if (save)
            {
                AnswerFileDialog("Save Chart Notes As...");
            }
            Call(home, "barButtonItemSaveAs_ItemClick", null, null);

            Assert.True(Dialogs.Any("Replace old file?"));
            Assert.Equal(oldFileKept, File.Exists(JaneFile));
            Assert.Equal(!oldFileKept, Dialogs.Any("Old File Deleted..."));
            // Two recorded save dialogs mean the first save plus the one after the prompt; Cancel
            // leaves just one.
            Assert.Equal(saveDialogShown, Dialogs.Seen.Count(x => x.StartsWith("Save Chart Notes As...")) == 2);
        }

        [Fact]
        public void CategoryVersionsMenuListsTheVersionsAndLoadsTheChosenOne()
        {
            var home = LogIn();
            File.WriteAllText("C:/LocalStorage/Category_Versions/Categories_A.xml", File.ReadAllText("C:/LocalStorage/Categories.xml"));
            // Opening the submenu fills the list from the Category_Versions folder, here holding
            // only the copy written above.
            Call(home, "barSubItem5_ItemClick", null, null);
            Assert.Equal(new[] { "Categories_A.xml" }, Get<BarListItem>(home, "barListCategoryVersions").Strings.ToArray());

            LoadOldVersion(home);
            // Loading a version replaces the view model's categories and rebuilds the grid, so the
            // renamed caption shows in both.
            Assert.Contains(HomeView.vm.Categories, c => c.CategoryCaption == "Old Session Note");
            Assert.Contains("Old Session Note", RowCaptions(home));
        }

        /// <summary>
        /// Rows: Yes with the save completed starts afresh; Yes with the save dialog left
        /// unanswered starts nothing; No starts afresh without saving; Cancel starts nothing.
        /// </summary>
        [Theory]
        [InlineData("Yes", true, true)]
        [InlineData("Yes", false, false)]
        [InlineData("No", false, true)]
        [InlineData("Cancel", false, false)]
        public void NewAsksToSaveUnsavedWorkThenStartsOneNewNoteWithTheDefaultCategories(string button, bool save, bool started)
        {
            var home = LogIn();
            LoadOldVersion(home);
            // The header is pointed at a file path so that starting afresh visibly resets it to
            // "New Note".
            Call(home, "UpdateFileNameInHeader", "C:/LocalStorage/ChartNotes/Old.xml");
            // A second note is added so the count shows whether New replaced the collection with a
            // single note.
            HomeView.vm.ChartNotesCollection.Add(ChartNotesManager.Helper.ExpandoObjectManager.CreateDefaultChartNote());
            AnswerPrompt("Do you want to Save your changes?", button);
            if (save)
            {
                AnswerFileDialog("Save Chart Notes As...");
            }
            Call(home, "barButtonItemNew_ItemClick", null, null);

            Assert.True(Dialogs.Any("Do you want to Save your changes?"));
            Assert.Equal(button == "Yes", Dialogs.Any("Save Chart Notes As..."));
            Assert.Equal(started ? 1 : 2, HomeView.vm.ChartNotesCollection.Count);
            Assert.Equal(started, Header(home) == "Chart Note: New Note");
            // New also restores the default categories, so the renamed caption from the old
            // version disappears only when it starts.
            Assert.Equal(!started, RowCaptions(home).Contains("Old Session Note"));
            Assert.Equal(!started, HomeView.vm.IsDirty);
        }

        // The save dialog (Yes) or the open dialog (No) is cancelled, so nothing is loaded.
        [Theory]
        [InlineData("Yes", "Save Chart Notes As...")]
        [InlineData("No", "Load Chart Note...")]
        public void LoadWhoseSaveOrOpenIsCancelledKeepsTheUnsavedNotes(string button, string cancelled)
        {
            var home = LogIn();
            Note(0)["SessionNote"] = "Talked";
            AnswerPrompt("Do you want to Save your changes?", button);
            // No file dialog answer is installed, so whichever dialog the prompt leads to gets the
            // default answer.
            Call(home, "barButtonItemLoad_ItemClick", null, null);

            Assert.True(Dialogs.Any(cancelled));
            // With Yes the save dialog is cancelled and Load stops there, so the open dialog never
            // appears.
            Assert.Equal(button == "No", Dialogs.Any("Load Chart Note..."));
            Assert.Equal("Talked", Note(0)["SessionNote"]);
            Assert.True(HomeView.vm.IsDirty);
        }

        [Fact]
        public void LoadWarnsOfAMissingCategoryVersionAndShowsErrors()
        {
            var home = LogInWithJane();
            AnswerFileDialog("Save Chart Notes As...");
            Call(home, "barButtonItemSaveAs_ItemClick", null, null);
            // The category version saved with the note is removed, so Load warns with its full
            // path but still loads the notes.
            File.Delete("C:/LocalStorage/Category_Versions/Categories_Jane_Doe_03042024.xml");
            HomeView.vm.IsDirty = false;
            AnswerFileDialog("Load Chart Note...", Path.GetFileName(JaneFile));
            Call(home, "barButtonItemLoad_ItemClick", null, null);

            Assert.True(Dialogs.Any("Category version[C:/LocalStorage/Category_Versions/Categories_Jane_Doe_03042024.xml]"));
            Assert.Equal("Mon, Mar/4/2024", Note(0)["DateOfService"]);

            // A file without the expected elements makes Load show its "Error..." dialog.
            File.WriteAllText("C:/LocalStorage/ChartNotes/Broken.xml", "<DocumentElement><Other>1</Other></DocumentElement>");
            AnswerFileDialog("Load Chart Note...", "Broken.xml");
            Call(home, "barButtonItemLoad_ItemClick", null, null);
            Assert.True(Dialogs.Any("Error..."));
        }

        [Fact]
        public void AutoBackupTickSavesTheSessionAndKeepsTheNewestTenZipsOpenedByThePassword()
        {
            var home = LogIn();
            string folder = BackupFolder();
            for (int i = 0; i < 12; i++)
            {
                // Twelve empty zips with " old " in their names stand in as earlier backups for
                // the pruning check.
                File.WriteAllText(Path.Combine(folder, $"GRID_Charting_BackUP old {i:00}.zip"), "");
            }

            var interval = Get<ComboBoxEdit>(home, "comboBoxEditBackUpInterval");
            // Index 1 turns the timer on with a five-minute interval, 300000 ms.
            interval.SelectedIndex = 1;
            var timer = Get<Timer>(home, "AutoBackupTimer");
            Assert.True(timer.Enabled);
            Assert.Equal(5 * 60 * 1000, timer.Interval);
            Call(home, "AutoBackupTimer_Tick", null, EventArgs.Empty);
            interval.SelectedIndex = 0;

            Assert.True(File.Exists("C:/LocalStorage/ChartNotes/LastSession.xml"));
            var files = Directory.GetFiles(folder);
            // Twelve old zips plus the new one make 13, and pruning keeps 10: the new one and nine
            // old ones.
            Assert.Equal(10, files.Length);
            // Single also proves that exactly one new backup was written.
            using (var zip = ZipFile.Read(files.Single(f => !f.Contains(" old "))))
            {
                var entry = zip["ChartNotes/LastSession.xml"];
                Assert.Equal(EncryptionAlgorithm.WinZipAes256, entry.Encryption);
                // The entry is AES-256 encrypted: a wrong password throws BadPasswordException,
                // while DefaultPassword extracts a non-empty LastSession.xml.
                Assert.Throws<BadPasswordException>(() => entry.ExtractWithPassword(new MemoryStream(), "wrong"));
                var content = new MemoryStream();
                entry.ExtractWithPassword(content, DefaultPassword);
                Assert.True(content.Length > 0);
            }
        }

        [Fact]
        public void AutoBackupTickWithEveryNoteDeletedStillBacksUp()
        {
            var home = LogIn();
            string folder = BackupFolder();
            Get<ComboBoxEdit>(home, "comboBoxEditBackUpInterval").SelectedIndex = 1;
            // An empty note collection must not stop the tick from writing its zip.
            HomeView.vm.ChartNotesCollection.Clear();

            Call(home, "AutoBackupTimer_Tick", null, EventArgs.Empty);

            Assert.Single(Directory.GetFiles(folder));
        }

        [Fact]
        public void ClosingWithUnsavedWorkAndYesKeepsTheWindowOpenForTheSave()
        {
            var home = LogIn();
            Note(0)["Diagnosis(primary)"] = "Generalized anxiety disorder (F41.1)";
            Assert.True(HomeView.vm.IsDirty);
            // UserClosing with Cancel initially false; the handler sets Cancel to keep the window
            // open while the save dialog shows.
            var closing = new FormClosingEventArgs(CloseReason.UserClosing, false);
            Call(home, "HomeView_FormClosing", home, closing);

            Assert.True(Dialogs.Any("Do you want to save your work?"));
            Assert.True(closing.Cancel);
            Assert.True(Dialogs.Any("Save Chart Notes As..."));
            // The close was stopped, so UserChoices.xml is not written and the form is not
            // disposed.
            Assert.False(File.Exists("C:/LocalStorage/UserChoices.xml"));
            Assert.False(home.IsDisposed);
        }

        [Fact]
        public void ExitWritesUserChoicesThatTheNextStartReads()
        {
            var home = LogIn();
            string folder = BackupFolder();
            UserChoices.Instance.StopShowingCopyInformation = true;
            Call(home, "barButtonItemExit_ItemClick", null, null);

            Assert.True(home.IsDisposed);
            // Exit writes one backup, saves the user choices and disposes the window.
            Assert.Single(Directory.GetFiles(folder));
            Assert.Contains("<StopShowingCopyInformation>true<", File.ReadAllText("C:/LocalStorage/UserChoices.xml"));

            // Clearing the singleton's private static field forces the next Instance after login
            // to read UserChoices.xml again.
            typeof(UserChoices).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            LogIn();
            Assert.True(UserChoices.Instance.StopShowingCopyInformation);
        }
    }
}

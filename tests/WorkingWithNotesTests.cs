/*
 * UI tests that drive the home view of the chart notes manager through its own event handlers, as
 * a user would, and then check the view model, the dialogs shown and the grid's colours. Every
 * test first calls Start, which sets the `home` field that the grid, button and click helpers read
 * from, so Start must run before any of them. Tick clicks a record's cell in the grid and
 * BackColor runs the grid's cell-style handler, so the tests see what the user would see. Dialogs
 * records each message shown, and its Answer callback decides the reply to each dialog.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ChartNotesManager.Model;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraVerticalGrid;
using DevExpress.XtraVerticalGrid.Events;
using Xunit;

namespace ChartnotesManager.Tests
{
    /// <summary>Working with notes: select, delete, copy from last, default note, copy and insert.</summary>
    public class WorkingWithNotesTests : AppTest
    {
        /// <summary>
        /// Set by Start through LogIn; the helpers below read controls from it, so they only work
        /// after Start.
        /// </summary>
        private HomeView home;

        private VGridControl Grid => Get<VGridControl>(home, "VGridChartNotes");

        private bool DeleteEnabled => Get<SimpleButton>(home, "btnDeleteNotes").Enabled;

        /// <summary>
        /// Runs the named button handler with a null sender and empty event args.
        /// </summary>
        private void Click(string handler) => Call(home, handler, null, EventArgs.Empty);

        /// <summary>
        /// Runs the named menu handler with both the sender and the event args null.
        /// </summary>
        private void MenuClick(string handler) => Call(home, handler, null, null);

        /// <summary>Clicks a note's box in the "Selected Chart Notes" row, as the user does.</summary>
        private void Tick(int index)
        {
            // Scrolls the grid fully left first, so the record index given here matches the cell
            // bounds that the view info reports.
            Grid.HorzScroll(-1000);
            var row = Grid.Rows.First(r => r.Properties.FieldName == "IsSelected");
            // Finds the cell of record `index` in the IsSelected row and clicks its centre, which
            // toggles that note's box.
            var cell = (Rectangle)Call(Grid.ViewInfo, "GetCellBounds", Call(Grid.ViewInfo, "RowInfoOf", row), index);
            Call(Grid, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, cell.X + cell.Width / 2, cell.Y + cell.Height / 2, 0));
            // The user's next click, on a button, takes the focus away and closes the cell.
            Grid.CloseEditor();
        }

        private Color BackColor(int index)
        {
            // Runs the grid's cell-style handler on a fresh appearance object and returns the back
            // colour that the handler set on it.
            var appearance = new AppearanceObject();
            var row = Grid.Rows.First(r => r.Properties.FieldName == "DateOfService");
            Call(home, "VGridChartNotes_RecordCellStyle", Grid, new GetCustomRowCellStyleEventArgs(row, index, appearance));
            return appearance.BackColor;
        }

        /// <summary>Logs in and makes the session count notes (the first one copied from).</summary>
        private void Start(int notes)
        {
            home = LogIn();
            // The spin edit holds the number of copies to add. For Start(3) it is 2, so copying
            // from the first note gives 1 + 2 = 3 notes.
            Get<SpinEdit>(home, "spinEdit3").Value = notes - 1;
            if (notes > 1)
            {
                Click("btnCopyFromLast_Click");
            }
            // Copies are added already checked, so the checks are cleared and every test starts
            // with nothing checked and no dialogs recorded.
            Click("btnClearCheckedNotes_Click");
            Dialogs.Seen.Clear();
        }

        [Fact]
        public void TickingEnablesDeleteUntilTheLastIsUntickedAndUncheckAllClearsAll()
        {
            Start(2);
            Tick(0);
            Assert.True(DeleteEnabled);
            // Both boxes are now checked; unticking one still leaves one checked, so Delete stays
            // enabled.
            Tick(1);
            Tick(0);
            Assert.True(DeleteEnabled);
            Tick(1);
            Assert.False(DeleteEnabled);
            Assert.Empty(HomeView.vm.GetSelectedChartNotes());

            Tick(0);
            Tick(1);
            // Clear Checked with two notes checked must uncheck both, disable Delete and leave the
            // cell colour white.
            Click("btnClearCheckedNotes_Click");
            Assert.Empty(HomeView.vm.GetSelectedChartNotes());
            Assert.False(DeleteEnabled);
            Assert.Equal(Color.White, BackColor(1));
        }

        [Fact]
        public void DeleteRemovesTheCheckedNotesAfterYes()
        {
            Start(3);
            var kept = Note(1);
            Tick(0);
            Tick(2);

            // With no Answer set, the delete prompt gets the default reply and the two checked
            // notes go, leaving only note 1.
            Click("btnDeleteNotes_Click");

            Assert.True(Dialogs.Any("Do you want to delete the checked chart note(s)?"));
            Assert.Same(kept, Assert.Single(HomeView.vm.ChartNotesCollection));
            Assert.False(DeleteEnabled);
            Assert.True(HomeView.vm.IsDirty);
        }

        [Fact]
        public void DeleteAnsweredNoKeepsTheNotesExplainsWhyAndLeavesDeleteEnabled()
        {
            Start(2);
            Tick(1);
            // Only the delete prompt is answered No; every other dialog gets the default reply.
            Dialogs.Answer = (form, text) => text.Contains("delete the checked") ? DialogResult.No : Dialogs.DefaultAnswer(form);

            Click("btnDeleteNotes_Click");

            Assert.Equal(2, HomeView.vm.ChartNotesCollection.Count);
            // The last message shown must be the one explaining that nothing was deleted.
            Assert.StartsWith("Attention!\nNo chart note was deleted.", Dialogs.Seen.Last());
            Assert.True(DeleteEnabled);
        }

        [Theory]
        [InlineData("btnDeleteNotes_Click", "delete the checked chart note(s)?")]
        [InlineData("btnCopyFromLast_Click", "copy(ies) of the last chart note will be added")]
        [InlineData("btnInsertDefaultChartNote_Click", "default chart note will be inserted")]
        [InlineData("btnMarkDefaultChartNote_Click", "will be marked as the default chart note")]
        [InlineData("btnInsertCopiedNotes_Click", "copied chart notes will be inserted")]
        [InlineData("btnCopySelectedRecords_Click", "No chart note is checked.")]
        public void EachPromptHonoursDontShowAgainUntilHelpTextsAreReset(string handler, string prompt)
        {
            Start(1);
            // Ticks the single check edit ("don't show again") on the dialog that shows this
            // prompt. Delete is answered No, so the note stays for the later clicks.
            Dialogs.Answer = (form, text) =>
            {
                if (text.Contains(prompt))
                {
                    Dialogs.AllControls(form).OfType<CheckEdit>().Single().Checked = true;
                }
                return text.Contains("delete the checked") ? DialogResult.No : Dialogs.DefaultAnswer(form);
            };
            Click(handler);
            Assert.True(Dialogs.Any(prompt));

            Dialogs.Seen.Clear();
            Click(handler);
            // The prompt was suppressed, so it must not appear on the second click.
            Assert.False(Dialogs.Any(prompt));

            // After the help texts are reset, the same prompt must show again.
            MenuClick("barButtonItemResetHelpTexts_ItemClick");
            Dialogs.Seen.Clear();
            Click(handler);
            Assert.True(Dialogs.Any(prompt));
        }

        [Fact]
        public void CopyFromLastAppendsNCheckedCopiesWithoutDatesKeepingOtherCptCodes()
        {
            Start(1);
            var last = Note(0);
            last["DateOfService"] = new DateTime(2026, 3, 5);
            last["FinalSignDate"] = "Thu, Mar/5/2026";
            last["CPTCode(Psychological)"] = "90832";
            last["SessionNote"] = "Talked";
            Get<SpinEdit>(home, "spinEdit3").Value = 3;

            Click("btnCopyFromLast_Click");

            Assert.True(Dialogs.Any("3 copy(ies) of the last chart note will be added"));
            Assert.Equal(4, HomeView.vm.ChartNotesCollection.Count);
            // Notes 1 to 3 are the copies: new objects with both dates cleared, the other fields
            // kept, and each one checked.
            foreach (var copy in Enumerable.Range(1, 3).Select(Note))
            {
                Assert.NotSame(last, copy);
                Assert.Null(copy["DateOfService"]);
                Assert.Null(copy["FinalSignDate"]);
                Assert.Equal("90832", copy["CPTCode(Psychological)"]);
                Assert.Equal("Talked", copy["SessionNote"]);
                Assert.Equal(true, copy["IsSelected"]);
            }
            // With a CPT code other than 90791, the 90791 question must never be asked.
            Assert.False(Dialogs.Any("90791 CPT Code"));
            Assert.True(DeleteEnabled);
            Assert.True(HomeView.vm.IsDirty);
        }

        [Theory]
        [InlineData(DialogResult.Yes, "90791")]
        [InlineData(DialogResult.No, null)]
        public void CopyFromLastKeeps90791OnlyWhenTheUserSaysYes(DialogResult answer, string expected)
        {
            Start(1);
            Note(0)["CPTCode(Psychological)"] = "90791";
            // The reply to the 90791 question decides whether the copy keeps that code or gets
            // null.
            Dialogs.Answer = (form, text) => text.Contains("90791 CPT Code") ? answer : Dialogs.DefaultAnswer(form);
            Get<SpinEdit>(home, "spinEdit3").Value = 1;

            Click("btnCopyFromLast_Click");

            Assert.Equal(expected, Note(1)["CPTCode(Psychological)"]);
        }

        [Fact]
        public void MarkDefaultNeedsExactlyOneCheckedNote()
        {
            Start(2);
            Click("btnMarkDefaultChartNote_Click");
            // With nothing checked, and then with two notes checked, no default may be marked.
            Assert.True(Dialogs.Any("No note has been checked."));

            Tick(0);
            Tick(1);
            Click("btnMarkDefaultChartNote_Click");
            Assert.True(Dialogs.Any("More than one note has been checked."));
            Assert.Null(HomeView.vm.DefaultChartNote);
        }

        [Fact]
        public void MarkDefaultReportsTheDateAndInsertDefaultPutsTheNoteAfterTheFocusedOne()
        {
            Start(3);
            // No note has been clicked, so the new note goes after note 0 at index 1; it is blank
            // and unchecked, which gives 4 notes.
            Click("btnInsertDefaultChartNote_Click");
            Assert.Equal(4, HomeView.vm.ChartNotesCollection.Count);
            Assert.Null(Note(1)["DateOfService"]);
            Assert.Equal(false, Note(1)["IsSelected"]);

            var marked = Note(3);
            marked["DateOfService"] = new DateTime(2026, 3, 5);
            Tick(3);
            Click("btnMarkDefaultChartNote_Click");
            Assert.Same(marked, HomeView.vm.DefaultChartNote);
            // The message gives the marked note's date of service in short-date format.
            Assert.True(Dialogs.Any($"date of service {new DateTime(2026, 3, 5).ToShortDateString()} is now the default"));

            Tick(1);
            // Ticking note 1 also focuses it, so the copy of the default lands at index 2.
            Click("btnInsertDefaultChartNote_Click");
            Assert.NotSame(marked, Note(2));
            Assert.Equal(marked["DateOfService"], Note(2)["DateOfService"]);
            Assert.Equal(5, HomeView.vm.ChartNotesCollection.Count);
            // After the insert, the row numbers are renumbered 1 to 5 in collection order.
            Assert.Equal(new object[] { 1, 2, 3, 4, 5 }, HomeView.vm.ChartNotesCollection.Select(n => ((System.Collections.Generic.IDictionary<string, object>)n)["RowNumber"]));
            Note(2)["SessionNote"] = "Edited";
            // Editing the inserted copy must leave the marked note unchanged, so the copy is a
            // separate object.
            Assert.Null(marked["SessionNote"]);
        }

        [Fact]
        public void CopySelectedRemembersTheCheckedNotesInLightBlueAndClearCopiedForgetsThem()
        {
            Start(2);
            Tick(0);
            Click("btnCopySelectedRecords_Click");

            // Copying stores the checked notes, clears every check and colours the copied note
            // light blue.
            Assert.Equal(new[] { Note(0) }, HomeView.vm.CopiedRecords);
            Assert.Empty(HomeView.vm.GetSelectedChartNotes());
            Assert.False(DeleteEnabled);
            Assert.Equal(Color.LightBlue, BackColor(0));
            Assert.Equal(Color.White, BackColor(1));

            Click("btnClearCopiedNotes_Click");
            Assert.Empty(HomeView.vm.CopiedRecords);
            Assert.Equal(Color.White, BackColor(0));
            // Clearing the copied notes also resets each note's IsCopied flag, so its cell turns
            // white again.
            Assert.Equal(false, Note(0)["IsCopied"]);
        }

        [Fact]
        public void InsertCopiedPastesClonesInCopiedOrderAfterEachCheckedNote()
        {
            Start(3);
            Note(0)["SessionNote"] = "A";
            Note(1)["SessionNote"] = "B";
            var first = Note(0);
            Tick(0);
            Tick(1);
            Click("btnCopySelectedRecords_Click");
            // The copy cleared all checks, so these ticks check only notes 1 and 2: "B" and the
            // note with no text.
            Tick(1);
            Tick(2);

            Click("btnInsertCopiedNotes_Click");

            // After note 2 (not the last) and after the last note, A comes before B.
            Assert.Equal(new[] { "A", "B", "A", "B", null, "A", "B" }, Enumerable.Range(0, 7).Select(i => (string)Note(i)["SessionNote"]));
            Assert.NotSame(first, Note(2));
            // Only the pasted clones end up checked; the notes they were pasted after are
            // unchecked.
            Assert.Equal(new[] { Note(2), Note(3), Note(5), Note(6) }, HomeView.vm.GetSelectedChartNotes());
            Assert.True(DeleteEnabled);
        }

        [Theory]
        [InlineData(true, false, "No Note is selected/checked.")]
        [InlineData(false, true, "No Record is copied.")]
        public void InsertCopiedExplainsWhatIsMissing(bool copy, bool tick, string message)
        {
            Start(2);
            // Each case leaves out one requirement: either nothing checked after copying, or a
            // checked note but nothing copied.
            if (copy)
            {
                Tick(0);
                Click("btnCopySelectedRecords_Click");
            }
            if (tick)
            {
                Tick(1);
            }
            Click("btnInsertCopiedNotes_Click");

            Assert.True(Dialogs.Any(message));
            // Either way nothing is inserted, so the count stays at 2.
            Assert.Equal(2, HomeView.vm.ChartNotesCollection.Count);
        }

        [Fact]
        public void PatientProgressIsRecalculatedAfterCopyAndDelete()
        {
            Start(1);
            Note(0)["DateOfService"] = new DateTime(2026, 3, 5);
            Note(0)["MeasurementTowardsGoal"] = "2 - Slight progress toward goal";
            Get<SpinEdit>(home, "spinEdit3").Value = 1;
            Click("btnCopyFromLast_Click");
            // The copy's progress is measured against the first note's baseline of 2, so the
            // change is 2 - 2 = 0.
            Assert.Equal("2 (change from baseline 2: 0)", Note(1)[HomeView.ProgressMeasureProperty]);

            Note(1)["MeasurementTowardsGoal"] = "4 - Some progress toward goal";
            Click("btnClearCheckedNotes_Click");
            Tick(0);
            // Deleting the first note makes the copy the first note, so its score of 4 becomes the
            // baseline.
            Click("btnDeleteNotes_Click");
            Assert.Equal("Baseline: 4", Note(0)[HomeView.ProgressMeasureProperty]);
        }

        [Theory]
        [InlineData("barButtonItemNew_ItemClick", "Do you want to Save your changes?")]
        [InlineData("barButtonItemLoad_ItemClick", "Do you want to Save your changes?")]
        [InlineData("barButtonItemExit_ItemClick", "Do you want to save your work?")]
        public void AChangeMakesNewLoadAndExitAskToSave(string handler, string question)
        {
            Start(1);
                        Tick(0);
            Click("btnCopySelectedRecords_Click");
            Click("btnClearCopiedNotes_Click");
            // Copying records and clearing them again does not count as a change, so New does not
            // ask to save.
            Assert.False(HomeView.vm.IsDirty);
            MenuClick("barButtonItemNew_ItemClick");
            Assert.False(Dialogs.Any(question));

            Get<SpinEdit>(home, "spinEdit3").Value = 1;
            Click("btnCopyFromLast_Click");
            Assert.True(HomeView.vm.IsDirty);
            // Cancel keeps the session and its changes, so New and Load ask again; Yes on Exit
            // saves (its file dialog is cancelled here) and keeps the window open.
            Dialogs.Answer = (form, text) => text.Contains("Save your changes") ? DialogResult.Cancel : Dialogs.DefaultAnswer(form);
            // Exit is checked once, since Yes on it saves. New and Load are run twice, so the
            // second call shows that Cancel kept the unsaved change.
            for (int time = handler.Contains("Exit") ? 2 : 1; time <= 2; time++)
            {
                Dialogs.Seen.Clear();
                MenuClick(handler);
                Assert.True(Dialogs.Any(question));
                // The session's two notes must still be there after each prompt.
                Assert.Equal(2, HomeView.vm.ChartNotesCollection.Count);
            }
        }
    }
}

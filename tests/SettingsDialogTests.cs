/*
 * Tests the dialogs the home window opens: category and option management, problems, reminders,
 * custom quality, passwords, settings and help links. OnDialog registers a handler per form type
 * and installs one shared dispatcher as Dialogs.Answer; when a registered dialog appears, its
 * handler is queued with BeginInvoke, works on the open form, and closes it with the result it
 * returns. Because every handler stays registered in one dictionary, a handler that opens a
 * further dialog gets that one answered too. Forms not started from the home window are shown
 * directly through Shown and driven by calling their handlers, and results are read from
 * Categories.xml, the grids, button states and Dialogs.Seen.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ChartnotesManager.Views;
using ChartnotesManager.Model;
using ChartNotesManager.Model;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using Xunit;

namespace ChartnotesManager.Tests
{
    /// <summary>The home window's dialogs: categories, problems, reminders, custom quality, password, settings, help.</summary>
    public class SettingsDialogTests : AppTest
    {
        /// <summary>
        /// The file is read again on each access, so every use sees what was last written.
        /// </summary>
        private static string CategoriesXml => File.ReadAllText("C:/LocalStorage/Categories.xml");

        /// <summary>
        /// Keyed by the form's exact type, so a subclass of a registered dialog falls through to
        /// the default answer.
        /// </summary>
        private readonly Dictionary<Type, Func<Form, DialogResult>> handlers = new Dictionary<Type, Func<Form, DialogResult>>();
        /// <summary>
        /// Remembers the dialogs whose handler has already been queued, because the answer callback
        /// can be called more than once for the same form.
        /// </summary>
        private readonly HashSet<Form> started = new HashSet<Form>();

        /// <summary>
        /// Lets act work on each dialog of type T, then closes it with act's result; act runs
        /// outside the answering timer's tick, so the dialogs it opens are answered too.
        /// </summary>
        private void OnDialog<T>(Func<T, DialogResult> act) where T : Form
        {
            // A second registration for the same type replaces the first; the dispatcher below is
            // the same for every type.
            handlers[typeof(T)] = form => act((T)form);
            Dialogs.Answer = (form, text) =>
            {
                if (!handlers.TryGetValue(form.GetType(), out var handler))
                {
                    return Dialogs.DefaultAnswer(form);
                }
                // HashSet.Add is false for a form already seen, so later calls only return null
                // without queuing the handler again.
                if (started.Add(form))
                {
                    // The handler runs later from the form's message loop, outside this callback,
                    // and setting DialogResult from its return value closes the modal form.
                    form.BeginInvoke(new Action(() => form.DialogResult = handler(form)));
                }
                // Null leaves the dialog open until the queued handler closes it.
                return null;
            };
        }

        private static void Select(GridView view, params int[] rows)
        {
            // Selection is cleared first, so only the given rows end up selected; an empty list
            // leaves nothing selected.
            view.GridControl.ClearSelection();
            rows.ToList().ForEach(view.SelectRow);
        }

        private static T Shown<T>(T form) where T : Form
        {
            // DoEvents lets the shown form finish loading before the test touches its controls.
            form.Show();
            Application.DoEvents();
            return form;
        }

        private static void Click(object owner, string handler) => Call(owner, handler, null, EventArgs.Empty);

        private static void ItemClick(HomeView home, string handler) => Call(home, handler, null, (ItemClickEventArgs)null);

        private static bool Enabled(object owner, string button) => Get<SimpleButton>(owner, button).Enabled;

        private static void Set(ManageCategory categories, int row, string field, object value)
        {
            var view = Get<GridView>(categories, "gridView1");
            // The column is found by field name, so field must match a column of gridView1.
            view.SetRowCellValue(row, view.Columns[field], value);
        }

        [Fact]
        public void FreeVersionShowsTheTrialMessageFirstAndLeavesBothCategoryWindowsReadOnly()
        {
            var home = LogIn();
            // Dialogs seen during login are dropped, so the assertion counts only the two messages
            // this test causes.
            Dialogs.Seen.Clear();
            var states = new List<string>();
            OnDialog<MasterDataManager>(manager =>
            {
                // Each state string joins the Enabled values, so "FalseFalse" means both buttons
                // are disabled.
                states.Add("manager " + Enabled(manager, "btnAddOption") + Enabled(manager, "btnDeleteOptions"));
                // The category window is opened from inside the manager's handler and is answered
                // by the second registration.
                Click(manager, "btnManageCategory_Click");
                return DialogResult.Cancel;
            });
            OnDialog<ManageCategory>(categories =>
            {
                states.Add("categories " + Get<GridView>(categories, "gridView1").OptionsBehavior.Editable + Enabled(categories, "btnEnableEditing"));
                Click(categories, "deleteToolStripMenuItem_Click");
                return DialogResult.Cancel;
            });

            Click(home, "btnManageCategory_Click");

            Assert.Equal(new[] { "manager FalseFalse", "categories FalseFalse" }, states);
            // The trial message comes first, on opening the manager; the "enable editing" message
            // comes from the delete attempt in the read-only grid.
            Assert.Collection(Dialogs.Seen, x => Assert.Contains("not allowed in Trial version", x), x => Assert.Contains("Please enable editing", x));
        }

        [Fact]
        public void OptionsAreAddedAndDeletedAfterConfirmationAndWrittenToTheCategoriesFile()
        {
            LogIn();
            // Set after LogIn so that the program behaves as the full version, with editing
            // allowed.
            Login.IsFreeVersion = false;
            var manager = Shown(new MasterDataManager());
            var category = (Category)Get<ListBox>(manager, "listBoxCategories").SelectedItem;
            Get<TextEdit>(manager, "textEditNewOption").Text = "99999";

            // The three clicks must produce, in any order, the add confirmation, "Please choose a
            // category" and the "already an option" warning when the same text is entered again.
            Click(manager, "btnAddOption_Click");
            Click(manager, "btnAddOption_Click");
            Get<TextEdit>(manager, "textEditNewOption").Text = "99999";
            Click(manager, "btnAddOption_Click");

            Assert.True(new[] { "Add \"99999\" to the options of CPT Code", "Please choose a category", "\"99999\" is already an option" }.All(Dialogs.Any));
            // The option appears once in the category and is written to Categories.xml.
            Assert.Single(category.CategoryOptions, x => x.Options == "99999");
            Assert.Contains("<Options>99999</Options>", CategoriesXml);

            // The first option and the one just added, which is last, are selected.
            Select(Get<GridView>(manager, "gridViewOptions"), 0, category.CategoryOptions.Count - 1);
            // Cancelling the confirmation leaves both options in place.
            Dialogs.Answer = (form, text) => DialogResult.Cancel;
            Click(manager, "btnDeleteOptions_Click");
            Assert.Contains(category.CategoryOptions, x => x.Options == "99999");

            Dialogs.Answer = (form, text) => Dialogs.DefaultAnswer(form);
            Click(manager, "btnDeleteOptions_Click");
            // The prompt counts the two selected options, and after it both the first option 90791
            // and the added one are gone from the category and the file.
            Assert.True(Dialogs.Any("Delete the 2 selected option(s) of CPT Code (Psychological)?"));
            Assert.DoesNotContain(category.CategoryOptions, x => x.Options == "99999" || x.Options == "90791");
            Assert.DoesNotContain("<Options>99999</Options>", CategoriesXml);
        }

        /// <summary>Opens ManageCategory as MasterDataManager does, in the activated program.</summary>
        private ManageCategory OpenManageCategory()
        {
            LogIn();
            Login.IsFreeVersion = false;
            // A MasterDataManager is constructed before reading MasterDataManager.vm.Categories;
            // ManageCategory is then opened on that collection, the order this helper relies on.
            new MasterDataManager();
            return Shown(new ManageCategory(MasterDataManager.vm.Categories));
        }

        [Fact]
        public void SavingCategoriesWritesTheFileAndRebuildsTheHomeGrid()
        {
            var home = LogIn();
            bool saveEnabled = false;
            OnDialog<ManageCategory>(categories =>
            {
                // Row 1 gets a new caption, which should enable Save before it is clicked.
                Set(categories, 1, "CategoryCaption", "Visit Date");
                saveEnabled = Enabled(categories, "btnSaveCategories");
                Click(categories, "btnSaveCategories_Click");
                // Returns the result the save handler set on the window, so the dialog closes as
                // the save left it.
                return categories.DialogResult;
            });
            Login.IsFreeVersion = false;

            Click(new MasterDataManager(), "btnManageCategory_Click");

            Assert.True(saveEnabled);
            Assert.Contains("<CategoryCaption>Visit Date</CategoryCaption>", CategoriesXml);
            // Both view models hold the same categories instance, and the home grid gets a row
            // with the new caption.
            Assert.Same(HomeView.vm.Categories, MasterDataManager.vm.Categories);
            var rows = Get<DevExpress.XtraVerticalGrid.VGridControl>(home, "VGridChartNotes").Rows;
            Assert.Contains(rows.Cast<DevExpress.XtraVerticalGrid.Rows.BaseRow>(), row => row.Properties.Caption == "Visit Date");
        }

        /// <summary>
        /// Row 18 first gets a unique name and caption, then one field is set to an existing value
        /// in different letter case; the save must still be refused, leaving the file unchanged and
        /// the dialog not OK.
        /// </summary>
        [Theory]
        [InlineData("CategoryName", "sessioninformation", "Following Category Variable(s) have duplicate entries.")]
        [InlineData("CategoryCaption", "DATE OF SERVICE", "Following Category Name(s) Displayed have duplicate entries.")]
        public void DuplicateNamesOrCaptionsAreRefusedOnSave(string field, string value, string message)
        {
            var categories = OpenManageCategory();
            var before = CategoriesXml;
            Set(categories, 18, "CategoryName", "NewOne");
            Set(categories, 18, "CategoryCaption", "New One");
            Set(categories, 18, field, value);

            Click(categories, "btnSaveCategories_Click");

            Assert.True(Dialogs.Any(message));
            Assert.NotEqual(DialogResult.OK, categories.DialogResult);
            Assert.Equal(before, CategoriesXml);
        }

        /// <summary>
        /// A partly filled row 18 blocks saving; a full row or a row left wholly empty allows it,
        /// and CanSave and the Save button agree in every case.
        /// </summary>
        [Theory]
        [InlineData("Name", null, null, false)]
        [InlineData(null, "Caption", null, false)]
        [InlineData(null, null, "Text", false)]
        [InlineData("Name", "Caption", "Text", true)]
        [InlineData(null, null, null, true)]
        public void CanSaveOnlyWhenEveryStartedRowHasNameCaptionAndType(string name, string caption, string type, bool canSave)
        {
            var categories = OpenManageCategory();
            Set(categories, 18, "CategoryName", name);
            Set(categories, 18, "CategoryCaption", caption);
            Set(categories, 18, "CategoryType", type);

            Assert.Equal(canSave, categories.CanSave());
            Assert.Equal(canSave, Enabled(categories, "btnSaveCategories"));
        }

        [Fact]
        public void DraggingRowsReordersTheCategoriesAndDeleteRemovesTheSelectedOnes()
        {
            var categories = OpenManageCategory();
            // The form is placed at the origin and messages are pumped so the row rectangles used
            // by Drag match the screen.
            categories.Location = Point.Empty;
            Application.DoEvents();
            // Row 1, DateOfService, is dropped after row 4, Duration, giving the order asserted
            // below.
            Drag(categories, 1, 4, false);

            Assert.Equal(new[] { "SessionInformation", "AppointmentStartTime", "AppointmentEndTime", "Duration", "DateOfService", "CPTCode(Psychological)" },
                categories.Categories.Take(6).Select(x => x.CategoryName));
            Assert.True(Enabled(categories, "btnSaveCategories"));

            Select(Get<GridView>(categories, "gridView1"), 1, 2);
            // Rows 1 and 2, AppointmentStartTime and AppointmentEndTime after the move, are
            // deleted, so Duration follows SessionInformation.
            Click(categories, "deleteToolStripMenuItem_Click");
            Assert.Equal(new[] { "SessionInformation", "Duration" }, categories.Categories.Take(2).Select(x => x.CategoryName));
        }

        /// <summary>Drags the row <paramref name="from"/> (with the rows selected with it) to before or after the row <paramref name="to"/>.</summary>
        private static void Drag(ManageCategory categories, int from, int to, bool before)
        {
            var grid = Get<GridControl>(categories, "gridControl1");
            Rectangle start = grid.GetRowDisplayRectangle(from, false), end = grid.GetRowDisplayRectangle(to, false);
            // Three pixels inside the target row's top or bottom edge decides whether the drop
            // lands before or after it.
            int y = before ? end.Top + 3 : end.Bottom - 3;
            Cursor.Position = grid.PointToScreen(new Point(20, y));
            // Mouse down lands five pixels inside the dragged row at x 20, then move and up at the
            // drop point; the cursor is also placed there on screen.
            foreach (var (step, at) in new[] { ("OnMouseDown", start.Top + 5), ("OnMouseMove", y), ("OnMouseUp", y) })
            {
                Call(grid, step, new MouseEventArgs(MouseButtons.Left, 1, 20, at, 0));
            }
        }

        /// <summary>
        /// In the default order SessionInformation, DateOfService, AppointmentStartTime,
        /// AppointmentEndTime, Duration, CPT code, the first row drags rows 3 and 4 after row 1,
        /// and the second drags rows 1 and 2 before row 5; both pairs keep their own order.
        /// </summary>
        [Theory]
        [InlineData(3, 1, false, "SessionInformation,DateOfService,AppointmentEndTime,Duration,AppointmentStartTime,CPTCode(Psychological)")]
        [InlineData(1, 5, true, "SessionInformation,AppointmentEndTime,Duration,DateOfService,AppointmentStartTime,CPTCode(Psychological)")]
        public void DraggingTwoSelectedRowsKeepsTheirOrder(int first, int target, bool before, string order)
        {
            var categories = OpenManageCategory();
            categories.Location = Point.Empty;
            Application.DoEvents();
            Select(Get<GridView>(categories, "gridView1"), first, first + 1);
            Drag(categories, first, target, before);

            Assert.Equal(order, string.Join(",", categories.Categories.Take(6).Select(x => x.CategoryName)));
        }

        [Fact]
        public void RenameWarningAnsweredNoKeepsTheVariableAndAsksAgain()
        {
            var categories = OpenManageCategory();
            var grid = Get<GridControl>(categories, "gridControl1");
            var name = Get<GridView>(categories, "gridView1").Columns["CategoryName"];
            // Only the rename warning is answered No; every other dialog gets the default answer.
            Dialogs.Answer = (form, text) => text.Contains("change the category variable?") ? DialogResult.No : Dialogs.DefaultAnswer(form);
            for (int time = 1; time <= 2; time++)
            {
                grid.CurrentCell = grid[grid.Columns.Cast<DataGridViewColumn>().First(c => c.Tag == name).Index, 1];
                grid.BeginEdit(true);
                grid.EditingControl.Text = "VisitDate";
                grid.EndEdit();

                // Each edit asks again, so the count matches the pass number, and the variable
                // name stays DateOfService.
                Assert.Equal(time, Dialogs.Seen.Count(x => x.Contains("change the category variable?")));
                Assert.Equal("DateOfService", categories.Categories[1].CategoryName);
            }
        }

        [Theory]
        [InlineData(false, false)]
        [InlineData(true, true)]
        public void EnableCategoryEditingAsksForTheAdministratorPassword(bool rightPassword, bool enabled)
        {
            var categories = OpenManageCategory();
            OnDialog<EnterPasswordView>(password =>
            {
                // The first attempt is always wrong; the second is right only in the enabling
                // case, so "Wrong Password..." is seen in both rows.
                foreach (var typed in new[] { "wrong", rightPassword ? "ADMIN_PASSWORD_PLACEHOLDER" : "wrong again" })
                {
                    Get<TextEdit>(password, "textEditPassword").Text = typed;
                    Click(password, "btnOK_Click");
                }
                return password.DialogResult == DialogResult.OK ? DialogResult.OK : DialogResult.Cancel;
            });

            Get<SimpleButton>(categories, "btnEnableEditing").PerformClick();

            Assert.True(Dialogs.Any("Wrong Password..."));
            // After a right password the Enable Editing button is disabled, since editing is
            // already on.
            Assert.Equal(!enabled, Enabled(categories, "btnEnableEditing"));
        }

        [Fact]
        public void ManageProblemsListsTheDiagnosesWithTheirNumbersAndCodes()
        {
            var home = LogIn();
            List<string> rows = null;
            OnDialog<ManageProblems>(problems =>
            {
                rows = Get<GridControl>(problems, "gridControlProblems").Rows.Cast<DataGridViewRow>()
                    .Select(row => string.Join("|", row.Cells.Cast<DataGridViewCell>().Select(cell => cell.Value))).ToList();
                return DialogResult.Cancel;
            });

            ItemClick(home, "barButtonItemManageProblems_ItemClick");

            Assert.Equal(8, rows.Count);
            Assert.Equal("1|Generalized anxiety disorder|F41.1", rows[0]);
            Assert.Equal("4|Major depressive disorder, single episode, moderate|F32.1", rows[3]);
        }

        [Theory]
        [InlineData("btnRemove_Click", DialogResult.OK, "Visit")]
        [InlineData("btnClearAll_Click", DialogResult.OK, "")]
        [InlineData("btnRemove_Click", DialogResult.Cancel, "Plan,Visit")]
        [InlineData("btnClearAll_Click", DialogResult.Cancel, "Plan,Visit")]
        public void SeeAllRemindersRemovesOrClearsAndCancelRestores(string button, DialogResult close, string left)
        {
            var home = LogIn();
            // Two reminders, Plan targeting note 1 and Visit note 2.
            HomeView.ReminderConfiguration = new[] { "Plan", "Visit" }.Select((name, i) => new Reminder { CategoryName = name, TargetNoteIndex = i + 1 }).ToList();
            int? rows = null;
            OnDialog<ShowAllRemindersView>(reminders =>
            {
                Select(Get<GridView>(reminders, "gridViewReminders"), 0);
                Click(reminders, button);
                rows = Get<GridControl>(reminders, "gridControlReminders").Rows.Count;
                return close;
            });

            ItemClick(home, "bBtnItemSeeAllReminders_ItemClick");

            // Remove on the first selected row leaves one row and Clear All leaves none; OK keeps
            // that change and Cancel restores both reminders.
            Assert.Equal(button == "btnRemove_Click" ? 1 : 0, rows);
            Assert.Equal(left, string.Join(",", HomeView.ReminderConfiguration.Select(x => x.CategoryName)));
        }

        [Theory]
        [InlineData("btnOK_Click", "Date of Service,Duration (Minutes)")]
        [InlineData("btnCancel_Click", "Session Note")]
        public void CustomQualityTakesTheTickedCategoriesOnlyOnOK(string button, string selected)
        {
            LogIn();
            // Session Note is the only category preselected, which the list must show as its
            // single ticked item.
            HomeView.CustomSelectedCategories = HomeView.vm.Categories.Where(x => x.CategoryName == "SessionNote").ToList();
            var custom = Shown(new CustomChartNoteCategory(HomeView.vm.Categories.ToList(), HomeView.CustomSelectedCategories));
            var list = Get<CheckedListBox>(custom, "checkedListBoxCategories");
            Assert.Equal(new[] { "Session Note" }, list.CheckedItems.Cast<string>());
            list.SetItemChecked(list.Items.IndexOf("Session Note"), false);
            list.SetItemChecked(list.Items.IndexOf("Duration (Minutes)"), true);
            list.SetItemChecked(list.Items.IndexOf("Date of Service"), true);

            Click(custom, button);

            // OK stores the ticked captions in category order, Date of Service before Duration
            // though Duration was ticked first; Cancel keeps the earlier selection.
            Assert.Equal(selected, string.Join(",", HomeView.CustomSelectedCategories.Select(x => x.CategoryCaption)));
        }

        [Theory]
        [InlineData("new-pass", "new-pass", null)]
        public void ChangePasswordSavesANewPasswordToTheProviderFile(string password, string confirmation, string error)
        {
            var home = LogIn();
            OnDialog<ChangePasswordView>(change =>
            {
                Get<TextEdit>(change, "textEditNewPassword").Text = password;
                Get<TextEdit>(change, "textEditConfirmPassword").Text = confirmation;
                Click(change, "btnOK_Click");
                return change.DialogResult == DialogResult.OK ? DialogResult.OK : DialogResult.Cancel;
            });

            ItemClick(home, "barButtonItemChangePassword_ItemClick");

            // The stored password is read back through DAL and decrypted: the new one when no
            // error is expected, otherwise DefaultPassword unchanged with the error shown.
            var saved = new ChartNotesManager.DataLayer.DAL().GetProviderInfo().Password;
            Assert.Equal(error == null ? password : DefaultPassword, ChartnotesManager.Helper.EncryptDecryptHelper.Decrypt(saved));
            Assert.True(error == null || Dialogs.Any(error));
        }

        [Theory]
        [InlineData("barButtonItemResetHelpTexts_ItemClick", "StopShowingHelpOpenConfirmationPopUp", "All help messages and confirmations will be shown again.")]
        [InlineData("barButtonItemEnableLatestCategoryCheck_ItemClick", "StopShowingReplaceCategoriesConfirmationPopUP", "reminder when a new category has been downloaded")]
        [InlineData("barButtonItemAbout_ItemClick", null, "Author: Northwind Clinical Software\nVersion: 1.0.0.0")]
        public void SettingsTurnTheirPromptsBackOnOrShowAboutAndSaySo(string handler, string flag, string message)
        {
            var home = LogIn();
            var choice = flag == null ? null : typeof(UserChoices).GetProperty(flag);
            // Each flag is set first so the handler has something to turn back off; About has no
            // flag.
            choice?.SetValue(UserChoices.Instance, true);

            ItemClick(home, handler);

            // With no flag the null result becomes false, so only the message is checked.
            Assert.False((bool?)choice?.GetValue(UserChoices.Instance) ?? false);
            Assert.True(Dialogs.Any(message));
        }

        [Fact]
        public void ShowPIIUnmasksThePatientFieldsAndHidesThemAgain()
        {
            var home = LogIn();
            var showPII = Get<BarCheckItem>(home, "barCheckItemShowPII");
            var firstName = Get<TextEdit>(home, "textEditFirstName");

            showPII.Checked = true;
            Assert.True(HomeView.IsPIIDisplayed);
            // Showing PII clears PasswordChar to '\0' so the name is shown; hiding sets it back to
            // '*'.
            Assert.Equal('\0', firstName.Properties.PasswordChar);

            showPII.Checked = false;
            Assert.False(HomeView.IsPIIDisplayed);
            Assert.Equal('*', firstName.Properties.PasswordChar);
        }

        /// <summary>
        /// Yes opens the link (no browser here: the error is shown); Abort (Cancel) does nothing.
        /// No ends the process, so it is left to a run by hand.
        /// </summary>
        [Theory]
        [InlineData("barHelp_ItemClick", DialogResult.Yes)]
        [InlineData("barButtonItemUpdates_ItemClick", DialogResult.Yes)]
        [InlineData("barButtonItemAuditConsultationResources_ItemClick", DialogResult.Yes)]
        [InlineData("barButtonItemAuditConsultationResources_ItemClick", DialogResult.Abort)]
        public void HelpLinksAskFirstAndShowTheErrorWhenNoBrowserOpens(string handler, DialogResult answer)
        {
            var home = LogIn();
            Dialogs.Seen.Clear();
            // Only CustomMessageBox dialogs get the row's answer; the error shown after a failed
            // link opening gets the default answer.
            Dialogs.Answer = (form, text) => form is ChartNotesManager.Views.CustomMessageBox ? answer : Dialogs.DefaultAnswer(form);

            ItemClick(home, handler);

            // The first dialog is always the link prompt; Yes adds the error message as a second
            // entry, Abort leaves one, and the home window stays visible in both.
            Assert.Contains("OK: open it and keep GRID open.", Dialogs.Seen[0]);
            Assert.Equal(answer == DialogResult.Yes ? 2 : 1, Dialogs.Seen.Count);
            Assert.True(home.Visible);
        }
    }
}

/*
 * Runs the main chart-notes editing window, where each chart note is an ExpandoObject keyed by
 * category name and held in the shared static view model `vm`. The constructor hooks this form's
 * handlers into `RowCreator`'s static callbacks, fills the drop-downs, creates the data layer,
 * recomputes patient progress and draws the grid rows. The button handlers change
 * `vm.ChartNotesCollection` directly, using each note's "IsSelected" entry as its check-box state.
 * After a change they call the static `RefreshGrid` delegate, which is null-tolerant, so the grid
 * redraws. Copy and paste is a two-step flow: `btnCopySelectedRecords_Click` stores the checked
 * notes in `vm.CopiedRecords`, and `InsertChartNotes` later inserts clones of them after each
 * checked anchor note.
 */
using ChartNotesManager;
using ChartNotesManager.DataLayer;
using ChartNotesManager.Enums;
using ChartNotesManager.Helper;
using ChartNotesManager.Model;
using ChartNotesManager.ViewModels;
using ChartNotesManager.Views;
using ChartnotesManager.CustomControls;
using ChartnotesManager.Enums;
using ChartnotesManager.Helper;
using ChartnotesManager.Model;
using ChartnotesManager.Properties;
using ChartnotesManager.ViewModels;
using ChartnotesManager.Views;
using DevExpress.Utils.Layout;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraBars.ToolbarForm;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using DevExpress.XtraVerticalGrid;
using DevExpress.XtraVerticalGrid.Events;
using DevExpress.XtraVerticalGrid.Rows;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Dynamic;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;

namespace ChartnotesManager
{
    public partial class HomeView : ToolbarForm
    {
        /// <summary>
        /// Data-layer access, assigned partway through the constructor; `FillCategoryVersions`
        /// reads it, so it must be set before that call.
        /// </summary>
        private IDAL iDAL;
        string[] FixedRows = new string[] { "IsSelected", "chartnotequality", "dateofservice" };
        /// <summary>
        /// Static, so it is shared with any other code that refers to `HomeView.vm`, and every
        /// handler here reads and writes the same notes collection through it.
        /// </summary>
        public static ChartNotesViewModel vm;
        string MeasurementKeyword = "Measurement";
        string GoalKeyword = "Goal";
        /// <summary>
        /// Static hooks that other code can call into this form; the constructor points
        /// `PopulatePatientInfo` at `PopulatePatientDetails`, and the other hooks are called here
        /// only through `?.Invoke()`, so they may be null.
        /// </summary>
        public static Action PopulatePatientInfo;
        public static Action RefreshGrid;
        /// <summary>
        /// The static fields below are shared across instances rather than per form, so a second
        /// `HomeView` would overwrite them.
        /// </summary>
        private static List<Category> SelectedQualityMeasureCategories;
        public static string LoadedChartNote;
        public static PatientProgressCalculator PatientProgressCalculator;
        public static List<PatientInfo> TotalPatients;
        public CustomMessageBox TotalPatientExceededMessage;
        public static Action DeleteSelectedNotes;
        bool closingPending;
        public static Action RefreshHeight;
        bool customCall;
        List<Category> CategoriesWithCustomText = new List<Category>();
        public static List<Category> VisibleCategories;
        List<Category> selectedHeaders;
        private IContainer components;
        private VerticalGridControlEx VGridChartNotes;
        private DockManager dockManager1;
        private DockPanel dockPanelConfiguration;
        private ControlContainer dockPanel1_Container;
        private PanelControl panelControl1;
        private TablePanel tablePanel1;
        private TablePanel tablePanel2;
        private LabelControl labelControl8;
        private TablePanel tablePanel4;
        private SimpleButton btnFullQualityReport;
        private SimpleButton btnSelectedQualityReport;
        private LabelControl labelControl7;
        private LabelControl labelControl6;
        private LabelControl labelControl5;
        private LabelControl labelControl4;
        private DateEdit dobEdit;
        private SimpleButton btnPrintReport;
        private TextEdit textEditLastName;
        private TextEdit textEditFirstName;
        private TextEdit textEditPatientID;
        private ToolbarFormControl toolbarFormControl1;
        private ToolbarFormManager toolbarFormManager1;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private TablePanel tablePanel3;
        private StackPanel stackPanel2;
        private LabelControl labelControl10;
        private ComboBoxEdit cmbBoxQualityMeasure;
        private StackPanel stackPanel3;
        private LabelControl labelControl3;
        private SimpleButton simpleButton2;
        private SimpleButton simpleButton1;
        private SimpleButton btnDeleteNotes;
        private SimpleButton btnClearCopiedNotes;
        private SimpleButton btnInsertCopiedNotes;
        private SimpleButton btnCopySelectedRecords;
        private SimpleButton btnClearCheckedNotes;
        private TablePanel tablePanel5;
        private StackPanel stackPanel5;
        private LabelControl labelControl11;
        private ComboBoxEdit comboBoxEditSingleSelect;
        private StackPanel stackPanel4;
        private LabelControl labelControl2;
        private ComboBoxEdit comboBoxEditMultiSelect;
        private SimpleButton btnEditCustom;
        private StackPanel stackPanel1;
        private LabelControl labelControl9;
        private ComboBoxEdit comboBoxEditChartNoteQuality;
        private LabelControl labelControl1;
        private SimpleButton btnCopyFromLast;
        private SpinEdit spinEdit3;
        private DevExpress.Utils.DefaultToolTipController defaultToolTipController1;
        private BarDockControl barDockControl3;
        private BarSubItem barSubItem1;
        private BarButtonItem barButtonItemNew;
        private BarButtonItem barButtonItemLoad;
        private BarButtonItem barButtonItemSaveAs;
        private BarButtonItem barButtonItemExit;
        private BarSubItem barSubItem2;
        private BarButtonItem barButtonItemResetHelpTexts;
        private BarButtonItem barButtonItemChangePassword;
        private BarCheckItem barCheckItemShowPII;
        private BarSubItem barSubItem3;
        private BarButtonItem barButtonItem1;
        private BarDockControl barDockControl1;
        private BarDockControl barDockControl2;
        private BarDockControl barDockControl4;
        private BarButtonItem barButtonItemSave;
        private BarButtonItem barButtonItem6;
        private BarButtonItem barButtonSaveTemplate;
        private BarButtonItem barButtonLoadTemplate;
        private BarToggleSwitchItem barToggleHidePII;
        private DevExpress.Utils.MVVM.MVVMContext chartNotesViewDataContext;
        private BarDockControl barDockControl7;
        private BarManager barManager2;
        private Bar bar2;
        private Bar bar3;
        private BarDockControl barDockControl5;
        private BarDockControl barDockControl6;
        private BarDockControl barDockControl8;
        private BarSubItem barSubItem4;
        private StackPanel stackPanel6;
        private ComboBoxEdit comboBoxEditBackUpInterval;
        private System.Windows.Forms.Timer AutoBackupTimer;
        private LabelControl labelControl12;
        private BarStaticItem barStaticItemCustomTextInfo;
        private BarHeaderItem barHeaderItemCustomText;
        private BarStaticItem barStaticItem1;
        private BarHeaderItem chartNoteName;
        private BarHeaderItem barHeaderChartNotePath;
        private BarStaticItem barStaticItem2;
        private BarStaticItem barStaticItem3;
        private StackPanel stackPanel7;
        private LabelControl labelControl13;
        private ComboBoxEdit comboBoxEditGender;
        private BarButtonItem barButtonItemEnableLatestCategoryCheck;
        private StackPanel stackPanel8;
        private LabelControl labelControl14;
        private CheckedComboBoxEdit cmbBoxHeaders;
        private SimpleButton btnManageCategory;
        private LabelControl labelControl15;
        private BarButtonItem barButtonItemManageProblems;
        private BarButtonItem barButtonItemContactUs;
        private BarListItem barListCategoryVersions;
        private BarSubItem barSubItem5;
        private BarButtonItem barButtonItemUpdates;
        private BarButtonItem bBtnItemSeeAllReminders;
        private BarButtonItem barButtonItemChangeBackUpFolder;
        private BarButtonItem barButtonItem2;
        private BarButtonItem barButtonItemAuditConsultationResources;
        private System.Windows.Forms.ContextMenu CustomContextMenu;
        private string SelectedCellValue;
        private string SelectedCategory;
        private int SelectedRecordIndex;
        private int SelectedCellIndex;
        public static bool endTimeManuallyEdited;
        public static bool durationManuallyEdited;

        /// <summary>
        /// The order of the steps matters: `FillHeadersDropDown` and `UpdatePatientProgress` read
        /// `vm`, so `vm` must already be set by the time they run. `iDAL` must be created before
        /// `FillCategoryVersions`, and `PatientProgressCalculator` must exist before
        /// `UpdatePatientProgress`.
        /// </summary>
        public HomeView()
        {
            InitializeComponent();
            InitializeChartNotesView();
            // `RowCreator`'s static callbacks are bound to this instance's methods, so check-box
            // changes, scroll toggles and cell clears raised by grid rows come back to the most
            // recently built form.
            RowCreator.SelectedRecordsChanged = SelectedRecordsChanged;
            RowCreator.EnableGridScrolling = EnableGridScrolling;
            RowCreator.ClearCell = ClearCellValue;
            PopulatePatientInfo = PopulatePatientDetails;
            FillQualityMeasureDropDown();
            FillGenderDropDown();
            FillHeadersDropDown();
            iDAL = new DAL();

            HidePII();
            StartStopAutoBackUp();

            PatientProgressCalculator = new PatientProgressCalculator();
            UpdatePatientProgress();

            FillCategoryVersions();

            // The limit warning is built once here and kept in a field, so later limit checks can
            // show the same dialog again.
            TotalPatientExceededMessage = new CustomMessageBox(Resources.SeriousWarning, "You have exhausted the total number of patients (8 patients) in free version. New patient's won't be allowed.\nYou may purchase the full version for using the GRID without any restriction.", MessageBoxButtons.OK,
Screens.Default, false, true);
            TotalPatientExceededMessage.StartPosition = FormStartPosition.CenterScreen;
            ShowPatientLimitReached();

            // A quality level is set before the first full row build, so the initial
            // `RefreshRows(false)` draws with `Highest`.
            SelectedChartNoteQuality = ChartNoteQuality.Highest;
            RefreshRows(false);
        }
        #region DropDownValues

        /// <summary>
        /// Clears the list before adding the versions, so calling this again replaces the entries
        /// instead of adding duplicates.
        /// </summary>
        private void FillCategoryVersions()
        {
            var versions = iDAL.GetCategoryVersions();
            barListCategoryVersions.Strings.Clear();
            barListCategoryVersions.Strings.AddRange(versions.ToArray());
        }

        /// <summary>
        /// Recalculates progress over every note in the collection, then rebuilds the rows so the
        /// new values appear.
        /// </summary>
        private void UpdatePatientProgress()
        {
            PatientProgressCalculator.UpdateProgressInChartNotes(vm.ChartNotesCollection);
            RefreshRows(false);
        }

        /// <summary>
        /// The data source is a deferred LINQ query rather than a list, so it is evaluated against
        /// `vm.Categories` each time the control enumerates it, and it yields only categories of
        /// type Header.
        /// </summary>
        private void FillHeadersDropDown()
        {
            IEnumerable<Category> dataSource = vm.Categories.Where(x => x.CategoryType == CategoryType.Header);
            cmbBoxHeaders.Properties.DataSource = dataSource;
        }
        private void FillGenderDropDown()
        {
            foreach (var gender in EnumHelper<Genders>.GetDisplayValues(Genders.Male))
            {
                comboBoxEditGender.Properties.Items.Add(gender);
            }
            // An index of -1 leaves the gender editor blank until the user chooses a value.
            comboBoxEditGender.SelectedIndex = -1;
        }
        /// <summary>
        /// A "--Select--" placeholder goes in at index 0, so every enum display value sits one
        /// position later. For example, the first measure is at index 1, and index 0 means no
        /// measure is chosen.
        /// </summary>
        private void FillQualityMeasureDropDown()
        {
            IList<string> list = EnumHelper<QualityMeasures>.GetDisplayValues(QualityMeasures.Billing_Required);
            cmbBoxQualityMeasure.Properties.Items.Add("--Select--");
            foreach (var item in list)
            {
                cmbBoxQualityMeasure.Properties.Items.Add(item);
            }
            cmbBoxQualityMeasure.SelectedIndex = 0;
        }

        #endregion
        #region Button_Actions

        /// <summary>
        /// The one place that sets the Delete button's enabled state, so every handler agrees on
        /// it.
        /// </summary>
        private void EnableDeleteButton(bool enable)
        {
            btnDeleteNotes.Enabled = enable;
        }

        /// <summary>
        /// `check` is the new state of the focused record's check box. Checking always enables
        /// Delete. Unchecking keeps Delete enabled only if some other note is still checked, which
        /// is why the focused record is left out of the count. For example, if three notes are
        /// checked and the focused one is cleared, two remain and Delete stays enabled; if it was
        /// the only one, the count is 0 and Delete is disabled.
        /// </summary>
        private void SelectedRecordsChanged(bool check)
        {
            // `vm.FocusedRecord` is used as a position in the collection, so it must be a valid
            // index when this callback fires.
            var focussedRecord = vm.ChartNotesCollection.ElementAt(vm.FocusedRecord);
            vm.FocusedRecordSelected = check;
            // `selectedRecords` is a deferred query, so it is evaluated only in the branch that
            // counts it.
            var selectedRecords = vm.GetSelectedChartNotes().Where(x => x != focussedRecord);
            if (check)
            {
                btnDeleteNotes.Enabled = check;
            }
            else
            {
                btnDeleteNotes.Enabled = selectedRecords.Count() > 0;
            }
            RefreshGrid?.Invoke();
        }

        private void btnAddBlankChartNotes_Click(object sender, EventArgs e)
        {
            var numberOfChartNotesToAdd = 0;
            if (numberOfChartNotesToAdd > 0)
            {

                if (!vm.userChoices.StopShowingAddBlankInformation)
                {
                    var confirmation = new CustomMessageBox(Resources.ConfirmationTitle, string.Format(Resources.BlankChartNotesMessage, numberOfChartNotesToAdd), MessageBoxButtons.OKCancel,
                        Screens.AddBlankCharNote, true);
                    if (confirmation.ShowDialog() == DialogResult.OK)
                    {
                        AddBlankChartNotes(numberOfChartNotesToAdd);
                    }
                }
                else
                {
                    AddBlankChartNotes(numberOfChartNotesToAdd);
                }
                RefreshGrid?.Invoke();
                VGridChartNotes.HorzScroll(vm.ChartNotesCollection.Count);
            }
        }

        /// <summary>
        /// Inserts one note directly after the focused note. For example, with focus on index 2 the
        /// new note lands at index 3. Unless the user has turned off the confirmation, Cancel
        /// inserts nothing, but the grid is still refreshed.
        /// </summary>
        private void btnInsertDefaultChartNote_Click(object sender, EventArgs e)
        {
            int positionToInsertAt = vm.FocusedRecord + 1;
            if (!vm.userChoices.StopShowingAddDefaultInformation)
            {
                var confirmation = new CustomMessageBox(Resources.ConfirmationTitle, string.Format(Resources.DefaultChartNoteMessage),
                    MessageBoxButtons.OKCancel, Screens.AddDefaultCharNote, true);
                if (confirmation.ShowDialog() == DialogResult.OK)
                {
                    // With no stored default note, a new default note is created and subscribed to
                    // the shared property-changed handler, so edits to it are tracked like any
                    // other note.
                    if (vm.DefaultChartNote == null)
                    {
                        var chartNote = ExpandoObjectManager.CreateDefaultChartNote();
                        ((INotifyPropertyChanged)chartNote).PropertyChanged += ExpandoObjectManager.ChartNotesViewModel_PropertyChanged;
                        vm.ChartNotesCollection.Insert(positionToInsertAt, chartNote);
                    }
                    else
                    {
                        // A clone of the stored default note is inserted, so the grid never holds
                        // the same object twice.
                        vm.ChartNotesCollection.Insert(positionToInsertAt, ExpandoObjectManager.Clone(vm.DefaultChartNote));
                    }
                }
            }
            else
            {
                // This is the same insertion as the confirmed branch, taken when the user has
                // turned off the confirmation dialog.
                if (vm.DefaultChartNote == null)
                {

                    var chartNote = ExpandoObjectManager.CreateDefaultChartNote();
                    ((INotifyPropertyChanged)chartNote).PropertyChanged += ExpandoObjectManager.ChartNotesViewModel_PropertyChanged;
                    vm.ChartNotesCollection.Insert(positionToInsertAt, chartNote);
                }
                else
                {
                    vm.ChartNotesCollection.Insert(positionToInsertAt, ExpandoObjectManager.Clone(vm.DefaultChartNote));
                }
            }
            RefreshGrid?.Invoke();
        }

        /// <summary>
        /// Pastes clones of `vm.CopiedRecords` after every checked note, which acts as an anchor.
        /// At least one anchor must be checked and something must have been copied; otherwise an
        /// information box is shown and nothing changes.
        /// </summary>
        private void InsertChartNotes()
        {
            var selectedNotes = vm.GetSelectedChartNotes();

            if (selectedNotes == null || selectedNotes.Count == 0)
            {
                CustomMessageBox selectARecordMessage = new CustomMessageBox(Resources.InformationTitle, $"No Note is selected/checked.\nPlease select/check at least one note after which copied notes should be pasted.",
                    MessageBoxButtons.OK, Screens.Default, false);
                selectARecordMessage.ShowDialog();
                return;
            }
            if (vm.CopiedRecords != null && vm.CopiedRecords.Any())
            {
                selectedNotes.ForEach(selectedRecord =>
                {
                    // The position is worked out for each anchor at the moment it is visited, so
                    // notes pasted after an earlier anchor shift the index of later anchors
                    // correctly.
                    int positionToInsertAt = vm.ChartNotesCollection.IndexOf(selectedRecord) + 1;
                    (selectedRecord as IDictionary<string, object>)["IsSelected"] = false;
                    // When the anchor is the last note, its insertion position equals `Count`, so
                    // the clones are appended instead of inserted.
                    if (positionToInsertAt == vm.ChartNotesCollection.Count)
                    {
                        vm.CopiedRecords.ForEach(cn => {
                            var chartNote = ExpandoObjectManager.Clone(cn);
                            // Each clone has its date fields cleared and is marked checked, so the
                            // pasted notes show as selected. That is why Delete is enabled
                            // afterwards.
                            SetDefaultValuesInChartNoteCopies(chartNote);
                            vm.ChartNotesCollection.Add(chartNote);
                        });
                        EnableDeleteButton(true);
                    }
                    else
                    {
                        vm.CopiedRecords.ForEach(cn =>
                        {
                            var chartNote = ExpandoObjectManager.Clone(cn);
                            SetDefaultValuesInChartNoteCopies(chartNote);
                            // Each clone goes after the previous one, so the copies keep their
                            // copied order after the anchor.
                            vm.ChartNotesCollection.Insert(positionToInsertAt + vm.CopiedRecords.IndexOf(cn), chartNote);
                        });
                        EnableDeleteButton(true);
                    }

                    VGridChartNotes.HorzScroll(positionToInsertAt);
                });
            }
            else
            {
                CustomMessageBox selectARecordMessage = new CustomMessageBox(Resources.InformationTitle, "No Record is copied. \n To Copy a record, check the selection box and click Copy button.",
                    MessageBoxButtons.OK, Screens.Default, false);
                selectARecordMessage.ShowDialog();
            }
        }
        /// <summary>
        /// Appends `numberOfChartnotesToAdd` clones of the last note in the collection and does
        /// nothing when the collection is empty. Because an int is compared with a decimal, a count
        /// of 2 gives two copies, and a fractional count of 2.5 gives three (i = 0, 1, 2).
        /// </summary>
        private void CopyChartNotes(decimal numberOfChartnotesToAdd)
        {
            ExpandoObject lastChartNote;
            bool is90791Used = false;
            bool selectedYes = false;
            if (vm.ChartNotesCollection != null && vm.ChartNotesCollection.Any())
            {
                lastChartNote = vm.ChartNotesCollection.Last();

                // Looks only at displayed categories whose lower-cased name contains
                // "cptcode(psychological)"; these same categories are the ones cleared later.
                List<Category> cptCodePropertyList = vm.Categories.Where(x => x.IsDisplayed && x.CategoryName.ToLower().Contains("cptcode(psychological)")).ToList();

                cptCodePropertyList.ForEach(cptCodeProp =>
                {
                    string cptCode = ((IDictionary<string, Object>)lastChartNote)[cptCodeProp.CategoryName]?.ToString();
                    // A match is any value containing the text "90791", so a value that holds
                    // several codes also counts.
                    if (cptCode != null && cptCode.Contains("90791"))
                    {
                        is90791Used = true;
                    }
                });

                // The user is asked once for the whole batch, not once per copy.
                if (is90791Used)
                {
                    var confirmation = new CustomMessageBox("Warning...", "90791 CPT Code is already used in the last note.\nDo you want it to get copied in all new chart note(s)?",
                            MessageBoxButtons.YesNo, Screens.Default, false);
                    if (confirmation.ShowDialog() == DialogResult.Yes)
                    {
                        selectedYes = true;
                    }
                }

                for (int i = 0; i < numberOfChartnotesToAdd; i++)
                {
                    ExpandoObject newChartNote = ExpandoObjectManager.Clone(lastChartNote);
                    // Copies get the same date clearing and checked state as pasted notes.
                    SetDefaultValuesInChartNoteCopies(newChartNote);
                    // When the last note uses 90791 and the user did not answer Yes, the CPT
                    // code columns in the copies are cleared.
                    if (is90791Used && !selectedYes)
                    {
                        cptCodePropertyList.ForEach(code =>
                        {
                            ((IDictionary<string, Object>)newChartNote)[code.CategoryName] = null;
                        });
                    }

                    vm.ChartNotesCollection.Add(newChartNote);
                }
                EnableDeleteButton(true);
            }

        }

        /// <summary>
        /// Each blank note is subscribed to the shared property-changed handler before it is added,
        /// so changes to it are tracked.
        /// </summary>
        private void AddBlankChartNotes(decimal numberOfChartnotesToAdd)
        {
            for (int i = 0; i < numberOfChartnotesToAdd; i++)
            {
                var chartNote = ExpandoObjectManager.CreateDefaultChartNote();
                ((INotifyPropertyChanged)chartNote).PropertyChanged += ExpandoObjectManager.ChartNotesViewModel_PropertyChanged;
                vm.ChartNotesCollection.Add(chartNote);
            }
        }

        /// <summary>
        /// Sets every Date and SignedDate category to null, so a copy never inherits the source
        /// note's dates, and marks the copy checked. Setting a value through the ExpandoObject's
        /// dictionary adds the key if it is missing.
        /// </summary>
        private void SetDefaultValuesInChartNoteCopies(ExpandoObject chartNote)
        {
            foreach (var category in vm.Categories.Where(x => x.CategoryType == CategoryType.Date || x.CategoryType == CategoryType.SignedDate))
            {
                (chartNote as IDictionary<string, object>)[category.CategoryName] = null;
            }
            (chartNote as IDictionary<string, object>)["IsSelected"] = true;
        }

        /// <summary>
        /// With nothing checked, a message is shown (unless the user has turned it off) and
        /// `vm.CopiedRecords` is left as it was. Otherwise the checked notes become the copy
        /// buffer; cloning happens only later, at paste time in `InsertChartNotes`.
        /// </summary>
        private void btnCopySelectedRecords_Click(object sender, EventArgs e)
        {
            var selectedRecords = vm.GetSelectedChartNotes();
            if (selectedRecords == null || selectedRecords.Count == 0)
            {
                if (!vm.userChoices.StopShowingInvalidSelectionForCopyChartNote)
                {
                    var selectARecordMessage = new CustomMessageBox(Resources.InformationTitle, Resources.NoRecordSelectedForCopy,
                        MessageBoxButtons.OK, Screens.InvalidSelectionForCopyChartNote, true);
                    selectARecordMessage.ShowDialog();
                }
            }
            else
            {
                if (!vm.userChoices.StopShowingCopySelectedChartNotesInformation)
                {
                    // This dialog has only an OK button, so the copy always goes ahead after it is
                    // shown.
                    var message = new CustomMessageBox(Resources.ConfirmationTitle, Resources.CopySelectedChartNotesMessage + "\n" + Resources.UserInstructionAfterCopy,
                        MessageBoxButtons.OK, Screens.CopySelectedChartNotes, true);
                    message.ShowDialog();
                    vm.CopiedRecords = selectedRecords;
                }
                else
                {
                    vm.CopiedRecords = selectedRecords;
                }
                // The copied notes are unchecked so the user can next check the anchor notes for
                // pasting without the sources still being selected.
                vm.CopiedRecords.ForEach(rec =>
                {
                    (rec as IDictionary<string, object>)["IsSelected"] = false;
                });
                EnableDeleteButton(false);
                RefreshGrid?.Invoke();
            }
        }

        /// <summary>
        /// The explanation dialog only informs the user; the marking runs whether or not it was
        /// shown.
        /// </summary>
        private void btnMarkDefaultChartNote_Click(object sender, EventArgs e)
        {
            if (vm.userChoices.StopShowingMarkDefaultChartNoteInformation)
            {
                MarkDefaultChartNote();
            }
            else
            {
                var message = new CustomMessageBox(Resources.InformationTitle, Resources.MarkSelectedChartNoteAsDefaultMessage,
                    MessageBoxButtons.OK, Screens.MarkSelectedChartNoteDefault, true);
                message.ShowDialog();
                MarkDefaultChartNote();
            }
        }

        /// <summary>
        /// Exactly one checked note becomes `vm.DefaultChartNote`; with zero or several checked,
        /// the default stays as it was. The warnings for a wrong selection are shown only if the
        /// user has not turned them off.
        /// </summary>
        private void MarkDefaultChartNote()
        {
            var selectedRecords = vm.GetSelectedChartNotes();
            if (!vm.userChoices.StopShowingInvalidSelectionForDefaultChartNote)
            {
                if (selectedRecords == null || selectedRecords.Count == 0)
                {
                    string message = "No note has been checked. \nOne note must be checked/selected to be marked as default note.";
                    CustomMessageBox warning = new CustomMessageBox(Resources.InformationTitle, message, MessageBoxButtons.OK, Screens.InvalidSelectionForDefaultChartNote, true);
                    warning.ShowDialog();
                }
                if (selectedRecords.Count > 1)
                {
                    string message = "More than one note has been checked. \nDefault note can be saved if there is only one note checked/selected";
                    CustomMessageBox warning = new CustomMessageBox(Resources.InformationTitle, message,
                        MessageBoxButtons.OK, Screens.InvalidSelectionForDefaultChartNote, true);
                    warning.ShowDialog();
                }
            }
            // Only in this case is the default replaced and a confirmation showing its service
            // date displayed.
            if (selectedRecords != null && selectedRecords.Count == 1)
            {
                vm.DefaultChartNote = selectedRecords.FirstOrDefault();
                DateTime? date;
                // Reading a missing "DateOfService" key or converting a value that is not a date
                // throws, and either error is caught and treated as no date. The message then
                // reads "[No Date Selected]" instead of a date such as the short-date form of the
                // stored value.
                try
                {
                    date = (vm.DefaultChartNote as IDictionary<string, object>)["DateOfService"] is object dateOfService ? Convert.ToDateTime(dateOfService) : (DateTime?)null;
                }
                catch (Exception)
                {
                    date = null;
                }
                string dateInString = date.HasValue ? date.Value.ToShortDateString() : "[No Date Selected]";
                CustomMessageBox info = new CustomMessageBox(Resources.InformationTitle, string.Format(Resources.DefaultChartNoteSelectedMessage, dateInString),
                    MessageBoxButtons.OK, Screens.Default, false);
                info.ShowDialog();
            }
        }

        /// <summary>
        /// Deletion itself is handled by whatever is assigned to `DeleteSelectedNotes`. Afterwards
        /// patient progress is recalculated over the remaining notes and the rows are rebuilt, so
        /// removed notes no longer count.
        /// </summary>
        private void btnDeleteNotes_Click(object sender, EventArgs e)
        {
            DeleteSelectedNotes?.Invoke();
            // Notes kept by answering No stay checked, so Delete stays enabled for them.
            EnableDeleteButton(vm.GetSelectedChartNotes().Any());
            UpdatePatientProgress();
        }

        /// <summary>
        /// Clears the focused-record flag as well as each note's "IsSelected" entry, so the next
        /// check-box callback starts from an unchecked state. With nothing checked, Delete is
        /// disabled.
        /// </summary>
        private void btnClearCheckedNotes_Click(object sender, EventArgs e)
        {
            vm.FocusedRecordSelected = false;
            vm.GetSelectedChartNotes().ForEach(rec => (rec as IDictionary<string, object>)["IsSelected"] = false);
            EnableDeleteButton(false);
            RefreshGrid?.Invoke();
        }

        #endregion
    }
}

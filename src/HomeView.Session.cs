/*
 * Handles the main form's toolbar and button events for one chart-note session: starting, loading,
 * saving, copying and inserting notes, printing reports, and editing the patient header fields.
 * Session state lives in the view model vm. Its IsDirty flag decides when the New, Load, Exit and
 * close paths ask to save first, and those callers read IsDirty or the bool from LoadSession to
 * learn whether a save or load went through. Saving builds a file name from the patient, the
 * diagnosis codes and the last service date. Closing writes the user's pop-up choices to XML and
 * makes a backup. Reports go through ModifyChartNotesTable, which strips bookkeeping columns,
 * reorders the rest by category and replaces sign flags with the decrypted provider details.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraVerticalGrid.Rows;
using ChartNotesManager.Model;
using System.Data;
using DevExpress.XtraBars.ToolbarForm;
using ChartnotesManager.Views;
using ChartNotesManager.Views;
using System.IO;
using System.Xml.Serialization;
using ChartnotesManager.CustomControls;
using ChartNotesManager.Helper;
using DevExpress.XtraGrid.Columns;
using System.Data.SqlClient;
using DataTable = System.Data.DataTable;
using ChartNotesManager.Enums;
using ChartnotesManager.Enums;
using System.Drawing.Imaging;
using DevExpress.Utils;
using ChartNotesManager.ViewModels;
using ChartnotesManager.Helper;
using DevExpress.XtraGrid.Views.Base;
using ChartNotesManager.Reports;
using ChartnotesManager.Properties;
using System.ComponentModel;
using System.Dynamic;
using DevExpress.XtraBars;
using ChartNotesManager.DataLayer;

namespace ChartnotesManager
{
    public partial class HomeView : ToolbarForm
    {
        #region Click events

        private void barButtonItemResetHelpTexts_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Setting every StopShowing flag back to false brings back the pop-ups these flags
            // control. The flags live on the shared UserChoices instance and reach disk only when
            // the close or Exit path serializes it.
            UserChoices userChoices = UserChoices.Instance;
            userChoices.StopShowingAddBlankInformation = false;
            userChoices.StopShowingAddDefaultInformation = false;
            userChoices.StopShowingConfusedMessage = false;
            userChoices.StopShowingCopyInformation = false;
            userChoices.StopShowingDeleteConfirmation = false;
            userChoices.StopShowingCopyContextMenuInformation = false;
            userChoices.StopShowingInsertInformation = false;
            userChoices.StopShowingAddCategoryInformation = false;
            userChoices.StopShowingAddCategoryOptionsInformation = false;
            userChoices.StopShowingCopySelectedChartNotesInformation = false;
            userChoices.StopShowingMarkDefaultChartNoteInformation = false;
            userChoices.StopShowingInvalidSelectionForDefaultChartNote = false;
            userChoices.StopShowingInvalidSelectionForCopyChartNote = false;
            userChoices.StopShowingCopyToRightConfirmationPopUP = false;
            userChoices.StopShowingCopyTillRowEndConfirmationPopUp = false;
            userChoices.StopShowingClearTillRowEndConfirmationPopUp = false;
            userChoices.StopShowingClearSelectedCellConfirmationPopUP = false;
            userChoices.StopShowingCPTCode90837PrerequisitePopUp = false;
            userChoices.StopShowingReminderCreationInfoPopUp = false;
            userChoices.StopShowingHelpOpenConfirmationPopUp = false;

            CustomMessageBox messageBox = new CustomMessageBox(Resources.InformationTitle, Resources.ResetConfirmation, MessageBoxButtons.OK, Screens.Default);
            messageBox.ShowDialog();
        }

        private void HomeView_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing the window goes through HandleCloseApplication, which can cancel the close
            // through e.
            HandleCloseApplication(e);
        }

        private void HandleCloseApplication(FormClosingEventArgs e)
        {
            // Application.Exit raises FormClosing again for this form, so closingPending, set just
            // before that call, lets the second pass return without prompting or writing the
            // choices a second time.
            if (closingPending)
            {
                return;
            }

            CustomMessageBox confirmationDialog = new CustomMessageBox(Resources.SeriousWarning, "Do you want to save your work?",
                MessageBoxButtons.YesNo, Screens.Default);

            // The && short-circuits, so the dialog is shown only when there are unsaved changes.
            // Yes cancels the close and opens the save flow, and the user has to close again
            // afterwards. No goes on to exit without saving.
            if (vm.IsDirty && confirmationDialog.ShowDialog() == DialogResult.Yes)
            {
                e.Cancel = true;
                SaveChartNotes();
                return;
            }

            UserChoices userChoices = UserChoices.Instance;
            XmlSerializer xmlSerializer = new XmlSerializer(typeof(UserChoices));

            // The user's choices, including any help-text flags reset earlier, are written to a
            // fixed local XML path before the backup and the exit.
            using (StreamWriter writer = new StreamWriter("C:/LocalStorage/UserChoices.xml"))
            {
                xmlSerializer.Serialize(writer, userChoices);
            }
            // The backup is made after the choices file is written and before closingPending is
            // set and Application.Exit is called.
            BackupCreator.CreateApplicationBackUp();
            closingPending = true;
            Application.Exit();
        }

        private void barButtonItemNew_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (vm.IsDirty)
            {
                CustomMessageBox confirmationDialog = new CustomMessageBox(Resources.ConfirmationTitle, "Do you want to Save your changes?",
                    MessageBoxButtons.YesNoCancel, Screens.Default);

                // Only Yes and No start a new session. Cancel (the default case) returns at once,
                // leaving the current notes in place and still unsaved.
                switch (confirmationDialog.ShowDialog())
                {
                    case DialogResult.Abort:
                        break;
                    case DialogResult.Retry:
                        break;
                    case DialogResult.Ignore:
                        break;
                    case DialogResult.Yes:
                        SaveChartNotes();
                        // A cancelled or failed save leaves the notes unsaved, and they stay.
                        if (vm.IsDirty) return;
                        CreateNewSession();
                        break;
                    case DialogResult.No:
                        CreateNewSession();
                        break;
                    default:
                        return;
                }
            }
            else
            {
                CreateNewSession();
            }

            // Refresh repaints the form, and IsDirty is then cleared so the new session starts
            // with no unsaved changes.
            Refresh();
            vm.IsDirty = false;

        }

        private void barButtonItemLoad_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (vm.IsDirty)
            {
                CustomMessageBox confirmationDialog = new CustomMessageBox(Resources.ConfirmationTitle, "Do you want to Save your changes?",
                    MessageBoxButtons.YesNoCancel, Screens.Default);

                // Only Yes and No open the file dialog. Cancel (the default case) returns at once,
                // leaving the current session loaded and still unsaved.
                switch (confirmationDialog.ShowDialog())
                {
                    case DialogResult.Abort:
                        break;
                    case DialogResult.Retry:
                        break;
                    case DialogResult.Ignore:
                        break;
                    case DialogResult.Yes:
                        SaveChartNotes();
                        // A cancelled or failed save, or no file loaded, leaves the notes unsaved.
                        if (vm.IsDirty || !LoadSession()) return;
                        break;
                    case DialogResult.No:
                        if (!LoadSession()) return;
                        break;
                    default:
                        return;
                }
            }
            else
            {
                // When nothing was unsaved, the result of LoadSession is not checked, so a
                // cancelled dialog still reaches the refresh and the IsDirty reset below.
                LoadSession();
            }

            // After a load, the loaded notes count as saved, so IsDirty is cleared.
            Refresh();
            vm.IsDirty = false;
        }

        private void barButtonItemSaveAs_ItemClick(object sender, ItemClickEventArgs e)
        {
            // This is the same save path the prompts use, and a cancelled dialog leaves IsDirty
            // set.
            SaveChartNotes();
        }

        private void btnClearCopiedNotes_Click(object sender, EventArgs e)
        {
            // The focused record's selection state is worked out before CopiedRecords is cleared
            // below. It ends up true only when the record is selected and was not among the copied
            // records. Without a focused record (index -1) this step is skipped.
            if (vm.CopiedRecords != null && vm.FocusedRecord >= 0)
            {
                var currentRecord = vm.ChartNotesCollection.ElementAt(vm.FocusedRecord);
                vm.FocusedRecordSelected = !vm.CopiedRecords.Contains(currentRecord) && vm.GetSelectedChartNotes().Contains(currentRecord);
            }

            vm.CopiedRecords?.Clear();
            // Each record is an ExpandoObject, so its IsCopied member is reset through its
            // dictionary view. The ?. operators skip a null collection.
            vm.ChartNotesCollection?.ToList().ForEach(record => { ((IDictionary<string, object>)record)["IsCopied"] = false; });

            // RefreshGrid is an optional callback; with no subscriber, nothing is redrawn.
            RefreshGrid?.Invoke();
        }
        private void btnManageCategory_Click(object sender, EventArgs e)
        {
            // Trial users only get a notice here; the manager dialog still opens below.
            if (Login.IsFreeVersion)
            {
                CustomMessageBox cm = new CustomMessageBox(Resources.InformationTitle, "Editing of categories and their options is not allowed in Trial version. Editing will be disabled in upcoming screens.", MessageBoxButtons.OK, Screens.Default, false, true);
                cm.ShowDialog();
            }
            MasterDataManager masterDataManager = new MasterDataManager();
            masterDataManager.ShowDialog();
            // Once the modal manager closes, the header drop-down and patient progress are rebuilt
            // so that category changes made there take effect.
            FillHeadersDropDown();
            UpdatePatientProgress();
        }
        private void barButtonItemExit_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Runs the same close sequence as HandleCloseApplication, but there is no event to
            // cancel: Yes saves and returns, leaving the application running. closingPending stops
            // the sequence from running again once the exit has begun.
            if (closingPending)
            {
                return;
            }

            CustomMessageBox confirmationDialog = new CustomMessageBox(Resources.SeriousWarning,
                "Do you want to save your work?", MessageBoxButtons.YesNo, Screens.Default);

            if (vm.IsDirty && confirmationDialog.ShowDialog() == DialogResult.Yes)
            {
                SaveChartNotes();
                return;
            }

            UserChoices userChoices = UserChoices.Instance;
            XmlSerializer xmlSerializer = new XmlSerializer(typeof(UserChoices));

            using (StreamWriter writer = new StreamWriter("C:/LocalStorage/UserChoices.xml"))
            {
                xmlSerializer.Serialize(writer, userChoices);
            }
            BackupCreator.CreateApplicationBackUp();
            closingPending = true;
            Application.Exit();
        }

        private void btnCopyFromLast_Click(object sender, EventArgs e)
        {
            // spinEdit3 holds the number of copies to make, and the same value goes into the
            // confirmation text and to CopyChartNotes.
            var copies = spinEdit3.Value;

            // With this pop-up switched off, the copy runs without asking. When it is shown,
            // Cancel skips the copy, but the progress update and the scroll below still run.
            if (!vm.userChoices.StopShowingCopyInformation)
            {
                CustomMessageBox confirmationDialogToCopyChartNotes = new CustomMessageBox(Resources.ConfirmationTitle,
                    string.Format(Resources.CopyChartNotesConfirmationMessage, copies),
                    MessageBoxButtons.OKCancel, Screens.CreateCopyOfCharNotes, true);

                if (confirmationDialogToCopyChartNotes.ShowDialog() == DialogResult.OK)
                {
                    CopyChartNotes(copies);
                }
            }
            else
            {
                CopyChartNotes(copies);
            }



            UpdatePatientProgress();
            // The note count is handed to HorzScroll after the copy step, whether or not a copy
            // was made.
            VGridChartNotes.HorzScroll(vm.ChartNotesCollection.Count);

        }

        private void btnInsertCopiedNotes_Click(object sender, EventArgs e)
        {
            // Follows the same pattern as copying: the confirmation is skipped once
            // StopShowingInsertInformation is set. The progress recalculation and grid refresh
            // below run even when the insert is cancelled.
            if (!vm.userChoices.StopShowingInsertInformation)
            {
                CustomMessageBox customMessageBox = new CustomMessageBox(Resources.ConfirmationTitle, string.Format(Resources.InsertChartNotesConfirmationMessage), MessageBoxButtons.OKCancel, Screens.InsertCharNote, true);
                if (customMessageBox.ShowDialog() == DialogResult.OK)
                {
                    InsertChartNotes();
                }
            }
            else
            {
                InsertChartNotes();
            }

            // PatientProgressCalculator and RefreshGrid are both null-checked, so either may be
            // absent.
            PatientProgressCalculator?.UpdateProgressInChartNotes(vm.ChartNotesCollection);
            RefreshGrid?.Invoke();
        }
        private void btnPrintReport_Click(object sender, EventArgs e)
        {
            CreateReport(vm.PatientInfo);
        }

        private void textEditPatientID_EditValueChanged(object sender, EventArgs e)
        {
            // The patient ID is copied straight into the view model, and unlike the name editors,
            // no grid refresh follows.
            vm.PatientInfo.PatientID = textEditPatientID.Text;
        }

        private void textEditFirstName_EditValueChanged(object sender, EventArgs e)
        {
            // The first and last name editors also refresh VGridChartNotes, so the grid redraws
            // after each edit.
            vm.PatientInfo.FirstName = textEditFirstName.Text;
            VGridChartNotes.Refresh();
        }

        private void textEditLastName_EditValueChanged(object sender, EventArgs e)
        {
            vm.PatientInfo.LastName = textEditLastName.Text;
            VGridChartNotes.Refresh();
        }


        private void dobEdit_EditValueChanged(object sender, EventArgs e)
        {
            // The round trip through the short date string drops the time of day, so a value
            // picked at 14:30 is stored at midnight. Both conversions use the current culture.
            // An empty editor stores no date.
            vm.PatientInfo.DOB = dobEdit.EditValue == null ? (DateTime?)null : Convert.ToDateTime(dobEdit.DateTime.ToShortDateString());
        }
        #endregion


        #region Methods

        private void UpdatePatientList(PatientInfo patientInfo)
        {
            // A patient counts as already known only when all five fields match. Changing just the
            // date of birth, for example, adds a second entry instead of updating the first.
            var allPatients = iDAL.GetAllPatients();
            if (!allPatients.Any(x => x.PatientID == patientInfo.PatientID && x.FirstName == patientInfo.FirstName && x.LastName == patientInfo.LastName
                && x.Gender == patientInfo.Gender && x.DOB == patientInfo.DOB))
            {
                allPatients.Add(patientInfo);
            }

            // TotalPatients receives the list whether or not anything was added, and
            // SaveAllPatientsInfo is called every time.
            TotalPatients = allPatients;
            iDAL.SaveAllPatientsInfo();
        }

        private void DisablePatientFields()
        {
            textEditPatientID.Enabled = false;
            textEditFirstName.Enabled = false;
            textEditLastName.Enabled = false;
            comboBoxEditGender.Enabled = false;
            dobEdit.Enabled = false;
        }

        private void ShowPatientLimitReached()
        {
            // The limit check calls GetAllPatients again. In the free version, a count of 8 or
            // more shows the message and locks all five patient editors; with 7 stored patients,
            // nothing happens.
            if (Login.IsFreeVersion && iDAL.GetAllPatients().Count >= 8)
            {
                TotalPatientExceededMessage.ShowDialog();
                DisablePatientFields();
            }
        }

        private void SaveChartNotes(bool isTemplate = false)
        {
            // isTemplateSession is set before the try, so it keeps the new value even when the
            // save fails or is cancelled.
            isTemplateSession = isTemplate;
            try
            {
                PatientInfo patientInfo = vm.PatientInfo;
                UpdatePatientList(patientInfo);
                // A missing DOB becomes DateTime.MinValue, which the name format below renders as
                // "01011" because the year is not padded: month 01, day 01, year 1.
                var dob = patientInfo.DOB == null ? DateTime.MinValue : patientInfo.DOB.Value;

                var listOfChartNotes = vm.ChartNotesCollection.ToList();
                // Last throws on an empty collection, and that exception reaches the catch below
                // as an error message. Only the last note's DateOfService goes into the name.
                var lastDateOfService = ((IDictionary<string, object>)listOfChartNotes.Last())["DateOfService"];
                var lastServiceDate = lastDateOfService == null ? DateTime.MinValue : Convert.ToDateTime(lastDateOfService);
                // The date is written as month, day, then year, with month and day padded to two
                // digits: month 3 and day 5 give "0305", followed by the year.
                var lastServiceDateText = lastDateOfService == null ? string.Empty : string.Format("{0}{1}{2}", lastServiceDate.Month.ToString().PadLeft(2, '0'), lastServiceDate.Day.ToString().PadLeft(2, '0'), lastServiceDate.Year);

                // Each primary diagnosis contributes the text inside its first pair of
                // parentheses, so "Anxiety (F41.1)" gives "F41.1". Distinct drops repeats, so
                // F41.1, F41.1 and F32.9 join to "F41.1-F32.9". A null diagnosis stays null and
                // joins as an empty part. A value with no parentheses makes the [1] index throw
                // into the catch.
                var diagnosis = string.Join("-", listOfChartNotes.Select(x => { return ((IDictionary<string, object>)x)["Diagnosis(primary)"]?.ToString().Split('(', ')')[1]; }).ToList().Distinct());
                // A template is named "Template" plus today's date in the same month-day-year
                // form. A chart note is named First-Last-DOB-diagnoses-lastServiceDate, and the
                // last part is empty when no service date is set.
                var fileName = isTemplate ? $"{"Template"}{string.Format("{0}{1}{2}", DateTime.Now.Month.ToString().PadLeft(2, '0'), DateTime.Now.Day.ToString().PadLeft(2, '0'), DateTime.Now.Year)}" : 
                    $"{patientInfo.FirstName}-{patientInfo.LastName}-{string.Format("{0}{1}{2}", dob.Month.ToString().PadLeft(2, '0'), dob.Day.ToString().PadLeft(2, '0'), dob.Year)}-{diagnosis}-{lastServiceDateText}";

                // Only the name without folder or extension is compared, so the folder of the last
                // session file plays no part in the prompt.
                var lastSessionChartNoteName = Path.GetFileNameWithoutExtension(ProviderInfo.Instance.LastSessionChartNoteName);
                string oldFileToDelete = null;

                // The replace prompt appears only for a chart note whose built name differs from
                // the last session file, and when the header is not the new-note caption. The
                // new-note text set in CreateNewSession has to keep producing that caption.
                if (!isTemplate && (fileName != lastSessionChartNoteName) && barHeaderChartNotePath.Caption != "Chart Note: New Note")
                {
                    // The three buttons are labelled Replace, Keep Both and Cancel. The code reads
                    // Yes as Replace and Abort as Cancel; any other result carries on and keeps
                    // the old file.
                    var result = new CustomMessageBox(false, "Replace old file?",
                        Resources.DeleteExistingNotesFileConfirmationMessage, 
                        MessageBoxButtons.YesNoCancel, "Replace", "Keep Both", "Cancel", Screens.HelpPopUp, false, true, "Help").ShowDialog();

                    // Replace deletes the old file only once the new one is written.
                    if (result == DialogResult.Yes)
                        oldFileToDelete = ProviderInfo.Instance.LastSessionChartNoteName;
                    else if (result == DialogResult.Abort) return;
                }


                SaveFileDialog saveFileDialog = new SaveFileDialog
                {
                    Title = isTemplate ? "Save Template As..." : "Save Chart Notes As...",
                    // The extension is part of the proposed name: a diagnosis code such as F41.1
                    // puts a dot in the name, which the dialog would otherwise take for one.
                    FileName = fileName + ".xml",
                    DefaultExt = ".xml",
                    Filter = "XML Files|*.xml",
                    InitialDirectory = isTemplate ? "C:/LocalStorage/Templates" : "C:/LocalStorage/ChartNotes",
                    AddExtension = true
                };
                // A cancelled dialog saves nothing and leaves IsDirty set, which is what the New
                // and Load handlers test after calling this method.
                if (saveFileDialog.ShowDialog(this) == DialogResult.OK)
                {
                    string fullPath = saveFileDialog.FileName;
                    // SaveSession runs before the header and IsDirty change, so if it throws, both
                    // stay as they were and the catch shows the error.
                    iDAL.SaveSession(fullPath, isTemplate);
                    UpdateFileNameInHeader(fullPath);
                    vm.IsDirty = false;
                    // Saved over the old file itself, there is nothing left to delete.
                    if (oldFileToDelete != null && Path.GetFullPath(oldFileToDelete) != Path.GetFullPath(fullPath))
                    {
                        var deletedMessageBox = new CustomMessageBox("Old File Deleted...",
                            $"Deleted old file located at below location:\n{oldFileToDelete}",
                            MessageBoxButtons.OK, Screens.Default);

                        // The deletion notice is built before File.Delete but shown after it. If
                        // the delete fails, control goes to the catch without showing the notice,
                        // although the new file is already written and IsDirty already cleared.
                        File.Delete(oldFileToDelete);
                        deletedMessageBox.ShowDialog();
                    }
                }
                
            }
            catch (Exception e)
            {
                // Every failure in the method, including one raised inside the dialogs, ends here
                // as a message box, and nothing is rethrown.
                CustomMessageBox confirmationDialog = new CustomMessageBox("Error...", $"{e.Message}", MessageBoxButtons.OK, Screens.Default, true);
                confirmationDialog.ShowDialog();

            }
        }


        private void CreateNewSession()
        {
            vm.Categories = null;
            vm.Categories = iDAL.GetAllCategories();
            ReminderConfiguration.Clear();
            // Each new session starts with the Highest chart note quality and with the reminder
            // configuration cleared.
            comboBoxEditChartNoteQuality.SelectedIndex = (int)ChartNoteQuality.Highest;
            vm.ChartNotesCollection.Clear();
            // The collection is cleared and given exactly one default note. ExpandoObjectManager's
            // property-changed handler is attached before the note is added.
            var expando = ExpandoObjectManager.CreateDefaultChartNote();
            ((INotifyPropertyChanged)expando).PropertyChanged += ExpandoObjectManager.ChartNotesViewModel_PropertyChanged;
            vm.ChartNotesCollection.Add(expando);
            // The rows are rebuilt for the default categories, as after any other change of
            // vm.Categories; otherwise those of a version loaded earlier stay on screen.
            RefreshRows();
            UpdateFileNameInHeader("New Note");
            // The trial patient limit is checked again every time a session is created.
            ShowPatientLimitReached();
        }


        /// <summary>
        /// True when a file was chosen and loaded; false when the dialog was cancelled or the
        /// load failed.
        /// </summary>
        private bool LoadSession(bool isTemplate = false)
        {
            // Like SaveChartNotes, this records the template flag before the dialog opens, even
            // when nothing ends up loaded.
            isTemplateSession = isTemplate;
            var listOfexpandoObjPropForDataSource = new Dictionary<string, string>();
            listOfexpandoObjPropForDataSource.Add("IsSelected", "IsSelected");
            vm.Categories.Where(x => !string.IsNullOrEmpty(x.CategoryName + x.CategoryCaption)).ToList().ForEach(cat =>
            {
                listOfexpandoObjPropForDataSource.Add(cat.CategoryName, cat.CategoryName);
            });
            try
            {
                OpenFileDialog openFileDialog = new OpenFileDialog
                {
                    Title = isTemplate ? "Load Template..." : "Load Chart Note...",
                    DefaultExt = ".xml",
                    Filter = "XML Files|*.xml",
                    InitialDirectory = isTemplate ? "C:/LocalStorage/Templates" : "C:/LocalStorage/ChartNotes",
                    AddExtension = true,
                    CheckFileExists = true
                };
                // CheckFileExists makes the dialog refuse names of missing files. Reading and
                // parsing the chosen file is left to iDAL.LoadSession.
                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    string fullPath = openFileDialog.FileName;
                    iDAL.LoadSession(fullPath);
                    return true;
                }
            }
            catch (Exception ex)
            {
                // Exception text that mentions ExpandoObject is reworded to say Chartnote before
                // it is shown, and false is returned below.
                var errorMessage = ex.Message.Replace("ExpandoObject", "Chartnote");
                CustomMessageBox confirmationDialog = new CustomMessageBox("Error...", $"{errorMessage}", MessageBoxButtons.OK, Screens.Default, true);
                confirmationDialog.ShowDialog();
            }
            return false;
        }


        private DataTable UpdateColumnOrder(DataTable chartNotesDataTable)
        {
            // tempTable only holds column names in the order the categories imply; no rows go into
            // it.
            DataTable tempTable = new DataTable();
            foreach (var category in vm.Categories)
            {
                // A SignedDate category yields two names: its caption, and the caption with "Date"
                // removed and trailing spaces trimmed, so "Final Sign Date" gives "Final Sign". A
                // category whose name contains "final" also adds the provider fields right after
                // those two.
                if (category.CategoryType == CategoryType.SignedDate)
                {
                    var categoryCaptionCol = new DataColumn(category.CategoryCaption);
                    var categoryCaptionColWithSignDate = new DataColumn(category.CategoryCaption.Replace("Date", string.Empty).TrimEnd(' '));

                    tempTable.Columns.Add(categoryCaptionCol);
                    tempTable.Columns.Add(categoryCaptionColWithSignDate);

                    if (category.CategoryType == CategoryType.SignedDate && category.CategoryName.ToLower().Contains("final"))
                    {
                        vm.providerFields.ForEach(field => { tempTable.Columns.Add(field); });
                    }
                }
                else if (category.CategoryType == CategoryType.TextWithDateAndSign)
                {
                    // A TextWithDateAndSign category yields its caption plus two names built from
                    // its first word: "Therapist Notes" gives "Therapist Sign Date" and "Therapist
                    // Sign".
                    var categoryCaptionCol = new DataColumn(category.CategoryCaption);
                    var categoryDateCaptionCol = new DataColumn($"{category.CategoryCaption.Split(' ').First()} Sign Date");
                    var categorySignCaptionCol = new DataColumn($"{category.CategoryCaption.Split(' ').First()} Sign");

                    tempTable.Columns.Add(categoryCaptionCol);
                    tempTable.Columns.Add(categoryDateCaptionCol);
                    tempTable.Columns.Add(categorySignCaptionCol);
                }
                else
                {
                    var categoryCaptionCol = new DataColumn(category.CategoryCaption);
                    tempTable.Columns.Add(categoryCaptionCol);
                }
            }
            int measuremntGoalCaptionIndex = 0;
            // Each matching column of the report table is moved to its position in tempTable.
            // Names the report table lacks are skipped but still take up a position.
            foreach (DataColumn column in tempTable.Columns)
            {
                int newPosition = tempTable.Columns.IndexOf(column.ColumnName);
                var col = chartNotesDataTable.Columns[column.ColumnName];
                if (col != null)
                {
                    col.SetOrdinal(newPosition);
                }

                // If several columns mention both measurement and goal, the last one's position is
                // kept.
                if (col != null && col.ColumnName.ToLower().Contains("measurement") && col.ColumnName.ToLower().Contains("goal"))
                {
                    measuremntGoalCaptionIndex = newPosition;
                }
            }

            var patientProgressCaptionCol = chartNotesDataTable.Columns["Patient Progress"];

            // Patient Progress is moved to the goal column's recorded position, placing it beside
            // that column. A recorded index of 0 is treated the same as having no goal column.
            if (measuremntGoalCaptionIndex > 0)
            {
                patientProgressCaptionCol?.SetOrdinal(measuremntGoalCaptionIndex);

            }

            // The same table instance is returned after being reordered in place.
            return chartNotesDataTable;
        }


        private void ModifyChartNotesTable(DataTable chartNotesDataTable)
        {
            // UpdateColumnValues runs before the bookkeeping columns are removed. The four
            // unconditional Remove calls need those columns to exist; only ValidationMessage is
            // checked first.
            UpdateColumnValues(chartNotesDataTable);
            chartNotesDataTable.Columns.Remove("RowNumber");
            chartNotesDataTable.Columns.Remove("IsCopied");
            chartNotesDataTable.Columns.Remove("IsSelected");
            chartNotesDataTable.Columns.Remove("ChartNoteQuality");
            if (chartNotesDataTable.Columns.Contains("ValidationMessage"))
            {
                chartNotesDataTable.Columns.Remove("ValidationMessage");
            }
            // UpdateColumnOrder returns the same table, so the reordering also reaches the
            // caller's table.
            chartNotesDataTable = UpdateColumnOrder(chartNotesDataTable);

            foreach (DataRow row in chartNotesDataTable.Rows)
            {
                var signDateCategories = vm.Categories.Where(x => x.CategoryType == CategoryType.SignedDate);

                foreach (var paraGraphCat in vm.Categories.Where(x => x.CategoryType == CategoryType.Paragraph))
                {
                    // Paragraph text is passed through ReplaceParaGraphText, and its line breaks
                    // are turned into spaces, so each paragraph becomes a single line of text.
                    row[paraGraphCat.CategoryCaption] = ExpandoObjectManager.ReplaceParaGraphText(row[paraGraphCat.CategoryCaption].ToString()).Replace("\n", " ");
                }

                foreach (var columnCategory in signDateCategories)
                {
                    // The sign column of a SignedDate category is found with the same
                    // caption-to-name rule UpdateColumnOrder uses. Its cell is compared
                    // case-insensitively with "true", so a stored bool True matches.
                    var columnToUpdate = columnCategory.CategoryCaption.Replace("Date", string.Empty).TrimEnd(' ');
                    if (columnCategory.CategoryName.ToLower().Contains("final"))
                    {
                        // The four provider columns are filled from the sign cell before that cell
                        // itself is overwritten below. In the other order, the cell would already
                        // hold a name instead of "true", and all four would be null.
                        row["First Name"] = row[columnToUpdate].ToString().ToLower() == "true" ? EncryptDecryptHelper.Decrypt(ProviderInfo.Instance.FirstName) : null;
                        row["Last Name"] = row[columnToUpdate].ToString().ToLower() == "true" ? EncryptDecryptHelper.Decrypt(ProviderInfo.Instance.LastName) : null;
                        row["Degree"] = row[columnToUpdate].ToString().ToLower() == "true" ? EncryptDecryptHelper.Decrypt(ProviderInfo.Instance.Degree) : null;
                        row["License"] = row[columnToUpdate].ToString().ToLower() == "true" ? EncryptDecryptHelper.Decrypt(ProviderInfo.Instance.License) : null;
                    }
                    row[columnToUpdate] = row[columnToUpdate].ToString().ToLower() == "true" ? EncryptDecryptHelper.Decrypt(ProviderInfo.Instance.ProviderName) : null;
                }

                foreach (var categoryWithSignAndDate in vm.Categories.Where(x => x.CategoryType == CategoryType.TextWithDateAndSign))
                {
                    var columnToUpdate = $"{categoryWithSignAndDate.CategoryCaption.Split(' ').First()} Sign";
                    // The Sign column of each TextWithDateAndSign category follows the same rule:
                    // "true" becomes the decrypted provider name, and anything else becomes null.
                    row[columnToUpdate] = row[columnToUpdate].ToString().ToLower() == "true" ? EncryptDecryptHelper.Decrypt(ProviderInfo.Instance.ProviderName) : null;
                }
            }

            //Remove empty columns from table
            var colsToRemove = chartNotesDataTable.Columns.Cast<DataColumn>().ToArray();
            // The columns are copied to an array first so they can be removed inside the loop. A
            // column is dropped when every row is null or empty there; a table with no rows loses
            // all its columns, since All is true for an empty sequence.
            foreach (DataColumn column in colsToRemove)
            {
                if (chartNotesDataTable.AsEnumerable().All(dr => dr.IsNull(column) || string.IsNullOrEmpty(dr[column].ToString())))
                {
                    chartNotesDataTable.Columns.Remove(column);
                }
            }
        }


        private void CreateReport(PatientInfo patientInfo)
        {
            try
            {
                // The data set name and the table name are fixed here before the data set is
                // passed to ChartNotesReportCreator.
                var ds = new DataSet("DataSet");
                // Only notes with a DateOfService go into the report.
                var dataTable = ExpandoObjectManager.ExpandoListToDataTableForReport(vm.ChartNotesCollection.Where(x => ((IDictionary<string, object>)x)["DateOfService"] != null));
                ModifyChartNotesTable(dataTable);
                dataTable.TableName = "ChartNotes";
                ds.Tables.Add(dataTable);
                // Only categories with IsDisplayed set are handed to the report creator, together
                // with the patient header. Errors from building or creating the report are caught
                // and shown below.
                ChartNotesReportCreator reportChartNote = new ChartNotesReportCreator(ds, vm.Categories.Where(x => x.IsDisplayed).ToObservableCollection(), patientInfo);
                reportChartNote.CreateReport();
            }
            catch (Exception ex)
            {
                CustomMessageBox errorMessageBox = new CustomMessageBox("Error!!!", $"Some error occurred.\n{ex.Message}", MessageBoxButtons.OK, Screens.Default);
                errorMessageBox.ShowDialog();
            }
        }
        #endregion
    }
}

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Dynamic;
using System.Linq;
using System.Windows.Forms;
using ChartNotesManager.Enums;
using ChartNotesManager.Helper;
using ChartNotesManager.Model;
using ChartNotesManager.Views;
using ChartnotesManager.Enums;
using ChartnotesManager.Helper;
using ChartnotesManager.Model;
using ChartnotesManager.Properties;

namespace ChartnotesManager
{
    public partial class HomeView : DevExpress.XtraBars.ToolbarForm.ToolbarForm
    {
        public static ChartNoteQuality SelectedChartNoteQuality;
        public static List<Category> CustomSelectedCategories = new List<Category>();
        public static bool IsPIIDisplayed;
        /// <summary>
        /// Heights of the multi- and single-select rows, in lines of 30 pixels (MyViewInfo). The
        /// starting values match the items the designer selects in the two height drop-downs.
        /// </summary>
        public static int MultiSelectHeight = 3;
        public static int SingleSelectHeight = 2;
        public static List<Reminder> ReminderConfiguration = new List<Reminder>();
        /// <summary>
        /// The note field and row that hold the patient's progress; the report code names the
        /// same column.
        /// </summary>
        public static string ProgressMeasureProperty = "Patient Progress";
        public static string SelectedCategoryVersion;
        /// <summary>
        /// Minutes between automatic backups; only read while IsAutoBackUpEnabled is set.
        /// </summary>
        public static int? AutoBackUpInterval;
        public static bool IsAutoBackUpEnabled;
        // Set by the last save or load from the File menu: a template is not a chart note.
        private bool isTemplateSession;

        /// <summary>
        /// Creates the view model, hands the grid callbacks to the classes that raise them, builds
        /// the rows from the categories and starts a new session with one new note.
        /// </summary>
        private void InitializeChartNotesView()
        {
            InitializeData();
            RefreshGrid = RefreshGridHandler;
            DeleteSelectedNotes = DeleteSelectedChartNotes;
            RowCreator.UpdatePatientProgress = UpdatePatientProgress;
            Views.MasterDataManager.RefreshRows = RefreshRows;
            // No header is chosen yet; the quality drop-down checks this list on every change.
            selectedHeaders = new List<Category>();

            // CreateRows loads the categories into the view model, which the new note is built
            // from.
            CreateRows();
            var chartNote = ExpandoObjectManager.CreateDefaultChartNote();
            ((INotifyPropertyChanged)chartNote).PropertyChanged += ExpandoObjectManager.ChartNotesViewModel_PropertyChanged;
            vm.ChartNotesCollection.Add(chartNote);
            UpdateFileNameInHeader("New Note");
        }

        /// <summary>
        /// Rebuilds every row for the current categories and quality level. Progress is
        /// recalculated after the rows exist, because building them gives every note each
        /// category's key; callers that have just calculated it pass false.
        /// </summary>
        private void RefreshRows(bool updatePatientProgress = true)
        {
            VGridChartNotes.Rows.Clear();
            CreateRows();
            if (updatePatientProgress)
            {
                PatientProgressCalculator?.UpdateProgressInChartNotes(vm.ChartNotesCollection);
            }
            RefreshHeight?.Invoke();
            RefreshGrid?.Invoke();
        }

        /// <summary>
        /// Called by the data layer after a session is loaded. The rows are built for the loaded
        /// categories first, so every note has each category's key, then values that are no
        /// longer options of their category are dropped and progress is recalculated. With
        /// displayErrors set, the validation text of each failing note is shown.
        /// </summary>
        public void ValidateDataAndDisplayErrors(bool displayErrors)
        {
            RefreshRows(false);
            ValidateRows();
            PatientProgressCalculator?.UpdateProgressInChartNotes(vm.ChartNotesCollection);

            if (displayErrors)
            {
                List<ExpandoObject> chartNotes = vm.ChartNotesCollection.ToList();
                ChartNoteValidation validation = new ChartNoteValidation();
                validation.SetChartNotesCPTValidationText(chartNotes);
                validation.SetChartNotesGeneralValidationText(chartNotes);
                validation.SetChartNotesConcernsText(chartNotes);
                var errors = chartNotes.Select((note, index) => new { index, message = ((IDictionary<string, object>)note)["ValidationMessage"]?.ToString().Trim() })
                    .Where(x => !string.IsNullOrEmpty(x.message))
                    .Select(x => $"Note {x.index + 1}:\n{x.message}")
                    .ToList();
                if (errors.Any())
                {
                    CustomMessageBox errorMessage = new CustomMessageBox(Resources.InformationTitle, string.Join("\n\n", errors), MessageBoxButtons.OK);
                    errorMessage.ShowDialog();
                }
            }

            RefreshGrid?.Invoke();
        }

        /// <summary>
        /// Shows the session's file in the header. A saved or loaded file is remembered as the
        /// loaded chart note and, unless it is a template, in the provider file as the last
        /// session; "New Note" names a session that has no file yet.
        /// </summary>
        public void UpdateFileNameInHeader(string fileName)
        {
            barHeaderChartNotePath.Caption = $"Chart Note: {fileName}";
            if (fileName == "New Note")
            {
                LoadedChartNote = null;
                return;
            }

            LoadedChartNote = fileName;
            if (isTemplateSession)
                return;
            ProviderInfo.Instance.LastSessionChartNoteName = fileName;
            iDAL.SaveProviderInfo();
        }

        /// <summary>
        /// Writes the report's date and time cells the way the grid shows them: dates as
        /// "ddd, MMM/d/yyyy" and typed times such as "0930a" as clock times. Columns are found by
        /// the captions the report table uses; cells without a valid value stay as they are.
        /// </summary>
        private void UpdateColumnValues(DataTable chartNotesDataTable)
        {
            foreach (var category in vm.Categories)
            {
                string columnName = category.CategoryType == CategoryType.TextWithDateAndSign
                    ? $"{category.CategoryCaption.Split(' ').First()} Sign Date"
                    : category.CategoryCaption;
                bool isDate = category.CategoryType == CategoryType.Date || category.CategoryType == CategoryType.SignedDate || category.CategoryType == CategoryType.TextWithDateAndSign;
                if (string.IsNullOrEmpty(columnName) || !chartNotesDataTable.Columns.Contains(columnName) || !(isDate || category.CategoryType == CategoryType.Time))
                {
                    continue;
                }

                foreach (DataRow row in chartNotesDataTable.Rows)
                {
                    string value = row[columnName]?.ToString();
                    if (string.IsNullOrEmpty(value))
                    {
                        continue;
                    }
                    if (isDate && DateTime.TryParse(value, out DateTime date))
                    {
                        row[columnName] = date.ToString("ddd, MMM/d/yyyy");
                    }
                    else if (category.CategoryType == CategoryType.Time && TimeHelper.IsTimeValid(value, out string time))
                    {
                        row[columnName] = time;
                    }
                }
            }
        }

        /// <summary>
        /// Names the quality level a score reaches, using the level names of the quality
        /// drop-down: below 25% Minimum, below 50% Moderate, below 75% High, otherwise Highest.
        /// </summary>
        private string GetQualityDescription(string qualityPercentage)
        {
            int percentage = qualityPercentage.ToInt();
            if (percentage >= 75)
            {
                return "Highest";
            }
            if (percentage >= 50)
            {
                return "High";
            }
            if (percentage >= 25)
            {
                return "Moderate";
            }
            return "Minimum";
        }
    }
}

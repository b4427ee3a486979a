/*
 * Builds and paints the vertical grid of chart notes, where each note is an ExpandoObject read and
 * written as a dictionary keyed by category name. CreateRows loads the categories, registers them
 * as note properties on the view model, then adds fixed or hidden default rows followed by one
 * editor row per displayed category, chosen by category type. ValidateRows later strips stored
 * values that no longer match a category's options. The cell style handler runs for each painted
 * cell and keeps start time, end time and duration consistent, gated by manual-edit flags it
 * clears. It also colours cells for copied, selected, focused, invalid-time, lookup and reminder
 * states. Deletion removes the selected notes after an optional confirmation; every method here
 * reads vm, so InitializeData must run first.
 */
using ChartNotesManager.Model;
using ChartNotesManager.ViewModels;
using ChartnotesManager.Enums;
using ChartnotesManager.Helper;
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Windows.Forms;
using ChartnotesManager.CustomControls;
using ChartNotesManager.DataLayer;
using ChartNotesManager.Enums;
using ChartNotesManager.Helper;
using System.Drawing;
using DevExpress.XtraVerticalGrid.Rows;
using DevExpress.XtraEditors.Repository;
using System.Globalization;
using ChartNotesManager.Views;
using ChartnotesManager;

namespace ChartnotesManager
{
    public partial class HomeView : DevExpress.XtraBars.ToolbarForm.ToolbarForm
    {
        #region Helper Methods

        /// <summary>
        /// Uses the custom category set when quality is Custom, otherwise every loaded category.
        /// Each note must already hold a member for every such category name, because the
        /// dictionary indexer is read directly rather than through TryGetValue.
        /// </summary>
        private void ValidateRows()
        {
            var categories = SelectedChartNoteQuality == ChartNoteQuality.Custom ? CustomSelectedCategories : vm.Categories.ToList();
            var singleSelectCategories = categories.Where(x => x.CategoryType == CategoryType.SingleSelect).ToList();
            var multiSelectCategories = categories.Where(x => x.CategoryType == CategoryType.MultiSelect).ToList();
            foreach (var chartNote in vm.ChartNotesCollection)
            {
                // Clear invalid single select values
                singleSelectCategories.ForEach(cat =>
                {
                    // A non-empty single-select value that is not exactly one of the category's
                    // options is reset to null. Empty or null values are left unchanged.
                    var currValue = ((IDictionary<string, object>)chartNote)[cat.CategoryName]?.ToString();
                    if (!string.IsNullOrEmpty(currValue) && !cat.CategoryOptions.Any(x => x.Options == currValue))
                        ((IDictionary<string, object>)chartNote)[cat.CategoryName] = null;
                });

                // Multi Select Validation
                multiSelectCategories.ForEach(cat =>
                {
                    // A null value leaves the note unchanged. An empty string splits into one
                    // empty piece, so it is rewritten as an empty string.
                    var allValues = ((IDictionary<string, object>)chartNote)[cat.CategoryName]?.ToString().Split('\n').ToList();
                    var CleanedValues = new List<string>();
                    if (allValues != null && allValues.Count() > 0)
                    {
                        foreach (var value in allValues)
                        {
                            // Each piece is trimmed and kept only if it matches an option.
                            // Example: "A\n B \nZ" with options A and B is stored back as "A\nB".
                            if (!string.IsNullOrEmpty(value) && cat.CategoryOptions.Any(x => x.Options == value.Trim()))
                                CleanedValues.Add(cat.CategoryOptions.FirstOrDefault(x => x.Options == value.Trim()).Options);
                        }
                        ((IDictionary<string, object>)chartNote)[cat.CategoryName] = string.Join("\n", CleanedValues);
                    }
                });
            }
        }

        /// <summary>
        /// Reads all categories through a new DAL instance and stores the full list in
        /// vm.Categories, including unnamed ones. Only categories with both a name and a caption
        /// become note properties and rows.
        /// </summary>
        private void CreateRows()
        {
            var dal = new DAL();

            var categories = dal.GetAllCategories();
            vm.Categories = categories;
            //Avoid creating properties for categories without caption or name
            vm.AddProperties(categories.Where(x => !string.IsNullOrEmpty(x.CategoryName) && !string.IsNullOrEmpty(x.CategoryCaption)));

            #region Default editors
            ExtendedEditorRow row = null;

            // The validation message and IsCopied rows are added hidden, so their values exist in
            // the grid for lookups by field name without being shown.
            row = RowCreator.CreateBasicEditor(string.Empty, "ValidationMessage", $"{"ValidationMessage"}_{"Editor"}");

            VGridChartNotes.Rows.Add(row);
            row.Visible = false;


            row = RowCreator.CreateRecordNumberRow(string.Empty, "RowNumber", $"{"RowNumberRow"}_{"Editor"}");
            // FixedStyle.Top pins the row number and selector rows above the scrolling records.
            row.Fixed = DevExpress.XtraVerticalGrid.Rows.FixedStyle.Top;
            VGridChartNotes.Rows.Add(row);

            row = RowCreator.CreateSelectorRowEditor("Selected Chart Notes", "IsSelected", $"{"SelectorRow"}_{"Editor"}");
            row.Fixed = DevExpress.XtraVerticalGrid.Rows.FixedStyle.Top;
            VGridChartNotes.Rows.Add(row);

            row = RowCreator.CreateCheckBoxEditor("", "IsCopied", $"{"CopiedRow"}_{"Editor"}");
            VGridChartNotes.Rows.Add(row);
            row.Visible = false;

            // ChartNote Quality Row
            row = RowCreator.CreateQualityRow("Quality Score", "ChartNoteQuality", $"{"ChartNoteQuality"}_{"Editor"}");
            row.Fixed = DevExpress.XtraVerticalGrid.Rows.FixedStyle.Top;
            row.Visible = false;
            VGridChartNotes.Rows.Add(row);

            #endregion

            // Non-custom quality filters out unnamed, uncaptioned and non-displayed categories.
            // Custom quality only filters on IsDisplayed.
            var selectedCategories = new List<ChartNotesManager.Model.Category>();
            if (SelectedChartNoteQuality != ChartNoteQuality.Custom)
            {
                selectedCategories = categories.ToList().Where(x => !string.IsNullOrEmpty(x.CategoryName) && !string.IsNullOrEmpty(x.CategoryCaption) && x.IsDisplayed).ToList();
            }
            else
            {
                selectedCategories = CustomSelectedCategories.Where(x => x.IsDisplayed).ToList();
            }

            selectedCategories.ForEach(cat =>
            {
                switch (cat.CategoryType)
                {
                    case CategoryType.Header:
                        row = RowCreator.CreateHeaderRow(cat.CategoryCaption, cat.CategoryName);
                        break;
                    case CategoryType.Paragraph:
                        // Only options flagged IsDisplayed are offered in option editors. Stored
                        // values are still checked against all options in ValidateRows.
                        row = RowCreator.CreateParagraphCheckedComboBoxEditor(cat.CategoryCaption, cat.CategoryName, $"{cat.CategoryName}_{"Editor"}", cat.CategoryOptions.Where(x => x.IsDisplayed == true).Select(y => y.Options).ToList());
                        break;
                    case CategoryType.MultiSelect:
                        row = RowCreator.CreateCheckedComboBoxEditor(cat.CategoryCaption, cat.CategoryName, $"{cat.CategoryName}_{"Editor"}", cat.CategoryOptions.Where(x => x.IsDisplayed == true).Select(y => y.Options).ToList());
                        break;
                    case CategoryType.SingleSelect:
                        row = RowCreator.CreateComboBoxEditor(cat.CategoryCaption, cat.CategoryName, $"{cat.CategoryName}_{"Editor"}", cat.CategoryOptions.Where(x => x.IsDisplayed == true).Select(y => y.Options).ToList());
                        break;
                    case CategoryType.Date:
                        row = RowCreator.CreateDateEditor(cat.CategoryCaption, cat.CategoryName, $"{cat.CategoryName}_{"Editor"}");
                        break;
                    case CategoryType.Time:
                        row = RowCreator.CreateTimeEditor(cat.CategoryCaption, cat.CategoryName, $"{cat.CategoryName}_{"Editor"}");
                        break;
                    case CategoryType.Duration:
                        // The editor name ends in "Duration_Editor", which the cell style handler
                        // matches to recognise the duration row.
                        row = RowCreator.CreateDurationReadOnlyRow(cat.CategoryCaption, cat.CategoryName, $"{cat.CategoryName}_{"Duration_Editor"}");
                        break;
                    case CategoryType.Text:
                        row = RowCreator.CreateBasicEditor(cat.CategoryCaption, cat.CategoryName, $"{cat.CategoryName}_{"Editor"}");
                        break;
                    case CategoryType.CheckBox:
                        row = RowCreator.CreateCheckBoxEditor(cat.CategoryCaption, cat.CategoryName, $"{cat.CategoryName}_{"Editor"}");
                        break;
                    case CategoryType.SignedDate:
                        row = RowCreator.CreateSignDateEditor(cat.CategoryCaption, cat.CategoryName, $"{cat.CategoryName}_{"Editor"}");
                        break;
                    case CategoryType.TextWithDateAndSign:
                        row = RowCreator.CreateTextBoxWithDateAndSignEditor(cat.CategoryCaption, cat.CategoryName, $"{cat.CategoryName}_{"Editor"}");
                        break;
                    default:
                        break;
                }
                row.Properties.ToolTip = cat.CategoryToolTip;
                // FixedRows is compared with the lower-cased category name, so its entries must be
                // lower case to match.
                if (FixedRows.Contains(cat.CategoryName.ToLower()))
                    row.Fixed = DevExpress.XtraVerticalGrid.Rows.FixedStyle.Top;

                // A category whose name contains both keywords gets a hidden progress-measure row,
                // added just before the category's own row.
                if (cat.CategoryName.Contains(MeasurementKeyword) && cat.CategoryName.Contains(GoalKeyword))
                {
                    ExtendedEditorRow progressMeasureROw = RowCreator.CreatePatientProgressReadOnlyEditor(ProgressMeasureProperty, ProgressMeasureProperty, $"{ProgressMeasureProperty}_{"Editor"}");
                    VGridChartNotes.Rows.Add(progressMeasureROw);
                    progressMeasureROw.Visible = false;
                }

                VGridChartNotes.Rows.Add(row);
                // After a signed-date category whose name contains "final", one hidden basic row
                // is added for each provider field, right after it.
                if (cat.CategoryType == CategoryType.SignedDate && cat.CategoryName.ToLower().Contains("final"))
                {
                    vm.providerFields.ForEach(field =>
                    {
                        row = RowCreator.CreateBasicEditor(string.Empty, field, $"{field}_{"Editor"}");
                        row.Visible = false;
                        VGridChartNotes.Rows.Add(row);
                    });
                }
            });

           
        }

        /// <summary>
        /// Binds the grid's DataSource to ChartNotesCollection and caches the view model in vm. The
        /// other methods dereference vm, so this must run before them.
        /// </summary>
        private void InitializeData()
        {
            chartNotesViewDataContext.OfType<ChartNotesViewModel>()
                                .SetBinding(VGridChartNotes, form => form.DataSource, x => x.ChartNotesCollection);
            vm = chartNotesViewDataContext.OfType<ChartNotesViewModel>().ViewModel;
        }

        private void VGridChartNotes_FocusedRecordChanged(object sender, DevExpress.XtraVerticalGrid.Events.IndexChangedEventArgs e)
        {
            if (vm != null)
            {
                // The cached selected state of the focused note lets the style handler paint the
                // focused record. A negative index means no record is focused, so no lookup is
                // made.
                vm.FocusedRecord = VGridChartNotes.FocusedRecord;
                if (vm.FocusedRecord >= 0)
                {
                    vm.FocusedRecordSelected = ((IDictionary<string, object>)vm.ChartNotesCollection.ElementAt(vm.FocusedRecord))["IsSelected"].ToBool();
                }
            }
        }

        private void VGridChartNotes_SelectedChanged(object sender, DevExpress.XtraVerticalGrid.Events.SelectedChangedEventArgs e)
        {
            // Keeps the last selected cell for other handlers of this form to read.
            SelectedCellIndex = e.Cell;
        }

        /// <summary>
        /// The selected notes are captured before any dialog is shown. Both message boxes are built
        /// on every call and disposed at the end, even when neither is displayed.
        /// </summary>
        private void DeleteSelectedChartNotes()
        {
            var selectedNotes = vm.GetSelectedChartNotes();
            var message = new CustomMessageBox(ChartnotesManager.Properties.Resources.ConfirmationTitle, ChartnotesManager.Properties.Resources.DeleteConfirmationMessage, MessageBoxButtons.YesNo, Screens.ContextMenuDelete, true, false);
            var confusedMessage = new CustomMessageBox("Attention!", ChartnotesManager.Properties.Resources.ConfusedMessage, MessageBoxButtons.OK, Screens.ConfusedMessageScreen, true, false);
            // With the confirmation turned off, the notes are deleted at once. Answering No shows
            // the second notice unless that is also turned off.
            if (!vm.userChoices.StopShowingDeleteConfirmation)
            {
                var dialogResult = message.ShowDialog();
                if (dialogResult.Equals(DialogResult.Yes))
                {
                    DeleteNotes(selectedNotes);
                }
                else if (dialogResult.Equals(DialogResult.No))
                {
                    if (!vm.userChoices.StopShowingConfusedMessage)
                        confusedMessage.ShowDialog();
                }
            }
            else
            {
                DeleteNotes(selectedNotes);
            }
            message.Dispose();
            confusedMessage.Dispose();
        }

        /// <summary>
        /// Removes each note from the bound collection by reference; notes not in the collection
        /// are skipped by Remove.
        /// </summary>
        private void DeleteNotes(List<ExpandoObject> selectedNotes)
        {
            selectedNotes.ForEach(note =>
            {
                vm.ChartNotesCollection.Remove(note);
            });
        }

        private void RefreshGridHandler()
        {
            VGridChartNotes.Refresh();
            // Recalculates row view info after the refresh so row layout reflects changed
            // visibility or values.
            VGridChartNotes.ViewInfo.CalcRowsViewInfo();
        }

        /// <summary>
        /// Sets IsCopied on every note to whether CopiedRecords contains it. A null CopiedRecords
        /// stores null, which Convert.ToBoolean later reads as false. A null collection does
        /// nothing.
        /// </summary>
        private void SetIsCopiedTrue()
        {
            var copiedRecords = vm.CopiedRecords;
            vm.ChartNotesCollection?.ToList().ForEach(record =>
            {
                ((IDictionary<string, object>)record)["IsCopied"] = copiedRecords?.Contains(record);
            });
        }

        #endregion

        #region Events
        private void VGridChartNotes_RecordCellStyle(object sender, DevExpress.XtraVerticalGrid.Events.GetCustomRowCellStyleEventArgs e)
        {
            // Recomputes IsCopied for all notes on every cell paint, so the copied colouring
            // always follows the current CopiedRecords.
            SetIsCopiedTrue();
            DevExpress.XtraVerticalGrid.VGridControl vg = sender as DevExpress.XtraVerticalGrid.VGridControl;

            // Rows missing from the grid give null properties, which the branches below test
            // before use. The duration field is the first category of type Duration.
            RowProperties isCopiedRowProperties = vg.Rows.GetRowPropertiesByFieldName("IsCopied");
            RowProperties isSelectedRowProperties = vg.Rows.GetRowPropertiesByFieldName("IsSelected");
            RowProperties appointmentStartTimeRowProperties = vg.Rows.GetRowPropertiesByFieldName("AppointmentStartTime");
            RowProperties appointmentEndTimeRowProperties = vg.Rows.GetRowPropertiesByFieldName("AppointmentEndTime");
            var durationCategoryName = vm.Categories.FirstOrDefault(x => x.CategoryType == CategoryType.Duration)?.CategoryName;
            RowProperties durationRowProperties = vg.Rows.GetRowPropertiesByFieldName(durationCategoryName);

            // Only cells of the duration row can rewrite the end time from the duration.
            if (e.Row.Properties.RowEdit != null && e.Row.Properties.RowEdit.Name.Contains("Duration_Editor"))
            {
                string startTimeValue = null;
                if (appointmentStartTimeRowProperties != null)
                {
                    startTimeValue = vg.GetCellValue(appointmentStartTimeRowProperties, e.RecordIndex)?.ToString();
                }

                var durationCellValue = vg.GetCellValue(durationRowProperties, e.RecordIndex);

                // Recomputes the end time only after a manual duration edit. Example: start 0930a
                // with duration 45 gives end time 1015a, built as a two-digit 12-hour hour,
                // two-digit minute and the first letter of the AM/PM marker in lower case.
                if (!string.IsNullOrEmpty(startTimeValue) && TimeHelper.IsTimeValid(startTimeValue, out string validTime) && durationCategoryName != null && durationCellValue != null && DateTime.TryParse(validTime, out DateTime startTime) && double.TryParse(durationCellValue.ToString(), out double durationInMinutes) && durationManuallyEdited)
                {
                    // Fractional minutes are kept. Example: start 1100a with duration 90 gives
                    // 12:30 PM, written as 1230p.
                    DateTime endTime = startTime.AddMinutes(durationInMinutes);
                    var endTimeText = $"{endTime.ToString("hh", CultureInfo.InvariantCulture)}{endTime.Minute.ToString().PadLeft(2, '0')}{ endTime.ToString("tt", CultureInfo.InvariantCulture)[0].ToString().ToLower()}";
                    // A repaint that gives the stored value writes nothing, so the session stays
                    // unchanged.
                    var note = (IDictionary<string, object>)vm.ChartNotesCollection[e.RecordIndex];
                    if (!(note.TryGetValue("AppointmentEndTime", out object storedEndTime) && Equals(storedEndTime, endTimeText)))
                        note["AppointmentEndTime"] = endTimeText;
                    // Clearing the end-time flag stops the start/end branch below from recomputing
                    // the duration from this derived end time.
                    endTimeManuallyEdited = false;
                }

            }

            // Both time values are read for either time row, because the duration needs both. Only
            // the cell being painted is turned red when its own value fails validation.
            if (e.Row.Properties.FieldName == "AppointmentStartTime" || e.Row.Properties.FieldName == "AppointmentEndTime")
            {
                object startTimeCellValue = null, endTimeCellValue = null;
                if (appointmentStartTimeRowProperties != null)
                {
                    var result = string.Empty;
                    startTimeCellValue = vg.GetCellValue(appointmentStartTimeRowProperties, e.RecordIndex);

                    if (startTimeCellValue != null && !TimeHelper.IsTimeValid(startTimeCellValue.ToString(), out result) && e.Row.Properties.FieldName == "AppointmentStartTime")
                    {
                        e.Appearance.ForeColor = Color.Red;
                    }
                }

                if (appointmentEndTimeRowProperties != null)
                {
                    var result = string.Empty;
                    endTimeCellValue = vg.GetCellValue(appointmentEndTimeRowProperties, e.RecordIndex);

                    if (endTimeCellValue != null && !TimeHelper.IsTimeValid(endTimeCellValue.ToString(), out result) && e.Row.Properties.FieldName == "AppointmentEndTime")
                    {
                        e.Appearance.ForeColor = Color.Red;
                    }
                }
                // A missing row or null cell passes null to the duration helper, which then
                // decides whether a duration exists.
                double? durationInMinutes = TimeHelper.GetAppointmentDuration(startTimeCellValue != null ? startTimeCellValue.ToString() : null, endTimeCellValue != null ? endTimeCellValue.ToString() : null);

                // Writes the duration only after a manual end-time edit, and only when it differs
                // from the stored one, so a repaint does not mark the session changed. Clearing
                // the duration flag keeps the end-time branch above from rewriting the end time
                // from the duration just computed.
                if (durationCategoryName != null && durationInMinutes.HasValue && endTimeManuallyEdited)
                {
                    var note = (IDictionary<string, object>)vm.ChartNotesCollection[e.RecordIndex];
                    // A stored value of another type, such as the string "45", never equals the
                    // boxed double and is replaced.
                    if (!(note.TryGetValue(durationCategoryName, out object storedDuration) && Equals(storedDuration, durationInMinutes)))
                        note[durationCategoryName] = durationInMinutes;
                    durationManuallyEdited = false;
                }
            }

            // Copied records get a light blue background. The selection branch below skips them so
            // the blue is kept.
            if (isCopiedRowProperties != null && Convert.ToBoolean(vg.GetCellValue(isCopiedRowProperties, e.RecordIndex)))
            {
                e.Appearance.BackColor = Color.LightBlue;
            }

            if (isSelectedRowProperties != null)
            {
                var currValue = Convert.ToBoolean(vg.GetCellValue(isSelectedRowProperties, e.RecordIndex));

                if (!Convert.ToBoolean(vg.GetCellValue(isCopiedRowProperties, e.RecordIndex)))
                {
                    // The focused record is coloured from the selected state cached at focus
                    // change. Other records use their own IsSelected cell: silver when selected,
                    // white otherwise.
                    if (e.RecordIndex == vm.FocusedRecord && vm.FocusedRecordSelected)
                    {
                        e.Appearance.BackColor = Color.Silver;
                    }
                    else if (e.RecordIndex == vm.FocusedRecord && !vm.FocusedRecordSelected)
                    {
                        e.Appearance.BackColor = Color.White;
                    }
                    else if (currValue)
                    {
                        e.Appearance.BackColor = Color.Silver;
                    }
                    else
                    {
                        e.Appearance.BackColor = Color.White;
                    }
                }
            }

            // Applied after the selection colours, so lookup and checked-combo cells always show
            // green text on WhiteSmoke whatever their selection.
            if (e.Row.Properties.RowEdit != null && (e.Row.Properties.RowEdit.GetType() == typeof(RepositoryItemSearchLookUpEdit) || e.Row.Properties.RowEdit.GetType() == typeof(RepositoryItemCustomCheckedComboEdit)))
            {
                e.Appearance.ForeColor = Color.Green;
                e.Appearance.BackColor = Color.WhiteSmoke;
            }

            // Marks a reminder cell red when the category matches and the indexes fit. Example:
            // source 1 and target 2 mark record index 2.
            if (ReminderConfiguration.Any() && ReminderConfiguration.Any(x => x.TargetNoteIndex + x.SourceNoteIndex == e.RecordIndex + 1 && x.CategoryName == e.Row.Properties.FieldName))
            {
                e.Appearance.ForeColor = Color.Red;
            }
        }
        #endregion
    }
}

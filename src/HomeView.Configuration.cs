/*
 * Runs the configuration side of the home form: patient fields, templates, the chart note quality
 * report, PII masking, quality selection, row header colors, password changes and timed backups.
 * The report path starts at PrintQualityReport, which builds one ChartNoteQualityReport row per
 * note in SetChartNotesQualityValue, with GetFormatedString giving each "x out of y" text, and
 * hands them to the report creator as a DataTable. The selection handlers store their choice in
 * shared form fields: SelectedChartNoteQuality, SelectedQualityMeasureCategories and
 * CustomSelectedCategories. VGridChartNotes_CustomDrawRowHeaderCell reads those fields on every
 * header repaint. The backup interval handler sets IsAutoBackUpEnabled and AutoBackUpInterval, and
 * StartStopAutoBackUp and AutoBackupTimer_Tick both read them.
 */
using ChartNotesManager.Enums;
using ChartNotesManager.Helper;
using ChartNotesManager.Model;
using ChartNotesManager.Reports;
using ChartNotesManager.Views;
using ChartnotesManager;
using ChartnotesManager.Enums;
using ChartnotesManager.Helper;
using ChartnotesManager.Model;
using ChartnotesManager.Properties;
using ChartnotesManager.Reports;
using ChartnotesManager.Views;
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraBars.Docking2010;
using DevExpress.XtraBars.ToolbarForm;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraLayout;
using DevExpress.XtraVerticalGrid.Editors;
using DevExpress.XtraVerticalGrid.Events;
using DevExpress.XtraVerticalGrid.Rows;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Dynamic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace ChartnotesManager
{
    public partial class HomeView : ToolbarForm
    {
        /// <summary>
        /// Copies the view model's patient record into the editors; the gender value is used
        /// directly as the combo box index, so it must match the order of the combo box items.
        /// </summary>
        private void PopulatePatientDetails()
        {
            this.textEditFirstName.Text = vm.PatientInfo.FirstName;
            this.textEditLastName.Text = vm.PatientInfo.LastName;
            this.comboBoxEditGender.SelectedIndex = vm.PatientInfo.Gender;
            // An empty date empties the editor, so a date shown before does not stay.
            this.dobEdit.EditValue = vm.PatientInfo.DOB;
            this.textEditPatientID.Text = vm.PatientInfo.PatientID.ToString();
        }

        /// <summary>
        /// Saves the current chart notes as a template; the true argument picks template mode in
        /// SaveChartNotes.
        /// </summary>
        private void barButtonSaveTemplate_ItemClick(object sender, ItemClickEventArgs e)
        {
            SaveChartNotes(true);
        }

        /// <summary>
        /// Loads a template through LoadSession in template mode, then repaints the form so the
        /// loaded data shows at once.
        /// </summary>
        private void barButtonLoadTemplate_ItemClick(object sender, ItemClickEventArgs e)
        {
            LoadSession(true);
            this.Refresh();
        }

        /// <summary>
        /// Reports on every chart note in the collection, while the selected-report button below
        /// reports only on the checked notes; both go through PrintQualityReport.
        /// </summary>
        private void btnFullQualityReport_Click(object sender, EventArgs e)
        {
            List<ExpandoObject> chartNotes = vm.ChartNotesCollection.ToList();
            PrintQualityReport(chartNotes);
        }

        private void btnSelectedQualityReport_Click(object sender, EventArgs e)
        {
            List<ExpandoObject> chartNotes = vm.GetSelectedChartNotes();
            PrintQualityReport(chartNotes);
        }

        /// <summary>
        /// An empty list shows a notice and returns before anything is built. Any exception raised
        /// while building rows, converting or creating the report ends in one generic error dialog,
        /// including a note that lacks a DateOfService or ValidationMessage entry, because the
        /// ExpandoObject dictionary indexer throws for a missing key.
        /// </summary>
        private void PrintQualityReport(List<ExpandoObject> chartNotes)
        {
            try
            {
                if (chartNotes.Count <= 0)
                {
                    CustomMessageBox msg = new CustomMessageBox(Resources.InformationTitle, "Please check at least one chart note to use this option.", MessageBoxButtons.OK);
                    msg.ShowDialog();
                    return;
                }

                DataSet ds = new DataSet("DataSet");
                // The row list is flattened into a table and named ChartNotesReport inside a
                // DataSet; the report creator gets that DataSet together with only the displayed
                // categories and the patient info.
                DataTable table = ExpandoObjectManager.ToDataTable(SetChartNotesQualityValue(chartNotes));
                table.TableName = "ChartNotesReport";
                ds.Tables.Add(table);

                ChartNoteQualityReportCreator report = new ChartNoteQualityReportCreator(ds, vm.Categories.Where(x => x.IsDisplayed).ToObservableCollection(), vm.PatientInfo);
                report.CreateReport();
            }
            catch (Exception)
            {
                CustomMessageBox msg = new CustomMessageBox("Error!!!", "Some error occurred.\n" + Resources.PossibleErrorReasons, MessageBoxButtons.OK);
                msg.ShowDialog();
                return;
            }
        }

        /// <summary>
        /// Builds one report row per chart note, in input order. The three validation passes run
        /// over the whole list first; ValidationMessage is read from each note only after that.
        /// Counts come only from categories that are displayed and not marked DoNotCount.
        /// </summary>
        private List<ChartNoteQualityReport> SetChartNotesQualityValue(List<ExpandoObject> chartNotes)
        {
            List<ChartNoteQualityReport> ChartNotesQuality = new List<ChartNoteQualityReport>();
            ChartNoteValidation validation = new ChartNoteValidation();
            validation.SetChartNotesCPTValidationText(chartNotes);
            validation.SetChartNotesGeneralValidationText(chartNotes);
            validation.SetChartNotesConcernsText(chartNotes);
            ChartNoteMaxQuality maxQuality = new ChartNoteMaxQuality();
            List<Category> displayedCategories = vm.Categories.Where(x => x.DoNotCount == false && x.IsDisplayed == true).ToList();
            foreach (ExpandoObject item in chartNotes)
            {
                // Each extension method totals one quality measure for this note over the
                // displayed, counted categories; the six totals are added together for the overall
                // score below.
                int billingCount = item.CalculateTotalBR(displayedCategories);
                int contractualCount = item.CalculateTotalCR(displayedCategories);
                int EthicallyCount = item.CalculateTotalER(displayedCategories);
                int legallyCount = item.CalculateTotalLR(displayedCategories);
                int clinicalCount = item.CalculateTotalCT(displayedCategories);
                int medicalCount = item.CalculateTotalMT(displayedCategories);

                ChartNoteQualityReport chartNote = new ChartNoteQualityReport();
                chartNote.DateOfService = ((IDictionary<string, object>)item)["DateOfService"]?.ToString();
                // Every row carries the name of the quality level selected on the form, not a
                // value stored in the note.
                chartNote.ReportType = Enum.GetName(typeof(ChartNoteQuality), SelectedChartNoteQuality);
                chartNote.BillingRequiredCount = GetFormatedString(billingCount, x => x.BillingRequired && x.CategoryType != CategoryType.SignedDate, x => x.BillingRequired && x.CategoryType == CategoryType.SignedDate);
                chartNote.ContractualRequiredCount = GetFormatedString(contractualCount, x => x.ContractuallyRequired && x.CategoryType != CategoryType.SignedDate, x => x.ContractuallyRequired && x.CategoryType == CategoryType.SignedDate);
                chartNote.EthicallyRequiredCount = GetFormatedString(EthicallyCount, x => x.EthicallyRequired && x.CategoryType != CategoryType.SignedDate, x => x.EthicallyRequired && x.CategoryType == CategoryType.SignedDate);
                chartNote.LegallyRequiredCount = GetFormatedString(legallyCount, x => x.LegallyRequired && x.CategoryType != CategoryType.SignedDate, x => x.LegallyRequired && x.CategoryType == CategoryType.SignedDate);
                chartNote.ClinicalThoroughnessCount = GetFormatedString(clinicalCount, x => x.ClinicalThoroughness && x.CategoryType != CategoryType.SignedDate, x => x.ClinicalThoroughness && x.CategoryType == CategoryType.SignedDate);
                chartNote.MedicalNecessityCount = GetFormatedString(medicalCount, x => x.MedicalNecessity && x.CategoryType != CategoryType.SignedDate, x => x.MedicalNecessity && x.CategoryType == CategoryType.SignedDate);
                chartNote.ValidationMessage = ((IDictionary<string, object>)item)["ValidationMessage"]?.ToString();
                int totalMaxQuality = maxQuality.GetTotalMaxQuality();

                // A zero maximum would divide by zero, so the report row's TotalQualityScore is
                // "NA".
                if (totalMaxQuality > 0)
                {
                    // Integer percentage of the summed counts against the maximum, rounded down.
                    // Example: counts adding up to 45 with a maximum of 60 give 4500 / 60 = 75,
                    // shown as the description for "75" followed by " (75%)".
                    string total = ((billingCount + contractualCount + EthicallyCount + legallyCount + clinicalCount + medicalCount) * 100 / totalMaxQuality).ToString();
                    total = GetQualityDescription(total) + " (" + total + "%)";
                    chartNote.TotalQualityScore = total;
                }
                else
                    chartNote.TotalQualityScore = "NA";

                ChartNotesQuality.Add(chartNote);
            }

            return ChartNotesQuality;
        }

        /// <summary>
        /// Format the count string
        /// The Parameter with SignedDate  returns essential SignedDate Count in the Total Count(That's why it get multplied with 2)
        /// </summary>
        private string GetFormatedString(int count, Func<Category, bool> otherCategoryPredicate, Func<Category, bool> signedDatePredicate)
        {
            return string.Format("{0} out of {1}", count, vm.Categories.Where(x => x.DoNotCount == false).Count(otherCategoryPredicate) + (vm.Categories.Where(x => x.DoNotCount == false).Count(signedDatePredicate) * 2));
        }

        /// <summary>
        /// A checked toggle shows the patient fields in clear text and an unchecked one masks them.
        /// The grid is refreshed afterwards so its cells can redraw under the new IsPIIDisplayed
        /// value.
        /// </summary>
        private void barToggleHidePII_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            if (barToggleHidePII.Checked)
                ShowPII();
            else
                HidePII();
            VGridChartNotes.Refresh();
        }

        /// <summary>
        /// Masks every patient field with '*' and clears IsPIIDisplayed. The date and gender
        /// editors have their properties cast to RepositoryItemTextEdit so that the same
        /// PasswordChar setting applies to them.
        /// </summary>
        private void HidePII()
        {
            IsPIIDisplayed = false;
            textEditPatientID.Properties.PasswordChar = '*';
            textEditFirstName.Properties.PasswordChar = '*';
            textEditLastName.Properties.PasswordChar = '*';
            ((RepositoryItemTextEdit)dobEdit.Properties).PasswordChar = '*';
            ((RepositoryItemTextEdit)comboBoxEditGender.Properties).PasswordChar = '*';
        }

        /// <summary>
        /// A PasswordChar of '\0' turns masking off, so each field shows its real text again.
        /// </summary>
        private void ShowPII()
        {
            IsPIIDisplayed = true;
            textEditPatientID.Properties.PasswordChar = '\0';
            textEditFirstName.Properties.PasswordChar = '\0';
            textEditLastName.Properties.PasswordChar = '\0';
            ((RepositoryItemTextEdit)dobEdit.Properties).PasswordChar = '\0';
            ((RepositoryItemTextEdit)comboBoxEditGender.Properties).PasswordChar = '\0';
        }

        /// <summary>
        /// Sets the center color of the toggle switch element in the active skin, which affects
        /// every toggle switch drawn with that skin.
        /// </summary>
        private static void ChangeToggleSwitchColors(Color color)
        {
            EditorsSkins.GetSkin(UserLookAndFeel.Default.ActiveLookAndFeel)[EditorsSkins.SkinToggleSwitch].Color.SolidImageCenterColor = color;
        }

        /// <summary>
        /// Does the same work as the toggle handler above, for the check item version of the PII
        /// control.
        /// </summary>
        private void barCheckItemShowPII_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            if (barCheckItemShowPII.Checked)
                ShowPII();
            else
                HidePII();
            VGridChartNotes.Refresh();
        }

        /// <summary>
        /// The combo box index is cast straight to ChartNoteQuality, so the item order must follow
        /// the enum order.
        /// </summary>
        private void comboBoxEditChartNoteQuality_SelectedIndexChanged(object sender, EventArgs e)
        {
            SelectedChartNoteQuality = (ChartNoteQuality)comboBoxEditChartNoteQuality.SelectedIndex;
            // Without activation, Custom is refused and the first quality level is selected again;
            // the return skips the rest of this handler.
            if (SelectedChartNoteQuality == ChartNoteQuality.Custom && !(ProviderInfo.Instance.IsActivated == true))
            {
                CustomMessageBox msg = new CustomMessageBox(Resources.InformationTitle, "Custom is not available in free version.", MessageBoxButtons.OK);
                msg.ShowDialog();
                comboBoxEditChartNoteQuality.SelectedIndex = 0;
                return;
            }

            if (SelectedChartNoteQuality != ChartNoteQuality.Custom)
            {
                btnEditCustom.Visible = false;
                RefreshRows();
            }
            else
            {
                btnEditCustom.Visible = true;
                CreateCustomChartnoteQuality();
            }

            // Runs after either branch, so the header check sees the quality level that is now
            // selected.
            CheckIfHeaderBelongsToSelectedQuality();
        }

        /// <summary>
        /// Opens the custom category picker over all categories and the current custom selection.
        /// OK redraws the rows; cancel falls back to the Highest quality level.
        /// </summary>
        private void CreateCustomChartnoteQuality()
        {
            CustomChartNoteCategory customChart = new CustomChartNoteCategory(vm.Categories.ToList(), CustomSelectedCategories);
            if (customChart.ShowDialog() == DialogResult.OK)
                RefreshRows();
            else
                comboBoxEditChartNoteQuality.SelectedIndex = (int)ChartNoteQuality.Highest;
        }

        /// <summary>
        /// Edits an existing custom selection; unlike the creation path, cancelling here leaves the
        /// quality level as it is.
        /// </summary>
        private void btnEditCustom_Click(object sender, EventArgs e)
        {
            CustomChartNoteCategory customChart = new CustomChartNoteCategory(vm.Categories.ToList(), CustomSelectedCategories);
            if (customChart.ShowDialog() == DialogResult.OK)
                RefreshRows();
        }

        /// <summary>
        /// The stored password is decrypted before it is passed to the dialog; the provider info is
        /// written to disk only when the dialog returns OK.
        /// </summary>
        private void barButtonItemChangePassword_ItemClick(object sender, ItemClickEventArgs e)
        {
            ChangePasswordView changePass = new ChangePasswordView(EncryptDecryptHelper.Decrypt(ProviderInfo.Instance.Password));
            if (changePass.ShowDialog() == DialogResult.OK)
                SaveProviderInfo();
        }

        /// <summary>
        /// Serializes the whole ProviderInfo singleton to a fixed XML file, replacing any earlier
        /// contents of that file.
        /// </summary>
        private void SaveProviderInfo()
        {
            ProviderInfo data = ProviderInfo.Instance;
            XmlSerializer xmlSer = new XmlSerializer(typeof(ProviderInfo));
            using (StreamWriter myWriter = new StreamWriter("C:/LocalStorage/ProviderInfo.xml"))
            {
                xmlSer.Serialize(myWriter, data);
            }
        }

        /// <summary>
        /// Maps the selected measure to the categories flagged for it; the Medicare_Medicaid entry
        /// uses the PracticePolicy flag and CCDoc uses CoordCareDocument. Any other index clears
        /// the selection to null, which switches header painting back to category colors.
        /// RefreshGrid is raised only if something is attached to it.
        /// </summary>
        private void cmbBoxQualityMeasure_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch ((QualityMeasures)cmbBoxQualityMeasure.SelectedIndex)
            {
                case QualityMeasures.Billing_Required:
                    SelectedQualityMeasureCategories = vm.Categories.Where(x => x.BillingRequired).ToList();
                    break;
                case QualityMeasures.Contractual_Required:
                    SelectedQualityMeasureCategories = vm.Categories.Where(x => x.ContractuallyRequired).ToList();
                    break;
                case QualityMeasures.Ethically_Required:
                    SelectedQualityMeasureCategories = vm.Categories.Where(x => x.EthicallyRequired).ToList();
                    break;
                case QualityMeasures.Legally_Required:
                    SelectedQualityMeasureCategories = vm.Categories.Where(x => x.LegallyRequired).ToList();
                    break;
                case QualityMeasures.Clinical_Thoroughness:
                    SelectedQualityMeasureCategories = vm.Categories.Where(x => x.ClinicalThoroughness).ToList();
                    break;
                case QualityMeasures.Medical_Necessity:
                    SelectedQualityMeasureCategories = vm.Categories.Where(x => x.MedicalNecessity).ToList();
                    break;
                case QualityMeasures.Medicare_Medicaid:
                    SelectedQualityMeasureCategories = vm.Categories.Where(x => x.PracticePolicy).ToList();
                    break;
                case QualityMeasures.CCDoc:
                    SelectedQualityMeasureCategories = vm.Categories.Where(x => x.CoordCareDocument).ToList();
                    break;
                default:
                    SelectedQualityMeasureCategories = null;
                    break;
            }
            RefreshGrid?.Invoke();
        }

        /// <summary>
        /// Headers are matched to categories by caption text. A header in the selected quality
        /// measure is painted light yellow; every other header gets the default blue-grey.
        /// </summary>
        private void VGridChartNotes_CustomDrawRowHeaderCell(object sender, CustomDrawRowHeaderCellEventArgs e)
        {
            if ((SelectedQualityMeasureCategories != null && SelectedQualityMeasureCategories.Any(x => x.CategoryCaption == e.Caption)))
            {
                e.Appearance.BackColor = Color.LightYellow;
            }
            else
                e.Appearance.BackColor = Color.FromArgb(255, 238, 240, 244);

            // Category colors apply only when no quality measure is selected. Under Custom
            // quality, the lookup searches the custom selection, so headers outside it keep the
            // default color.
            if (SelectedQualityMeasureCategories == null)
            {
                Category category = SelectedChartNoteQuality != ChartNoteQuality.Custom ?
                  vm.Categories.FirstOrDefault(x => x.CategoryCaption == e.Caption) : CustomSelectedCategories.FirstOrDefault(x => x.CategoryCaption == e.Caption);

                if (category != null)
                {
                    // A color with all four ARGB parts at zero means the category has no color of
                    // its own. A top-level row then takes its header category's color, and a child
                    // row keeps the default.
                    if (category.CategoryColor != Color.FromArgb(0, 0, 0, 0))
                        e.Appearance.BackColor = category.CategoryColor;
                    else
                    {
                        ExtendedEditorRow row = e.Row as ExtendedEditorRow;
                        if (!row.IsChildRow)
                        {
                            Category cat = CategoryGroupHelper.GetHeaderCategoryByCategory(category);
                            if (cat != null)
                                e.Appearance.BackColor = cat.CategoryColor;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reads the file version of the running assembly and shows it with the author line in a
        /// small fixed-size message box.
        /// </summary>
        private void barButtonItemAbout_ItemClick(object sender, ItemClickEventArgs e)
        {
            string version = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).FileVersion;
            StringBuilder AboutMessage = new StringBuilder();
            AboutMessage.AppendLine(string.Format("Author: {0}", "Northwind Clinical Software"));
            AboutMessage.AppendLine(string.Format("Version: {0}", version));
            CustomMessageBox msg = new CustomMessageBox("About", AboutMessage.ToString(), MessageBoxButtons.OK) { Width = 100, Height = 200 };
            msg.ShowDialog();
        }

        /// <summary>
        /// The chosen item is turned into an int height for multi-select rows, and RefreshHeight
        /// applies it; the single-select handler below works the same way for single-select rows.
        /// </summary>
        private void comboBoxEditMultiSelect_SelectedIndexChanged(object sender, EventArgs e)
        {
            MultiSelectHeight = comboBoxEditMultiSelect.SelectedItem.ToInt();
            RefreshHeight();
        }

        private void comboBoxEditSingleSelect_SelectedIndexChanged(object sender, EventArgs e)
        {
            SingleSelectHeight = comboBoxEditSingleSelect.SelectedItem.ToInt();
            RefreshHeight();
        }

        /// <summary>
        /// Switches the panel between docked and auto-hide. The first custom header button's
        /// caption names what the next click will do.
        /// </summary>
        private void dockPanelConfiguration_Click(object sender, EventArgs e)
        {
            var button = dockPanelConfiguration.CustomHeaderButtons.First();
            if (dockPanelConfiguration.Visibility == DockVisibility.Visible)
            {
                dockPanelConfiguration.Visibility = DockVisibility.AutoHide;
                (button as CustomHeaderButton).Caption = "Disable Auto Hide";
            }
            else
            {
                dockPanelConfiguration.Visibility = DockVisibility.Visible;
                (button as CustomHeaderButton).Caption = "Enable Auto Hide";
            }
        }

        /// <summary>
        /// Index 0 turns backups off, and any other item sets the interval in minutes. The minutes
        /// come from the item text before its first space, so an item reading "15 min" gives 15.
        /// Turning backups off only clears the flag; the timer stops itself on its next tick.
        /// </summary>
        private void comboBoxEditBackUpInterval_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboBoxEditBackUpInterval.SelectedIndex > 0)
            {
                string value = (comboBoxEditBackUpInterval.SelectedItem).ToString().Split(' ').First();
                AutoBackUpInterval = value?.ToInt();
                IsAutoBackUpEnabled = true;
                StartStopAutoBackUp();
            }
            else
                IsAutoBackUpEnabled = false;
        }

        /// <summary>
        /// Stopping and then starting the timer restarts its countdown, so a new interval counts
        /// from now. Example: 15 minutes gives 15 * 60 * 1000 = 900000 ms. AutoBackUpInterval must
        /// have a value when backups are enabled.
        /// </summary>
        private void StartStopAutoBackUp()
        {
            if (IsAutoBackUpEnabled)
            {
                AutoBackupTimer.Interval = AutoBackUpInterval.Value * 60 * 1000;
                AutoBackupTimer.Enabled = true;
                AutoBackupTimer.Stop();
                AutoBackupTimer.Start();
            }
            else
            {
                AutoBackupTimer.Enabled = false;
                AutoBackupTimer.Stop();
            }
        }

        /// <summary>
        /// Each tick first checks the enabled flag, which is how turning backups off in the combo
        /// box finally stops the timer.
        /// </summary>
        private void AutoBackupTimer_Tick(object sender, EventArgs e)
        {
            if (!IsAutoBackUpEnabled)
            {
                AutoBackupTimer.Enabled = false;
                AutoBackupTimer.Stop();
                return;
            }

            // A session with no existing file on disk is written to the fixed LastSession path
            // instead; with every note deleted there is no session to write.
            if (vm.ChartNotesCollection.Count > 0)
                iDAL.SaveSession(File.Exists(LoadedChartNote) ? LoadedChartNote : "C:/LocalStorage/ChartNotes/LastSession.xml", false);

            // The application backup runs on every enabled tick, even when there were no notes to
            // save.
            BackupCreator.CreateApplicationBackUp();
        }

        /// <summary>
        /// The header caption holds the chart note path after its prefix. When that file exists,
        /// Explorer opens its folder; the quotes keep a path with spaces as one argument. A missing
        /// file does nothing.
        /// </summary>
        private void barHeaderChartNotePath_ItemClick(object sender, ItemClickEventArgs e)
        {
            string chartNotePath = e.Item.Caption.Replace("Chart Note: ", string.Empty);
            if (File.Exists(chartNotePath))
            {
                string folderPath = Path.GetDirectoryName(chartNotePath);
                var pi = new ProcessStartInfo() { Arguments = "\"" + folderPath + "\"", FileName = "explorer.exe" };
                Process.Start(pi);
            }
        }

        /// <summary>
        /// The custom header button always switches the panel to auto-hide and sets the customCall
        /// flag.
        /// </summary>
        private void dockPanelConfiguration_CustomButtonClick(object sender, ButtonEventArgs e)
        {
            dockPanelConfiguration.Visibility = DockVisibility.AutoHide;
            customCall = true;
        }
    }
}

/*
 * Handles the home form's menu, toolbar, panel and combo box events. Some menu items open modal
 * dialogs. Others open web pages after the shared confirmation in AskUserToOpenLinkInBrowser. The
 * rest change state held in vm or in static members. Checking headers in cmbBoxHeaders rebuilds
 * VisibleCategories, calls RefreshRows to redraw the grid, and then warns when a header lies
 * outside the chosen chart note quality. Category versions are read from XML files into
 * vm.Categories, and reminder actions change the static ReminderConfiguration before calling the
 * RefreshGrid delegate.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraBars.ToolbarForm;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Popup;
using DevExpress.XtraEditors.Repository;
using System.Timers;
using System.Drawing;
using DevExpress.XtraCharts;
using ChartnotesManager.Properties;
using ChartnotesManager.Enums;
using ChartnotesManager.Helper;
using ChartNotesManager.Model;


namespace ChartnotesManager
{
    public partial class HomeView : ToolbarForm
    {
        #region Event Methods
        /// <summary>
        /// Any collapse made while customCall is false is undone by making the panel visible again.
        /// A collapse made while customCall is true is kept once and the flag is reset, so code
        /// that wants a collapse to stick must set customCall just before each one.
        /// </summary>
        private void dockPanelConfiguration_Collapsed(object sender, DevExpress.XtraBars.Docking.DockPanelEventArgs e)
        {
            if(!customCall)
            {
                dockPanelConfiguration.Visibility = DevExpress.XtraBars.Docking.DockVisibility.Visible;
                return;
            }
            customCall = false;
        }

        private void comboBoxEditGender_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The selected index is stored as the gender value itself, so the order of items in
            // the combo box defines the stored codes. The grid is refreshed so rows that show the
            // gender redraw.
            vm.PatientInfo.Gender = comboBoxEditGender.SelectedIndex;
            VGridChartNotes.Refresh();
        }

        private void barButtonItemEnableLatestCategoryCheck_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Clearing this flag turns the replace-categories confirmation back on. The box that
            // follows only informs the user, and its result is ignored.
            UserChoices.Instance.StopShowingReplaceCategoriesConfirmationPopUP = false;
            ChartNotesManager.Views.CustomMessageBox replacecategoryOKCancelConfirmation = new ChartNotesManager.Views.CustomMessageBox(Resources.InformationTitle,
                string.Concat("This will enable the reminder when a new category has been downloaded and is ready for install."), MessageBoxButtons.OK, ChartNotesManager.Enums.Screens.Default);
            replacecategoryOKCancelConfirmation.ShowDialog();
        }

        private void cmbBoxHeaders_EditValueChanged(object sender, EventArgs e)
        {
            UpdateVisibleCategoriesBasedOnSelectedHeader();
        }

        private void UpdateVisibleCategoriesBasedOnSelectedHeader()
        {
             // selectedHeaders is rebuilt from scratch on every change. Each checked item is
             // matched to the first category whose CategoryCaption equals the item's Description.
             int categoryCount = cmbBoxHeaders.Properties.Items.Count;
            selectedHeaders = new List<ChartNotesManager.Model.Category>();
            List<Category> categories = vm.Categories.ToList();
            for (int i = 0; i < categoryCount; i++)
                if(cmbBoxHeaders.Properties.Items[i].CheckState == CheckState.Checked)
                    selectedHeaders.Add(categories.FirstOrDefault(x => x.CategoryCaption == cmbBoxHeaders.Properties.Items[i].Description));

            // VisibleCategories is replaced, not cleared in place. Each header is followed by the
            // categories CategoryGroupHelper returns for it, so headers A (with a1, a2) and B
            // (with b1) give A, a1, a2, B, b1. With no header checked the list stays empty.
            // RefreshRows(false) then applies the list to the grid.
            VisibleCategories = new List<Category>();
            if (selectedHeaders.Count > 0 )
            {
                selectedHeaders.ForEach(cat =>
                {
                    var catgs = CategoryGroupHelper.GetAllCategoriesByHeaderCategory(cat);
                    VisibleCategories.Add(cat);
                    VisibleCategories.AddRange(catgs);
                });
            }
            RefreshRows(false);
            CheckIfHeaderBelongsToSelectedQuality();
        }

        /// <summary>
        /// Only one message is shown, however many selected headers fall outside the displayed
        /// categories. Categories are matched by name, so a header still matches after New or
        /// Load replace the category objects.
        /// </summary>
        private void CheckIfHeaderBelongsToSelectedQuality()
        {
            // A header counts as inside the quality when some category with IsDisplayed set has
            // the same CategoryName.
            if (selectedHeaders.Any( x=> !vm.Categories.Where(y => y.IsDisplayed).Any(y => y.CategoryName == x.CategoryName))) {
                ChartNotesManager.Views.CustomMessageBox headerNotInQualityMessage = new ChartNotesManager.Views.CustomMessageBox("Information",
                "The Header category you selected is not part of Chart Note Quality selected.", MessageBoxButtons.OK, ChartNotesManager.Enums.Screens.Default);
                headerNotInQualityMessage.ShowDialog();
            }
        }

        #endregion

        #region Utility Methods

        private void EnableGridScrolling()
        {
            // Scrolling is restored by closing the open cell editor, which ends in-place editing.
            VGridChartNotes.CloseEditor();
        }

        private void ClearCellValue()
        {
            // The focused record index and the focused row's field name pick the cell to clear.
            // Each record in ChartNotesCollection is used as a string-keyed dictionary, so setting
            // the field's key to null empties that one cell. Setting FocusedRow to null afterwards
            // moves focus off the cleared row.
            SelectedRecordIndex = VGridChartNotes.FocusedRecord;
            SelectedCategory = VGridChartNotes.FocusedRow?.Properties.FieldName;
            ((IDictionary<string, object>)vm.ChartNotesCollection[SelectedRecordIndex])[SelectedCategory] = null;
            VGridChartNotes.FocusedRow = null;
        }

        #endregion

        private void barButtonItemManageProblems_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The problem manager opens modally, so this form waits until it closes.
            ChartnotesManager.Views.ManageProblems mpv = new ChartnotesManager.Views.ManageProblems();
            mpv.ShowDialog();
        }

        private void barHelp_ItemClick(object sender, ItemClickEventArgs e)
        {
            OpenHelp();
        }

        private void barButtonItemUpdates_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Yes and No both open the page, and No also ends the process with exit code 1 after
            // the launch attempt. Any other result, such as Cancel, does nothing. The page opens
            // by starting a Process on the URL with the "open" verb, so the system's default
            // handler shows it. A failed start shows the exception message instead of throwing.
            DialogResult result = AskUserToOpenLinkInBrowser();
            if(result == DialogResult.Yes || result == DialogResult.No)
            {
                var p = new System.Diagnostics.Process();
                p.StartInfo.FileName = @"https://www.gridvendor.example/grid-updates";
                p.StartInfo.Verb = "open";
                p.StartInfo.WindowStyle = ProcessWindowStyle.Normal;

                try
                {
                    p.Start();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
            if (result == DialogResult.No)
                System.Environment.Exit(1);
        }

        /// <summary>
        /// OpenHelp is static so other code can call it without a form instance. It follows the
        /// same Yes/No flow as the update link.
        /// </summary>
        public static void OpenHelp()
        {
            DialogResult result = AskUserToOpenLinkInBrowser();
            if (result == DialogResult.Yes || result == DialogResult.No)
            {
                var p = new System.Diagnostics.Process();
                p.StartInfo.FileName = @"https://www.gridvendor.example/grid-help";
                p.StartInfo.Verb = "open";
                p.StartInfo.WindowStyle = ProcessWindowStyle.Normal;
                try
                {
                    p.Start();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
            if (result == DialogResult.No)
                System.Environment.Exit(1);
        }

        private static DialogResult AskUserToOpenLinkInBrowser()
        {
            // When the user has turned this prompt off, Yes is returned without showing a dialog,
            // so callers open the link and never exit.
            if (!UserChoices.Instance.StopShowingHelpOpenConfirmationPopUp)
            {
                // The custom box gets three captions and the help pop-up screen type, and
                // ShowDialog's result is returned as is for callers to act on.
                ChartNotesManager.Views.CustomMessageBox helpConfirmation = new ChartNotesManager.Views.CustomMessageBox(true,
                    Resources.InformationTitle, Resources.AskUserToOpenLinkInBrowser,
                    MessageBoxButtons.OK, "OK", "Close GRID", "Cancel", ChartNotesManager.Enums.Screens.HelpPopUp, true);
                return helpConfirmation.ShowDialog();
            }
            return DialogResult.Yes;
        }

        private void barSubItem5_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Opening the submenu refills its list of saved category versions before the user
            // picks one.
            FillCategoryVersions();
        }

        private void barListCategoryVersions_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The clicked link's caption is used as a file name in the fixed Category_Versions
            // folder, so a caption "v2.xml" gives "C:/LocalStorage/Category_Versions/v2.xml".
            // SelectedCategoryVersion is set even when that file is missing, and in that case the
            // categories stay as they were.
            string fileName = "C:/LocalStorage/Category_Versions/" + e.Link.DisplayCaption;
            LoadSelectedCategoryVersion(fileName);
            SelectedCategoryVersion = fileName;
            RefreshRows(false);
        }

        private void LoadSelectedCategoryVersion(string CategoryFileName)
        {
            // iDAL fills a new collection through a ref parameter, and that collection then
            // replaces vm.Categories as a whole. If MasterDataManager's RefreshRows delegate is
            // set, it redraws that view as well. Nothing changes when the file does not exist.
            ObservableCollection<Category> categories = new ObservableCollection<Category>();
            if (File.Exists(CategoryFileName))
            {
                iDAL.FillCategoriessFromXML(ref categories, CategoryFileName);
                vm.Categories = categories;
                Views.MasterDataManager.RefreshRows?.Invoke(false);
            }
        }

        public static void ClearAllReminders()
        {
            // This method is static, so any view can clear the shared reminders. RefreshGrid is
            // invoked only when a handler is attached.
            ReminderConfiguration.Clear();
            RefreshGrid?.Invoke();
        }

        private void bBtnItemSeeAllReminders_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The dialog gets the current reminders. On Cancel, ReminderConfiguration is replaced
            // by the dialog's originalReminders, and any other result keeps what the dialog left.
            // The grid refreshes in both cases.
            Views.ShowAllRemindersView showAllReminders = new Views.ShowAllRemindersView(ReminderConfiguration);
            if(showAllReminders.ShowDialog() == DialogResult.Cancel)
            {
                ReminderConfiguration = showAllReminders.originalReminders;
            }
            RefreshGrid?.Invoke();
        }

        private void comboBoxEditChartNoteQuality_DrawItem(object sender, ListBoxDrawItemEventArgs e)
        {
            // Only the Custom item gets a light gray background. Handled stays false so the
            // default drawing still paints the item on top.
            if(e.Index == (int)ChartNoteQuality.Custom)
            {
                e.Appearance.BackColor = Color.LightGray;
                e.Appearance.DrawBackground(e.Cache, e.Bounds);
                e.Handled = false;
            }
        }

        private void barButtonItemChangeBackUpFolder_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Changing the backup folder takes two steps: a Yes in the confirmation, then OK in
            // the folder browser. Cancelling at either step leaves the path unchanged.
            string message = string.Format("Current Backup path is set to: {0}. \n\n Do you want to change it?", ProviderInfo.Instance.BackUpFolderPath);
            ChartNotesManager.Views.CustomMessageBox backUpConfirmation = new ChartNotesManager.Views.CustomMessageBox(Resources.InformationTitle, message, MessageBoxButtons.YesNo, ChartNotesManager.Enums.Screens.Default);
            if (backUpConfirmation.ShowDialog() == DialogResult.Yes)
            {
                FolderBrowserDialog fbd = new FolderBrowserDialog();
                var result = fbd.ShowDialog();
                if (result == DialogResult.OK)
                {
                    // The new path goes into ProviderInfo before the notice is shown, and
                    // SaveProviderInfo then writes it to the provider file.
                    ProviderInfo.Instance.BackUpFolderPath = fbd.SelectedPath;
                    string msg = string.Format("Backup folder has been updated to:\n{0}.\n\n{1}", fbd.SelectedPath, Resources.BackUpNote);
                    ChartNotesManager.Views.CustomMessageBox backUpUpdateMessage = new ChartNotesManager.Views.CustomMessageBox(Resources.InformationTitle, msg, MessageBoxButtons.OK, ChartNotesManager.Enums.Screens.Default);
                    backUpUpdateMessage.ShowDialog();
                    // Save new path in provider file.
                    SaveProviderInfo();
                }
            }
        }

        private void barButtonItemAuditConsultationResources_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Uses the same confirm-then-launch flow as the help and update links, including exit
            // code 1 on No.
            DialogResult result = AskUserToOpenLinkInBrowser();
            if (result == DialogResult.Yes || result == DialogResult.No)
            {
                var p = new System.Diagnostics.Process();
                p.StartInfo.FileName = @"https://www.gridvendor.example/audit-resources";
                p.StartInfo.Verb = "open";
                p.StartInfo.WindowStyle = ProcessWindowStyle.Normal;
                try
                {
                    p.Start();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
            if (result == DialogResult.No)
                System.Environment.Exit(1);
        }

        protected override void Dispose(bool disposing)
        {
            // components is disposed only on an explicit Dispose call, not from a finalizer, and
            // the base class always runs its own cleanup afterwards.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}

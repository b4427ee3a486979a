using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ChartnotesManager.Model;
using ChartnotesManager.Properties;
using ChartNotesManager.Enums;
using ChartNotesManager.Views;
using DevExpress.XtraEditors;

namespace ChartnotesManager.Views
{
    /// <summary>
    /// Lists the reminders of the session. Removing and clearing act on the list it was given, which
    /// is HomeView.ReminderConfiguration itself; originalReminders keeps a copy of the list as it
    /// was when the window opened, so the caller can put it back on Cancel.
    /// </summary>
    public partial class ShowAllRemindersView : XtraForm
    {
        private readonly List<Reminder> reminders;
        public List<Reminder> originalReminders;

        public ShowAllRemindersView(List<Reminder> reminders)
        {
            this.InitializeComponent();
            this.reminders = reminders;
            this.originalReminders = new List<Reminder>(reminders);
            this.RefreshGrid();
        }

        private void RefreshGrid()
        {
            this.gridControlReminders.DataSource = null;
            this.gridControlReminders.DataSource = this.reminders;
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            int[] selectedRows = this.gridViewReminders.GetSelectedRows();
            if (selectedRows.Length == 0)
            {
                CustomMessageBox cn = new CustomMessageBox(Resources.InformationTitle, "Please select the reminder(s) to remove.", MessageBoxButtons.OK, Screens.Default);
                cn.ShowDialog();
                return;
            }
            // The reminders are picked out before any is removed, because removing shifts the
            // indexes of the rows after it.
            List<Reminder> selectedReminders = selectedRows.Select(row => this.reminders[this.gridViewReminders.GetDataSourceRowIndex(row)]).ToList();
            selectedReminders.ForEach(reminder => this.reminders.Remove(reminder));
            this.RefreshGrid();
        }

        private void btnClearAll_Click(object sender, EventArgs e)
        {
            HomeView.ClearAllReminders();
            this.RefreshGrid();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
    }
}

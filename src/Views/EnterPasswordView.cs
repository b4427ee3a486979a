using System;
using System.Windows.Forms;
using ChartNotesManager.Enums;
using ChartNotesManager.Views;
using DevExpress.XtraEditors;

namespace ChartnotesManager.Views
{
    /// <summary>
    /// Asks for a password and closes with OK only when the typed text equals the password it was
    /// given. A wrong entry is reported and the window stays open for another try.
    /// </summary>
    public partial class EnterPasswordView : XtraForm
    {
        private readonly string Password;

        public EnterPasswordView(string password)
        {
            this.InitializeComponent();
            this.Password = password;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (this.textEditPassword.Text == this.Password)
            {
                this.DialogResult = DialogResult.OK;
                return;
            }
            CustomMessageBox cn = new CustomMessageBox("Error!!!", "Wrong Password...", MessageBoxButtons.OK, Screens.Default);
            cn.ShowDialog();
            this.textEditPassword.Text = string.Empty;
            this.textEditPassword.Focus();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
    }
}

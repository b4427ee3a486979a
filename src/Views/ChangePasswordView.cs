using System;
using System.Windows.Forms;
using ChartnotesManager.Helper;
using ChartNotesManager.Enums;
using ChartNotesManager.Model;
using ChartNotesManager.Views;
using DevExpress.XtraEditors;

namespace ChartnotesManager.Views
{
    /// <summary>
    /// Takes a new password typed twice. On OK the password is put encrypted into
    /// ProviderInfo.Instance with IsDefaultPasswordChanged set; the caller then writes
    /// ProviderInfo.xml, as Login and HomeView both do after an OK.
    /// </summary>
    public partial class ChangePasswordView : XtraForm
    {
        public ChangePasswordView(string currentPassword)
        {
            this.InitializeComponent();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            string newPassword = this.textEditNewPassword.Text;
            string message = null;
            if (string.IsNullOrEmpty(newPassword))
            {
                message = "The new password can not be empty.";
            }
            else if (newPassword != this.textEditConfirmPassword.Text)
            {
                message = "The two passwords do not match. Please type the new password again.";
            }
            if (message != null)
            {
                CustomMessageBox cn = new CustomMessageBox("Error!!!", message, MessageBoxButtons.OK, Screens.Default);
                cn.ShowDialog();
                return;
            }
            ProviderInfo.Instance.Password = EncryptDecryptHelper.Encrypt(newPassword);
            ProviderInfo.Instance.IsDefaultPasswordChanged = true;
            this.DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
    }
}

namespace ChartnotesManager.Views
{
    partial class ChangePasswordView
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.tablePanel1 = new DevExpress.Utils.Layout.TablePanel();
            this.labelNewPassword = new DevExpress.XtraEditors.LabelControl();
            this.textEditNewPassword = new DevExpress.XtraEditors.TextEdit();
            this.labelConfirmPassword = new DevExpress.XtraEditors.LabelControl();
            this.textEditConfirmPassword = new DevExpress.XtraEditors.TextEdit();
            this.stackPanel1 = new DevExpress.Utils.Layout.StackPanel();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.tablePanel1)).BeginInit();
            this.tablePanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditNewPassword.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditConfirmPassword.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.stackPanel1)).BeginInit();
            this.stackPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tablePanel1
            // 
            this.tablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 40F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 60F)});
            this.tablePanel1.Controls.Add(this.labelNewPassword);
            this.tablePanel1.Controls.Add(this.textEditNewPassword);
            this.tablePanel1.Controls.Add(this.labelConfirmPassword);
            this.tablePanel1.Controls.Add(this.textEditConfirmPassword);
            this.tablePanel1.Controls.Add(this.stackPanel1);
            this.tablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tablePanel1.Location = new System.Drawing.Point(0, 0);
            this.tablePanel1.Name = "tablePanel1";
            this.tablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 33F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 33F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 34F)});
            this.tablePanel1.Size = new System.Drawing.Size(460, 160);
            this.tablePanel1.TabIndex = 0;
            // 
            // labelNewPassword
            // 
            this.labelNewPassword.Appearance.Font = new System.Drawing.Font("Times New Roman", 11F, System.Drawing.FontStyle.Bold);
            this.labelNewPassword.Appearance.Options.UseFont = true;
            this.tablePanel1.SetColumn(this.labelNewPassword, 0);
            this.labelNewPassword.Location = new System.Drawing.Point(7, 16);
            this.labelNewPassword.Margin = new System.Windows.Forms.Padding(7, 6, 7, 6);
            this.labelNewPassword.Name = "labelNewPassword";
            this.tablePanel1.SetRow(this.labelNewPassword, 0);
            this.labelNewPassword.Size = new System.Drawing.Size(110, 20);
            this.labelNewPassword.TabIndex = 3;
            this.labelNewPassword.Text = "New Password";
            // 
            // textEditNewPassword
            // 
            this.tablePanel1.SetColumn(this.textEditNewPassword, 1);
            this.textEditNewPassword.EnterMoveNextControl = true;
            this.textEditNewPassword.Location = new System.Drawing.Point(191, 12);
            this.textEditNewPassword.Margin = new System.Windows.Forms.Padding(7, 6, 7, 6);
            this.textEditNewPassword.Name = "textEditNewPassword";
            this.textEditNewPassword.Properties.PasswordChar = '*';
            this.tablePanel1.SetRow(this.textEditNewPassword, 0);
            this.textEditNewPassword.Size = new System.Drawing.Size(262, 28);
            this.textEditNewPassword.TabIndex = 0;
            // 
            // labelConfirmPassword
            // 
            this.labelConfirmPassword.Appearance.Font = new System.Drawing.Font("Times New Roman", 11F, System.Drawing.FontStyle.Bold);
            this.labelConfirmPassword.Appearance.Options.UseFont = true;
            this.tablePanel1.SetColumn(this.labelConfirmPassword, 0);
            this.labelConfirmPassword.Location = new System.Drawing.Point(7, 69);
            this.labelConfirmPassword.Margin = new System.Windows.Forms.Padding(7, 6, 7, 6);
            this.labelConfirmPassword.Name = "labelConfirmPassword";
            this.tablePanel1.SetRow(this.labelConfirmPassword, 1);
            this.labelConfirmPassword.Size = new System.Drawing.Size(140, 20);
            this.labelConfirmPassword.TabIndex = 4;
            this.labelConfirmPassword.Text = "Confirm Password";
            // 
            // textEditConfirmPassword
            // 
            this.tablePanel1.SetColumn(this.textEditConfirmPassword, 1);
            this.textEditConfirmPassword.EnterMoveNextControl = true;
            this.textEditConfirmPassword.Location = new System.Drawing.Point(191, 65);
            this.textEditConfirmPassword.Margin = new System.Windows.Forms.Padding(7, 6, 7, 6);
            this.textEditConfirmPassword.Name = "textEditConfirmPassword";
            this.textEditConfirmPassword.Properties.PasswordChar = '*';
            this.tablePanel1.SetRow(this.textEditConfirmPassword, 1);
            this.textEditConfirmPassword.Size = new System.Drawing.Size(262, 28);
            this.textEditConfirmPassword.TabIndex = 1;
            // 
            // stackPanel1
            // 
            this.tablePanel1.SetColumn(this.stackPanel1, 0);
            this.tablePanel1.SetColumnSpan(this.stackPanel1, 2);
            this.stackPanel1.Controls.Add(this.btnOK);
            this.stackPanel1.Controls.Add(this.btnCancel);
            this.stackPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.stackPanel1.Location = new System.Drawing.Point(3, 109);
            this.stackPanel1.Name = "stackPanel1";
            this.tablePanel1.SetRow(this.stackPanel1, 2);
            this.stackPanel1.Size = new System.Drawing.Size(454, 48);
            this.stackPanel1.TabIndex = 2;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(7, 10);
            this.btnOK.Margin = new System.Windows.Forms.Padding(7, 6, 7, 6);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(120, 28);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(141, 10);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(7, 6, 7, 6);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(120, 28);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // ChangePasswordView
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(460, 160);
            this.Controls.Add(this.tablePanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ChangePasswordView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Change Password";
            ((System.ComponentModel.ISupportInitialize)(this.tablePanel1)).EndInit();
            this.tablePanel1.ResumeLayout(false);
            this.tablePanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditNewPassword.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditConfirmPassword.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.stackPanel1)).EndInit();
            this.stackPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private DevExpress.Utils.Layout.TablePanel tablePanel1;
        private DevExpress.XtraEditors.LabelControl labelNewPassword;
        private DevExpress.XtraEditors.TextEdit textEditNewPassword;
        private DevExpress.XtraEditors.LabelControl labelConfirmPassword;
        private DevExpress.XtraEditors.TextEdit textEditConfirmPassword;
        private DevExpress.Utils.Layout.StackPanel stackPanel1;
        private DevExpress.XtraEditors.SimpleButton btnOK;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
    }
}

namespace ChartnotesManager.Views
{
    partial class Login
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
            this.chkBoxUseForFree = new System.Windows.Forms.CheckBox();
            this.btnHelp = new DevExpress.XtraEditors.SimpleButton();
            this.textEditActivationCode = new System.Windows.Forms.RichTextBox();
            this.labelStarMessages = new DevExpress.XtraEditors.LabelControl();
            this.lblActivationCode = new DevExpress.XtraEditors.LabelControl();
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.textEditLicense = new DevExpress.XtraEditors.TextEdit();
            this.textEditDegree = new DevExpress.XtraEditors.TextEdit();
            this.textEditLastName = new DevExpress.XtraEditors.TextEdit();
            this.textEditFirstName = new DevExpress.XtraEditors.TextEdit();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.labelApplicationVersion = new DevExpress.XtraEditors.LabelControl();
            this.textEditPassword = new DevExpress.XtraEditors.TextEdit();
            this.labelPassword = new DevExpress.XtraEditors.LabelControl();
            this.btnLogin = new DevExpress.XtraEditors.SimpleButton();
            this.radioGroupUserOptions = new DevExpress.XtraEditors.RadioGroup();
            this.textEditProviderName = new DevExpress.XtraEditors.TextEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.LoginlayoutControl1ConvertedLayout = new DevExpress.XtraLayout.LayoutControl();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.tablePanel1item = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.layoutControlGroup2 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.LoginlayoutControl1ConvertedLayoutitem = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.tablePanel1)).BeginInit();
            this.tablePanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditLicense.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditDegree.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditLastName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditFirstName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditPassword.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupUserOptions.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditProviderName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LoginlayoutControl1ConvertedLayout)).BeginInit();
            this.LoginlayoutControl1ConvertedLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tablePanel1item)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LoginlayoutControl1ConvertedLayoutitem)).BeginInit();
            this.SuspendLayout();
            // 
            // tablePanel1
            // 
            this.tablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 45F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 55F)});
            this.tablePanel1.Controls.Add(this.chkBoxUseForFree);
            this.tablePanel1.Controls.Add(this.btnHelp);
            this.tablePanel1.Controls.Add(this.textEditActivationCode);
            this.tablePanel1.Controls.Add(this.labelStarMessages);
            this.tablePanel1.Controls.Add(this.lblActivationCode);
            this.tablePanel1.Controls.Add(this.labelControl9);
            this.tablePanel1.Controls.Add(this.labelControl8);
            this.tablePanel1.Controls.Add(this.labelControl7);
            this.tablePanel1.Controls.Add(this.textEditLicense);
            this.tablePanel1.Controls.Add(this.textEditDegree);
            this.tablePanel1.Controls.Add(this.textEditLastName);
            this.tablePanel1.Controls.Add(this.textEditFirstName);
            this.tablePanel1.Controls.Add(this.labelControl6);
            this.tablePanel1.Controls.Add(this.labelControl5);
            this.tablePanel1.Controls.Add(this.labelControl4);
            this.tablePanel1.Controls.Add(this.labelControl3);
            this.tablePanel1.Controls.Add(this.labelApplicationVersion);
            this.tablePanel1.Controls.Add(this.textEditPassword);
            this.tablePanel1.Controls.Add(this.labelPassword);
            this.tablePanel1.Controls.Add(this.btnLogin);
            this.tablePanel1.Controls.Add(this.radioGroupUserOptions);
            this.tablePanel1.Controls.Add(this.textEditProviderName);
            this.tablePanel1.Controls.Add(this.labelControl1);
            this.tablePanel1.Location = new System.Drawing.Point(12, 12);
            this.tablePanel1.Margin = new System.Windows.Forms.Padding(7, 6, 7, 6);
            this.tablePanel1.Name = "tablePanel1";
            this.tablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 15F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 15F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 15F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 15F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 15F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 15F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 15F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 40F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 35F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 20F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 17.8F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 12.2F)});
            this.tablePanel1.Size = new System.Drawing.Size(510, 580);
            this.tablePanel1.TabIndex = 0;
            this.tablePanel1.TabStop = true;
            // 
            // chkBoxUseForFree
            // 
            this.chkBoxUseForFree.AutoSize = true;
            this.chkBoxUseForFree.Checked = true;
            this.chkBoxUseForFree.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tablePanel1.SetColumn(this.chkBoxUseForFree, 0);
            this.tablePanel1.SetColumnSpan(this.chkBoxUseForFree, 2);
            this.chkBoxUseForFree.Location = new System.Drawing.Point(3, 233);
            this.chkBoxUseForFree.Name = "chkBoxUseForFree";
            this.tablePanel1.SetRow(this.chkBoxUseForFree, 6);
            this.chkBoxUseForFree.Size = new System.Drawing.Size(278, 27);
            this.chkBoxUseForFree.TabIndex = 3;
            this.chkBoxUseForFree.Text = "Use as No-Cost Trial Version. ";
            this.chkBoxUseForFree.UseVisualStyleBackColor = true;
            this.chkBoxUseForFree.CheckedChanged += new System.EventHandler(this.chkBoxUseForFree_CheckedChanged);
            // 
            // btnHelp
            // 
            this.btnHelp.Appearance.BackColor = System.Drawing.Color.FromArgb(255, 224, 192);
            this.btnHelp.Appearance.Font = new System.Drawing.Font("Times New Roman", 10.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnHelp.Appearance.Options.UseBackColor = true;
            this.btnHelp.Appearance.Options.UseFont = true;
            this.tablePanel1.SetColumn(this.btnHelp, 1);
            this.btnHelp.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnHelp.Location = new System.Drawing.Point(433, 553);
            this.btnHelp.LookAndFeel.SkinName = "VS2010";
            this.btnHelp.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Style3D;
            this.btnHelp.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnHelp.Name = "btnHelp";
            this.tablePanel1.SetRow(this.btnHelp, 11);
            this.btnHelp.Size = new System.Drawing.Size(75, 24);
            this.btnHelp.TabIndex = 20;
            this.btnHelp.Text = "Help";
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // textEditActivationCode
            // 
            this.tablePanel1.SetColumn(this.textEditActivationCode, 1);
            this.textEditActivationCode.Enabled = false;
            this.textEditActivationCode.Location = new System.Drawing.Point(233, 273);
            this.textEditActivationCode.Name = "textEditActivationCode";
            this.tablePanel1.SetRow(this.textEditActivationCode, 7);
            this.textEditActivationCode.Size = new System.Drawing.Size(275, 86);
            this.textEditActivationCode.TabIndex = 19;
            this.textEditActivationCode.Text = "";
            // 
            // labelStarMessages
            // 
            this.labelStarMessages.Appearance.Font = new System.Drawing.Font("Tahoma", 10.8F, System.Drawing.FontStyle.Bold);
            this.labelStarMessages.Appearance.Options.UseFont = true;
            this.tablePanel1.SetColumn(this.labelStarMessages, 0);
            this.tablePanel1.SetColumnSpan(this.labelStarMessages, 2);
            this.labelStarMessages.Location = new System.Drawing.Point(3, 508);
            this.labelStarMessages.Name = "labelStarMessages";
            this.tablePanel1.SetRow(this.labelStarMessages, 10);
            this.labelStarMessages.Size = new System.Drawing.Size(424, 39);
            this.labelStarMessages.TabIndex = 4;
            this.labelStarMessages.Text = "*Provider Signature is required to Enable Login\r\n**Default password for first login is: Grid2022";
            // 
            // lblActivationCode
            // 
            this.lblActivationCode.Appearance.Font = new System.Drawing.Font("Times New Roman", 11F, System.Drawing.FontStyle.Bold);
            this.lblActivationCode.Appearance.Options.UseFont = true;
            this.tablePanel1.SetColumn(this.lblActivationCode, 0);
            this.lblActivationCode.Enabled = false;
            this.lblActivationCode.Location = new System.Drawing.Point(7, 306);
            this.lblActivationCode.Margin = new System.Windows.Forms.Padding(7, 6, 7, 6);
            this.lblActivationCode.Name = "lblActivationCode";
            this.tablePanel1.SetRow(this.lblActivationCode, 7);
            this.lblActivationCode.Size = new System.Drawing.Size(127, 20);
            this.lblActivationCode.TabIndex = 18;
            this.lblActivationCode.Text = "Activation Code";
            // 
            // labelControl9
            // 
            this.labelControl9.Appearance.Font = new System.Drawing.Font("Times New Roman", 11F, System.Drawing.FontStyle.Bold);
            this.labelControl9.Appearance.Options.UseFont = true;
            this.tablePanel1.SetColumn(this.labelControl9, 0);
            this.labelControl9.Location = new System.Drawing.Point(7, 306);
            this.labelControl9.Margin = new System.Windows.Forms.Padding(7, 6, 7, 6);
            this.labelControl9.Name = "labelControl9";
            this.tablePanel1.SetRow(this.labelControl9, 7);
            this.labelControl9.Size = new System.Drawing.Size(127, 20);
            this.labelControl9.TabIndex = 17;
            this.labelControl9.Text = "Activation Code";
            // 
            // labelControl8
            // 
            this.labelControl8.Appearance.Font = new System.Drawing.Font("Times New Roman", 11F, System.Drawing.FontStyle.Bold);
            this.labelControl8.Appearance.Options.UseFont = true;
            this.tablePanel1.SetColumn(this.labelControl8, 0);
            this.labelControl8.Location = new System.Drawing.Point(7, 306);
            this.labelControl8.Margin = new System.Windows.Forms.Padding(7, 6, 7, 6);
            this.labelControl8.Name = "labelControl8";
            this.tablePanel1.SetRow(this.labelControl8, 7);
            this.labelControl8.Size = new System.Drawing.Size(127, 20);
            this.labelControl8.TabIndex = 16;
            this.labelControl8.Text = "Activation Code";
            // 
            // labelControl7
            // 
            this.labelControl7.Appearance.Font = new System.Drawing.Font("Times New Roman", 11F, System.Drawing.FontStyle.Bold);
            this.labelControl7.Appearance.Options.UseFont = true;
            this.tablePanel1.SetColumn(this.labelControl7, 0);
            this.labelControl7.Location = new System.Drawing.Point(7, 306);
            this.labelControl7.Margin = new System.Windows.Forms.Padding(7, 6, 7, 6);
            this.labelControl7.Name = "labelControl7";
            this.tablePanel1.SetRow(this.labelControl7, 7);
            this.labelControl7.Size = new System.Drawing.Size(127, 20);
            this.labelControl7.TabIndex = 15;
            this.labelControl7.Text = "Activation Code";
            // 
            // textEditLicense
            // 
            this.tablePanel1.SetColumn(this.textEditLicense, 1);
            this.textEditLicense.EnterMoveNextControl = true;
            this.textEditLicense.Location = new System.Drawing.Point(237, 196);
            this.textEditLicense.Margin = new System.Windows.Forms.Padding(7, 6, 7, 6);
            this.textEditLicense.Name = "textEditLicense";
            this.tablePanel1.SetRow(this.textEditLicense, 5);
            this.textEditLicense.Size = new System.Drawing.Size(267, 28);
            this.textEditLicense.TabIndex = 5;
            // 
            // textEditDegree
            // 
            this.tablePanel1.SetColumn(this.textEditDegree, 1);
            this.textEditDegree.EnterMoveNextControl = true;
            this.textEditDegree.Location = new System.Drawing.Point(237, 158);
            this.textEditDegree.Margin = new System.Windows.Forms.Padding(7, 6, 7, 6);
            this.textEditDegree.Name = "textEditDegree";
            this.tablePanel1.SetRow(this.textEditDegree, 4);
            this.textEditDegree.Size = new System.Drawing.Size(267, 28);
            this.textEditDegree.TabIndex = 4;
            // 
            // textEditLastName
            // 
            this.tablePanel1.SetColumn(this.textEditLastName, 1);
            this.textEditLastName.EnterMoveNextControl = true;
            this.textEditLastName.Location = new System.Drawing.Point(237, 120);
            this.textEditLastName.Margin = new System.Windows.Forms.Padding(7, 6, 7, 6);
            this.textEditLastName.Name = "textEditLastName";
            this.tablePanel1.SetRow(this.textEditLastName, 3);
            this.textEditLastName.Size = new System.Drawing.Size(267, 28);
            this.textEditLastName.TabIndex = 3;
            // 
            // textEditFirstName
            // 
            this.tablePanel1.SetColumn(this.textEditFirstName, 1);
            this.textEditFirstName.EnterMoveNextControl = true;
            this.textEditFirstName.Location = new System.Drawing.Point(237, 82);
            this.textEditFirstName.Margin = new System.Windows.Forms.Padding(7, 6, 7, 6);
            this.textEditFirstName.Name = "textEditFirstName";
            this.tablePanel1.SetRow(this.textEditFirstName, 2);
            this.textEditFirstName.Size = new System.Drawing.Size(267, 28);
            this.textEditFirstName.TabIndex = 2;
            // 
            // labelControl6
            // 
            this.labelControl6.Appearance.Font = new System.Drawing.Font("Times New Roman", 11F, System.Drawing.FontStyle.Bold);
            this.labelControl6.Appearance.Options.UseFont = true;
            this.tablePanel1.SetColumn(this.labelControl6, 0);
            this.labelControl6.Location = new System.Drawing.Point(7, 163);
            this.labelControl6.Margin = new System.Windows.Forms.Padding(7, 6, 7, 6);
            this.labelControl6.Name = "labelControl6";
            this.tablePanel1.SetRow(this.labelControl6, 4);
            this.labelControl6.Size = new System.Drawing.Size(53, 20);
            this.labelControl6.TabIndex = 13;
            this.labelControl6.Text = "Degree";
            // 
            // labelControl5
            // 
            this.labelControl5.Appearance.Font = new System.Drawing.Font("Times New Roman", 11F, System.Drawing.FontStyle.Bold);
            this.labelControl5.Appearance.Options.UseFont = true;
            this.tablePanel1.SetColumn(this.labelControl5, 0);
            this.labelControl5.Location = new System.Drawing.Point(7, 201);
            this.labelControl5.Margin = new System.Windows.Forms.Padding(7, 6, 7, 6);
            this.labelControl5.Name = "labelControl5";
            this.tablePanel1.SetRow(this.labelControl5, 5);
            this.labelControl5.Size = new System.Drawing.Size(58, 20);
            this.labelControl5.TabIndex = 14;
            this.labelControl5.Text = "License";
            // 
            // labelControl4
            // 
            this.labelControl4.Appearance.Font = new System.Drawing.Font("Times New Roman", 11F, System.Drawing.FontStyle.Bold);
            this.labelControl4.Appearance.Options.UseFont = true;
            this.tablePanel1.SetColumn(this.labelControl4, 0);
            this.labelControl4.Location = new System.Drawing.Point(7, 125);
            this.labelControl4.Margin = new System.Windows.Forms.Padding(7, 6, 7, 6);
            this.labelControl4.Name = "labelControl4";
            this.tablePanel1.SetRow(this.labelControl4, 3);
            this.labelControl4.Size = new System.Drawing.Size(84, 20);
            this.labelControl4.TabIndex = 12;
            this.labelControl4.Text = "Last Name";
            // 
            // labelControl3
            // 
            this.labelControl3.Appearance.Font = new System.Drawing.Font("Times New Roman", 11F, System.Drawing.FontStyle.Bold);
            this.labelControl3.Appearance.Options.UseFont = true;
            this.tablePanel1.SetColumn(this.labelControl3, 0);
            this.labelControl3.Location = new System.Drawing.Point(7, 87);
            this.labelControl3.Margin = new System.Windows.Forms.Padding(7, 6, 7, 6);
            this.labelControl3.Name = "labelControl3";
            this.tablePanel1.SetRow(this.labelControl3, 2);
            this.labelControl3.Size = new System.Drawing.Size(85, 20);
            this.labelControl3.TabIndex = 11;
            this.labelControl3.Text = "First Name";
            // 
            // labelApplicationVersion
            // 
            this.tablePanel1.SetColumn(this.labelApplicationVersion, 2);
            this.labelApplicationVersion.Dock = System.Windows.Forms.DockStyle.Right;
            this.labelApplicationVersion.Location = new System.Drawing.Point(438, 508);
            this.labelApplicationVersion.Name = "labelApplicationVersion";
            this.tablePanel1.SetRow(this.labelApplicationVersion, 10);
            this.labelApplicationVersion.Size = new System.Drawing.Size(70, 39);
            this.labelApplicationVersion.TabIndex = 6;
            this.labelApplicationVersion.Text = "Version: ";
            // 
            // textEditPassword
            // 
            this.tablePanel1.SetColumn(this.textEditPassword, 1);
            this.textEditPassword.EnterMoveNextControl = true;
            this.textEditPassword.Location = new System.Drawing.Point(237, 44);
            this.textEditPassword.Margin = new System.Windows.Forms.Padding(7, 6, 7, 6);
            this.textEditPassword.Name = "textEditPassword";
            this.tablePanel1.SetRow(this.textEditPassword, 1);
            this.textEditPassword.Size = new System.Drawing.Size(267, 28);
            this.textEditPassword.TabIndex = 1;
            // 
            // labelPassword
            // 
            this.labelPassword.Appearance.Font = new System.Drawing.Font("Times New Roman", 11F, System.Drawing.FontStyle.Bold);
            this.labelPassword.Appearance.Options.UseFont = true;
            this.tablePanel1.SetColumn(this.labelPassword, 0);
            this.labelPassword.Location = new System.Drawing.Point(7, 49);
            this.labelPassword.Margin = new System.Windows.Forms.Padding(7, 6, 7, 6);
            this.labelPassword.Name = "labelPassword";
            this.tablePanel1.SetRow(this.labelPassword, 1);
            this.labelPassword.Size = new System.Drawing.Size(108, 20);
            this.labelPassword.TabIndex = 10;
            this.labelPassword.Text = "Password (**)";
            // 
            // btnLogin
            // 
            this.btnLogin.Appearance.BackColor = System.Drawing.Color.LightSteelBlue;
            this.btnLogin.Appearance.Font = new System.Drawing.Font("Tahoma", 14F);
            this.btnLogin.Appearance.Options.UseBackColor = true;
            this.btnLogin.Appearance.Options.UseFont = true;
            this.tablePanel1.SetColumn(this.btnLogin, 0);
            this.tablePanel1.SetColumnSpan(this.btnLogin, 2);
            this.btnLogin.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnLogin.Enabled = false;
            this.btnLogin.Location = new System.Drawing.Point(7, 461);
            this.btnLogin.LookAndFeel.SkinName = "DevExpress Style";
            this.btnLogin.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Style3D;
            this.btnLogin.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnLogin.Margin = new System.Windows.Forms.Padding(7, 6, 7, 6);
            this.btnLogin.Name = "btnLogin";
            this.tablePanel1.SetRow(this.btnLogin, 9);
            this.btnLogin.Size = new System.Drawing.Size(497, 38);
            this.btnLogin.TabIndex = 8;
            this.btnLogin.Text = "Login";
            this.btnLogin.Click += new System.EventHandler(this.btnLogin_Click);
            // 
            // radioGroupUserOptions
            // 
            this.radioGroupUserOptions.AutoSizeInLayoutControl = true;
            this.tablePanel1.SetColumn(this.radioGroupUserOptions, 0);
            this.tablePanel1.SetColumnSpan(this.radioGroupUserOptions, 2);
            this.radioGroupUserOptions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.radioGroupUserOptions.EnterMoveNextControl = true;
            this.radioGroupUserOptions.Location = new System.Drawing.Point(7, 373);
            this.radioGroupUserOptions.Margin = new System.Windows.Forms.Padding(7, 6, 7, 6);
            this.radioGroupUserOptions.Name = "radioGroupUserOptions";
            this.radioGroupUserOptions.Properties.Appearance.Font = new System.Drawing.Font("Calibri", 14F, System.Drawing.FontStyle.Bold);
            this.radioGroupUserOptions.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.radioGroupUserOptions.Properties.Appearance.Options.UseFont = true;
            this.radioGroupUserOptions.Properties.Appearance.Options.UseForeColor = true;
            this.radioGroupUserOptions.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Style3D;
            this.radioGroupUserOptions.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Previous Chart Note"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "New Chart Note"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Select Session to Load")});
            this.radioGroupUserOptions.Properties.ItemsLayout = DevExpress.XtraEditors.RadioGroupItemsLayout.Flow;
            this.radioGroupUserOptions.Properties.LookAndFeel.SkinName = "Office 2019 Colorful";
            this.radioGroupUserOptions.Properties.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Style3D;
            this.radioGroupUserOptions.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            this.tablePanel1.SetRow(this.radioGroupUserOptions, 8);
            this.radioGroupUserOptions.Size = new System.Drawing.Size(497, 76);
            this.radioGroupUserOptions.TabIndex = 7;
            // 
            // textEditProviderName
            // 
            this.tablePanel1.SetColumn(this.textEditProviderName, 1);
            this.textEditProviderName.EditValue = "";
            this.textEditProviderName.EnterMoveNextControl = true;
            this.textEditProviderName.Location = new System.Drawing.Point(237, 6);
            this.textEditProviderName.Margin = new System.Windows.Forms.Padding(7, 6, 7, 6);
            this.textEditProviderName.Name = "textEditProviderName";
            this.tablePanel1.SetRow(this.textEditProviderName, 0);
            this.textEditProviderName.Size = new System.Drawing.Size(267, 28);
            this.textEditProviderName.TabIndex = 0;
            this.textEditProviderName.EditValueChanged += new System.EventHandler(this.textEditProviderName_EditValueChanged);
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = new System.Drawing.Font("Times New Roman", 11F, System.Drawing.FontStyle.Bold);
            this.labelControl1.Appearance.Options.UseFont = true;
            this.tablePanel1.SetColumn(this.labelControl1, 0);
            this.labelControl1.Location = new System.Drawing.Point(7, 11);
            this.labelControl1.Margin = new System.Windows.Forms.Padding(7, 6, 7, 6);
            this.labelControl1.Name = "labelControl1";
            this.tablePanel1.SetRow(this.labelControl1, 0);
            this.labelControl1.Size = new System.Drawing.Size(172, 20);
            this.labelControl1.TabIndex = 9;
            this.labelControl1.Text = "Provider Signature (*)";
            // 
            // LoginlayoutControl1ConvertedLayout
            // 
            this.LoginlayoutControl1ConvertedLayout.Controls.Add(this.tablePanel1);
            this.LoginlayoutControl1ConvertedLayout.Location = new System.Drawing.Point(12, 12);
            this.LoginlayoutControl1ConvertedLayout.Margin = new System.Windows.Forms.Padding(6, 4, 6, 4);
            this.LoginlayoutControl1ConvertedLayout.Name = "LoginlayoutControl1ConvertedLayout";
            this.LoginlayoutControl1ConvertedLayout.Root = this.layoutControlGroup1;
            this.LoginlayoutControl1ConvertedLayout.Size = new System.Drawing.Size(534, 604);
            this.LoginlayoutControl1ConvertedLayout.TabIndex = 1;
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.tablePanel1item});
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Size = new System.Drawing.Size(534, 604);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // tablePanel1item
            // 
            this.tablePanel1item.Control = this.tablePanel1;
            this.tablePanel1item.Location = new System.Drawing.Point(0, 0);
            this.tablePanel1item.Name = "tablePanel1item";
            this.tablePanel1item.Size = new System.Drawing.Size(514, 584);
            this.tablePanel1item.TextSize = new System.Drawing.Size(0, 0);
            this.tablePanel1item.TextVisible = false;
            // 
            // layoutControl1
            // 
            this.layoutControl1.Controls.Add(this.LoginlayoutControl1ConvertedLayout);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Location = new System.Drawing.Point(0, 0);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.Root = this.layoutControlGroup2;
            this.layoutControl1.Size = new System.Drawing.Size(558, 628);
            this.layoutControl1.TabIndex = 2;
            // 
            // layoutControlGroup2
            // 
            this.layoutControlGroup2.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup2.GroupBordersVisible = false;
            this.layoutControlGroup2.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.LoginlayoutControl1ConvertedLayoutitem});
            this.layoutControlGroup2.Name = "layoutControlGroup2";
            this.layoutControlGroup2.Size = new System.Drawing.Size(558, 628);
            this.layoutControlGroup2.TextVisible = false;
            // 
            // LoginlayoutControl1ConvertedLayoutitem
            // 
            this.LoginlayoutControl1ConvertedLayoutitem.Control = this.LoginlayoutControl1ConvertedLayout;
            this.LoginlayoutControl1ConvertedLayoutitem.Location = new System.Drawing.Point(0, 0);
            this.LoginlayoutControl1ConvertedLayoutitem.Name = "LoginlayoutControl1ConvertedLayoutitem";
            this.LoginlayoutControl1ConvertedLayoutitem.Size = new System.Drawing.Size(538, 608);
            this.LoginlayoutControl1ConvertedLayoutitem.TextSize = new System.Drawing.Size(0, 0);
            this.LoginlayoutControl1ConvertedLayoutitem.TextVisible = false;
            // 
            // Login
            // 
            this.AcceptButton = this.btnLogin;
            this.Appearance.BackColor = System.Drawing.Color.WhiteSmoke;
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(13F, 24F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(558, 628);
            this.Controls.Add(this.layoutControl1);
            this.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.LookAndFeel.SkinName = "DevExpress Style";
            this.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Style3D;
            this.Margin = new System.Windows.Forms.Padding(6, 4, 6, 4);
            this.MaximizeBox = false;
            this.Name = "Login";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Login";
            ((System.ComponentModel.ISupportInitialize)(this.tablePanel1)).EndInit();
            this.tablePanel1.ResumeLayout(false);
            this.tablePanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditLicense.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditDegree.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditLastName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditFirstName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditPassword.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupUserOptions.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditProviderName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LoginlayoutControl1ConvertedLayout)).EndInit();
            this.LoginlayoutControl1ConvertedLayout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tablePanel1item)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LoginlayoutControl1ConvertedLayoutitem)).EndInit();
            this.ResumeLayout(false);
        }

        private DevExpress.Utils.Layout.TablePanel tablePanel1;
        private DevExpress.XtraEditors.SimpleButton btnLogin;
        private DevExpress.XtraEditors.RadioGroup radioGroupUserOptions;
        private DevExpress.XtraEditors.TextEdit textEditProviderName;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraLayout.LayoutControl LoginlayoutControl1ConvertedLayout;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlItem tablePanel1item;
        private DevExpress.XtraEditors.TextEdit textEditPassword;
        private DevExpress.XtraEditors.LabelControl labelPassword;
        private DevExpress.XtraEditors.LabelControl labelApplicationVersion;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.TextEdit textEditLicense;
        private DevExpress.XtraEditors.TextEdit textEditDegree;
        private DevExpress.XtraEditors.TextEdit textEditLastName;
        private DevExpress.XtraEditors.TextEdit textEditFirstName;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup2;
        private DevExpress.XtraLayout.LayoutControlItem LoginlayoutControl1ConvertedLayoutitem;
        private DevExpress.XtraEditors.LabelControl labelControl9;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        private DevExpress.XtraEditors.LabelControl lblActivationCode;
        private DevExpress.XtraEditors.LabelControl labelStarMessages;
        private System.Windows.Forms.RichTextBox textEditActivationCode;
        private DevExpress.XtraEditors.SimpleButton btnHelp;
        private System.Windows.Forms.CheckBox chkBoxUseForFree;
    }
}

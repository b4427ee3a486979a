namespace ChartnotesManager
{
    partial class HomeView
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.VGridChartNotes = new ChartnotesManager.CustomControls.VerticalGridControlEx();
            this.dockManager1 = new DevExpress.XtraBars.Docking.DockManager(this.components);
            this.dockPanelConfiguration = new DevExpress.XtraBars.Docking.DockPanel();
            this.dockPanel1_Container = new DevExpress.XtraBars.Docking.ControlContainer();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.tablePanel1 = new DevExpress.Utils.Layout.TablePanel();
            this.tablePanel2 = new DevExpress.Utils.Layout.TablePanel();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.tablePanel4 = new DevExpress.Utils.Layout.TablePanel();
            this.btnFullQualityReport = new DevExpress.XtraEditors.SimpleButton();
            this.btnSelectedQualityReport = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.dobEdit = new DevExpress.XtraEditors.DateEdit();
            this.btnPrintReport = new DevExpress.XtraEditors.SimpleButton();
            this.textEditLastName = new DevExpress.XtraEditors.TextEdit();
            this.textEditFirstName = new DevExpress.XtraEditors.TextEdit();
            this.textEditPatientID = new DevExpress.XtraEditors.TextEdit();
            this.stackPanel7 = new DevExpress.Utils.Layout.StackPanel();
            this.labelControl13 = new DevExpress.XtraEditors.LabelControl();
            this.comboBoxEditGender = new DevExpress.XtraEditors.ComboBoxEdit();
            this.tablePanel3 = new DevExpress.Utils.Layout.TablePanel();
            this.stackPanel2 = new DevExpress.Utils.Layout.StackPanel();
            this.labelControl10 = new DevExpress.XtraEditors.LabelControl();
            this.cmbBoxQualityMeasure = new DevExpress.XtraEditors.ComboBoxEdit();
            this.stackPanel8 = new DevExpress.Utils.Layout.StackPanel();
            this.labelControl14 = new DevExpress.XtraEditors.LabelControl();
            this.cmbBoxHeaders = new DevExpress.XtraEditors.CheckedComboBoxEdit();
            this.stackPanel3 = new DevExpress.Utils.Layout.StackPanel();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton2 = new DevExpress.XtraEditors.SimpleButton();
            this.btnCopySelectedRecords = new DevExpress.XtraEditors.SimpleButton();
            this.btnInsertCopiedNotes = new DevExpress.XtraEditors.SimpleButton();
            this.btnClearCopiedNotes = new DevExpress.XtraEditors.SimpleButton();
            this.btnClearCheckedNotes = new DevExpress.XtraEditors.SimpleButton();
            this.btnDeleteNotes = new DevExpress.XtraEditors.SimpleButton();
            this.tablePanel5 = new DevExpress.Utils.Layout.TablePanel();
            this.stackPanel1 = new DevExpress.Utils.Layout.StackPanel();
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            this.comboBoxEditChartNoteQuality = new DevExpress.XtraEditors.ComboBoxEdit();
            this.btnEditCustom = new DevExpress.XtraEditors.SimpleButton();
            this.stackPanel4 = new DevExpress.Utils.Layout.StackPanel();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.comboBoxEditMultiSelect = new DevExpress.XtraEditors.ComboBoxEdit();
            this.stackPanel5 = new DevExpress.Utils.Layout.StackPanel();
            this.labelControl11 = new DevExpress.XtraEditors.LabelControl();
            this.comboBoxEditSingleSelect = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.spinEdit3 = new DevExpress.XtraEditors.SpinEdit();
            this.btnCopyFromLast = new DevExpress.XtraEditors.SimpleButton();
            this.stackPanel6 = new DevExpress.Utils.Layout.StackPanel();
            this.labelControl12 = new DevExpress.XtraEditors.LabelControl();
            this.comboBoxEditBackUpInterval = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl15 = new DevExpress.XtraEditors.LabelControl();
            this.btnManageCategory = new DevExpress.XtraEditors.SimpleButton();
            this.toolbarFormControl1 = new DevExpress.XtraBars.ToolbarForm.ToolbarFormControl();
            this.toolbarFormManager1 = new DevExpress.XtraBars.ToolbarForm.ToolbarFormManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl3 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl1 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl2 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl4 = new DevExpress.XtraBars.BarDockControl();
            this.barHeaderChartNotePath = new DevExpress.XtraBars.BarHeaderItem();
            this.barManager2 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar2 = new DevExpress.XtraBars.Bar();
            this.bar3 = new DevExpress.XtraBars.Bar();
            this.barDockControl7 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl5 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl6 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl8 = new DevExpress.XtraBars.BarDockControl();
            this.barSubItem1 = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItemNew = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemLoad = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemSave = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemSaveAs = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonSaveTemplate = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonLoadTemplate = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemExit = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItem2 = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItemResetHelpTexts = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemChangePassword = new DevExpress.XtraBars.BarButtonItem();
            this.barCheckItemShowPII = new DevExpress.XtraBars.BarCheckItem();
            this.barButtonItemChangeBackUpFolder = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemEnableLatestCategoryCheck = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItem5 = new DevExpress.XtraBars.BarSubItem();
            this.barListCategoryVersions = new DevExpress.XtraBars.BarListItem();
            this.barSubItem4 = new DevExpress.XtraBars.BarSubItem();
            this.bBtnItemSeeAllReminders = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemManageProblems = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItem3 = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemUpdates = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemAuditConsultationResources = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem2 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemContactUs = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem6 = new DevExpress.XtraBars.BarButtonItem();
            this.barToggleHidePII = new DevExpress.XtraBars.BarToggleSwitchItem();
            this.barStaticItemCustomTextInfo = new DevExpress.XtraBars.BarStaticItem();
            this.barHeaderItemCustomText = new DevExpress.XtraBars.BarHeaderItem();
            this.barStaticItem1 = new DevExpress.XtraBars.BarStaticItem();
            this.barStaticItem2 = new DevExpress.XtraBars.BarStaticItem();
            this.barStaticItem3 = new DevExpress.XtraBars.BarStaticItem();
            this.chartNoteName = new DevExpress.XtraBars.BarHeaderItem();
            this.defaultToolTipController1 = new DevExpress.Utils.DefaultToolTipController(this.components);
            this.chartNotesViewDataContext = new DevExpress.Utils.MVVM.MVVMContext(this.components);
            this.AutoBackupTimer = new System.Windows.Forms.Timer(this.components);
            this.CustomContextMenu = new System.Windows.Forms.ContextMenu();
            this.dockPanelConfiguration.SuspendLayout();
            this.dockPanel1_Container.SuspendLayout();
            this.panelControl1.SuspendLayout();
            this.tablePanel1.SuspendLayout();
            this.tablePanel2.SuspendLayout();
            this.tablePanel4.SuspendLayout();
            this.stackPanel7.SuspendLayout();
            this.tablePanel3.SuspendLayout();
            this.stackPanel2.SuspendLayout();
            this.stackPanel8.SuspendLayout();
            this.stackPanel3.SuspendLayout();
            this.tablePanel5.SuspendLayout();
            this.stackPanel1.SuspendLayout();
            this.stackPanel4.SuspendLayout();
            this.stackPanel5.SuspendLayout();
            this.stackPanel6.SuspendLayout();
            this.SuspendLayout();
            // 
            // VGridChartNotes
            // 
            this.VGridChartNotes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.VGridChartNotes.Location = new System.Drawing.Point(0, 330);
            this.VGridChartNotes.Name = "VGridChartNotes";
            this.VGridChartNotes.Size = new System.Drawing.Size(1400, 520);
            this.VGridChartNotes.TabIndex = 0;
            this.VGridChartNotes.RecordCellStyle += this.VGridChartNotes_RecordCellStyle;
            this.VGridChartNotes.CustomDrawRowHeaderCell += this.VGridChartNotes_CustomDrawRowHeaderCell;
            this.VGridChartNotes.FocusedRecordChanged += this.VGridChartNotes_FocusedRecordChanged;
            this.VGridChartNotes.SelectedChanged += this.VGridChartNotes_SelectedChanged;
            // 
            // dockManager1
            // 
            this.dockManager1.Form = this;
            // 
            // dockPanelConfiguration
            // 
            this.dockPanelConfiguration.Controls.Add(this.dockPanel1_Container);
            this.dockPanelConfiguration.CustomHeaderButtons.AddRange(new DevExpress.XtraBars.Docking2010.CustomHeaderButton[] {
            new DevExpress.XtraBars.Docking2010.CustomHeaderButton() { Caption = "Enable Auto Hide" }});
            this.dockPanelConfiguration.Dock = System.Windows.Forms.DockStyle.Top;
            this.dockPanelConfiguration.Location = new System.Drawing.Point(0, 60);
            this.dockPanelConfiguration.Name = "dockPanelConfiguration";
            this.dockPanelConfiguration.Size = new System.Drawing.Size(1400, 270);
            this.dockPanelConfiguration.Text = "Configuration";
            this.dockPanelConfiguration.Click += new System.EventHandler(this.dockPanelConfiguration_Click);
            this.dockPanelConfiguration.CustomButtonClick += this.dockPanelConfiguration_CustomButtonClick;
            this.dockPanelConfiguration.Collapsed += this.dockPanelConfiguration_Collapsed;
            // 
            // dockPanel1_Container
            // 
            this.dockPanel1_Container.Controls.Add(this.panelControl1);
            this.dockPanel1_Container.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dockPanel1_Container.Location = new System.Drawing.Point(0, 0);
            this.dockPanel1_Container.Name = "dockPanel1_Container";
            this.dockPanel1_Container.Size = new System.Drawing.Size(1400, 270);
            this.dockPanel1_Container.TabIndex = 0;
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.tablePanel1);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl1.Location = new System.Drawing.Point(0, 0);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(1400, 270);
            this.panelControl1.TabIndex = 0;
            // 
            // tablePanel1
            // 
            this.tablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 30F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 35F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 35F)});
            this.tablePanel1.Controls.Add(this.tablePanel2);
            this.tablePanel1.Controls.Add(this.tablePanel3);
            this.tablePanel1.Controls.Add(this.tablePanel5);
            this.tablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tablePanel1.Location = new System.Drawing.Point(0, 0);
            this.tablePanel1.Name = "tablePanel1";
            this.tablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
            this.tablePanel1.Size = new System.Drawing.Size(1400, 270);
            this.tablePanel1.TabIndex = 0;
            // 
            // tablePanel2
            // 
            this.tablePanel2.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
            this.tablePanel2.Controls.Add(this.labelControl8);
            this.tablePanel2.Controls.Add(this.tablePanel4);
            this.tablePanel1.SetColumn(this.tablePanel2, 0);
            this.tablePanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tablePanel2.Location = new System.Drawing.Point(3, 3);
            this.tablePanel2.Name = "tablePanel2";
            this.tablePanel1.SetRow(this.tablePanel2, 0);
            this.tablePanel2.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
            this.tablePanel2.Size = new System.Drawing.Size(414, 264);
            this.tablePanel2.TabIndex = 0;
            // 
            // labelControl8
            // 
            this.tablePanel2.SetColumn(this.labelControl8, 0);
            this.labelControl8.Location = new System.Drawing.Point(3, 3);
            this.labelControl8.Name = "labelControl8";
            this.tablePanel2.SetRow(this.labelControl8, 0);
            this.labelControl8.Size = new System.Drawing.Size(200, 20);
            this.labelControl8.TabIndex = 0;
            this.labelControl8.Text = "Patient Information";
            // 
            // tablePanel4
            // 
            this.tablePanel4.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 100F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 50F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 50F)});
            this.tablePanel4.Controls.Add(this.labelControl4);
            this.tablePanel4.Controls.Add(this.textEditPatientID);
            this.tablePanel4.Controls.Add(this.labelControl5);
            this.tablePanel4.Controls.Add(this.textEditFirstName);
            this.tablePanel4.Controls.Add(this.labelControl6);
            this.tablePanel4.Controls.Add(this.textEditLastName);
            this.tablePanel4.Controls.Add(this.labelControl7);
            this.tablePanel4.Controls.Add(this.dobEdit);
            this.tablePanel4.Controls.Add(this.stackPanel7);
            this.tablePanel4.Controls.Add(this.btnPrintReport);
            this.tablePanel4.Controls.Add(this.btnFullQualityReport);
            this.tablePanel4.Controls.Add(this.btnSelectedQualityReport);
            this.tablePanel2.SetColumn(this.tablePanel4, 0);
            this.tablePanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tablePanel4.Location = new System.Drawing.Point(3, 29);
            this.tablePanel4.Name = "tablePanel4";
            this.tablePanel2.SetRow(this.tablePanel4, 1);
            this.tablePanel4.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 30F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 30F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 30F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 30F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 30F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 30F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 30F)});
            this.tablePanel4.Size = new System.Drawing.Size(408, 232);
            this.tablePanel4.TabIndex = 1;
            // 
            // labelControl4
            // 
            this.tablePanel4.SetColumn(this.labelControl4, 0);
            this.labelControl4.Location = new System.Drawing.Point(3, 5);
            this.labelControl4.Name = "labelControl4";
            this.tablePanel4.SetRow(this.labelControl4, 0);
            this.labelControl4.Size = new System.Drawing.Size(94, 20);
            this.labelControl4.TabIndex = 0;
            this.labelControl4.Text = "Patient ID";
            // 
            // textEditPatientID
            // 
            this.tablePanel4.SetColumn(this.textEditPatientID, 1);
            this.tablePanel4.SetColumnSpan(this.textEditPatientID, 2);
            this.textEditPatientID.Location = new System.Drawing.Point(103, 3);
            this.textEditPatientID.Name = "textEditPatientID";
            this.tablePanel4.SetRow(this.textEditPatientID, 0);
            this.textEditPatientID.Size = new System.Drawing.Size(302, 24);
            this.textEditPatientID.TabIndex = 1;
            this.textEditPatientID.EditValueChanged += new System.EventHandler(this.textEditPatientID_EditValueChanged);
            // 
            // labelControl5
            // 
            this.tablePanel4.SetColumn(this.labelControl5, 0);
            this.labelControl5.Location = new System.Drawing.Point(3, 35);
            this.labelControl5.Name = "labelControl5";
            this.tablePanel4.SetRow(this.labelControl5, 1);
            this.labelControl5.Size = new System.Drawing.Size(94, 20);
            this.labelControl5.TabIndex = 2;
            this.labelControl5.Text = "First Name";
            // 
            // textEditFirstName
            // 
            this.tablePanel4.SetColumn(this.textEditFirstName, 1);
            this.tablePanel4.SetColumnSpan(this.textEditFirstName, 2);
            this.textEditFirstName.Location = new System.Drawing.Point(103, 33);
            this.textEditFirstName.Name = "textEditFirstName";
            this.tablePanel4.SetRow(this.textEditFirstName, 1);
            this.textEditFirstName.Size = new System.Drawing.Size(302, 24);
            this.textEditFirstName.TabIndex = 3;
            this.textEditFirstName.EditValueChanged += new System.EventHandler(this.textEditFirstName_EditValueChanged);
            // 
            // labelControl6
            // 
            this.tablePanel4.SetColumn(this.labelControl6, 0);
            this.labelControl6.Location = new System.Drawing.Point(3, 65);
            this.labelControl6.Name = "labelControl6";
            this.tablePanel4.SetRow(this.labelControl6, 2);
            this.labelControl6.Size = new System.Drawing.Size(94, 20);
            this.labelControl6.TabIndex = 4;
            this.labelControl6.Text = "Last Name";
            // 
            // textEditLastName
            // 
            this.tablePanel4.SetColumn(this.textEditLastName, 1);
            this.tablePanel4.SetColumnSpan(this.textEditLastName, 2);
            this.textEditLastName.Location = new System.Drawing.Point(103, 63);
            this.textEditLastName.Name = "textEditLastName";
            this.tablePanel4.SetRow(this.textEditLastName, 2);
            this.textEditLastName.Size = new System.Drawing.Size(302, 24);
            this.textEditLastName.TabIndex = 5;
            this.textEditLastName.EditValueChanged += new System.EventHandler(this.textEditLastName_EditValueChanged);
            // 
            // labelControl7
            // 
            this.tablePanel4.SetColumn(this.labelControl7, 0);
            this.labelControl7.Location = new System.Drawing.Point(3, 95);
            this.labelControl7.Name = "labelControl7";
            this.tablePanel4.SetRow(this.labelControl7, 3);
            this.labelControl7.Size = new System.Drawing.Size(94, 20);
            this.labelControl7.TabIndex = 6;
            this.labelControl7.Text = "Date of Birth";
            // 
            // dobEdit
            // 
            this.tablePanel4.SetColumn(this.dobEdit, 1);
            this.tablePanel4.SetColumnSpan(this.dobEdit, 2);
            this.dobEdit.Location = new System.Drawing.Point(103, 93);
            this.dobEdit.Name = "dobEdit";
            this.tablePanel4.SetRow(this.dobEdit, 3);
            this.dobEdit.Size = new System.Drawing.Size(302, 24);
            this.dobEdit.TabIndex = 7;
            this.dobEdit.EditValueChanged += new System.EventHandler(this.dobEdit_EditValueChanged);
            // 
            // stackPanel7
            // 
            this.tablePanel4.SetColumn(this.stackPanel7, 0);
            this.tablePanel4.SetColumnSpan(this.stackPanel7, 3);
            this.stackPanel7.Controls.Add(this.labelControl13);
            this.stackPanel7.Controls.Add(this.comboBoxEditGender);
            this.stackPanel7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.stackPanel7.Location = new System.Drawing.Point(3, 123);
            this.stackPanel7.Name = "stackPanel7";
            this.tablePanel4.SetRow(this.stackPanel7, 4);
            this.stackPanel7.Size = new System.Drawing.Size(402, 24);
            this.stackPanel7.TabIndex = 8;
            // 
            // labelControl13
            // 
            this.labelControl13.Location = new System.Drawing.Point(0, 2);
            this.labelControl13.Name = "labelControl13";
            this.labelControl13.Size = new System.Drawing.Size(94, 20);
            this.labelControl13.TabIndex = 0;
            this.labelControl13.Text = "Gender";
            // 
            // comboBoxEditGender
            // 
            this.comboBoxEditGender.Location = new System.Drawing.Point(100, 0);
            this.comboBoxEditGender.Name = "comboBoxEditGender";
            this.comboBoxEditGender.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEditGender.Size = new System.Drawing.Size(150, 24);
            this.comboBoxEditGender.TabIndex = 1;
            this.comboBoxEditGender.SelectedIndexChanged += new System.EventHandler(this.comboBoxEditGender_SelectedIndexChanged);
            // 
            // btnPrintReport
            // 
            this.tablePanel4.SetColumn(this.btnPrintReport, 0);
            this.tablePanel4.SetColumnSpan(this.btnPrintReport, 3);
            this.btnPrintReport.Location = new System.Drawing.Point(3, 153);
            this.btnPrintReport.Name = "btnPrintReport";
            this.tablePanel4.SetRow(this.btnPrintReport, 5);
            this.btnPrintReport.Size = new System.Drawing.Size(200, 24);
            this.btnPrintReport.TabIndex = 9;
            this.btnPrintReport.Text = "Print Chart Notes";
            this.btnPrintReport.Click += new System.EventHandler(this.btnPrintReport_Click);
            // 
            // btnFullQualityReport
            // 
            this.tablePanel4.SetColumn(this.btnFullQualityReport, 0);
            this.tablePanel4.SetColumnSpan(this.btnFullQualityReport, 2);
            this.btnFullQualityReport.Location = new System.Drawing.Point(3, 183);
            this.btnFullQualityReport.Name = "btnFullQualityReport";
            this.tablePanel4.SetRow(this.btnFullQualityReport, 6);
            this.btnFullQualityReport.Size = new System.Drawing.Size(200, 24);
            this.btnFullQualityReport.TabIndex = 10;
            this.btnFullQualityReport.Text = "Quality Report (All Notes)";
            this.btnFullQualityReport.Click += new System.EventHandler(this.btnFullQualityReport_Click);
            // 
            // btnSelectedQualityReport
            // 
            this.tablePanel4.SetColumn(this.btnSelectedQualityReport, 2);
            this.btnSelectedQualityReport.Location = new System.Drawing.Point(256, 183);
            this.btnSelectedQualityReport.Name = "btnSelectedQualityReport";
            this.tablePanel4.SetRow(this.btnSelectedQualityReport, 6);
            this.btnSelectedQualityReport.Size = new System.Drawing.Size(149, 24);
            this.btnSelectedQualityReport.TabIndex = 11;
            this.btnSelectedQualityReport.Text = "Quality Report (Checked)";
            this.btnSelectedQualityReport.Click += new System.EventHandler(this.btnSelectedQualityReport_Click);
            // 
            // tablePanel3
            // 
            this.tablePanel3.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
            this.tablePanel3.Controls.Add(this.stackPanel2);
            this.tablePanel3.Controls.Add(this.stackPanel8);
            this.tablePanel3.Controls.Add(this.stackPanel3);
            this.tablePanel1.SetColumn(this.tablePanel3, 1);
            this.tablePanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tablePanel3.Location = new System.Drawing.Point(423, 3);
            this.tablePanel3.Name = "tablePanel3";
            this.tablePanel1.SetRow(this.tablePanel3, 0);
            this.tablePanel3.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 34F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 34F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
            this.tablePanel3.Size = new System.Drawing.Size(484, 264);
            this.tablePanel3.TabIndex = 1;
            // 
            // stackPanel2
            // 
            this.tablePanel3.SetColumn(this.stackPanel2, 0);
            this.stackPanel2.Controls.Add(this.labelControl10);
            this.stackPanel2.Controls.Add(this.cmbBoxQualityMeasure);
            this.stackPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.stackPanel2.Location = new System.Drawing.Point(3, 3);
            this.stackPanel2.Name = "stackPanel2";
            this.tablePanel3.SetRow(this.stackPanel2, 0);
            this.stackPanel2.Size = new System.Drawing.Size(478, 28);
            this.stackPanel2.TabIndex = 0;
            // 
            // labelControl10
            // 
            this.labelControl10.Location = new System.Drawing.Point(0, 4);
            this.labelControl10.Name = "labelControl10";
            this.labelControl10.Size = new System.Drawing.Size(130, 20);
            this.labelControl10.TabIndex = 0;
            this.labelControl10.Text = "Quality Measure";
            // 
            // cmbBoxQualityMeasure
            // 
            this.cmbBoxQualityMeasure.Location = new System.Drawing.Point(136, 2);
            this.cmbBoxQualityMeasure.Name = "cmbBoxQualityMeasure";
            this.cmbBoxQualityMeasure.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cmbBoxQualityMeasure.Size = new System.Drawing.Size(220, 24);
            this.cmbBoxQualityMeasure.TabIndex = 1;
            this.cmbBoxQualityMeasure.SelectedIndexChanged += new System.EventHandler(this.cmbBoxQualityMeasure_SelectedIndexChanged);
            // 
            // stackPanel8
            // 
            this.tablePanel3.SetColumn(this.stackPanel8, 0);
            this.stackPanel8.Controls.Add(this.labelControl14);
            this.stackPanel8.Controls.Add(this.cmbBoxHeaders);
            this.stackPanel8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.stackPanel8.Location = new System.Drawing.Point(3, 37);
            this.stackPanel8.Name = "stackPanel8";
            this.tablePanel3.SetRow(this.stackPanel8, 1);
            this.stackPanel8.Size = new System.Drawing.Size(478, 28);
            this.stackPanel8.TabIndex = 1;
            // 
            // labelControl14
            // 
            this.labelControl14.Location = new System.Drawing.Point(0, 4);
            this.labelControl14.Name = "labelControl14";
            this.labelControl14.Size = new System.Drawing.Size(130, 20);
            this.labelControl14.TabIndex = 0;
            this.labelControl14.Text = "Headers";
            // 
            // cmbBoxHeaders
            // 
            this.cmbBoxHeaders.Location = new System.Drawing.Point(136, 2);
            this.cmbBoxHeaders.Name = "cmbBoxHeaders";
            this.cmbBoxHeaders.Properties.DisplayMember = "CategoryCaption";
            this.cmbBoxHeaders.Properties.ValueMember = "CategoryName";
            this.cmbBoxHeaders.Size = new System.Drawing.Size(220, 24);
            this.cmbBoxHeaders.TabIndex = 1;
            this.cmbBoxHeaders.EditValueChanged += new System.EventHandler(this.cmbBoxHeaders_EditValueChanged);
            // 
            // stackPanel3
            // 
            this.tablePanel3.SetColumn(this.stackPanel3, 0);
            this.stackPanel3.Controls.Add(this.labelControl3);
            this.stackPanel3.Controls.Add(this.simpleButton1);
            this.stackPanel3.Controls.Add(this.simpleButton2);
            this.stackPanel3.Controls.Add(this.btnCopySelectedRecords);
            this.stackPanel3.Controls.Add(this.btnInsertCopiedNotes);
            this.stackPanel3.Controls.Add(this.btnClearCopiedNotes);
            this.stackPanel3.Controls.Add(this.btnClearCheckedNotes);
            this.stackPanel3.Controls.Add(this.btnDeleteNotes);
            this.stackPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.stackPanel3.Location = new System.Drawing.Point(3, 71);
            this.stackPanel3.Name = "stackPanel3";
            this.tablePanel3.SetRow(this.stackPanel3, 2);
            this.stackPanel3.Size = new System.Drawing.Size(478, 190);
            this.stackPanel3.TabIndex = 2;
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(0, 4);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(130, 20);
            this.labelControl3.TabIndex = 0;
            this.labelControl3.Text = "Chart Notes";
            // 
            // simpleButton1
            // 
            this.simpleButton1.Location = new System.Drawing.Point(136, 0);
            this.simpleButton1.Name = "simpleButton1";
            this.simpleButton1.Size = new System.Drawing.Size(150, 26);
            this.simpleButton1.TabIndex = 1;
            this.simpleButton1.Text = "Insert Default";
            this.simpleButton1.Click += new System.EventHandler(this.btnInsertDefaultChartNote_Click);
            // 
            // simpleButton2
            // 
            this.simpleButton2.Location = new System.Drawing.Point(292, 0);
            this.simpleButton2.Name = "simpleButton2";
            this.simpleButton2.Size = new System.Drawing.Size(150, 26);
            this.simpleButton2.TabIndex = 2;
            this.simpleButton2.Text = "Mark Default";
            this.simpleButton2.Click += new System.EventHandler(this.btnMarkDefaultChartNote_Click);
            // 
            // btnCopySelectedRecords
            // 
            this.btnCopySelectedRecords.Location = new System.Drawing.Point(0, 32);
            this.btnCopySelectedRecords.Name = "btnCopySelectedRecords";
            this.btnCopySelectedRecords.Size = new System.Drawing.Size(150, 26);
            this.btnCopySelectedRecords.TabIndex = 3;
            this.btnCopySelectedRecords.Text = "Copy Checked";
            this.btnCopySelectedRecords.Click += new System.EventHandler(this.btnCopySelectedRecords_Click);
            // 
            // btnInsertCopiedNotes
            // 
            this.btnInsertCopiedNotes.Location = new System.Drawing.Point(156, 32);
            this.btnInsertCopiedNotes.Name = "btnInsertCopiedNotes";
            this.btnInsertCopiedNotes.Size = new System.Drawing.Size(150, 26);
            this.btnInsertCopiedNotes.TabIndex = 4;
            this.btnInsertCopiedNotes.Text = "Insert Copied";
            this.btnInsertCopiedNotes.Click += new System.EventHandler(this.btnInsertCopiedNotes_Click);
            // 
            // btnClearCopiedNotes
            // 
            this.btnClearCopiedNotes.Location = new System.Drawing.Point(312, 32);
            this.btnClearCopiedNotes.Name = "btnClearCopiedNotes";
            this.btnClearCopiedNotes.Size = new System.Drawing.Size(150, 26);
            this.btnClearCopiedNotes.TabIndex = 5;
            this.btnClearCopiedNotes.Text = "Clear Copied";
            this.btnClearCopiedNotes.Click += new System.EventHandler(this.btnClearCopiedNotes_Click);
            // 
            // btnClearCheckedNotes
            // 
            this.btnClearCheckedNotes.Location = new System.Drawing.Point(0, 64);
            this.btnClearCheckedNotes.Name = "btnClearCheckedNotes";
            this.btnClearCheckedNotes.Size = new System.Drawing.Size(150, 26);
            this.btnClearCheckedNotes.TabIndex = 6;
            this.btnClearCheckedNotes.Text = "Uncheck All";
            this.btnClearCheckedNotes.Click += new System.EventHandler(this.btnClearCheckedNotes_Click);
            // 
            // btnDeleteNotes
            // 
            this.btnDeleteNotes.Enabled = false;
            this.btnDeleteNotes.Location = new System.Drawing.Point(156, 64);
            this.btnDeleteNotes.Name = "btnDeleteNotes";
            this.btnDeleteNotes.Size = new System.Drawing.Size(150, 26);
            this.btnDeleteNotes.TabIndex = 7;
            this.btnDeleteNotes.Text = "Delete Checked";
            this.btnDeleteNotes.Click += new System.EventHandler(this.btnDeleteNotes_Click);
            // 
            // tablePanel5
            // 
            this.tablePanel5.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 34F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 33F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 33F)});
            this.tablePanel5.Controls.Add(this.stackPanel1);
            this.tablePanel5.Controls.Add(this.stackPanel4);
            this.tablePanel5.Controls.Add(this.stackPanel5);
            this.tablePanel5.Controls.Add(this.labelControl1);
            this.tablePanel5.Controls.Add(this.spinEdit3);
            this.tablePanel5.Controls.Add(this.btnCopyFromLast);
            this.tablePanel5.Controls.Add(this.stackPanel6);
            this.tablePanel5.Controls.Add(this.labelControl15);
            this.tablePanel5.Controls.Add(this.btnManageCategory);
            this.tablePanel1.SetColumn(this.tablePanel5, 2);
            this.tablePanel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tablePanel5.Location = new System.Drawing.Point(913, 3);
            this.tablePanel5.Name = "tablePanel5";
            this.tablePanel1.SetRow(this.tablePanel5, 0);
            this.tablePanel5.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 34F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 34F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 34F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 34F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 34F)});
            this.tablePanel5.Size = new System.Drawing.Size(484, 264);
            this.tablePanel5.TabIndex = 2;
            // 
            // stackPanel1
            // 
            this.tablePanel5.SetColumn(this.stackPanel1, 0);
            this.tablePanel5.SetColumnSpan(this.stackPanel1, 3);
            this.stackPanel1.Controls.Add(this.labelControl9);
            this.stackPanel1.Controls.Add(this.comboBoxEditChartNoteQuality);
            this.stackPanel1.Controls.Add(this.btnEditCustom);
            this.stackPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.stackPanel1.Location = new System.Drawing.Point(3, 3);
            this.stackPanel1.Name = "stackPanel1";
            this.tablePanel5.SetRow(this.stackPanel1, 0);
            this.stackPanel1.Size = new System.Drawing.Size(478, 28);
            this.stackPanel1.TabIndex = 0;
            // 
            // labelControl9
            // 
            this.labelControl9.Location = new System.Drawing.Point(0, 4);
            this.labelControl9.Name = "labelControl9";
            this.labelControl9.Size = new System.Drawing.Size(130, 20);
            this.labelControl9.TabIndex = 0;
            this.labelControl9.Text = "Chart Note Quality";
            // 
            // comboBoxEditChartNoteQuality
            // 
            this.comboBoxEditChartNoteQuality.Location = new System.Drawing.Point(136, 2);
            this.comboBoxEditChartNoteQuality.Name = "comboBoxEditChartNoteQuality";
            this.comboBoxEditChartNoteQuality.Properties.Items.AddRange(new object[] {
            "SOAP Note",
            "Coordinated Care Note",
            "Minimum",
            "Moderate",
            "High",
            "Highest",
            "Custom"});
            this.comboBoxEditChartNoteQuality.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEditChartNoteQuality.EditValue = "Highest";
            this.comboBoxEditChartNoteQuality.Size = new System.Drawing.Size(200, 24);
            this.comboBoxEditChartNoteQuality.TabIndex = 1;
            this.comboBoxEditChartNoteQuality.SelectedIndexChanged += new System.EventHandler(this.comboBoxEditChartNoteQuality_SelectedIndexChanged);
            this.comboBoxEditChartNoteQuality.DrawItem += this.comboBoxEditChartNoteQuality_DrawItem;
            // 
            // btnEditCustom
            // 
            this.btnEditCustom.Location = new System.Drawing.Point(342, 0);
            this.btnEditCustom.Name = "btnEditCustom";
            this.btnEditCustom.Size = new System.Drawing.Size(100, 26);
            this.btnEditCustom.TabIndex = 2;
            this.btnEditCustom.Text = "Edit Custom";
            this.btnEditCustom.Visible = false;
            this.btnEditCustom.Click += new System.EventHandler(this.btnEditCustom_Click);
            // 
            // stackPanel4
            // 
            this.tablePanel5.SetColumn(this.stackPanel4, 0);
            this.stackPanel4.Controls.Add(this.labelControl2);
            this.stackPanel4.Controls.Add(this.comboBoxEditMultiSelect);
            this.stackPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.stackPanel4.Location = new System.Drawing.Point(3, 37);
            this.stackPanel4.Name = "stackPanel4";
            this.tablePanel5.SetRow(this.stackPanel4, 1);
            this.stackPanel4.Size = new System.Drawing.Size(158, 28);
            this.stackPanel4.TabIndex = 1;
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(0, 4);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(95, 20);
            this.labelControl2.TabIndex = 0;
            this.labelControl2.Text = "Multi-Select";
            // 
            // comboBoxEditMultiSelect
            // 
            this.comboBoxEditMultiSelect.Location = new System.Drawing.Point(101, 2);
            this.comboBoxEditMultiSelect.Name = "comboBoxEditMultiSelect";
            this.comboBoxEditMultiSelect.Properties.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9",
            "10"});
            this.comboBoxEditMultiSelect.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEditMultiSelect.EditValue = "3";
            this.comboBoxEditMultiSelect.Size = new System.Drawing.Size(50, 24);
            this.comboBoxEditMultiSelect.TabIndex = 1;
            this.comboBoxEditMultiSelect.SelectedIndexChanged += new System.EventHandler(this.comboBoxEditMultiSelect_SelectedIndexChanged);
            // 
            // stackPanel5
            // 
            this.tablePanel5.SetColumn(this.stackPanel5, 1);
            this.tablePanel5.SetColumnSpan(this.stackPanel5, 2);
            this.stackPanel5.Controls.Add(this.labelControl11);
            this.stackPanel5.Controls.Add(this.comboBoxEditSingleSelect);
            this.stackPanel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.stackPanel5.Location = new System.Drawing.Point(167, 37);
            this.stackPanel5.Name = "stackPanel5";
            this.tablePanel5.SetRow(this.stackPanel5, 1);
            this.stackPanel5.Size = new System.Drawing.Size(314, 28);
            this.stackPanel5.TabIndex = 2;
            // 
            // labelControl11
            // 
            this.labelControl11.Location = new System.Drawing.Point(0, 4);
            this.labelControl11.Name = "labelControl11";
            this.labelControl11.Size = new System.Drawing.Size(95, 20);
            this.labelControl11.TabIndex = 0;
            this.labelControl11.Text = "Single-Select";
            // 
            // comboBoxEditSingleSelect
            // 
            this.comboBoxEditSingleSelect.Location = new System.Drawing.Point(101, 2);
            this.comboBoxEditSingleSelect.Name = "comboBoxEditSingleSelect";
            this.comboBoxEditSingleSelect.Properties.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9",
            "10"});
            this.comboBoxEditSingleSelect.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEditSingleSelect.EditValue = "2";
            this.comboBoxEditSingleSelect.Size = new System.Drawing.Size(50, 24);
            this.comboBoxEditSingleSelect.TabIndex = 1;
            this.comboBoxEditSingleSelect.SelectedIndexChanged += new System.EventHandler(this.comboBoxEditSingleSelect_SelectedIndexChanged);
            // 
            // labelControl1
            // 
            this.tablePanel5.SetColumn(this.labelControl1, 0);
            this.labelControl1.Location = new System.Drawing.Point(3, 75);
            this.labelControl1.Name = "labelControl1";
            this.tablePanel5.SetRow(this.labelControl1, 2);
            this.labelControl1.Size = new System.Drawing.Size(158, 20);
            this.labelControl1.TabIndex = 3;
            this.labelControl1.Text = "Copies of last note";
            // 
            // spinEdit3
            // 
            this.tablePanel5.SetColumn(this.spinEdit3, 1);
            this.spinEdit3.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinEdit3.Location = new System.Drawing.Point(167, 73);
            this.spinEdit3.Name = "spinEdit3";
            this.tablePanel5.SetRow(this.spinEdit3, 2);
            this.spinEdit3.Size = new System.Drawing.Size(154, 24);
            this.spinEdit3.TabIndex = 4;
            // 
            // btnCopyFromLast
            // 
            this.tablePanel5.SetColumn(this.btnCopyFromLast, 2);
            this.btnCopyFromLast.Location = new System.Drawing.Point(327, 71);
            this.btnCopyFromLast.Name = "btnCopyFromLast";
            this.tablePanel5.SetRow(this.btnCopyFromLast, 2);
            this.btnCopyFromLast.Size = new System.Drawing.Size(150, 26);
            this.btnCopyFromLast.TabIndex = 5;
            this.btnCopyFromLast.Text = "Copy From Last";
            this.btnCopyFromLast.Click += new System.EventHandler(this.btnCopyFromLast_Click);
            // 
            // stackPanel6
            // 
            this.tablePanel5.SetColumn(this.stackPanel6, 0);
            this.tablePanel5.SetColumnSpan(this.stackPanel6, 3);
            this.stackPanel6.Controls.Add(this.labelControl12);
            this.stackPanel6.Controls.Add(this.comboBoxEditBackUpInterval);
            this.stackPanel6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.stackPanel6.Location = new System.Drawing.Point(3, 105);
            this.stackPanel6.Name = "stackPanel6";
            this.tablePanel5.SetRow(this.stackPanel6, 3);
            this.stackPanel6.Size = new System.Drawing.Size(478, 28);
            this.stackPanel6.TabIndex = 6;
            // 
            // labelControl12
            // 
            this.labelControl12.Location = new System.Drawing.Point(0, 4);
            this.labelControl12.Name = "labelControl12";
            this.labelControl12.Size = new System.Drawing.Size(130, 20);
            this.labelControl12.TabIndex = 0;
            this.labelControl12.Text = "Auto Backup";
            // 
            // comboBoxEditBackUpInterval
            // 
            this.comboBoxEditBackUpInterval.Location = new System.Drawing.Point(136, 2);
            this.comboBoxEditBackUpInterval.Name = "comboBoxEditBackUpInterval";
            this.comboBoxEditBackUpInterval.Properties.Items.AddRange(new object[] {
            "Off",
            "5 minutes",
            "10 minutes",
            "15 minutes",
            "30 minutes",
            "60 minutes"});
            this.comboBoxEditBackUpInterval.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEditBackUpInterval.EditValue = "Off";
            this.comboBoxEditBackUpInterval.Size = new System.Drawing.Size(150, 24);
            this.comboBoxEditBackUpInterval.TabIndex = 1;
            this.comboBoxEditBackUpInterval.SelectedIndexChanged += new System.EventHandler(this.comboBoxEditBackUpInterval_SelectedIndexChanged);
            // 
            // labelControl15
            // 
            this.tablePanel5.SetColumn(this.labelControl15, 0);
            this.labelControl15.Location = new System.Drawing.Point(3, 143);
            this.labelControl15.Name = "labelControl15";
            this.tablePanel5.SetRow(this.labelControl15, 4);
            this.labelControl15.Size = new System.Drawing.Size(158, 20);
            this.labelControl15.TabIndex = 7;
            this.labelControl15.Text = "Categories";
            // 
            // btnManageCategory
            // 
            this.tablePanel5.SetColumn(this.btnManageCategory, 1);
            this.tablePanel5.SetColumnSpan(this.btnManageCategory, 2);
            this.btnManageCategory.Location = new System.Drawing.Point(167, 139);
            this.btnManageCategory.Name = "btnManageCategory";
            this.tablePanel5.SetRow(this.btnManageCategory, 4);
            this.btnManageCategory.Size = new System.Drawing.Size(180, 26);
            this.btnManageCategory.TabIndex = 8;
            this.btnManageCategory.Text = "Manage Categories";
            this.btnManageCategory.Click += new System.EventHandler(this.btnManageCategory_Click);
            // 
            // toolbarFormControl1
            // 
            this.toolbarFormControl1.Location = new System.Drawing.Point(0, 0);
            this.toolbarFormControl1.Manager = this.toolbarFormManager1;
            this.toolbarFormControl1.Name = "toolbarFormControl1";
            this.toolbarFormControl1.Size = new System.Drawing.Size(1400, 31);
            this.toolbarFormControl1.TabIndex = 2;
            this.toolbarFormControl1.TabStop = false;
            this.toolbarFormControl1.TitleItemLinks.Add(this.barHeaderChartNotePath);
            // 
            // toolbarFormManager1
            // 
            this.toolbarFormManager1.DockControls.Add(this.barDockControlTop);
            this.toolbarFormManager1.DockControls.Add(this.barDockControlBottom);
            this.toolbarFormManager1.DockControls.Add(this.barDockControlLeft);
            this.toolbarFormManager1.DockControls.Add(this.barDockControlRight);
            this.toolbarFormManager1.DockControls.Add(this.barDockControl3);
            this.toolbarFormManager1.DockControls.Add(this.barDockControl1);
            this.toolbarFormManager1.DockControls.Add(this.barDockControl2);
            this.toolbarFormManager1.DockControls.Add(this.barDockControl4);
            this.toolbarFormManager1.Form = this;
            this.toolbarFormManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barHeaderChartNotePath});
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 31);
            this.barDockControlTop.Manager = this.toolbarFormManager1;
            this.barDockControlTop.Size = new System.Drawing.Size(1400, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 850);
            this.barDockControlBottom.Manager = this.toolbarFormManager1;
            this.barDockControlBottom.Size = new System.Drawing.Size(1400, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 31);
            this.barDockControlLeft.Manager = this.toolbarFormManager1;
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 819);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(1400, 31);
            this.barDockControlRight.Manager = this.toolbarFormManager1;
            this.barDockControlRight.Size = new System.Drawing.Size(0, 819);
            // 
            // barDockControl3
            // 
            this.barDockControl3.CausesValidation = false;
            this.barDockControl3.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControl3.Location = new System.Drawing.Point(0, 31);
            this.barDockControl3.Manager = this.toolbarFormManager1;
            this.barDockControl3.Size = new System.Drawing.Size(1400, 0);
            // 
            // barDockControl1
            // 
            this.barDockControl1.CausesValidation = false;
            this.barDockControl1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControl1.Location = new System.Drawing.Point(0, 850);
            this.barDockControl1.Manager = this.toolbarFormManager1;
            this.barDockControl1.Size = new System.Drawing.Size(1400, 0);
            // 
            // barDockControl2
            // 
            this.barDockControl2.CausesValidation = false;
            this.barDockControl2.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControl2.Location = new System.Drawing.Point(0, 31);
            this.barDockControl2.Manager = this.toolbarFormManager1;
            this.barDockControl2.Size = new System.Drawing.Size(0, 819);
            // 
            // barDockControl4
            // 
            this.barDockControl4.CausesValidation = false;
            this.barDockControl4.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControl4.Location = new System.Drawing.Point(1400, 31);
            this.barDockControl4.Manager = this.toolbarFormManager1;
            this.barDockControl4.Size = new System.Drawing.Size(0, 819);
            // 
            // barHeaderChartNotePath
            // 
            this.barHeaderChartNotePath.Caption = "Chart Note: New Note";
            this.barHeaderChartNotePath.Name = "barHeaderChartNotePath";
            this.barHeaderChartNotePath.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barHeaderChartNotePath_ItemClick);
            // 
            // barManager2
            // 
            this.barManager2.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar2,
            this.bar3});
            this.barManager2.DockControls.Add(this.barDockControl7);
            this.barManager2.DockControls.Add(this.barDockControl5);
            this.barManager2.DockControls.Add(this.barDockControl6);
            this.barManager2.DockControls.Add(this.barDockControl8);
            this.barManager2.Form = this;
            this.barManager2.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barSubItem1,
            this.barButtonItemNew,
            this.barButtonItemLoad,
            this.barButtonItemSave,
            this.barButtonItemSaveAs,
            this.barButtonSaveTemplate,
            this.barButtonLoadTemplate,
            this.barButtonItemExit,
            this.barSubItem2,
            this.barButtonItemResetHelpTexts,
            this.barButtonItemChangePassword,
            this.barCheckItemShowPII,
            this.barButtonItemChangeBackUpFolder,
            this.barButtonItemEnableLatestCategoryCheck,
            this.barSubItem5,
            this.barListCategoryVersions,
            this.barSubItem4,
            this.bBtnItemSeeAllReminders,
            this.barButtonItemManageProblems,
            this.barSubItem3,
            this.barButtonItem1,
            this.barButtonItemUpdates,
            this.barButtonItemAuditConsultationResources,
            this.barButtonItem2,
            this.barButtonItemContactUs,
            this.barButtonItem6,
            this.barToggleHidePII,
            this.barStaticItemCustomTextInfo,
            this.barHeaderItemCustomText,
            this.barStaticItem1,
            this.barStaticItem2,
            this.barStaticItem3,
            this.chartNoteName});
            this.barManager2.MainMenu = this.bar2;
            this.barManager2.StatusBar = this.bar3;
            // 
            // bar2
            // 
            this.bar2.BarName = "Main menu";
            this.bar2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem1),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem2),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem5),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem4),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemManageProblems),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem3)});
            // 
            // bar3
            // 
            this.bar3.BarName = "Status bar";
            this.bar3.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barToggleHidePII)});
            // 
            // barDockControl7
            // 
            this.barDockControl7.CausesValidation = false;
            this.barDockControl7.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControl7.Location = new System.Drawing.Point(0, 31);
            this.barDockControl7.Manager = this.barManager2;
            this.barDockControl7.Size = new System.Drawing.Size(1400, 29);
            // 
            // barDockControl5
            // 
            this.barDockControl5.CausesValidation = false;
            this.barDockControl5.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControl5.Location = new System.Drawing.Point(0, 826);
            this.barDockControl5.Manager = this.barManager2;
            this.barDockControl5.Size = new System.Drawing.Size(1400, 24);
            // 
            // barDockControl6
            // 
            this.barDockControl6.CausesValidation = false;
            this.barDockControl6.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControl6.Location = new System.Drawing.Point(0, 60);
            this.barDockControl6.Manager = this.barManager2;
            this.barDockControl6.Size = new System.Drawing.Size(0, 766);
            // 
            // barDockControl8
            // 
            this.barDockControl8.CausesValidation = false;
            this.barDockControl8.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControl8.Location = new System.Drawing.Point(1400, 60);
            this.barDockControl8.Manager = this.barManager2;
            this.barDockControl8.Size = new System.Drawing.Size(0, 766);
            // 
            // barSubItem1
            // 
            this.barSubItem1.Caption = "File";
            this.barSubItem1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemNew),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemLoad),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemSaveAs),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonSaveTemplate, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonLoadTemplate),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemExit, true)});
            this.barSubItem1.Name = "barSubItem1";
            // 
            // barButtonItemNew
            // 
            this.barButtonItemNew.Caption = "New";
            this.barButtonItemNew.Name = "barButtonItemNew";
            this.barButtonItemNew.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemNew_ItemClick);
            // 
            // barButtonItemLoad
            // 
            this.barButtonItemLoad.Caption = "Load";
            this.barButtonItemLoad.Name = "barButtonItemLoad";
            this.barButtonItemLoad.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemLoad_ItemClick);
            // 
            // barButtonItemSave
            // 
            this.barButtonItemSave.Caption = "Save";
            this.barButtonItemSave.Name = "barButtonItemSave";
            // 
            // barButtonItemSaveAs
            // 
            this.barButtonItemSaveAs.Caption = "Save As";
            this.barButtonItemSaveAs.Name = "barButtonItemSaveAs";
            this.barButtonItemSaveAs.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemSaveAs_ItemClick);
            // 
            // barButtonSaveTemplate
            // 
            this.barButtonSaveTemplate.Caption = "Save Template";
            this.barButtonSaveTemplate.Name = "barButtonSaveTemplate";
            this.barButtonSaveTemplate.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonSaveTemplate_ItemClick);
            // 
            // barButtonLoadTemplate
            // 
            this.barButtonLoadTemplate.Caption = "Load Template";
            this.barButtonLoadTemplate.Name = "barButtonLoadTemplate";
            this.barButtonLoadTemplate.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonLoadTemplate_ItemClick);
            // 
            // barButtonItemExit
            // 
            this.barButtonItemExit.Caption = "Exit";
            this.barButtonItemExit.Name = "barButtonItemExit";
            this.barButtonItemExit.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemExit_ItemClick);
            // 
            // barSubItem2
            // 
            this.barSubItem2.Caption = "Settings";
            this.barSubItem2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barCheckItemShowPII),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemChangePassword, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemChangeBackUpFolder),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemResetHelpTexts, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemEnableLatestCategoryCheck)});
            this.barSubItem2.Name = "barSubItem2";
            // 
            // barButtonItemResetHelpTexts
            // 
            this.barButtonItemResetHelpTexts.Caption = "Reset Help Messages";
            this.barButtonItemResetHelpTexts.Name = "barButtonItemResetHelpTexts";
            this.barButtonItemResetHelpTexts.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemResetHelpTexts_ItemClick);
            // 
            // barButtonItemChangePassword
            // 
            this.barButtonItemChangePassword.Caption = "Change Password";
            this.barButtonItemChangePassword.Name = "barButtonItemChangePassword";
            this.barButtonItemChangePassword.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemChangePassword_ItemClick);
            // 
            // barCheckItemShowPII
            // 
            this.barCheckItemShowPII.Caption = "Show PII";
            this.barCheckItemShowPII.Name = "barCheckItemShowPII";
            this.barCheckItemShowPII.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.barCheckItemShowPII_CheckedChanged);
            // 
            // barButtonItemChangeBackUpFolder
            // 
            this.barButtonItemChangeBackUpFolder.Caption = "Change Backup Folder";
            this.barButtonItemChangeBackUpFolder.Name = "barButtonItemChangeBackUpFolder";
            this.barButtonItemChangeBackUpFolder.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemChangeBackUpFolder_ItemClick);
            // 
            // barButtonItemEnableLatestCategoryCheck
            // 
            this.barButtonItemEnableLatestCategoryCheck.Caption = "Enable New Category Reminder";
            this.barButtonItemEnableLatestCategoryCheck.Name = "barButtonItemEnableLatestCategoryCheck";
            this.barButtonItemEnableLatestCategoryCheck.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemEnableLatestCategoryCheck_ItemClick);
            // 
            // barSubItem5
            // 
            this.barSubItem5.Caption = "Category Versions";
            this.barSubItem5.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barListCategoryVersions)});
            this.barSubItem5.Name = "barSubItem5";
            this.barSubItem5.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barSubItem5_ItemClick);
            // 
            // barListCategoryVersions
            // 
            this.barListCategoryVersions.Caption = "Versions";
            this.barListCategoryVersions.Name = "barListCategoryVersions";
            this.barListCategoryVersions.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barListCategoryVersions_ItemClick);
            // 
            // barSubItem4
            // 
            this.barSubItem4.Caption = "Reminders";
            this.barSubItem4.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.bBtnItemSeeAllReminders)});
            this.barSubItem4.Name = "barSubItem4";
            // 
            // bBtnItemSeeAllReminders
            // 
            this.bBtnItemSeeAllReminders.Caption = "See All Reminders";
            this.bBtnItemSeeAllReminders.Name = "bBtnItemSeeAllReminders";
            this.bBtnItemSeeAllReminders.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bBtnItemSeeAllReminders_ItemClick);
            // 
            // barButtonItemManageProblems
            // 
            this.barButtonItemManageProblems.Caption = "Manage Problems";
            this.barButtonItemManageProblems.Name = "barButtonItemManageProblems";
            this.barButtonItemManageProblems.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemManageProblems_ItemClick);
            // 
            // barSubItem3
            // 
            this.barSubItem3.Caption = "Help";
            this.barSubItem3.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem1),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemUpdates),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemAuditConsultationResources),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem2, true)});
            this.barSubItem3.Name = "barSubItem3";
            // 
            // barButtonItem1
            // 
            this.barButtonItem1.Caption = "Help";
            this.barButtonItem1.Name = "barButtonItem1";
            this.barButtonItem1.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barHelp_ItemClick);
            // 
            // barButtonItemUpdates
            // 
            this.barButtonItemUpdates.Caption = "Check for Updates";
            this.barButtonItemUpdates.Name = "barButtonItemUpdates";
            this.barButtonItemUpdates.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemUpdates_ItemClick);
            // 
            // barButtonItemAuditConsultationResources
            // 
            this.barButtonItemAuditConsultationResources.Caption = "Audit Consultation Resources";
            this.barButtonItemAuditConsultationResources.Name = "barButtonItemAuditConsultationResources";
            this.barButtonItemAuditConsultationResources.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemAuditConsultationResources_ItemClick);
            // 
            // barButtonItem2
            // 
            this.barButtonItem2.Caption = "About";
            this.barButtonItem2.Name = "barButtonItem2";
            this.barButtonItem2.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemAbout_ItemClick);
            // 
            // barButtonItemContactUs
            // 
            this.barButtonItemContactUs.Caption = "Contact Us";
            this.barButtonItemContactUs.Name = "barButtonItemContactUs";
            // 
            // barButtonItem6
            // 
            this.barButtonItem6.Caption = "barButtonItem6";
            this.barButtonItem6.Name = "barButtonItem6";
            // 
            // barToggleHidePII
            // 
            this.barToggleHidePII.Caption = "Show PII";
            this.barToggleHidePII.Name = "barToggleHidePII";
            this.barToggleHidePII.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.barToggleHidePII_CheckedChanged);
            // 
            // barStaticItemCustomTextInfo
            // 
            this.barStaticItemCustomTextInfo.Caption = "Custom text in a cell is not one of the category's options.";
            this.barStaticItemCustomTextInfo.Name = "barStaticItemCustomTextInfo";
            // 
            // barHeaderItemCustomText
            // 
            this.barHeaderItemCustomText.Caption = "Custom Text";
            this.barHeaderItemCustomText.Name = "barHeaderItemCustomText";
            // 
            // barStaticItem1
            // 
            this.barStaticItem1.Caption = "barStaticItem1";
            this.barStaticItem1.Name = "barStaticItem1";
            // 
            // barStaticItem2
            // 
            this.barStaticItem2.Caption = "barStaticItem2";
            this.barStaticItem2.Name = "barStaticItem2";
            // 
            // barStaticItem3
            // 
            this.barStaticItem3.Caption = "barStaticItem3";
            this.barStaticItem3.Name = "barStaticItem3";
            // 
            // chartNoteName
            // 
            this.chartNoteName.Caption = "Chart Note";
            this.chartNoteName.Name = "chartNoteName";
            // 
            // chartNotesViewDataContext
            // 
            this.chartNotesViewDataContext.ViewModelType = typeof(ChartNotesManager.ViewModels.ChartNotesViewModel);
            // 
            // AutoBackupTimer
            // 
            this.AutoBackupTimer.Tick += new System.EventHandler(this.AutoBackupTimer_Tick);
            // 
            // HomeView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1400, 850);
            this.Controls.Add(this.VGridChartNotes);
            this.Controls.Add(this.dockPanelConfiguration);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Controls.Add(this.barDockControl2);
            this.Controls.Add(this.barDockControl4);
            this.Controls.Add(this.barDockControl1);
            this.Controls.Add(this.barDockControl3);
            this.Controls.Add(this.barDockControl6);
            this.Controls.Add(this.barDockControl8);
            this.Controls.Add(this.barDockControl5);
            this.Controls.Add(this.barDockControl7);
            this.Controls.Add(this.toolbarFormControl1);
            this.Name = "HomeView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "GRID Chart Notes";
            this.ToolbarFormControl = this.toolbarFormControl1;
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.HomeView_FormClosing);
            this.dockPanelConfiguration.ResumeLayout(false);
            this.dockPanel1_Container.ResumeLayout(false);
            this.panelControl1.ResumeLayout(false);
            this.tablePanel1.ResumeLayout(false);
            this.tablePanel2.ResumeLayout(false);
            this.tablePanel4.ResumeLayout(false);
            this.stackPanel7.ResumeLayout(false);
            this.tablePanel3.ResumeLayout(false);
            this.stackPanel2.ResumeLayout(false);
            this.stackPanel8.ResumeLayout(false);
            this.stackPanel3.ResumeLayout(false);
            this.tablePanel5.ResumeLayout(false);
            this.stackPanel1.ResumeLayout(false);
            this.stackPanel4.ResumeLayout(false);
            this.stackPanel5.ResumeLayout(false);
            this.stackPanel6.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

namespace ChartnotesManager.Views
{
    partial class MasterDataManager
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
            this.components = new System.ComponentModel.Container();
            this.tablePanel1 = new DevExpress.Utils.Layout.TablePanel();
            this.btnManageCategory = new DevExpress.XtraEditors.SimpleButton();
            this.labelOptions = new DevExpress.XtraEditors.LabelControl();
            this.listBoxCategories = new System.Windows.Forms.ListBox();
            this.gridControlOptions = new DevExpress.XtraGrid.GridControl();
            this.gridViewOptions = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.Options = new DevExpress.XtraGrid.Columns.GridColumn();
            this.IsDisplayed = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.stackPanel1 = new DevExpress.Utils.Layout.StackPanel();
            this.textEditNewOption = new DevExpress.XtraEditors.TextEdit();
            this.btnAddOption = new DevExpress.XtraEditors.SimpleButton();
            this.btnDeleteOptions = new DevExpress.XtraEditors.SimpleButton();
            this.btnClose = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.tablePanel1)).BeginInit();
            this.tablePanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlOptions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewOptions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.stackPanel1)).BeginInit();
            this.stackPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditNewOption.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // tablePanel1
            // 
            this.tablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 35F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 65F)});
            this.tablePanel1.Controls.Add(this.btnManageCategory);
            this.tablePanel1.Controls.Add(this.labelOptions);
            this.tablePanel1.Controls.Add(this.listBoxCategories);
            this.tablePanel1.Controls.Add(this.gridControlOptions);
            this.tablePanel1.Controls.Add(this.stackPanel1);
            this.tablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tablePanel1.Location = new System.Drawing.Point(0, 0);
            this.tablePanel1.Name = "tablePanel1";
            this.tablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 8F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 82F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 10F)});
            this.tablePanel1.Size = new System.Drawing.Size(1000, 640);
            this.tablePanel1.TabIndex = 0;
            // 
            // btnManageCategory
            // 
            this.btnManageCategory.Appearance.BackColor = System.Drawing.Color.FromArgb(192, 255, 255);
            this.btnManageCategory.Appearance.Options.UseBackColor = true;
            this.tablePanel1.SetColumn(this.btnManageCategory, 0);
            this.btnManageCategory.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnManageCategory.Location = new System.Drawing.Point(7, 6);
            this.btnManageCategory.Margin = new System.Windows.Forms.Padding(7, 6, 7, 6);
            this.btnManageCategory.Name = "btnManageCategory";
            this.tablePanel1.SetRow(this.btnManageCategory, 0);
            this.btnManageCategory.Size = new System.Drawing.Size(205, 39);
            this.btnManageCategory.TabIndex = 0;
            this.btnManageCategory.Text = "Manage Categories";
            this.btnManageCategory.Click += new System.EventHandler(this.btnManageCategory_Click);
            // 
            // labelOptions
            // 
            this.labelOptions.Appearance.Font = new System.Drawing.Font("Times New Roman", 11F, System.Drawing.FontStyle.Bold);
            this.labelOptions.Appearance.Options.UseFont = true;
            this.tablePanel1.SetColumn(this.labelOptions, 1);
            this.labelOptions.Location = new System.Drawing.Point(357, 16);
            this.labelOptions.Margin = new System.Windows.Forms.Padding(7, 6, 7, 6);
            this.labelOptions.Name = "labelOptions";
            this.tablePanel1.SetRow(this.labelOptions, 0);
            this.labelOptions.Size = new System.Drawing.Size(60, 20);
            this.labelOptions.TabIndex = 5;
            this.labelOptions.Text = "Options";
            // 
            // listBoxCategories
            // 
            this.tablePanel1.SetColumn(this.listBoxCategories, 0);
            this.listBoxCategories.DisplayMember = "CategoryCaption";
            this.listBoxCategories.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listBoxCategories.Font = new System.Drawing.Font("Tahoma", 11F);
            this.listBoxCategories.FormattingEnabled = true;
            this.listBoxCategories.IntegralHeight = false;
            this.listBoxCategories.Location = new System.Drawing.Point(7, 57);
            this.listBoxCategories.Margin = new System.Windows.Forms.Padding(7, 6, 7, 6);
            this.listBoxCategories.Name = "listBoxCategories";
            this.tablePanel1.SetRow(this.listBoxCategories, 1);
            this.listBoxCategories.Size = new System.Drawing.Size(336, 513);
            this.listBoxCategories.TabIndex = 1;
            this.listBoxCategories.SelectedIndexChanged += new System.EventHandler(this.listBoxCategories_SelectedIndexChanged);
            // 
            // gridControlOptions
            // 
            this.tablePanel1.SetColumn(this.gridControlOptions, 1);
            this.gridControlOptions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControlOptions.Font = new System.Drawing.Font("Tahoma", 11F);
            this.gridControlOptions.Location = new System.Drawing.Point(357, 57);
            this.gridControlOptions.MainView = this.gridViewOptions;
            this.gridControlOptions.Margin = new System.Windows.Forms.Padding(7, 6, 7, 6);
            this.gridControlOptions.Name = "gridControlOptions";
            this.gridControlOptions.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit1});
            this.tablePanel1.SetRow(this.gridControlOptions, 1);
            this.gridControlOptions.Size = new System.Drawing.Size(636, 513);
            this.gridControlOptions.TabIndex = 2;
            this.gridControlOptions.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewOptions});
            // 
            // gridViewOptions
            // 
            this.gridViewOptions.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.Options,
            this.IsDisplayed});
            this.gridViewOptions.GridControl = this.gridControlOptions;
            this.gridViewOptions.Name = "gridViewOptions";
            this.gridViewOptions.OptionsBehavior.Editable = false;
            this.gridViewOptions.OptionsSelection.MultiSelect = true;
            this.gridViewOptions.OptionsView.RowAutoHeight = true;
            this.gridViewOptions.OptionsView.ShowGroupPanel = false;
            // 
            // Options
            // 
            this.Options.Caption = "Option";
            this.Options.FieldName = "Options";
            this.Options.Name = "Options";
            this.Options.Visible = true;
            this.Options.VisibleIndex = 0;
            this.Options.Width = 500;
            // 
            // IsDisplayed
            // 
            this.IsDisplayed.Caption = "Displayed";
            this.IsDisplayed.ColumnEdit = this.repositoryItemCheckEdit1;
            this.IsDisplayed.FieldName = "IsDisplayed";
            this.IsDisplayed.Name = "IsDisplayed";
            this.IsDisplayed.Visible = true;
            this.IsDisplayed.VisibleIndex = 1;
            this.IsDisplayed.Width = 100;
            // 
            // repositoryItemCheckEdit1
            // 
            this.repositoryItemCheckEdit1.AutoHeight = false;
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            // 
            // stackPanel1
            // 
            this.tablePanel1.SetColumn(this.stackPanel1, 0);
            this.tablePanel1.SetColumnSpan(this.stackPanel1, 2);
            this.stackPanel1.Controls.Add(this.textEditNewOption);
            this.stackPanel1.Controls.Add(this.btnAddOption);
            this.stackPanel1.Controls.Add(this.btnDeleteOptions);
            this.stackPanel1.Controls.Add(this.btnClose);
            this.stackPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.stackPanel1.Location = new System.Drawing.Point(3, 579);
            this.stackPanel1.Name = "stackPanel1";
            this.tablePanel1.SetRow(this.stackPanel1, 2);
            this.stackPanel1.Size = new System.Drawing.Size(994, 58);
            this.stackPanel1.TabIndex = 3;
            // 
            // textEditNewOption
            // 
            this.textEditNewOption.Location = new System.Drawing.Point(7, 15);
            this.textEditNewOption.Margin = new System.Windows.Forms.Padding(7, 6, 7, 6);
            this.textEditNewOption.Name = "textEditNewOption";
            this.textEditNewOption.Size = new System.Drawing.Size(420, 28);
            this.textEditNewOption.TabIndex = 0;
            // 
            // btnAddOption
            // 
            this.btnAddOption.Location = new System.Drawing.Point(441, 15);
            this.btnAddOption.Margin = new System.Windows.Forms.Padding(7, 6, 7, 6);
            this.btnAddOption.Name = "btnAddOption";
            this.btnAddOption.Size = new System.Drawing.Size(140, 28);
            this.btnAddOption.TabIndex = 1;
            this.btnAddOption.Text = "Add Option";
            this.btnAddOption.Click += new System.EventHandler(this.btnAddOption_Click);
            // 
            // btnDeleteOptions
            // 
            this.btnDeleteOptions.Location = new System.Drawing.Point(595, 15);
            this.btnDeleteOptions.Margin = new System.Windows.Forms.Padding(7, 6, 7, 6);
            this.btnDeleteOptions.Name = "btnDeleteOptions";
            this.btnDeleteOptions.Size = new System.Drawing.Size(160, 28);
            this.btnDeleteOptions.TabIndex = 2;
            this.btnDeleteOptions.Text = "Delete Selected";
            this.btnDeleteOptions.Click += new System.EventHandler(this.btnDeleteOptions_Click);
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(769, 15);
            this.btnClose.Margin = new System.Windows.Forms.Padding(7, 6, 7, 6);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(140, 28);
            this.btnClose.TabIndex = 3;
            this.btnClose.Text = "Close";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // MasterDataManager
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(1000, 640);
            this.Controls.Add(this.tablePanel1);
            this.MinimizeBox = false;
            this.Name = "MasterDataManager";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Manage Categories and Options";
            ((System.ComponentModel.ISupportInitialize)(this.tablePanel1)).EndInit();
            this.tablePanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControlOptions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewOptions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.stackPanel1)).EndInit();
            this.stackPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.textEditNewOption.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        private DevExpress.Utils.Layout.TablePanel tablePanel1;
        private DevExpress.XtraEditors.SimpleButton btnManageCategory;
        private DevExpress.XtraEditors.LabelControl labelOptions;
        private System.Windows.Forms.ListBox listBoxCategories;
        private DevExpress.XtraGrid.GridControl gridControlOptions;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewOptions;
        private DevExpress.XtraGrid.Columns.GridColumn Options;
        private DevExpress.XtraGrid.Columns.GridColumn IsDisplayed;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.Utils.Layout.StackPanel stackPanel1;
        private DevExpress.XtraEditors.TextEdit textEditNewOption;
        private DevExpress.XtraEditors.SimpleButton btnAddOption;
        private DevExpress.XtraEditors.SimpleButton btnDeleteOptions;
        private DevExpress.XtraEditors.SimpleButton btnClose;
    }
}

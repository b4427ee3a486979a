namespace ChartnotesManager.Views
{
    partial class ShowAllRemindersView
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
            this.gridControlReminders = new DevExpress.XtraGrid.GridControl();
            this.gridViewReminders = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.CategoryName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.SourceNoteIndex = new DevExpress.XtraGrid.Columns.GridColumn();
            this.TargetNoteIndex = new DevExpress.XtraGrid.Columns.GridColumn();
            this.stackPanel1 = new DevExpress.Utils.Layout.StackPanel();
            this.btnRemove = new DevExpress.XtraEditors.SimpleButton();
            this.btnClearAll = new DevExpress.XtraEditors.SimpleButton();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.tablePanel1)).BeginInit();
            this.tablePanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlReminders)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewReminders)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.stackPanel1)).BeginInit();
            this.stackPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tablePanel1
            // 
            this.tablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
            this.tablePanel1.Controls.Add(this.gridControlReminders);
            this.tablePanel1.Controls.Add(this.stackPanel1);
            this.tablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tablePanel1.Location = new System.Drawing.Point(0, 0);
            this.tablePanel1.Name = "tablePanel1";
            this.tablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 88F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 12F)});
            this.tablePanel1.Size = new System.Drawing.Size(640, 420);
            this.tablePanel1.TabIndex = 0;
            // 
            // gridControlReminders
            // 
            this.tablePanel1.SetColumn(this.gridControlReminders, 0);
            this.gridControlReminders.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControlReminders.Location = new System.Drawing.Point(7, 6);
            this.gridControlReminders.MainView = this.gridViewReminders;
            this.gridControlReminders.Margin = new System.Windows.Forms.Padding(7, 6, 7, 6);
            this.gridControlReminders.Name = "gridControlReminders";
            this.tablePanel1.SetRow(this.gridControlReminders, 0);
            this.gridControlReminders.Size = new System.Drawing.Size(626, 357);
            this.gridControlReminders.TabIndex = 0;
            this.gridControlReminders.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewReminders});
            // 
            // gridViewReminders
            // 
            this.gridViewReminders.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.CategoryName,
            this.SourceNoteIndex,
            this.TargetNoteIndex});
            this.gridViewReminders.GridControl = this.gridControlReminders;
            this.gridViewReminders.Name = "gridViewReminders";
            this.gridViewReminders.OptionsBehavior.Editable = false;
            this.gridViewReminders.OptionsSelection.MultiSelect = true;
            this.gridViewReminders.OptionsView.ShowGroupPanel = false;
            // 
            // CategoryName
            // 
            this.CategoryName.Caption = "Category";
            this.CategoryName.FieldName = "CategoryName";
            this.CategoryName.Name = "CategoryName";
            this.CategoryName.Visible = true;
            this.CategoryName.VisibleIndex = 0;
            this.CategoryName.Width = 300;
            // 
            // SourceNoteIndex
            // 
            this.SourceNoteIndex.Caption = "Source Note";
            this.SourceNoteIndex.FieldName = "SourceNoteIndex";
            this.SourceNoteIndex.Name = "SourceNoteIndex";
            this.SourceNoteIndex.Visible = true;
            this.SourceNoteIndex.VisibleIndex = 1;
            this.SourceNoteIndex.Width = 140;
            // 
            // TargetNoteIndex
            // 
            this.TargetNoteIndex.Caption = "Target Note";
            this.TargetNoteIndex.FieldName = "TargetNoteIndex";
            this.TargetNoteIndex.Name = "TargetNoteIndex";
            this.TargetNoteIndex.Visible = true;
            this.TargetNoteIndex.VisibleIndex = 2;
            this.TargetNoteIndex.Width = 140;
            // 
            // stackPanel1
            // 
            this.tablePanel1.SetColumn(this.stackPanel1, 0);
            this.stackPanel1.Controls.Add(this.btnRemove);
            this.stackPanel1.Controls.Add(this.btnClearAll);
            this.stackPanel1.Controls.Add(this.btnOK);
            this.stackPanel1.Controls.Add(this.btnCancel);
            this.stackPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.stackPanel1.Location = new System.Drawing.Point(3, 372);
            this.stackPanel1.Name = "stackPanel1";
            this.tablePanel1.SetRow(this.stackPanel1, 1);
            this.stackPanel1.Size = new System.Drawing.Size(634, 45);
            this.stackPanel1.TabIndex = 1;
            // 
            // btnRemove
            // 
            this.btnRemove.Location = new System.Drawing.Point(7, 8);
            this.btnRemove.Margin = new System.Windows.Forms.Padding(7, 6, 7, 6);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(140, 28);
            this.btnRemove.TabIndex = 0;
            this.btnRemove.Text = "Remove Selected";
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // btnClearAll
            // 
            this.btnClearAll.Location = new System.Drawing.Point(161, 8);
            this.btnClearAll.Margin = new System.Windows.Forms.Padding(7, 6, 7, 6);
            this.btnClearAll.Name = "btnClearAll";
            this.btnClearAll.Size = new System.Drawing.Size(140, 28);
            this.btnClearAll.TabIndex = 1;
            this.btnClearAll.Text = "Clear All";
            this.btnClearAll.Click += new System.EventHandler(this.btnClearAll_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(315, 8);
            this.btnOK.Margin = new System.Windows.Forms.Padding(7, 6, 7, 6);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(140, 28);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(469, 8);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(7, 6, 7, 6);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(140, 28);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // ShowAllRemindersView
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(640, 420);
            this.Controls.Add(this.tablePanel1);
            this.MinimizeBox = false;
            this.Name = "ShowAllRemindersView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "All Reminders";
            ((System.ComponentModel.ISupportInitialize)(this.tablePanel1)).EndInit();
            this.tablePanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControlReminders)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewReminders)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.stackPanel1)).EndInit();
            this.stackPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private DevExpress.Utils.Layout.TablePanel tablePanel1;
        private DevExpress.XtraGrid.GridControl gridControlReminders;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewReminders;
        private DevExpress.XtraGrid.Columns.GridColumn CategoryName;
        private DevExpress.XtraGrid.Columns.GridColumn SourceNoteIndex;
        private DevExpress.XtraGrid.Columns.GridColumn TargetNoteIndex;
        private DevExpress.Utils.Layout.StackPanel stackPanel1;
        private DevExpress.XtraEditors.SimpleButton btnRemove;
        private DevExpress.XtraEditors.SimpleButton btnClearAll;
        private DevExpress.XtraEditors.SimpleButton btnOK;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
    }
}

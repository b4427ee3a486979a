namespace ChartnotesManager.Views
{
    partial class ManageProblems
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
            this.gridControlProblems = new DevExpress.XtraGrid.GridControl();
            this.gridViewProblems = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.SequenceNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ProblemName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.DiagnosisCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.stackPanel1 = new DevExpress.Utils.Layout.StackPanel();
            this.btnClose = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.tablePanel1)).BeginInit();
            this.tablePanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlProblems)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewProblems)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.stackPanel1)).BeginInit();
            this.stackPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tablePanel1
            // 
            this.tablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
            this.tablePanel1.Controls.Add(this.gridControlProblems);
            this.tablePanel1.Controls.Add(this.stackPanel1);
            this.tablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tablePanel1.Location = new System.Drawing.Point(0, 0);
            this.tablePanel1.Name = "tablePanel1";
            this.tablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 88F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 12F)});
            this.tablePanel1.Size = new System.Drawing.Size(700, 450);
            this.tablePanel1.TabIndex = 0;
            // 
            // gridControlProblems
            // 
            this.tablePanel1.SetColumn(this.gridControlProblems, 0);
            this.gridControlProblems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControlProblems.Location = new System.Drawing.Point(7, 6);
            this.gridControlProblems.MainView = this.gridViewProblems;
            this.gridControlProblems.Margin = new System.Windows.Forms.Padding(7, 6, 7, 6);
            this.gridControlProblems.Name = "gridControlProblems";
            this.tablePanel1.SetRow(this.gridControlProblems, 0);
            this.gridControlProblems.Size = new System.Drawing.Size(686, 384);
            this.gridControlProblems.TabIndex = 0;
            this.gridControlProblems.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewProblems});
            // 
            // gridViewProblems
            // 
            this.gridViewProblems.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.SequenceNo,
            this.ProblemName,
            this.DiagnosisCode});
            this.gridViewProblems.GridControl = this.gridControlProblems;
            this.gridViewProblems.Name = "gridViewProblems";
            this.gridViewProblems.OptionsBehavior.Editable = false;
            this.gridViewProblems.OptionsView.ShowGroupPanel = false;
            // 
            // SequenceNo
            // 
            this.SequenceNo.Caption = "No.";
            this.SequenceNo.FieldName = "SequenceNo";
            this.SequenceNo.Name = "SequenceNo";
            this.SequenceNo.Visible = true;
            this.SequenceNo.VisibleIndex = 0;
            this.SequenceNo.Width = 60;
            // 
            // ProblemName
            // 
            this.ProblemName.Caption = "Problem";
            this.ProblemName.FieldName = "ProblemName";
            this.ProblemName.Name = "ProblemName";
            this.ProblemName.Visible = true;
            this.ProblemName.VisibleIndex = 1;
            this.ProblemName.Width = 400;
            // 
            // DiagnosisCode
            // 
            this.DiagnosisCode.Caption = "Diagnosis Code";
            this.DiagnosisCode.FieldName = "DiagnosisCode";
            this.DiagnosisCode.Name = "DiagnosisCode";
            this.DiagnosisCode.Visible = true;
            this.DiagnosisCode.VisibleIndex = 2;
            this.DiagnosisCode.Width = 180;
            // 
            // stackPanel1
            // 
            this.tablePanel1.SetColumn(this.stackPanel1, 0);
            this.stackPanel1.Controls.Add(this.btnClose);
            this.stackPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.stackPanel1.Location = new System.Drawing.Point(3, 399);
            this.stackPanel1.Name = "stackPanel1";
            this.tablePanel1.SetRow(this.stackPanel1, 1);
            this.stackPanel1.Size = new System.Drawing.Size(694, 48);
            this.stackPanel1.TabIndex = 1;
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(7, 10);
            this.btnClose.Margin = new System.Windows.Forms.Padding(7, 6, 7, 6);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(120, 28);
            this.btnClose.TabIndex = 0;
            this.btnClose.Text = "Close";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // ManageProblems
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(700, 450);
            this.Controls.Add(this.tablePanel1);
            this.MinimizeBox = false;
            this.Name = "ManageProblems";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Manage Problems";
            ((System.ComponentModel.ISupportInitialize)(this.tablePanel1)).EndInit();
            this.tablePanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControlProblems)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewProblems)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.stackPanel1)).EndInit();
            this.stackPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private DevExpress.Utils.Layout.TablePanel tablePanel1;
        private DevExpress.XtraGrid.GridControl gridControlProblems;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewProblems;
        private DevExpress.XtraGrid.Columns.GridColumn SequenceNo;
        private DevExpress.XtraGrid.Columns.GridColumn ProblemName;
        private DevExpress.XtraGrid.Columns.GridColumn DiagnosisCode;
        private DevExpress.Utils.Layout.StackPanel stackPanel1;
        private DevExpress.XtraEditors.SimpleButton btnClose;
    }
}

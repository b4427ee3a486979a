using ChartNotesManager.Model;
using DevExpress.XtraReports.UI;
using System.Collections.ObjectModel;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using Category = ChartNotesManager.Model.Category;

namespace ChartnotesManager.Reports
{
    /// <summary>
    /// Builds and previews the quality report over the "ChartNotesReport" table that
    /// HomeView.PrintQualityReport fills from ChartNoteQualityReport rows: per note its date of
    /// service, report type, the six measure counts, the total quality score and the failed
    /// validations and concerns, each under its column caption.
    /// </summary>
    public class ChartNoteQualityReportCreator
    {
        private Font boldFont = new Font("Times New Roman", 9.75f, FontStyle.Bold);
        DataSet dataSet;
        PatientInfo patientInfo;

        /// <summary>
        /// Takes the same arguments as ChartNotesReportCreator. The table already holds every
        /// count, so the displayed categories are not read here.
        /// </summary>
        public ChartNoteQualityReportCreator(DataSet dataSet, ObservableCollection<Category> Categories, PatientInfo patientInfo)
        {
            this.dataSet = dataSet;
            this.patientInfo = patientInfo;
        }

        public void CreateReport()
        {
            XtraReport rep = new XtraReport();
            rep.DataSource = dataSet;
            rep.DataMember = "ChartNotesReport";
            // InitBands must run first because the later steps look up bands by kind, and
            // InitStyles before the table that names "OddStyle" and "EvenStyle".
            InitBands(rep);
            InitStyles(rep);
            InitPageHeader(rep);
            InitDetails(rep);
            rep.Margins = new Margins(50, 50, 20, 20);
            rep.ShowPreview();
        }

        public void InitBands(XtraReport rep)
        {
            DetailBand det = new DetailBand();
            PageHeaderBand hdr = new PageHeaderBand();
            det.Height = 20;
            hdr.Height = 20;
            rep.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] { det, hdr });
        }

        public void InitStyles(XtraReport rep)
        {
            XRControlStyle oddStyle = new XRControlStyle();
            XRControlStyle evenStyle = new XRControlStyle();
            oddStyle.BackColor = Color.WhiteSmoke;
            oddStyle.StyleUsing.UseBackColor = true;
            oddStyle.StyleUsing.UseBorders = false;
            oddStyle.Name = "OddStyle";
            evenStyle.BackColor = Color.White;
            evenStyle.StyleUsing.UseBackColor = true;
            evenStyle.StyleUsing.UseBorders = false;
            evenStyle.Name = "EvenStyle";
            rep.StyleSheet.AddRange(new XRControlStyle[] { oddStyle, evenStyle });
        }

        /// <summary>
        /// The title, the patient's name and DOB ("******" while PII is hidden) and the page
        /// counter, printed on every page.
        /// </summary>
        public void InitPageHeader(XtraReport rep)
        {
            int colWidth = rep.PageWidth / 2;
            XRTable xrTable = new XRTable();
            xrTable.Height = 20;
            xrTable.Width = rep.PageWidth - (rep.Margins.Left + rep.Margins.Right);
            xrTable.BeginInit();
            XRTableRow tr = new XRTableRow();
            tr.Width = xrTable.Width;
            XRTableCell tc = new XRTableCell();
            tc.Width = colWidth / 2;
            tr.Cells.Add(tc);
            XRTableCell titleCell = new XRTableCell();
            titleCell.Width = colWidth;
            titleCell.Text = "Chart Note Quality Report";
            titleCell.Font = new Font("Times New Roman", 10f, FontStyle.Bold);
            tr.Cells.Add(titleCell);
            xrTable.Rows.Add(tr);
            XRTableRow tr2 = new XRTableRow();
            tr2.Width = xrTable.Width;
            XRTableCell nameCell = new XRTableCell();
            nameCell.Width = colWidth / 2;
            nameCell.Text = "Patient Name:";
            nameCell.Font = boldFont;
            XRTableCell nameResultCell = new XRTableCell();
            nameResultCell.Width = colWidth / 2;
            nameResultCell.Text = HomeView.IsPIIDisplayed ? patientInfo.FirstName + " " + patientInfo.LastName : "******";
            nameResultCell.Font = boldFont;
            XRTableCell dobCell = new XRTableCell();
            dobCell.Width = colWidth / 2;
            dobCell.Text = "DOB:";
            dobCell.Font = boldFont;
            XRTableCell dobResultCell = new XRTableCell();
            dobResultCell.Width = colWidth / 2;
            dobResultCell.Text = HomeView.IsPIIDisplayed ? (patientInfo.DOB != null ? patientInfo.DOB.Value.ToShortDateString() : string.Empty) : "******";
            dobResultCell.Font = boldFont;
            tr2.Cells.Add(nameCell);
            tr2.Cells.Add(nameResultCell);
            tr2.Cells.Add(dobCell);
            tr2.Cells.Add(dobResultCell);
            xrTable.Rows.Add(tr2);
            xrTable.EndInit();
            XRPageInfo pageInfo = new XRPageInfo();
            pageInfo.TextFormatString = "Page {0} of {1}";
            pageInfo.Font = boldFont;
            pageInfo.LocationF = new Point(xrTable.Width - 100, 0);
            rep.Bands[BandKind.PageHeader].Controls.Add(xrTable);
            rep.Bands[BandKind.PageHeader].Controls.Add(pageInfo);
        }

        /// <summary>
        /// One label/value row per column of the table, in column order, repeated for every note.
        /// The total quality score already carries the quality word and the percentage.
        /// </summary>
        public void InitDetails(XtraReport rep)
        {
            DataTable table = ((DataSet)rep.DataSource).Tables[rep.DataMember];
            int colWidth = rep.PageWidth / 2;
            XRTable detailTable = new XRTable();
            detailTable.Height = 20;
            detailTable.Width = rep.PageWidth - rep.Margins.Left;
            detailTable.EvenStyleName = "EvenStyle";
            detailTable.OddStyleName = "OddStyle";
            detailTable.BeginInit();
            foreach (DataColumn column in table.Columns)
            {
                string columnName = column.ColumnName;
                XRTableRow trData = new XRTableRow();
                trData.Width = detailTable.Width;
                XRTableCell titleCell = new XRTableCell();
                titleCell.Width = (colWidth * 3) / 4;
                // "Failed Validations & Concerns:" already ends with a colon.
                titleCell.Text = columnName.EndsWith(":") ? columnName : columnName + ":";
                titleCell.Font = boldFont;
                titleCell.Borders = DevExpress.XtraPrinting.BorderSide.All;
                XRTableCell valueCell = new XRTableCell();
                // The validation text holds one line per failed rule.
                valueCell.Multiline = true;
                valueCell.Width = (colWidth * 5) / 4;
                valueCell.DataBindings.Add("Text", null, columnName);
                valueCell.Borders = DevExpress.XtraPrinting.BorderSide.All;
                trData.Cells.Add(titleCell);
                trData.Cells.Add(valueCell);
                detailTable.Rows.Add(trData);
            }
            // An empty row separates one note from the next.
            XRTableRow trSpace = new XRTableRow();
            trSpace.Width = detailTable.Width;
            trSpace.Height = 20;
            detailTable.Rows.Add(trSpace);
            detailTable.EndInit();
            rep.Bands[BandKind.Detail].Controls.Add(detailTable);
        }
    }
}

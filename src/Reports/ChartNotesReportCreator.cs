/*
 * Builds a DevExpress chart-note report from a DataSet whose first table holds one row per note,
 * and opens it in print preview. CreateReport makes the report, binds it to that table and calls
 * the Init methods in a fixed order: bands, then row styles, then the header and note tables, then
 * a bar chart. The page header shows the patient's name and birth date with a page counter. The
 * detail band repeats a label/value table for each row, and the report footer holds one chart of
 * the numeric columns. Patient fields show asterisks unless HomeView.IsPIIDisplayed is set.
 */
using ChartnotesManager;
using ChartnotesManager.Enums;
using ChartnotesManager.Helper;
using ChartNotesManager.Model;
using DevExpress.XtraReports.UI;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using Category = ChartNotesManager.Model.Category;

namespace ChartNotesManager.Reports
{
    /// <summary>
    /// Keeps the data set, categories and patient given to the constructor; each CreateReport call
    /// builds a new report from them.
    /// </summary>
    public class ChartNotesReportCreator
    {
        /// <summary>
        /// One bold font instance is shared by every label cell and by the page counter.
        /// </summary>
        private Font boldFont = new Font("Times New Roman", 9.75f, FontStyle.Bold);
        DataSet dataSet;
        /// <summary>
        /// Used only to pick which columns become note rows: a column qualifies when its caption
        /// equals some category's CategoryCaption.
        /// </summary>
        ObservableCollection<Category> categories;
        /// <summary>
        /// Supplies the name, birth date, gender and record number shown in the header and note
        /// tables.
        /// </summary>
        PatientInfo patientInfo;
        public ChartNotesReportCreator(DataSet dataSet, ObservableCollection<Category> Categories, PatientInfo patientInfo)
        {
            this.dataSet = dataSet;
            this.categories = Categories;
            this.patientInfo = patientInfo;
        }

        /// <summary>
        /// Order matters here. InitDetailsBasedonXRTable and InitChart look up bands by kind and
        /// add controls to them, so InitBands must run first. The row style names set on the note
        /// table refer to the styles that InitStyles adds.
        /// </summary>
        public void CreateReport()
        {
            XtraReport rep = new XtraReport();
            rep.DataSource = dataSet;
            // The detail band repeats once per row of the first table, so the data set must hold
            // at least one table. An empty first table prints no note rows.
            rep.DataMember = ((DataSet)rep.DataSource).Tables[0].TableName;
            InitBands(rep);
            InitStyles(rep);
            InitDetailsBasedonXRTable(rep);
            InitChart(rep);
            rep.Margins = new Margins(50, 50, 20, 20);
            // Opens the preview; the report object is neither returned nor kept.
            rep.ShowPreview();
        }
        public void InitBands(XtraReport rep)
        {
            DetailBand det = new DetailBand();
            // Each data row, with its note table, gets its own page. No break follows the last
            // row, so no blank page is left at the end.
            det.PageBreak = PageBreak.AfterBandExceptLastEntry;
            PageHeaderBand hdr = new PageHeaderBand();
            ReportFooterBand fht = new ReportFooterBand();
            det.Height = 20;
            // The footer is sized to hold the chart added in InitChart.
            fht.Height = 380;
            hdr.Height = 20;
            rep.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] { det, hdr, fht });
        }

        public void InitStyles(XtraReport rep)
        {
            // The note table refers to these two styles by name through EvenStyleName and
            // OddStyleName, so the names set here must stay in step with those.
            XRControlStyle oddStyle = new XRControlStyle();
            XRControlStyle evenStyle = new XRControlStyle();
            oddStyle.BackColor = Color.WhiteSmoke;
            oddStyle.StyleUsing.UseBackColor = true;
            // Only the back color comes from the style; with UseBorders false the cells keep their
            // own borders.
            oddStyle.StyleUsing.UseBorders = false;
            oddStyle.Name = "OddStyle";
            evenStyle.BackColor = Color.White;
            evenStyle.StyleUsing.UseBackColor = true;
            evenStyle.StyleUsing.UseBorders = false;
            evenStyle.Name = "EvenStyle";
            rep.StyleSheet.AddRange(new XRControlStyle[] { oddStyle, evenStyle });
        }
        /// <summary>
        /// Builds two tables. The header table holds a title row and a name and DOB row and goes in
        /// the page header. The note table holds fixed demographic rows, then one bound row per
        /// qualifying column, and goes in the detail band.
        /// </summary>
        public void InitDetailsBasedonXRTable(XtraReport rep)
        {
            DataSet dataSet = (DataSet)rep.DataSource;
            int colCnt = dataSet.Tables[0].Columns.Count;
            // All cell widths derive from half the page width. For example, with a page width of
            // 850, colWidth is 425, a note label cell is 425*3/4 = 318 and a value cell is 425*5/4
            // = 531 after integer division.
            int colWidth = rep.PageWidth / 2;
            XRTable xrTable = new XRTable();
            xrTable.Height = 20;
            xrTable.Width = rep.PageWidth - (rep.Margins.Left + rep.Margins.Right);
            XRTableRow tr = new XRTableRow();
            tr.Width = xrTable.Width;
            XRTableCell tc = new XRTableCell();
            // This empty cell, a quarter of the page wide, comes before the title and pushes
            // "Chart Note" to the right.
            tc.Width = colWidth / 2;
            tr.Cells.Add(tc);
            XRTableCell titleCell = new XRTableCell();
            titleCell.Width = colWidth;
            titleCell.Text = "Chart Note";
            titleCell.Font = new Font("Times New Roman", 10f, FontStyle.Bold);
            tr.Cells.Add(titleCell);
            xrTable.Rows.Add(tr);
            XRTableRow tr2 = new XRTableRow();
            tr2.Width = xrTable.Width;
            XRTableCell nameCell = new XRTableCell();
            nameCell.Width = colWidth;
            nameCell.Text = "Patient Name:";
            nameCell.Font = boldFont;
            XRTableCell nameResultCell = new XRTableCell();
            nameResultCell.Width = colWidth;
            // When PII display is off, asterisks replace the value. Otherwise first and last name
            // are joined with one space.
            nameResultCell.Text = HomeView.IsPIIDisplayed ? patientInfo.FirstName + " " + patientInfo.LastName : "******";
            nameResultCell.Font = boldFont;
            tr2.Cells.Add(nameCell);
            tr2.Cells.Add(nameResultCell);
            // An empty cell separates the name pair from the DOB pair.
            XRTableCell datePlaceHolder = new XRTableCell();
            datePlaceHolder.Width = colWidth;
            tr2.Cells.Add(datePlaceHolder);
            XRTableCell dobCell = new XRTableCell();
            dobCell.Width = colWidth;
            dobCell.Text = "DOB:";
            dobCell.Font = boldFont;
            XRTableCell dobResultCell = new XRTableCell();
            dobResultCell.Width = colWidth;
            // A null DOB gives an empty cell. Otherwise the date uses the current culture's short
            // date format.
            dobResultCell.Text = HomeView.IsPIIDisplayed ? (patientInfo.DOB != null ? patientInfo.DOB.Value.ToShortDateString() : string.Empty) : "******";
            dobResultCell.Font = boldFont;
            tr2.Cells.Add(dobCell);
            tr2.Cells.Add(dobResultCell);
            xrTable.Rows.Add(tr2);
            XRTableRow tr3 = new XRTableRow();
            tr3.Width = xrTable.Width;
            // An empty row with no cells, 500 high, sits below the name and date row.
            tr3.Height = 500;
            xrTable.Rows.Add(tr3);
            xrTable.BeginInit();
            XRTable DemographicDataXRTable = new XRTable();
            DemographicDataXRTable.Height = 20;
            DemographicDataXRTable.Width = rep.PageWidth - (rep.Margins.Left);
            DemographicDataXRTable.BeginInit();
            XRTableRow trDataName = new XRTableRow();
            trDataName.Width = DemographicDataXRTable.Width;
            XRTableCell DemographictitleCellName = new XRTableCell();
            DemographictitleCellName.Width = (colWidth * 3) / 4;
            DemographictitleCellName.Text = "Patient Name:";
            DemographictitleCellName.Font = boldFont;
            XRTableCell DemographicPatientName = new XRTableCell();
            DemographicPatientName.Width = (colWidth * 5) / 4;
            DemographicPatientName.Text = HomeView.IsPIIDisplayed ? patientInfo.FirstName + " " + patientInfo.LastName : "******";
            trDataName.Cells.Add(DemographictitleCellName);
            trDataName.Cells.Add(DemographicPatientName);
            XRTableRow trDataDOB = new XRTableRow();
            trDataDOB.Width = DemographicDataXRTable.Width;
            XRTableCell DemographictitleCellDOB = new XRTableCell();
            DemographictitleCellDOB.Width = (colWidth * 3) / 4;
            DemographictitleCellDOB.Text = "Date of Birth:";
            DemographictitleCellDOB.Font = boldFont;
            XRTableCell DemographicDOB = new XRTableCell();
            DemographicDOB.Width = (colWidth * 5) / 4;
            DemographicDOB.Text = HomeView.IsPIIDisplayed ? (patientInfo.DOB != null ? patientInfo.DOB.Value.ToShortDateString() : string.Empty) : "******";
            trDataDOB.Cells.Add(DemographictitleCellDOB);
            trDataDOB.Cells.Add(DemographicDOB);
            XRTableRow trDataGender = new XRTableRow();
            trDataGender.Width = DemographicDataXRTable.Width;
            XRTableCell DemographictitleCellGender = new XRTableCell();
            DemographictitleCellGender.Width = (colWidth * 3) / 4;
            DemographictitleCellGender.Text = "Birth Gender:";
            DemographictitleCellGender.Font = boldFont;
            XRTableCell DemographicGender = new XRTableCell();
            DemographicGender.Width = (colWidth * 5) / 4;
            // A gender of -1 means unset and gives an empty cell. Any other number becomes its
            // Genders member name, and Enum.GetName returns null when the number matches no
            // member.
            DemographicGender.Text = HomeView.IsPIIDisplayed ? (patientInfo.Gender != -1 ? System.Enum.GetName(typeof(Genders), patientInfo.Gender) : string.Empty) : "******";
            trDataGender.Cells.Add(DemographictitleCellGender);
            trDataGender.Cells.Add(DemographicGender);
            XRTableRow trDataHealthNumber = new XRTableRow();
            trDataHealthNumber.Width = DemographicDataXRTable.Width;
            XRTableCell DemographictitleCellHealthNumber = new XRTableCell();
            DemographictitleCellHealthNumber.Width = (colWidth * 3) / 4;
            DemographictitleCellHealthNumber.Text = "Health Record Number:";
            DemographictitleCellHealthNumber.Font = boldFont;
            XRTableCell DemographicHealthNumber = new XRTableCell();
            DemographicHealthNumber.Width = (colWidth * 5) / 4;
            // With PII shown, a null PatientID leaves the cell text null instead of an empty
            // string.
            DemographicHealthNumber.Text = HomeView.IsPIIDisplayed ? (patientInfo.PatientID?.ToString()) : "*******";
            trDataHealthNumber.Cells.Add(DemographictitleCellHealthNumber);
            trDataHealthNumber.Cells.Add(DemographicHealthNumber);
            XRTableRow trDataSpace = new XRTableRow();
            trDataSpace.Width = DemographicDataXRTable.Width;
            // A spacer row of height 500 separates the demographic rows from the note rows.
            trDataSpace.Height = 500;
            DemographicDataXRTable.Rows.Add(trDataName);
            DemographicDataXRTable.Rows.Add(trDataDOB);
            DemographicDataXRTable.Rows.Add(trDataGender);
            DemographicDataXRTable.Rows.Add(trDataHealthNumber);
            DemographicDataXRTable.Rows.Add(trDataSpace);
            // Columns are visited in table order, so the note rows follow the column order of the
            // first table.
            for (int i = 0; i < colCnt; i++)
            {
                var columnName = dataSet.Tables[0].Columns[i].Caption;
                // Only columns whose caption is a provider field, a category caption or one of the
                // sign columns get a row in the note table. Every other column appears only in the
                // chart, if it is numeric.
                if (HomeView.vm.providerFields.Contains(columnName) || categories.Any(x => x.CategoryCaption == columnName) || columnName == "Provisional Sign" || columnName == "Final Sign" || columnName == "Addendum Sign Date" || columnName == "Addendum Sign")
                {
                    XRTableRow trData = new XRTableRow();
                    trData.Width = DemographicDataXRTable.Width;
                    // Rows of this table alternate between the WhiteSmoke and White backgrounds
                    // defined in InitStyles. Because these are set inside the loop, they stay
                    // unset when no column qualifies.
                    DemographicDataXRTable.EvenStyleName = "EvenStyle";
                    DemographicDataXRTable.OddStyleName = "OddStyle";
                    XRTableCell titleCell2 = new XRTableCell();
                    titleCell2.Width = (colWidth * 3) / 4;
                    // The two main sign columns get descriptive labels. Any other column is
                    // labelled with its caption followed by a colon.
                    if (columnName == "Provisional Sign")
                    {
                        titleCell2.Text = "Provider Provisional eSign:";
                    }
                    else if (columnName == "Final Sign")
                    {
                        titleCell2.Text = "Provider Final eSign:";
                    }
                    else if (columnName == "Addendum To Record")
                    {
                        titleCell2.Text = "Addendum to Chart note:";
                    }
                    else
                    {
                        titleCell2.Text = columnName + ":";
                    }
                    titleCell2.Font = boldFont;
                    XRTableCell valueCell = new XRTableCell();
                    valueCell.Multiline = true;
                    valueCell.Width = (colWidth * 5) / 4;
                    // Binding Text to the column makes the cell show that column's value for the
                    // current detail row instead of fixed text. Multiline lets long note text wrap
                    // over several lines.
                    valueCell.DataBindings.Add("Text", null, columnName);
                    titleCell2.Borders = DevExpress.XtraPrinting.BorderSide.All;
                    valueCell.Borders = DevExpress.XtraPrinting.BorderSide.All;
                    trData.Cells.Add(titleCell2);
                    trData.Cells.Add(valueCell);
                    DemographicDataXRTable.Rows.Add(trData);
                }
            }
            xrTable.EndInit();
            DemographicDataXRTable.EndInit();
            XRPageInfo pageInfo = new XRPageInfo();
            pageInfo.TextFormatString = "Page {0} of {1}";
            pageInfo.Font = boldFont;
            // The page counter is placed 100 units in from the right end of the note table's
            // width, on the header's first line.
            pageInfo.LocationF = new Point(DemographicDataXRTable.Width - 100, 0);
            // The header prints on every page. The note table goes in the detail band, so each
            // note prints its own values.
            rep.Bands[BandKind.PageHeader].Controls.Add(xrTable);
            rep.Bands[BandKind.PageHeader].Controls.Add(pageInfo);
            rep.Bands[BandKind.Detail].Controls.Add(DemographicDataXRTable);
        }

        /// <summary>
        /// Returns four bordered label/value rows in the order first name, last name, degree and
        /// license, taken from ProviderInfo.Instance. Each value passes through
        /// EncryptDecryptHelper.Decrypt before it is shown. Row widths come from the given report's
        /// page width, and this method does not add the rows to any table.
        /// </summary>
        private List<XRTableRow> GetProviderInfoRows(XtraReport rep)
        {
            // Uses the same label/value split as the note table: 3/4 and 5/4 of half the page
            // width.
            int pageWidht = rep.PageWidth - rep.Margins.Left;
            int colWidth = rep.PageWidth / 2;
            List<XRTableRow> providerInfoRows = new List<XRTableRow>();
            XRTableRow trProviderInfoFirstName = new XRTableRow();
            trProviderInfoFirstName.Width = pageWidht;
            XRTableCell tcProviderInfoFirstName = new XRTableCell();
            tcProviderInfoFirstName.Width = (colWidth * 3) / 4;
            tcProviderInfoFirstName.Text = "First Name:";
            tcProviderInfoFirstName.Font = boldFont;
            tcProviderInfoFirstName.Borders = DevExpress.XtraPrinting.BorderSide.All;
            tcProviderInfoFirstName.Borders = DevExpress.XtraPrinting.BorderSide.All;
            XRTableCell tcProviderInfoFirstNameValue = new XRTableCell();
            tcProviderInfoFirstNameValue.Width = (colWidth * 5) / 4;
            tcProviderInfoFirstNameValue.Text = EncryptDecryptHelper.Decrypt(ProviderInfo.Instance.FirstName);
            trProviderInfoFirstName.Cells.Add(tcProviderInfoFirstName);
            trProviderInfoFirstName.Cells.Add(tcProviderInfoFirstNameValue);

            tcProviderInfoFirstNameValue.Borders = DevExpress.XtraPrinting.BorderSide.All;
            tcProviderInfoFirstNameValue.Borders = DevExpress.XtraPrinting.BorderSide.All;
            XRTableRow trProviderInfoLastName = new XRTableRow();
            trProviderInfoLastName.Width = pageWidht;
            XRTableCell tcProviderInfoLastName = new XRTableCell();
            tcProviderInfoLastName.Width = (colWidth * 3) / 4;
            tcProviderInfoLastName.Text = "Last Name:";
            tcProviderInfoLastName.Font = boldFont;
            tcProviderInfoLastName.Borders = DevExpress.XtraPrinting.BorderSide.All;
            tcProviderInfoLastName.Borders = DevExpress.XtraPrinting.BorderSide.All;
            XRTableCell tcProviderInfoLastNameValue = new XRTableCell();
            tcProviderInfoLastNameValue.Width = (colWidth * 5) / 4;
            tcProviderInfoLastNameValue.Text = EncryptDecryptHelper.Decrypt(ProviderInfo.Instance.LastName);
            trProviderInfoLastName.Cells.Add(tcProviderInfoLastName);
            trProviderInfoLastName.Cells.Add(tcProviderInfoLastNameValue);
            trProviderInfoLastName.Borders = DevExpress.XtraPrinting.BorderSide.All;
            trProviderInfoLastName.Borders = DevExpress.XtraPrinting.BorderSide.All;
            XRTableRow trProviderInfoDegree = new XRTableRow();
            trProviderInfoDegree.Width = pageWidht;
            XRTableCell tcProviderInfoDegree = new XRTableCell();
            tcProviderInfoDegree.Width = (colWidth * 3) / 4;
            tcProviderInfoDegree.Text = "Degree:";
            tcProviderInfoDegree.Font = boldFont;
            tcProviderInfoDegree.Borders = DevExpress.XtraPrinting.BorderSide.All;
            tcProviderInfoDegree.Borders = DevExpress.XtraPrinting.BorderSide.All;
            XRTableCell tcProviderInfoDegreeValue = new XRTableCell();
            tcProviderInfoDegreeValue.Width = (colWidth * 5) / 4;
            tcProviderInfoDegreeValue.Text = EncryptDecryptHelper.Decrypt(ProviderInfo.Instance.Degree);
            trProviderInfoDegree.Cells.Add(tcProviderInfoDegree);
            trProviderInfoDegree.Cells.Add(tcProviderInfoDegreeValue);
            trProviderInfoDegree.Borders = DevExpress.XtraPrinting.BorderSide.All;
            trProviderInfoDegree.Borders = DevExpress.XtraPrinting.BorderSide.All;
            XRTableRow trProviderInfoLicense = new XRTableRow();
            trProviderInfoLicense.Width = pageWidht;
            XRTableCell tcProviderInfoLicense = new XRTableCell();
            tcProviderInfoLicense.Width = (colWidth * 3) / 4;
            tcProviderInfoLicense.Text = "License:";
            tcProviderInfoLicense.Font = boldFont;
            tcProviderInfoLicense.Borders = DevExpress.XtraPrinting.BorderSide.All;
            tcProviderInfoLicense.Borders = DevExpress.XtraPrinting.BorderSide.All;
            XRTableCell tcProviderInfoLicenseValue = new XRTableCell();
            tcProviderInfoLicenseValue.Width = (colWidth * 5) / 4;
            tcProviderInfoLicenseValue.Text = EncryptDecryptHelper.Decrypt(ProviderInfo.Instance.License);
            trProviderInfoLicense.Cells.Add(tcProviderInfoLicense);
            trProviderInfoLicense.Cells.Add(tcProviderInfoLicenseValue);
            trProviderInfoLicense.Borders = DevExpress.XtraPrinting.BorderSide.All;
            trProviderInfoLicense.Borders = DevExpress.XtraPrinting.BorderSide.All;
            providerInfoRows.Add(trProviderInfoFirstName);
            providerInfoRows.Add(trProviderInfoLastName);
            providerInfoRows.Add(trProviderInfoDegree);
            providerInfoRows.Add(trProviderInfoLicense);
            return providerInfoRows;
        }
        /// <summary>
        /// Adds one bar series per qualifying numeric column to a single chart. All series share
        /// the first column as their argument axis.
        /// </summary>
        public void InitChart(XtraReport rep)
        {
            DataSet dataSet = (DataSet)rep.DataSource;
            XRChart xrChart1 = new XRChart();
            xrChart1.Location = new Point(0, 0);
            xrChart1.Name = "xrChart1";
            // The loop starts at 1 because column 0 supplies the argument for every series.
            for (int colNum = 1; colNum < dataSet.Tables[0].Columns.Count; colNum++)
            {
                // Only Int32 and double columns count; decimal, text and all other column types
                // are skipped. If none match, the chart has no series.
                if (dataSet.Tables[0].Columns[colNum].DataType == typeof(Int32) || dataSet.Tables[0].Columns[colNum].DataType == typeof(double))
                {
                    DevExpress.XtraCharts.Series ser = new DevExpress.XtraCharts.Series(dataSet.Tables[0].Columns[colNum].Caption, DevExpress.XtraCharts.ViewType.Bar);
                    ser.DataSource = dataSet.Tables[0];
                    // Both data members are given by caption, and a caption left at its default
                    // equals the column name.
                    ser.ArgumentDataMember = dataSet.Tables[0].Columns[0].Caption;
                    ser.ValueDataMembers[0] = dataSet.Tables[0].Columns[colNum].Caption;
                    xrChart1.Series.Add(ser);
                }
            }
            // This fixed size fits within the page width and the report footer's height of 380.
            xrChart1.Size = new Size(650, 360);
            // The chart sits in the report footer, so it prints once, after the last note.
            rep.Bands[BandKind.ReportFooter].Controls.Add(xrChart1);
        }
    }
}

// Stand-in for DevExpress: where the vertical grid places its rows and record cells (DevExpress.XtraVerticalGrid.ViewInfo).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraVerticalGrid.Rows;

namespace DevExpress.XtraVerticalGrid.ViewInfo
{
    // The place of one shown row: its band across the grid and the indent of its caption.
    internal class RowViewInfo
    {
        public BaseRow Row;
        public Rectangle Bounds;
        public bool IsFixed;
        public int Level;

        public Rectangle HeaderBounds(int headerWidth)
        {
            return new Rectangle(Bounds.X, Bounds.Y, headerWidth, Bounds.Height);
        }
    }

    // Lays the shown rows out from top to bottom: fixed-top rows first, then the others moved up
    // by the vertical scroll offset; an expanded row is followed by its visible child rows.
    public abstract partial class BaseViewInfo
    {
        protected BaseViewInfo(VGridControlBase grid, bool isPrinting)
        {
            VGrid = grid;
        }

        public VGridControlBase VGrid { get; }

        internal List<RowViewInfo> RowsInfo { get; } = new List<RowViewInfo>();

        // The area the rows are painted in (the client area less the scroll bars).
        internal Rectangle ViewRect { get; private set; }

        // Bottom edge of the fixed-top rows; scrolled rows are painted below it.
        internal int FixedBottom { get; private set; }

        // Total height of the rows that scroll.
        internal int ScrollableHeight { get; private set; }

        // Recomputes where every shown row lies and repaints the grid.
        public void CalcRowsViewInfo()
        {
            ViewRect = VGrid.GetViewRect();
            RowsInfo.Clear();
            var fixedRows = new List<BaseRow>();
            var scrolledRows = new List<BaseRow>();
            foreach (BaseRow row in VGrid.Rows)
            {
                if (row.Fixed == FixedStyle.Top)
                {
                    AddShownRows(row, fixedRows);
                }
                else
                {
                    AddShownRows(row, scrolledRows);
                }
            }
            int y = ViewRect.Top;
            foreach (var row in fixedRows)
            {
                RowsInfo.Add(new RowViewInfo { Row = row, IsFixed = true, Level = row.Level, Bounds = new Rectangle(ViewRect.X, y, ViewRect.Width, row.Height) });
                y += row.Height;
            }
            FixedBottom = y;
            y -= VGrid.TopOffset;
            int scrolledTop = y;
            foreach (var row in scrolledRows)
            {
                RowsInfo.Add(new RowViewInfo { Row = row, IsFixed = false, Level = row.Level, Bounds = new Rectangle(ViewRect.X, y, ViewRect.Width, row.Height) });
                y += row.Height;
            }
            ScrollableHeight = y - scrolledTop;
            VGrid.Invalidate();
        }

        private static void AddShownRows(BaseRow row, List<BaseRow> shown)
        {
            if (!row.Visible)
            {
                return;
            }
            shown.Add(row);
            if (row.Expanded)
            {
                foreach (BaseRow child in row.ChildRows)
                {
                    AddShownRows(child, shown);
                }
            }
        }

        // The height that fits the tallest cell text of the row over all records.
        protected virtual int CalcRowAutoHeight(BaseRow row)
        {
            int height = VGrid.Font.Height + 6;
            var flags = TextFormatFlags.WordBreak | TextFormatFlags.NoPrefix;
            var proposed = new Size(Math.Max(1, VGrid.RecordWidth - 4), int.MaxValue);
            for (int record = 0; record < VGrid.RecordCount; record++)
            {
                string text = VGrid.GetDisplayText(row, record);
                if (!string.IsNullOrEmpty(text))
                {
                    height = Math.Max(height, TextRenderer.MeasureText(text, VGrid.Font, proposed, flags).Height + 6);
                }
            }
            return height;
        }

        // The shown row at a point, or null.
        internal RowViewInfo RowAt(Point point)
        {
            return RowsInfo.FirstOrDefault(info => info.Bounds.Contains(point) && (info.IsFixed || point.Y >= FixedBottom));
        }

        internal RowViewInfo RowInfoOf(BaseRow row)
        {
            return RowsInfo.FirstOrDefault(info => info.Row == row);
        }

        // The bounds of a record's cell in a shown row.
        internal abstract Rectangle GetCellBounds(RowViewInfo rowInfo, int recordIndex);

        // The record whose cell lies at the point, or -1.
        internal abstract int RecordAt(Point point);

        // How many records fit side by side in the view.
        internal abstract int VisibleRecordCount { get; }
    }

    // Shows the records side by side: one column of RecordWidth per record, right of the row
    // headers, starting with the grid's left visible record.
    public partial class MultiRecordViewInfo : BaseViewInfo
    {
        public MultiRecordViewInfo(VGridControlBase grid, bool isPrinting) : base(grid, isPrinting)
        {
        }

        internal override Rectangle GetCellBounds(RowViewInfo rowInfo, int recordIndex)
        {
            int x = ViewRect.X + VGrid.RowHeaderWidth + (recordIndex - VGrid.LeftVisibleRecord) * VGrid.RecordWidth;
            return new Rectangle(x, rowInfo.Bounds.Y, VGrid.RecordWidth, rowInfo.Bounds.Height);
        }

        internal override int RecordAt(Point point)
        {
            int offset = point.X - ViewRect.X - VGrid.RowHeaderWidth;
            if (offset < 0 || point.X >= ViewRect.Right)
            {
                return -1;
            }
            int record = VGrid.LeftVisibleRecord + offset / VGrid.RecordWidth;
            return record < VGrid.RecordCount ? record : -1;
        }

        internal override int VisibleRecordCount
        {
            get { return Math.Max(1, (ViewRect.Width - VGrid.RowHeaderWidth) / VGrid.RecordWidth); }
        }
    }
}

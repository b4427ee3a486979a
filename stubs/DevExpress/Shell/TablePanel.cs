// Stand-in for DevExpress: TablePanel and StackPanel (DevExpress.Utils.Layout) over TableLayoutPanel and FlowLayoutPanel.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.Layout;

namespace DevExpress.Utils.Layout
{
    public enum TablePanelEntityStyle
    {
        Absolute,
        Relative,
        AutoSize
    }

    public partial class TablePanelColumn
    {
        public TablePanelColumn(TablePanelEntityStyle style, float width)
        {
            Style = style;
            Width = width;
        }

        public TablePanelEntityStyle Style { get; set; }

        public float Width { get; set; }
    }

    public partial class TablePanelRow
    {
        public TablePanelRow(TablePanelEntityStyle style, float height)
        {
            Style = style;
            Height = height;
        }

        public TablePanelEntityStyle Style { get; set; }

        public float Height { get; set; }
    }

    // Columns or rows of a TablePanel; any change lays the panel out again.
    public partial class TablePanelEntityCollection<T> : Collection<T>
    {
        private readonly Control owner;

        internal TablePanelEntityCollection(Control owner)
        {
            this.owner = owner;
        }

        public void AddRange(T[] entities)
        {
            foreach (T entity in entities)
            {
                Add(entity);
            }
        }

        protected override void InsertItem(int index, T item)
        {
            base.InsertItem(index, item);
            owner.PerformLayout();
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            owner.PerformLayout();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            owner.PerformLayout();
        }
    }

    // A table of sized columns and rows. Each control sits in the cell (and span) given by
    // SetColumn/SetRow; several controls may share a cell. Docked controls fill that side of the
    // cell; others keep their height and are centred vertically, labels, buttons and check boxes
    // keep their width, other editors are stretched across the cell.
    public partial class TablePanel : TableLayoutPanel, ISupportInitialize
    {
        private readonly CellLayout cellLayout = new CellLayout();

        public TablePanel()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            Columns = new TablePanelEntityCollection<TablePanelColumn>(this);
            Rows = new TablePanelEntityCollection<TablePanelRow>(this);
            Appearance.Changed += (sender, e) => Appearance.ApplyTo(this);
        }

        public AppearanceObject Appearance { get; } = new AppearanceObject();

        public TablePanelEntityCollection<TablePanelColumn> Columns { get; }

        public TablePanelEntityCollection<TablePanelRow> Rows { get; }

        public override LayoutEngine LayoutEngine
        {
            get { return cellLayout; }
        }

        public void BeginInit()
        {
            SuspendLayout();
        }

        public void EndInit()
        {
            ResumeLayout(true);
        }

        private void ArrangeCells()
        {
            Rectangle area = ClientRectangle;
            area = new Rectangle(area.X + Padding.Left, area.Y + Padding.Top,
                Math.Max(0, area.Width - Padding.Horizontal), Math.Max(0, area.Height - Padding.Vertical));
            Control[] children = Controls.Cast<Control>().ToArray();

            int[] columnEdges = Edges(Columns.Select(c => c.Style).ToArray(), Columns.Select(c => c.Width).ToArray(), area.X, area.Width,
                index => children.Where(c => ColumnOf(c) == index && GetColumnSpan(c) <= 1).Select(c => NaturalSize(c).Width + c.Margin.Horizontal));
            int[] rowEdges = Edges(Rows.Select(r => r.Style).ToArray(), Rows.Select(r => r.Height).ToArray(), area.Y, area.Height,
                index => children.Where(c => RowOf(c) == index && GetRowSpan(c) <= 1).Select(c => NaturalSize(c).Height + c.Margin.Vertical));

            foreach (Control child in children)
            {
                int column = ColumnOf(child);
                int row = RowOf(child);
                int lastColumn = Math.Min(columnEdges.Length - 2, column + Math.Max(1, GetColumnSpan(child)) - 1);
                int lastRow = Math.Min(rowEdges.Length - 2, row + Math.Max(1, GetRowSpan(child)) - 1);
                var cell = Rectangle.FromLTRB(columnEdges[column], rowEdges[row], columnEdges[lastColumn + 1], rowEdges[lastRow + 1]);
                child.Bounds = PlaceInCell(child, cell);
            }
        }

        private int ColumnOf(Control control)
        {
            return Math.Max(0, Math.Min(Math.Max(1, Columns.Count) - 1, GetColumn(control)));
        }

        private int RowOf(Control control)
        {
            return Math.Max(0, Math.Min(Math.Max(1, Rows.Count) - 1, GetRow(control)));
        }

        private static Size NaturalSize(Control control)
        {
            return control.AutoSize ? control.PreferredSize : control.Size;
        }

        private static bool KeepsWidth(Control control)
        {
            return control.AutoSize || control is Label || control is ButtonBase;
        }

        private static Rectangle PlaceInCell(Control control, Rectangle cell)
        {
            var inner = Rectangle.FromLTRB(cell.Left + control.Margin.Left, cell.Top + control.Margin.Top,
                Math.Max(cell.Left + control.Margin.Left, cell.Right - control.Margin.Right),
                Math.Max(cell.Top + control.Margin.Top, cell.Bottom - control.Margin.Bottom));
            Size size = NaturalSize(control);
            // A control taller than the cell less its margins may use the margins too.
            Rectangle room = size.Height <= inner.Height ? inner : new Rectangle(inner.X, cell.Y, inner.Width, cell.Height);
            switch (control.Dock)
            {
                case DockStyle.Fill:
                    return inner;
                case DockStyle.Left:
                    return new Rectangle(inner.X, room.Y, Math.Min(size.Width, inner.Width), room.Height);
                case DockStyle.Right:
                    return new Rectangle(inner.Right - Math.Min(size.Width, inner.Width), room.Y, Math.Min(size.Width, inner.Width), room.Height);
                case DockStyle.Top:
                    return new Rectangle(inner.X, inner.Y, inner.Width, Math.Min(size.Height, inner.Height));
                case DockStyle.Bottom:
                    return new Rectangle(inner.X, inner.Bottom - Math.Min(size.Height, inner.Height), inner.Width, Math.Min(size.Height, inner.Height));
                default:
                    int width = KeepsWidth(control) ? size.Width : inner.Width;
                    return new Rectangle(inner.X, room.Y + Math.Max(0, (room.Height - size.Height) / 2), width, size.Height);
            }
        }

        // The left (or top) edge of every column (or row) and the end edge: absolute sizes first,
        // auto sizes from their largest control, the rest shared by the relative weights.
        private static int[] Edges(TablePanelEntityStyle[] styles, float[] sizes, int start, int length, Func<int, System.Collections.Generic.IEnumerable<int>> contentSizes)
        {
            if (styles.Length == 0)
            {
                return new[] { start, start + length };
            }
            var actual = new float[styles.Length];
            float fixedTotal = 0;
            float weightTotal = 0;
            for (int i = 0; i < styles.Length; i++)
            {
                if (styles[i] == TablePanelEntityStyle.Absolute)
                {
                    actual[i] = sizes[i];
                }
                else if (styles[i] == TablePanelEntityStyle.AutoSize)
                {
                    actual[i] = contentSizes(i).DefaultIfEmpty(0).Max();
                }
                else
                {
                    weightTotal += sizes[i];
                    continue;
                }
                fixedTotal += actual[i];
            }
            float rest = Math.Max(0, length - fixedTotal);
            var edges = new int[styles.Length + 1];
            float position = start;
            edges[0] = start;
            for (int i = 0; i < styles.Length; i++)
            {
                if (styles[i] == TablePanelEntityStyle.Relative)
                {
                    actual[i] = weightTotal > 0 ? rest * sizes[i] / weightTotal : 0;
                }
                position += actual[i];
                edges[i + 1] = (int)Math.Round(position);
            }
            return edges;
        }

        private sealed class CellLayout : LayoutEngine
        {
            public override bool Layout(object container, LayoutEventArgs layoutEventArgs)
            {
                ((TablePanel)container).ArrangeCells();
                return false;
            }
        }
    }

    // Controls side by side, wrapping onto further lines when they do not fit.
    public partial class StackPanel : FlowLayoutPanel, ISupportInitialize
    {
        public void BeginInit()
        {
            SuspendLayout();
        }

        public void EndInit()
        {
            ResumeLayout(true);
        }
    }
}

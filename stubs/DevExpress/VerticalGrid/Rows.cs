// Stand-in for DevExpress: the rows of the vertical grid (DevExpress.XtraVerticalGrid.Rows).
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraVerticalGrid.Rows
{
    public enum FixedStyle
    {
        None,
        Top
    }

    // What a row binds to and how its cells show and edit the value.
    public partial class RowProperties
    {
        private string caption;

        public RowProperties(BaseRow row)
        {
            Row = row;
        }

        public BaseRow Row { get; }

        public string FieldName { get; set; }

        // The header text; a row given none shows its field name.
        public string Caption
        {
            get { return caption ?? FieldName ?? string.Empty; }
            set { caption = value; }
        }

        public RepositoryItem RowEdit { get; set; }

        public bool AllowEdit { get; set; } = true;

        public string ToolTip { get; set; }

        public FormatInfo Format { get; } = new FormatInfo();
    }

    // One line of the grid: a header on the left and one cell per record.
    public abstract partial class BaseRow
    {
        private int height = 20;

        protected BaseRow()
        {
            Properties = new RowProperties(this);
            ChildRows = new VGridRows(this);
        }

        public string Name { get; set; }

        public RowProperties Properties { get; }

        public VGridRows ChildRows { get; }

        // The row this one sits under, or null for a top-level row.
        internal BaseRow ParentRow { get; set; }

        // The grid the row (or its top-level ancestor) was added to.
        internal VGridControlBase Grid
        {
            get { return ParentRow != null ? ParentRow.Grid : OwnerGrid; }
        }

        internal VGridControlBase OwnerGrid { get; set; }

        public int Height
        {
            get { return height; }
            set { height = value; Grid?.LayoutChanged(); }
        }

        private bool visible = true;

        public bool Visible
        {
            get { return visible; }
            set { visible = value; Grid?.LayoutChanged(); }
        }

        private bool expanded;

        // Whether the child rows show under this row.
        public bool Expanded
        {
            get { return expanded; }
            set { expanded = value; Grid?.LayoutChanged(); }
        }

        private FixedStyle fixedStyle;

        // Top rows stay above the scrolled rows.
        public FixedStyle Fixed
        {
            get { return fixedStyle; }
            set { fixedStyle = value; Grid?.LayoutChanged(); }
        }

        // A disabled row shows its cells but never opens an editor.
        public bool Enabled { get; set; } = true;

        // The header's look.
        public AppearanceObject Appearance { get; } = new AppearanceObject();

        // The look of the row's record cells.
        public AppearanceObject AppearanceCell { get; } = new AppearanceObject();

        // Nesting depth: 0 for a top-level row.
        internal int Level
        {
            get { return ParentRow == null ? 0 : ParentRow.Level + 1; }
        }
    }

    // A row whose cells show and edit one field of each record.
    public partial class EditorRow : BaseRow
    {
        public EditorRow()
        {
        }

        public EditorRow(string fieldName)
        {
            Properties.FieldName = fieldName;
            Name = MakeRowName(fieldName);
        }

        // "row" followed by the field name, with characters a name cannot hold turned into '_'.
        private static string MakeRowName(string fieldName)
        {
            var name = new StringBuilder("row");
            foreach (char c in fieldName ?? string.Empty)
            {
                name.Append(char.IsLetterOrDigit(c) ? c : '_');
            }
            return name.ToString();
        }
    }

    // The rows of a grid, or the child rows of one row.
    public partial class VGridRows : IEnumerable<BaseRow>
    {
        private readonly List<BaseRow> rows = new List<BaseRow>();
        private readonly BaseRow ownerRow;
        private readonly VGridControlBase ownerGrid;

        public VGridRows(BaseRow ownerRow)
        {
            this.ownerRow = ownerRow;
        }

        public VGridRows(VGridControlBase ownerGrid)
        {
            this.ownerGrid = ownerGrid;
        }

        public int Count
        {
            get { return rows.Count; }
        }

        public BaseRow this[int index]
        {
            get { return rows[index]; }
        }

        public void Add(BaseRow row)
        {
            row.ParentRow = ownerRow;
            row.OwnerGrid = ownerGrid;
            rows.Add(row);
            Grid?.LayoutChanged();
        }

        public void Clear()
        {
            foreach (var row in rows)
            {
                row.ParentRow = null;
                row.OwnerGrid = null;
            }
            rows.Clear();
            Grid?.LayoutChanged();
        }

        // The properties of the first row, at any depth, bound to the field; null when none is.
        public RowProperties GetRowPropertiesByFieldName(string fieldName)
        {
            foreach (var row in rows)
            {
                if (row.Properties.FieldName == fieldName)
                {
                    return row.Properties;
                }
                var childProperties = row.ChildRows.GetRowPropertiesByFieldName(fieldName);
                if (childProperties != null)
                {
                    return childProperties;
                }
            }
            return null;
        }

        public IEnumerator<BaseRow> GetEnumerator()
        {
            return rows.ToList().GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        private VGridControlBase Grid
        {
            get { return ownerGrid ?? ownerRow?.Grid; }
        }
    }
}

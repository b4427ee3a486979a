// Stand-in for DevExpress: the grid's views, columns, options and events (DevExpress.XtraGrid.Views.*, .Columns).
// A view holds the columns and settings; its GridControl (a DataGridView) shows them. Row handles are row indexes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid.Views.Base
{
    public delegate void ViewOperationEventHandler(object sender, ViewOperationEventArgs e);

    public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);

    public delegate void RowCellCustomDrawEventHandler(object sender, RowCellCustomDrawEventArgs e);

    public partial class ViewOperationEventArgs : EventArgs
    {
        public ViewOperationEventArgs(BaseView view)
        {
            View = view;
        }

        public BaseView View { get; }
    }

    // A cell's value is being edited (Value is the editor's value) or was written (Value is the new value).
    public partial class CellValueChangedEventArgs : EventArgs
    {
        public CellValueChangedEventArgs(int rowHandle, GridColumn column, object value)
        {
            RowHandle = rowHandle;
            Column = column;
            Value = value;
        }

        public int RowHandle { get; }

        public GridColumn Column { get; }

        public object Value { get; }
    }

    // A cell is about to be drawn; a handler may change Appearance.
    public partial class RowCellCustomDrawEventArgs : EventArgs
    {
        public RowCellCustomDrawEventArgs(int rowHandle, object cellValue, AppearanceObject appearance)
        {
            RowHandle = rowHandle;
            CellValue = cellValue;
            Appearance = appearance;
        }

        public int RowHandle { get; }

        public object CellValue { get; }

        public AppearanceObject Appearance { get; }
    }

    public partial class ColumnViewOptionsBehavior
    {
        private readonly BaseView view;
        private bool editable = true;

        public ColumnViewOptionsBehavior(BaseView view)
        {
            this.view = view;
        }

        // False makes every cell read-only.
        public bool Editable
        {
            get { return editable; }
            set { editable = value; view.GridControl?.ApplyView(); }
        }

        public EditorShowMode EditorShowMode { get; set; }
    }

    public abstract partial class BaseView : Component, ISupportInitialize
    {
        private GridControl gridControl;

        public string Name { get; set; }

        public GridControl GridControl
        {
            get { return gridControl; }
            set
            {
                gridControl = value;
                if (value != null && value.MainView == null)
                {
                    value.MainView = this;
                }
            }
        }

        // The drag-and-drop behaviour that a BehaviorManager attached to this view.
        internal DevExpress.Utils.DragDrop.DragDropBehavior DragDropBehavior { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
            GridControl?.ApplyView();
        }
    }

    public abstract partial class ColumnView : BaseView
    {
        protected ColumnView()
        {
            Columns = new GridColumnCollection(this);
            OptionsBehavior = new ColumnViewOptionsBehavior(this);
        }

        public GridColumnCollection Columns { get; }

        public ColumnViewOptionsBehavior OptionsBehavior { get; }

        public event CellValueChangedEventHandler CellValueChanging;

        public event CellValueChangedEventHandler CellValueChanged;

        // The handles of the rows that hold a selected cell, in row order.
        public int[] GetSelectedRows()
        {
            if (GridControl == null)
            {
                return new int[0];
            }
            return GridControl.SelectedCells.Cast<System.Windows.Forms.DataGridViewCell>()
                .Select(cell => cell.RowIndex).Where(row => row >= 0).Distinct().OrderBy(row => row).ToArray();
        }

        public object GetRowCellValue(int rowHandle, GridColumn column)
        {
            object row = GetRow(rowHandle);
            PropertyDescriptor property = GetProperty(row, column);
            return property?.GetValue(row);
        }

        // Writes the value into the row's object (converted to the field's type) and raises CellValueChanged.
        public void SetRowCellValue(int rowHandle, GridColumn column, object value)
        {
            object row = GetRow(rowHandle);
            PropertyDescriptor property = GetProperty(row, column);
            if (property == null)
            {
                return;
            }
            if (value != null && !property.PropertyType.IsInstanceOfType(value))
            {
                value = property.Converter.ConvertFrom(null, System.Globalization.CultureInfo.CurrentCulture, value);
            }
            GridControl?.CancelCellEdit(rowHandle, column);
            property.SetValue(row, value);
            GridControl?.InvalidateRow(rowHandle);
            RaiseCellValueChanged(new CellValueChangedEventArgs(rowHandle, column, value));
        }

        // The object of the data source that a row shows; null for a handle outside the rows.
        public object GetRow(int rowHandle)
        {
            IList list = GridControl?.DataList;
            return list != null && rowHandle >= 0 && rowHandle < list.Count ? list[rowHandle] : null;
        }

        internal static PropertyDescriptor GetProperty(object row, GridColumn column)
        {
            if (row == null || string.IsNullOrEmpty(column?.FieldName))
            {
                return null;
            }
            return TypeDescriptor.GetProperties(row)[column.FieldName];
        }

        internal void RaiseCellValueChanging(CellValueChangedEventArgs e)
        {
            CellValueChanging?.Invoke(this, e);
        }

        internal void RaiseCellValueChanged(CellValueChangedEventArgs e)
        {
            CellValueChanged?.Invoke(this, e);
        }
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    using DevExpress.XtraGrid.Views.Base;

    public delegate void RowStyleEventHandler(object sender, RowStyleEventArgs e);

    public enum GridMultiSelectMode
    {
        RowSelect,
        CellSelect
    }

    // A row is about to be drawn; a handler may change Appearance.
    public partial class RowStyleEventArgs : EventArgs
    {
        public RowStyleEventArgs(int rowHandle, AppearanceObject appearance)
        {
            RowHandle = rowHandle;
            Appearance = appearance;
        }

        public int RowHandle { get; }

        public AppearanceObject Appearance { get; }
    }

    public partial class GridOptionsClipboard
    {
        public DefaultBoolean CopyColumnHeaders { get; set; }

        public DevExpress.Export.PasteMode PasteMode { get; set; }
    }

    public partial class GridOptionsCustomization
    {
        public bool AllowSort { get; set; } = true;
    }

    public partial class GridOptionsSelection
    {
        public bool MultiSelect { get; set; }

        public GridMultiSelectMode MultiSelectMode { get; set; }
    }

    public partial class GridOptionsView
    {
        public bool AutoCalcPreviewLineCount { get; set; }

        public DefaultBoolean ColumnHeaderAutoHeight { get; set; }

        public bool RowAutoHeight { get; set; }

        public bool ShowGroupPanel { get; set; } = true;

        public DefaultBoolean ShowHorizontalLines { get; set; }

        public DefaultBoolean ShowPreviewRowLines { get; set; }

        public DefaultBoolean ShowVerticalLines { get; set; }
    }

    public partial class GridView : ColumnView
    {
        public GridView()
        {
        }

        public int DetailHeight { get; set; }

        public GridOptionsClipboard OptionsClipboard { get; } = new GridOptionsClipboard();

        public GridOptionsCustomization OptionsCustomization { get; } = new GridOptionsCustomization();

        public GridOptionsSelection OptionsSelection { get; } = new GridOptionsSelection();

        public GridOptionsView OptionsView { get; } = new GridOptionsView();

        public event RowStyleEventHandler RowStyle;

        public event RowCellCustomDrawEventHandler CustomDrawCell;

        public int FocusedRowHandle
        {
            get { return GridControl?.CurrentCell?.RowIndex ?? -1; }
            set { GridControl?.FocusRow(value); }
        }

        public GridHitInfo CalcHitInfo(Point point)
        {
            return new GridHitInfo(GridControl?.HitTest(point.X, point.Y).RowIndex ?? -1);
        }

        public int GetDataSourceRowIndex(int rowHandle)
        {
            // Row handles equal data source indexes in this stub, so this mapping and GetRowHandle
            // both return their argument unchanged. In DevExpress the two differ once rows are
            // sorted, filtered or grouped, and group rows there get negative handles.
            return rowHandle;
        }

        public int GetRowHandle(int dataSourceIndex)
        {
            // This is the same identity mapping in the other direction: data source index 3 is row
            // handle 3 here.
            return dataSourceIndex;
        }

        // Adds every cell of the row to the selection.
        public void SelectRow(int rowHandle)
        {
            // Selects the row's cells whatever OptionsSelection.MultiSelect says, whereas
            // DevExpress ignores SelectRow while multiple selection is off. A handle outside 0 to
            // Rows.Count - 1 is skipped without error.
            if (GridControl != null && rowHandle >= 0 && rowHandle < GridControl.Rows.Count)
            {
                foreach (System.Windows.Forms.DataGridViewCell cell in GridControl.Rows[rowHandle].Cells)
                {
                    cell.Selected = true;
                }
            }
        }
    }
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    // What lies at a point of the grid: RowHandle is the row there, or -1.
    public partial class GridHitInfo
    {
        public GridHitInfo(int rowHandle)
        {
            RowHandle = rowHandle;
        }

        public int RowHandle { get; }
    }
}

namespace DevExpress.XtraGrid.Columns
{
    using DevExpress.XtraGrid.Views.Base;

    public enum FixedStyle
    {
        None,
        Left
    }

    public partial class OptionsColumn
    {
        public bool AllowEdit { get; set; } = true;
    }

    public partial class GridColumn
    {
        private int width = 75;

        public string Name { get; set; }

        public string FieldName { get; set; }

        public string Caption { get; set; }

        public string ToolTip { get; set; }

        public bool Visible { get; set; }

        public int VisibleIndex { get; set; } = -1;

        public int MinWidth { get; set; }

        public FixedStyle Fixed { get; set; }

        public RepositoryItem ColumnEdit { get; set; }

        public AppearanceObject AppearanceHeader { get; } = new AppearanceObject();

        public OptionsColumn OptionsColumn { get; } = new OptionsColumn();

        public ColumnView View { get; internal set; }

        // The grid's column that shows this one, once the grid has made its columns.
        internal System.Windows.Forms.DataGridViewColumn GridColumnShown { get; set; }

        public int Width
        {
            get { return width; }
            set
            {
                width = value;
                if (GridColumnShown != null)
                {
                    GridColumnShown.Width = Math.Max(value, GridColumnShown.MinimumWidth);
                }
            }
        }
    }

    public partial class GridColumnCollection : IEnumerable<GridColumn>
    {
        private readonly List<GridColumn> columns = new List<GridColumn>();
        private readonly ColumnView view;

        public GridColumnCollection(ColumnView view)
        {
            this.view = view;
        }

        public int Count => columns.Count;

        public GridColumn this[int index] => columns[index];

        // The column with this field name, else with this name; null when there is none.
        public GridColumn this[string fieldName] =>
            columns.FirstOrDefault(c => c.FieldName == fieldName) ?? columns.FirstOrDefault(c => c.Name == fieldName);

        public void AddRange(GridColumn[] items)
        {
            foreach (GridColumn column in items)
            {
                column.View = view;
                columns.Add(column);
            }
        }

        public IEnumerator<GridColumn> GetEnumerator()
        {
            return columns.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}

namespace DevExpress.Export
{
    // Update: pasted text overwrites the cells from the focused cell on.
    public enum PasteMode
    {
        Default,
        Update
    }
}

namespace DevExpress.Utils
{
    // MouseDown: a cell's editor opens as soon as the cell is pressed.
    public enum EditorShowMode
    {
        Default,
        MouseDown
    }
}

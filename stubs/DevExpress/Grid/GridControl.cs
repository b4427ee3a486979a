// Stand-in for DevExpress: the grid control (DevExpress.XtraGrid), a DataGridView bound to DataSource that shows
// the columns of its MainView, edits the row objects in place and lets rows be dragged when a behaviour allows it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.DragDrop;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid
{
    public partial class GridEmbeddedNavigator
    {
        /// <summary>
        /// The stub navigator holds only a margin; unlike the DevExpress navigator, it is not a
        /// control, so it shows no buttons and moves between no rows.
        /// </summary>
        public Padding Margin { get; set; }
    }

    // The views of a grid; adding one raises the grid's ViewRegistered.
    public partial class ViewCollection
    {
        private readonly GridControl grid;
        private readonly List<BaseView> views = new List<BaseView>();

        public ViewCollection(GridControl grid)
        {
            this.grid = grid;
        }

        public void AddRange(BaseView[] items)
        {
            foreach (BaseView view in items)
            {
                views.Add(view);
                view.GridControl = grid;
                grid.RaiseViewRegistered(view);
            }
        }
    }

    public partial class GridControl : DataGridView
    {
        private BaseView mainView;
        private bool columnsMade;
        private bool raisingChanging;
        private Control editingControl;
        private Point dragStart;
        private int[] dragRows;
        private DragOverEventArgs dragOver;

        /// <summary>
        /// This stub derives from DataGridView, unlike the DevExpress GridControl, which is not a
        /// DataGridView. Any DataGridView member called on the grid exists only in this stub, and
        /// the settings below are DataGridView defaults rather than ones the DevExpress grid has.
        /// </summary>
        public GridControl()
        {
            AutoGenerateColumns = false;
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
            RowHeadersVisible = false;
            ViewCollection = new ViewCollection(this);
        }

        public GridEmbeddedNavigator EmbeddedNavigator { get; } = new GridEmbeddedNavigator();

        public List<RepositoryItem> RepositoryItems { get; } = new List<RepositoryItem>();

        public ViewCollection ViewCollection { get; }

        public event ViewOperationEventHandler ViewRegistered;

        public BaseView MainView
        {
            get { return mainView; }
            set
            {
                mainView = value;
                if (value != null && value.GridControl != this)
                {
                    value.GridControl = this;
                }
                ApplyView();
            }
        }

        public new object DataSource
        {
            get { return base.DataSource; }
            set
            {
                MakeColumns();
                // A plain list does not tell its binding of removed rows, so the binding is brought up to date first;
                // otherwise a shorter list is bound at the old position, past its end.
                if (value is IList && BindingContext != null)
                {
                    ((CurrencyManager)BindingContext[value]).Refresh();
                }
                base.DataSource = value;
            }
        }

        private ColumnView View => mainView as ColumnView;

        private GridView GridView => mainView as GridView;

        // The rows of DataSource, indexed by row handle.
        internal IList DataList => DataSource == null ? null : ListBindingHelper.GetList(DataSource, DataMember) as IList;

        internal void RaiseViewRegistered(BaseView view)
        {
            ViewRegistered?.Invoke(this, new ViewOperationEventArgs(view));
        }

        // Makes one grid column per visible view column, in VisibleIndex order, once.
        private void MakeColumns()
        {
            // Grid columns are built only once, from the view's columns as they stand when
            // DataSource is first set or the handle is created. Columns added, hidden or reordered
            // in the view afterwards never appear. In DevExpress, by contrast, the grid follows
            // later changes to its view's columns.
            if (columnsMade || View == null || View.Columns.Count == 0)
            {
                return;
            }
            columnsMade = true;
            foreach (GridColumn column in View.Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex))
            {
                DataGridViewColumn shown;
                if (column.ColumnEdit is RepositoryItemCheckEdit)
                {
                    shown = new DataGridViewCheckBoxColumn();
                }
                else if (column.ColumnEdit is RepositoryItemComboBox)
                {
                    shown = new DataGridViewComboBoxColumn { DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing };
                }
                else
                {
                    shown = new DataGridViewTextBoxColumn();
                }
                shown.Name = column.Name;
                shown.DataPropertyName = column.FieldName;
                shown.HeaderText = column.Caption ?? column.FieldName;
                shown.ToolTipText = column.ToolTip;
                shown.MinimumWidth = Math.Max(2, column.MinWidth);
                shown.Width = Math.Max(column.Width, shown.MinimumWidth);
                shown.Frozen = column.Fixed == FixedStyle.Left;
                shown.Tag = column;
                if (column.ColumnEdit is RepositoryItemMemoExEdit)
                {
                    shown.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
                }
                if (column.AppearanceHeader.Options.UseTextOptions && column.AppearanceHeader.TextOptions.WordWrap == WordWrap.Wrap)
                {
                    shown.HeaderCell.Style.WrapMode = DataGridViewTriState.True;
                }
                column.GridColumnShown = shown;
                Columns.Add(shown);
            }
            ApplyView();
        }

        // Carries the view's settings over to the grid.
        internal void ApplyView()
        {
            if (View == null)
            {
                return;
            }
            bool editable = View.OptionsBehavior.Editable;
            foreach (DataGridViewColumn shown in Columns)
            {
                var column = (GridColumn)shown.Tag;
                shown.ReadOnly = !editable || !column.OptionsColumn.AllowEdit || string.IsNullOrEmpty(column.FieldName)
                    || column.ColumnEdit is RepositoryItemColorPickEdit;
                if (GridView != null && !GridView.OptionsCustomization.AllowSort)
                {
                    shown.SortMode = DataGridViewColumnSortMode.NotSortable;
                }
                if (shown is DataGridViewComboBoxColumn combo)
                {
                    combo.DisplayStyle = shown.ReadOnly ? DataGridViewComboBoxDisplayStyle.Nothing : DataGridViewComboBoxDisplayStyle.DropDownButton;
                    SetComboItems(combo);
                }
            }
            EditMode = View.OptionsBehavior.EditorShowMode == EditorShowMode.MouseDown ? DataGridViewEditMode.EditOnEnter : DataGridViewEditMode.EditOnKeystrokeOrF2;
            if (GridView == null)
            {
                return;
            }
            MultiSelect = GridView.OptionsSelection.MultiSelect;
            SelectionMode = GridView.OptionsSelection.MultiSelectMode == GridMultiSelectMode.CellSelect
                ? DataGridViewSelectionMode.CellSelect : DataGridViewSelectionMode.FullRowSelect;
            ClipboardCopyMode = GridView.OptionsClipboard.CopyColumnHeaders == DefaultBoolean.False
                ? DataGridViewClipboardCopyMode.EnableWithoutHeaderText : DataGridViewClipboardCopyMode.EnableAlwaysIncludeHeaderText;
            ColumnHeadersHeightSizeMode = GridView.OptionsView.ColumnHeaderAutoHeight == DefaultBoolean.True
                ? DataGridViewColumnHeadersHeightSizeMode.AutoSize : DataGridViewColumnHeadersHeightSizeMode.EnableResizing;
            AutoSizeRowsMode = GridView.OptionsView.RowAutoHeight ? DataGridViewAutoSizeRowsMode.AllCells : DataGridViewAutoSizeRowsMode.None;
            bool horizontal = GridView.OptionsView.ShowHorizontalLines != DefaultBoolean.False;
            bool vertical = GridView.OptionsView.ShowVerticalLines != DefaultBoolean.False;
            CellBorderStyle = horizontal && vertical ? DataGridViewCellBorderStyle.Single
                : horizontal ? DataGridViewCellBorderStyle.SingleHorizontal
                : vertical ? DataGridViewCellBorderStyle.SingleVertical : DataGridViewCellBorderStyle.None;
        }

        // The combo's items are the RepositoryItemComboBox's items, read again each time because the caller may add
        // them after the grid is made.
        private static void SetComboItems(DataGridViewComboBoxColumn combo)
        {
            var items = ((RepositoryItemComboBox)((GridColumn)combo.Tag).ColumnEdit).Items.Cast<object>().Select(i => i.ToString()).ToArray();
            if (!combo.Items.Cast<object>().SequenceEqual(items))
            {
                combo.Items.Clear();
                combo.Items.AddRange(items);
            }
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            MakeColumns();
            ApplyView();
            base.OnHandleCreated(e);
        }

        // Values are shown as text: combo values by name, colours as a swatch with their name.
        protected override void OnCellFormatting(DataGridViewCellFormattingEventArgs e)
        {
            var column = e.ColumnIndex >= 0 ? Columns[e.ColumnIndex].Tag as GridColumn : null;
            if (column?.ColumnEdit is RepositoryItemComboBox)
            {
                e.Value = e.Value == null || e.Value is DBNull ? null : e.Value.ToString();
                e.FormattingApplied = true;
            }
            else if (column?.ColumnEdit is RepositoryItemColorPickEdit colorEdit && e.Value is Color color)
            {
                Color swatch = color.IsEmpty ? colorEdit.AutomaticColor : color;
                e.CellStyle.BackColor = swatch;
                e.CellStyle.SelectionBackColor = swatch;
                e.CellStyle.ForeColor = swatch.GetBrightness() < 0.5f ? Color.White : Color.Black;
                e.CellStyle.SelectionForeColor = e.CellStyle.ForeColor;
                e.Value = color.IsEmpty ? "Automatic" : color.Name;
                e.FormattingApplied = true;
            }
            base.OnCellFormatting(e);
        }

        // Text from a combo is turned back into the field's type (an enum name into the enum).
        protected override void OnCellParsing(DataGridViewCellParsingEventArgs e)
        {
            var column = Columns[e.ColumnIndex].Tag as GridColumn;
            if (column?.ColumnEdit is RepositoryItemComboBox && e.Value is string text)
            {
                PropertyDescriptor property = ColumnView.GetProperty(View.GetRow(e.RowIndex), column);
                if (property != null)
                {
                    e.Value = string.IsNullOrEmpty(text) ? null : property.Converter.ConvertFromString(text);
                    e.ParsingApplied = true;
                }
            }
            base.OnCellParsing(e);
        }

        // A colour cell opens a colour dialog when the view is editable.
        protected override void OnCellDoubleClick(DataGridViewCellEventArgs e)
        {
            base.OnCellDoubleClick(e);
            var column = e.ColumnIndex >= 0 && e.RowIndex >= 0 ? Columns[e.ColumnIndex].Tag as GridColumn : null;
            if (column?.ColumnEdit is RepositoryItemColorPickEdit colorEdit && View.OptionsBehavior.Editable && column.OptionsColumn.AllowEdit)
            {
                var current = View.GetRowCellValue(e.RowIndex, column) as Color? ?? Color.Empty;
                using (var dialog = new ColorDialog { Color = current.IsEmpty ? colorEdit.AutomaticColor : current })
                {
                    if (dialog.ShowDialog(FindForm()) == DialogResult.OK)
                    {
                        View.SetRowCellValue(e.RowIndex, column, dialog.Color);
                    }
                }
            }
        }

        // Each change in an open editor raises the view's CellValueChanging.
        protected override void OnEditingControlShowing(DataGridViewEditingControlShowingEventArgs e)
        {
            base.OnEditingControlShowing(e);
            if (editingControl is ComboBox oldCombo)
            {
                oldCombo.SelectedIndexChanged -= EditingControl_TextChanged;
            }
            else if (editingControl != null)
            {
                editingControl.TextChanged -= EditingControl_TextChanged;
            }
            editingControl = e.Control;
            if (editingControl is ComboBox combo)
            {
                combo.SelectedIndexChanged += EditingControl_TextChanged;
            }
            else
            {
                editingControl.TextChanged += EditingControl_TextChanged;
            }
        }

        private void EditingControl_TextChanged(object sender, EventArgs e)
        {
            if (IsCurrentCellInEditMode && sender == EditingControl)
            {
                RaiseChanging(((Control)sender).Text);
            }
        }

        // A click on a check box commits at once, raising CellValueChanging and then CellValueChanged.
        protected override void OnCellContentClick(DataGridViewCellEventArgs e)
        {
            base.OnCellContentClick(e);
            if (e.RowIndex >= 0 && e.ColumnIndex >= 0 && CurrentCell is DataGridViewCheckBoxCell cell && !cell.ReadOnly
                && cell.RowIndex == e.RowIndex && cell.ColumnIndex == e.ColumnIndex)
            {
                RaiseChanging(cell.EditedFormattedValue);
                EndEdit();
            }
        }

        private void RaiseChanging(object value)
        {
            if (raisingChanging || View == null || !(Columns[CurrentCell.ColumnIndex].Tag is GridColumn column))
            {
                return;
            }
            raisingChanging = true;
            try
            {
                View.RaiseCellValueChanging(new CellValueChangedEventArgs(CurrentCell.RowIndex, column, value));
            }
            finally
            {
                raisingChanging = false;
            }
        }

        protected override void OnCellValueChanged(DataGridViewCellEventArgs e)
        {
            base.OnCellValueChanged(e);
            if (e.RowIndex >= 0 && e.ColumnIndex >= 0 && Columns[e.ColumnIndex].Tag is GridColumn column)
            {
                View?.RaiseCellValueChanged(new CellValueChangedEventArgs(e.RowIndex, column, View.GetRowCellValue(e.RowIndex, column)));
            }
        }

        // A value the field cannot take is refused, leaving the old one.
        protected override void OnDataError(bool displayErrorDialogIfNoHandler, DataGridViewDataErrorEventArgs e)
        {
            // Unlike DevExpress, whose view by default reports a value the field cannot take and
            // keeps the editor open for correction, this stub never shows an error and silently
            // drops the edit.
            e.ThrowException = false;
            if (IsCurrentCellInEditMode)
            {
                CancelEdit();
            }
        }

        // An open editor on the cell drops what was typed, so a value written by SetRowCellValue is what stays.
        internal void CancelCellEdit(int rowHandle, GridColumn column)
        {
            if (IsCurrentCellInEditMode && CurrentCell.RowIndex == rowHandle && Columns[CurrentCell.ColumnIndex].Tag == column)
            {
                raisingChanging = true;
                try
                {
                    CancelEdit();
                    EndEdit();
                }
                finally
                {
                    raisingChanging = false;
                }
            }
        }

        internal void FocusRow(int rowHandle)
        {
            if (rowHandle < 0 || rowHandle >= Rows.Count)
            {
                return;
            }
            DataGridViewColumn first = Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).OrderBy(c => c.DisplayIndex).FirstOrDefault();
            if (first != null)
            {
                CurrentCell = Rows[rowHandle].Cells[first.Index];
            }
        }

        // Ctrl+V with PasteMode.Update writes the copied rows and columns of text into the cells from the current one on.
        protected override bool ProcessDataGridViewKey(KeyEventArgs e)
        {
            if (e.KeyData == (Keys.Control | Keys.V) && GridView?.OptionsClipboard.PasteMode == DevExpress.Export.PasteMode.Update
                && View.OptionsBehavior.Editable && CurrentCell != null && !IsCurrentCellInEditMode)
            {
                string[] lines = (Clipboard.GetText() ?? "").Replace("\r\n", "\n").TrimEnd('\n').Split('\n');
                for (int i = 0; i < lines.Length && CurrentCell.RowIndex + i < Rows.Count; i++)
                {
                    string[] values = lines[i].Split('\t');
                    for (int j = 0; j < values.Length && CurrentCell.ColumnIndex + j < Columns.Count; j++)
                    {
                        DataGridViewColumn shown = Columns[CurrentCell.ColumnIndex + j];
                        if (!shown.ReadOnly)
                        {
                            View.SetRowCellValue(CurrentCell.RowIndex + i, (GridColumn)shown.Tag, values[j]);
                        }
                    }
                }
                return true;
            }
            return base.ProcessDataGridViewKey(e);
        }

        // Rows are dragged with the mouse when the view has a drag-and-drop behaviour: the pressed row, or all
        // selected rows when it is one of them. DragOver is raised as the mouse moves and DragDrop when it is let go.
        protected override void OnMouseDown(MouseEventArgs e)
        {
            dragRows = null;
            DragDropBehavior behavior = mainView?.DragDropBehavior;
            int row = HitTest(e.X, e.Y).RowIndex;
            if (e.Button == MouseButtons.Left && behavior != null && behavior.AllowDrag && row >= 0)
            {
                dragRows = behavior.Source.GetData(row);
                dragStart = e.Location;
            }
            base.OnMouseDown(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (dragRows != null && e.Button == MouseButtons.Left)
            {
                Size limit = SystemInformation.DragSize;
                if (dragOver != null || Math.Abs(e.X - dragStart.X) > limit.Width || Math.Abs(e.Y - dragStart.Y) > limit.Height)
                {
                    if (dragOver == null && IsCurrentCellInEditMode)
                    {
                        EndEdit();
                    }
                    dragOver = mainView.DragDropBehavior.RaiseDragOver(mainView, mainView, dragRows, PointToScreen(e.Location));
                    Cursor.Current = dragOver.Action == DragDropActions.None ? Cursors.No : Cursor.Current;
                    Invalidate();
                    return;
                }
            }
            base.OnMouseMove(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            DragOverEventArgs last = dragOver;
            dragOver = null;
            dragRows = null;
            base.OnMouseUp(e);
            if (last != null)
            {
                Invalidate();
                mainView.DragDropBehavior.RaiseDragDrop(last);
            }
        }

        // While rows are dragged, a line shows where they would go and, if asked, how many rows move.
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (dragOver == null || dragOver.InsertType == InsertType.None)
            {
                return;
            }
            DragDropBehavior behavior = mainView.DragDropBehavior;
            Point at = dragOver.InsertIndicatorLocation;
            if (behavior.ShowInsertIndicator)
            {
                using (var pen = new Pen(SystemColors.Highlight, 2))
                {
                    e.Graphics.DrawLine(pen, at.X, at.Y, ClientSize.Width, at.Y);
                }
            }
            if (behavior.ShowDragCount)
            {
                int count = ((int[])dragOver.Data).Length;
                e.Graphics.DrawString(count == 1 ? "1 row" : count + " rows", Font, SystemBrushes.Highlight, at.X + 4, at.Y + 2);
            }
        }
    }
}

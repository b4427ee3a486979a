// Stand-in for DevExpress: the events of the vertical grid (DevExpress.XtraVerticalGrid.Events).
using System;
using DevExpress.Utils;
using DevExpress.XtraVerticalGrid.Rows;

namespace DevExpress.XtraVerticalGrid.Events
{
    public delegate void IndexChangedEventHandler(object sender, IndexChangedEventArgs e);

    public delegate void SelectedChangedEventHandler(object sender, SelectedChangedEventArgs e);

    public delegate void GetCustomRowCellStyleEventHandler(object sender, GetCustomRowCellStyleEventArgs e);

    public delegate void CustomDrawRowHeaderCellEventHandler(object sender, CustomDrawRowHeaderCellEventArgs e);

    // A focused index (of a record) moved from OldIndex to NewIndex.
    public partial class IndexChangedEventArgs : EventArgs
    {
        public IndexChangedEventArgs(int newIndex, int oldIndex)
        {
            NewIndex = newIndex;
            OldIndex = oldIndex;
        }

        public int NewIndex { get; }

        public int OldIndex { get; }
    }

    // The selected cell moved; Cell is its index in the focused row (one cell per record).
    public partial class SelectedChangedEventArgs : EventArgs
    {
        public SelectedChangedEventArgs(int cell)
        {
            Cell = cell;
        }

        public int Cell { get; }
    }

    // Asked before a record cell is painted; Appearance colours it.
    public partial class GetCustomRowCellStyleEventArgs : EventArgs
    {
        public GetCustomRowCellStyleEventArgs(BaseRow row, int recordIndex, AppearanceObject appearance)
        {
            Row = row;
            RecordIndex = recordIndex;
            Appearance = appearance;
        }

        public BaseRow Row { get; }

        public int RecordIndex { get; }

        public AppearanceObject Appearance { get; }
    }

    // Asked before a row header is painted; Appearance colours it.
    public partial class CustomDrawRowHeaderCellEventArgs : EventArgs
    {
        public CustomDrawRowHeaderCellEventArgs(BaseRow row, string caption, AppearanceObject appearance)
        {
            Row = row;
            Caption = caption;
            Appearance = appearance;
        }

        public BaseRow Row { get; }

        public string Caption { get; }

        public AppearanceObject Appearance { get; }
    }
}

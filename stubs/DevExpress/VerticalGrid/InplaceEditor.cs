// Stand-in for DevExpress: the editor the vertical grid opens over a cell (DevExpress.XtraVerticalGrid.Editors).
using DevExpress.XtraEditors;
using DevExpress.XtraVerticalGrid.Rows;

namespace DevExpress.XtraVerticalGrid.Editors
{
    // An editor open over one cell: the row and record it edits, and whether the user changed it.
    public partial class InplaceEditor
    {
        public InplaceEditor(BaseEdit editor, BaseRow row, int recordIndex)
        {
            Editor = editor;
            Row = row;
            RecordIndex = recordIndex;
        }

        public BaseEdit Editor { get; }

        public BaseRow Row { get; }

        public int RecordIndex { get; }

        public bool Changed { get; set; }
    }
}

/*
 * Vertical-grid editor row bound to a field name, carrying a settable flag that marks it as a
 * child row.
 */
using DevExpress.XtraVerticalGrid;
using DevExpress.XtraVerticalGrid.Rows;
namespace ChartnotesManager
{
    public class ExtendedEditorRow : EditorRow
    {

        public bool IsChildRow { get; set; }
        public ExtendedEditorRow(string fieldName) : base(fieldName)
        { 
        }
    }
}

/*
 * Gives a DevExpress vertical grid fixed row heights. The default is 30 pixels. Rows whose first
 * child uses a checked-combo or search-lookup editor get a multiple of 30, and the patient
 * progress row gets DevExpress auto height. VerticalGridControlEx plugs in MyViewInfo, and
 * MyViewInfo hands HomeView a callback to reapply the heights.
 */
using ChartnotesManager.Helper;
using ChartNotesManager.Helper;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraVerticalGrid;
using DevExpress.XtraVerticalGrid.ViewInfo;
using System.Linq;
using System.Windows.Forms;

namespace ChartnotesManager.CustomControls
{
    class VerticalGridControlEx : VGridControl
    {
        public VerticalGridControlEx()
      : base()
        {
        }
        protected override BaseViewInfo CreateViewInfo(bool isPrinting)
        {
            return new MyViewInfo(this, isPrinting);
        }
    }
    public class MyViewInfo : MultiRecordViewInfo
    {
        public MyViewInfo(VGridControlBase grid, bool isPrinting)
       : base(grid, isPrinting) 
        {
            // Plain assignment replaces any earlier handler, so HomeView calls the view info that
            // was created most recently.
            HomeView.RefreshHeight = RefreshHeights;
        }
        void RefreshHeights()
        {
            foreach (DevExpress.XtraVerticalGrid.Rows.BaseRow row in this.VGrid.Rows)
            {
                row.Height = CalcRowAutoHeight(row);
            }
        }


        protected override int CalcRowAutoHeight(DevExpress.XtraVerticalGrid.Rows.BaseRow row)
        {
            // The GetType() == test matches only that exact editor type, and a null RowEdit never
            // matches. With MultiSelectHeight 3, the value 30 * 3 = 90 is passed to ToInt.
            if (row.ChildRows!=null && row.ChildRows.Count>0 && row.ChildRows.First().Properties.RowEdit?.GetType() == typeof(RepositoryItemCustomCheckedComboEdit))
            {
                return
                 (30 * HomeView.MultiSelectHeight).ToInt();
            }
            else if (row.ChildRows != null && row.ChildRows.Count > 0 && row.ChildRows.First().Properties.RowEdit?.GetType() == typeof(RepositoryItemSearchLookUpEdit))
            {
                return
                 (30 * HomeView.SingleSelectHeight).ToInt();
            }
            else if (row.Name == "rowPatient_Progress")
            {
                return base.CalcRowAutoHeight(row);
            }
            return 30;
        }
    }
}

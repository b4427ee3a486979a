using System;
using System.Windows.Forms;
using ChartNotesManager.DataLayer;
using DevExpress.XtraEditors;

namespace ChartnotesManager.Views
{
    /// <summary>
    /// Lists the problems the data layer holds, one row per problem with its number, name and
    /// diagnosis code. The list is read-only; an empty source shows an empty grid.
    /// </summary>
    public partial class ManageProblems : XtraForm
    {
        private IDAL iDAL;

        public ManageProblems()
        {
            this.InitializeComponent();
            this.iDAL = new DAL();
            this.gridControlProblems.DataSource = this.iDAL.GetAllProblems();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
    }
}

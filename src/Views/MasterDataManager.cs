using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ChartnotesManager.Properties;
using ChartNotesManager.DataLayer;
using ChartNotesManager.Enums;
using ChartNotesManager.Model;
using ChartNotesManager.ViewModels;
using ChartNotesManager.Views;
using DevExpress.XtraEditors;

namespace ChartnotesManager.Views
{
    /// <summary>
    /// Lists the categories that offer options (single select, multi select and paragraph) with
    /// their options, where options are added and removed, and opens ManageCategory for the
    /// category properties. Every confirmed change is written to the categories file at once and
    /// the home grid is rebuilt through RefreshRows. In the free version nothing can be edited.
    /// </summary>
    public partial class MasterDataManager : XtraForm
    {
        /// <summary>
        /// Its Categories are the home view's own collection, taken again each time the window
        /// opens; ManageCategory replaces them in both view models when it saves.
        /// </summary>
        public static ChartNotesViewModel vm = new ChartNotesViewModel();
        public static Action<bool> RefreshRows;
        private IDAL iDAL;

        private Category SelectedCategory
        {
            get { return this.listBoxCategories.SelectedItem as Category; }
        }

        public MasterDataManager()
        {
            this.InitializeComponent();
            this.iDAL = new DAL();
            vm.Categories = HomeView.vm.Categories;
            bool isEditable = !Login.IsFreeVersion;
            this.textEditNewOption.Enabled = isEditable;
            this.btnAddOption.Enabled = isEditable;
            this.btnDeleteOptions.Enabled = isEditable;
            this.FillCategories();
        }

        private void FillCategories()
        {
            this.listBoxCategories.Items.Clear();
            this.listBoxCategories.Items.AddRange(vm.Categories.Where(x => !string.IsNullOrEmpty(x.CategoryName) && !string.IsNullOrEmpty(x.CategoryCaption)
                    && (x.CategoryType == CategoryType.SingleSelect || x.CategoryType == CategoryType.MultiSelect || x.CategoryType == CategoryType.Paragraph))
                .ToArray());
            if (this.listBoxCategories.Items.Count > 0)
            {
                this.listBoxCategories.SelectedIndex = 0;
            }
            else
            {
                this.RefreshOptions();
            }
        }

        private void RefreshOptions()
        {
            Category category = this.SelectedCategory;
            if (category != null && category.CategoryOptions == null)
            {
                category.CategoryOptions = new List<CategoryOptions>();
            }
            this.labelOptions.Text = category == null ? "Options" : "Options of " + category.CategoryCaption;
            this.gridControlOptions.DataSource = null;
            this.gridControlOptions.DataSource = category?.CategoryOptions;
        }

        private void listBoxCategories_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.RefreshOptions();
        }

        private void btnAddOption_Click(object sender, EventArgs e)
        {
            Category category = this.SelectedCategory;
            string option = this.textEditNewOption.Text.Trim();
            if (category == null || string.IsNullOrEmpty(option))
            {
                CustomMessageBox cn = new CustomMessageBox(Resources.InformationTitle, "Please choose a category and type the option to add.", MessageBoxButtons.OK, Screens.Default);
                cn.ShowDialog();
                return;
            }
            // Notes store the option text itself, so two options with the same text could not be
            // told apart.
            if (category.CategoryOptions.Any(x => x.Options == option))
            {
                CustomMessageBox cn = new CustomMessageBox(Resources.InformationTitle, string.Format("\"{0}\" is already an option of {1}.", option, category.CategoryCaption), MessageBoxButtons.OK, Screens.Default);
                cn.ShowDialog();
                return;
            }
            if (!UserChoices.Instance.StopShowingAddCategoryOptionsInformation)
            {
                CustomMessageBox confirmation = new CustomMessageBox(Resources.ConfirmationTitle, string.Format("Add \"{0}\" to the options of {1}?", option, category.CategoryCaption),
                    MessageBoxButtons.OKCancel, Screens.AddCategoryOptions, true);
                if (confirmation.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
            }
            category.CategoryOptions.Add(new CategoryOptions { Options = option, IsDisplayed = true });
            this.textEditNewOption.Text = string.Empty;
            this.SaveMasterData();
        }

        private void btnDeleteOptions_Click(object sender, EventArgs e)
        {
            Category category = this.SelectedCategory;
            int[] selectedRows = this.gridViewOptions.GetSelectedRows();
            if (category == null || selectedRows.Length == 0)
            {
                CustomMessageBox cn = new CustomMessageBox(Resources.InformationTitle, "Please select the option(s) to delete.", MessageBoxButtons.OK, Screens.Default);
                cn.ShowDialog();
                return;
            }
            CustomMessageBox confirmation = new CustomMessageBox(Resources.ConfirmationTitle, string.Format("Delete the {0} selected option(s) of {1}?", selectedRows.Length, category.CategoryCaption),
                MessageBoxButtons.OKCancel, Screens.DeleteCategoryOptions);
            if (confirmation.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            // The options are picked out before any is removed, because removing shifts the
            // indexes of the rows after it.
            List<CategoryOptions> selectedOptions = selectedRows.Select(row => category.CategoryOptions[this.gridViewOptions.GetDataSourceRowIndex(row)]).ToList();
            selectedOptions.ForEach(option => category.CategoryOptions.Remove(option));
            this.SaveMasterData();
        }

        private void btnManageCategory_Click(object sender, EventArgs e)
        {
            // The free version opens ManageCategory read-only, so it gets no hint about adding.
            if (!Login.IsFreeVersion && !UserChoices.Instance.StopShowingAddCategoryInformation)
            {
                CustomMessageBox information = new CustomMessageBox(Resources.InformationTitle,
                    "Categories are added and changed in the next window: fill Category Variable, Category Name Displayed and Value Type in an empty row, then Save.",
                    MessageBoxButtons.OK, Screens.AddCategory, true);
                information.ShowDialog();
            }
            ManageCategory manageCategory = new ManageCategory(vm.Categories);
            // ManageCategory has already saved the file and handed its list to both view models
            // when it closes with OK.
            if (manageCategory.ShowDialog() == DialogResult.OK)
            {
                this.FillCategories();
                RefreshRows?.Invoke(false);
            }
        }

        private void SaveMasterData()
        {
            this.iDAL.SaveMasterData(vm.Categories);
            this.RefreshOptions();
            RefreshRows?.Invoke(false);
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ChartNotesManager.Model;
using DevExpress.XtraEditors;

namespace ChartnotesManager.Views
{
    /// <summary>
    /// Lets the user tick the categories that make up the Custom chart note quality. The ticks start
    /// from the current custom selection. OK replaces the contents of the selection list it was
    /// given, in the order of the categories; Cancel leaves that list as it was.
    /// </summary>
    public partial class CustomChartNoteCategory : XtraForm
    {
        private readonly List<Category> categories;
        private readonly List<Category> customSelectedCategories;

        public CustomChartNoteCategory(List<Category> categories, List<Category> customSelectedCategories)
        {
            this.InitializeComponent();
            // Categories without a name or caption are empty rows of the category list and are
            // not offered.
            this.categories = categories.Where(x => !string.IsNullOrEmpty(x.CategoryName) && !string.IsNullOrEmpty(x.CategoryCaption)).ToList();
            this.customSelectedCategories = customSelectedCategories;
            foreach (Category category in this.categories)
            {
                // A category counts as selected by name, caption and type, the same match that
                // Category.IsDisplayed uses for Custom.
                bool isSelected = customSelectedCategories.Any(x => x.CategoryName == category.CategoryName
                                                                    && x.CategoryCaption == category.CategoryCaption
                                                                    && x.CategoryType == category.CategoryType);
                this.checkedListBoxCategories.Items.Add(category.CategoryCaption, isSelected);
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            List<Category> checkedCategories = this.checkedListBoxCategories.CheckedIndices.Cast<int>().Select(index => this.categories[index]).ToList();
            this.customSelectedCategories.Clear();
            this.customSelectedCategories.AddRange(checkedCategories);
            this.DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
    }
}

/*
 * Treats the category list as flat, with header entries marking the start of each group. A
 * category is a header when its type is Header or IsHeader is set.
 * GetAllCategoriesByHeaderCategory returns the entries between a header and the next header.
 * GetHeaderCategoryByCategory walks backwards to find the header a category belongs to.
 */
using ChartNotesManager.Model;
using ChartNotesManager.Enums;
using System.Collections.Generic;
using System.Linq;

namespace ChartnotesManager.Helper
{
    public class CategoryGroupHelper
    {
        public static List<Category> GetAllCategoriesByHeaderCategory(Category headerCategory)
        {
            List<Category> designCategories = new List<Category>();
            List<Category> allCategories = HomeView.vm.Categories.ToList();
            int startIndex = allCategories.IndexOf(headerCategory);
            // For example, with [H1, a, b, H2, c], H1 yields [a, b] and H2 yields [c] because no
            // later header exists. If headerCategory is not in the list, startIndex is -1, and the
            // result is every entry before the first header.
            var nextHeaderCategory = allCategories.FirstOrDefault(x => (x.CategoryType == CategoryType.Header || x.IsHeader) && allCategories.IndexOf(x) > startIndex);
            int endIndex = allCategories.Count;
            if (nextHeaderCategory != null)
            {
                endIndex = allCategories.IndexOf(nextHeaderCategory);
            }
            for (int i = (startIndex + 1) ; i < endIndex; i++)
            {
                designCategories.Add(allCategories[i]);
            }

            return designCategories;
        }

        public static Category GetHeaderCategoryByCategory(Category category)
        {
            // In Custom quality mode the user's custom selection is searched instead of the full
            // category list. If the category is absent, the index is -1, the loop does not run,
            // and the result is null.
            List<Category> allCategories = HomeView.SelectedChartNoteQuality == ChartnotesManager.Enums.ChartNoteQuality.Custom ? HomeView.CustomSelectedCategories : HomeView.vm.Categories.ToList();
            int index = allCategories.IndexOf(category);
            // The loop starts at the category itself, so a header returns itself; a category with
            // no header above it returns null.
            for (int i = index; i >= 0; i--)
            {
                Category cat = allCategories[i];
                if (cat.CategoryType == CategoryType.Header || cat.IsHeader)
                {
                    return cat;
                }
            }

            return null;
        }
    }
}

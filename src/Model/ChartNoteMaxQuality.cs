/*
 * Computes the highest quality score a chart note can reach from the category list loaded through
 * the DAL. Each Total property counts the categories flagged for one quality dimension, and a
 * SignedDate category counts twice. GetTotalMaxQuality adds the six totals. The totals are
 * recalculated from Categories on every read.
 */
using ChartNotesManager.DataLayer;
using ChartNotesManager.Enums;
using ChartNotesManager.Helper;
using ChartNotesManager.Model;
using System.Collections.ObjectModel;
using System.Linq;

namespace ChartnotesManager.Model
{
    public class ChartNoteMaxQuality
    {

        private readonly IDAL dal;

        public ObservableCollection<Category> Categories { get; set; }

        public ChartNoteMaxQuality()
        {
            dal = new DAL();
            // Categories marked DoNotCount or not displayed are left out of every total.
            Categories = dal.GetAllCategories().Where(x => !x.DoNotCount && x.IsDisplayed).ToObservableCollection<Category>();
        }

        /// <summary>
        /// For example, three billing-required categories, one of which is SignedDate, give 2 + 1 ×
        /// 2 = 4.
        /// </summary>
        public int TotalBillingRequiredCount => Categories.Count(x => x.BillingRequired && x.CategoryType != CategoryType.SignedDate) + (Categories.Count(x => x.BillingRequired && x.CategoryType == CategoryType.SignedDate) * 2);

        public int TotalContractualRequiredCount => Categories.Count(x => x.ContractuallyRequired && x.CategoryType != CategoryType.SignedDate) + (Categories.Count(x => x.ContractuallyRequired && x.CategoryType == CategoryType.SignedDate) * 2);
        public int TotalEthicallyRequiredCount => Categories.Count(x => x.EthicallyRequired && x.CategoryType != CategoryType.SignedDate) + (Categories.Count(x => x.EthicallyRequired && x.CategoryType == CategoryType.SignedDate) * 2);
        public int TotalLegallyRequiredCount => Categories.Count(x => x.LegallyRequired && x.CategoryType != CategoryType.SignedDate) + (Categories.Count(x => x.LegallyRequired && x.CategoryType == CategoryType.SignedDate) * 2);
        public int TotalClinicalThoroughnessCount => Categories.Count(x => x.ClinicalThoroughness && x.CategoryType != CategoryType.SignedDate) + (Categories.Count(x => x.ClinicalThoroughness && x.CategoryType == CategoryType.SignedDate) * 2);
        public int TotalMedicalNecessityCount => Categories.Count(x => x.MedicalNecessity && x.CategoryType != CategoryType.SignedDate) + (Categories.Count(x => x.MedicalNecessity && x.CategoryType == CategoryType.SignedDate) * 2);

        /// <summary>
        /// A category flagged in several dimensions counts once in each. A category flagged for
        /// both billing and legal adds 2, or 4 if it is a SignedDate category.
        /// </summary>
        public int GetTotalMaxQuality()
        {
            int count = TotalBillingRequiredCount;
            count += TotalContractualRequiredCount;
            count += TotalEthicallyRequiredCount;
            count += TotalLegallyRequiredCount;
            count += TotalClinicalThoroughnessCount;
            count += TotalMedicalNecessityCount;

            return count;
        }

    }
}

/*
 * Holds one row of a chart note quality report. Every value, including the counts and the total
 * score, is a string, so formatting is left to whoever fills it. The DisplayName attributes give
 * the captions shown by components that read them, such as data-bound grids.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace ChartnotesManager.Model
{
    public class ChartNoteQualityReport
    {
        [DisplayName("Date Of Service")]
        public string DateOfService { get; set; }
        [DisplayName("Quality Report")]
        public string ReportType { get; set; }
        [DisplayName("Billing")]
        public string BillingRequiredCount { get; set; }
        [DisplayName("Contractual")]
        public string ContractualRequiredCount { get; set; }
        [DisplayName("Ethical")]
        public string EthicallyRequiredCount { get; set; }
        [DisplayName("Legal")]
        public string LegallyRequiredCount { get; set; }
        [DisplayName("Clinical Thoroughness")]
        public string ClinicalThoroughnessCount { get; set; }
        [DisplayName("Medical Necessity")]
        public string MedicalNecessityCount { get; set; }
        [DisplayName("Total QUALITY SCORE")]
        public string TotalQualityScore { get; set; }
        [DisplayName("Failed Validations & Concerns:")]
        public string ValidationMessage { get; set; }
    }
}

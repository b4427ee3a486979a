/*
 * Defines three enums: chart note quality levels from SOAPNote through Custom, genders, and
 * quality measures. Display attributes give Genders and QualityMeasures readable names, such as
 * Coord. Care Document for CCDoc.
 */
using System.ComponentModel.DataAnnotations;

namespace ChartnotesManager.Enums
{
    public enum ChartNoteQuality
    {
        SOAPNote = 0,
        CoordinatedCareNote = 1,
        Minimum = 2,
        Moderate = 3,
        High = 4,
        Highest = 5,
        Custom = 6

    }

    public enum Genders
    {
        [Display(Name = "Male")]
        Male = 0,
        [Display(Name = "Female")]
        Female = 1
    }

    public enum QualityMeasures
    {
        /// <summary>
        /// Numbering starts at 1, so a default QualityMeasures value of 0 matches no named member.
        /// </summary>
        [Display(Name = "Billing Required")]
        Billing_Required = 1,
        [Display(Name = "Contractual Required")]
        Contractual_Required = 2,
        [Display(Name = "Ethically Required")]
        Ethically_Required = 3,
        [Display(Name = "Legally Required")]
        Legally_Required = 4,
        [Display(Name = "Clinical Thoroughness")]
        Clinical_Thoroughness = 5,
        [Display(Name = "Medical Necessity")]
        Medical_Necessity = 6,
        [Display(Name = "Medicare & Medicaid")]
        Medicare_Medicaid = 7,
        [Display(Name = "Coord. Care Document")]
        CCDoc = 8,
    }

}

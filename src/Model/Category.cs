using ChartNotesManager.Enums;
using ChartnotesManager;
using ChartnotesManager.Helper;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Xml.Serialization;
using ChartNoteQuality = ChartnotesManager.Enums.ChartNoteQuality;

namespace ChartNotesManager.Model
{
    /// <summary>
    /// A chart-note category with its options, colour and the flags that decide, per note quality
    /// level, whether it appears. Visibility is computed from HomeView state each time IsDisplayed
    /// is read.
    /// </summary>
    public class Category : ICloneable
    {
        /// <summary>
        /// The category name
        /// </summary>
        public string CategoryName { get; set; }

        /// <summary>
        /// The category caption
        /// </summary>
        public string CategoryCaption { get; set; }

        /// <summary>
        /// The category tooltip
        /// </summary>
        public string CategoryToolTip { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is selected.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is selected; otherwise, <c>false</c>.
        /// </value>
        public bool IsSelected { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is displayed.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is displayed; otherwise, <c>false</c>.
        /// </value>
        public bool IsDisplayed
        {
            // Order matters: the VisibleCategories filter runs first, then the header rule, then
            // the quality level. Moving the header rule earlier would show headers whose own entry
            // is filtered out.
            get
            {
                // Stays false when VisibleCategories is null or empty. The quality cases below
                // then treat that as "no filter" rather than "not listed".
                bool isVisibleCategoriesHasItem = false;
                if (HomeView.VisibleCategories != null && HomeView.VisibleCategories.Count > 0)
                {
                    // Identity is caption, name and type together. Two categories that share a
                    // name but differ in type are matched separately.
                    isVisibleCategoriesHasItem = HomeView.VisibleCategories.Any(x => x.CategoryCaption == this.CategoryCaption
                                                                                    && x.CategoryName == this.CategoryName
                                                                                    && x.CategoryType == this.CategoryType);
                    // A non-empty VisibleCategories list is a hard filter. A category missing from
                    // it is hidden whatever its quality flags or header children say.
                    if (!isVisibleCategoriesHasItem)
                    {
                        // Return false when it's not in the HomeView.VisibleCategories -- when we pre-defined Category like Template1 - Template 5
                        return false;
                    }
                }

                // A header is shown while any category under it is shown, even if its own flag for
                // the current level is off. This recurses into each child's IsDisplayed.
                if ((CategoryType == ChartNotesManager.Enums.CategoryType.Header || IsHeader)
                    && CategoryGroupHelper.GetAllCategoriesByHeaderCategory(this).Any(x => x.IsDisplayed))
                {
                    return true;
                }

                // Each quality level reads its own flag. For example, under Moderate a category
                // with ModerateStandard true shows, and one with only HighStandard true does not.
                switch (HomeView.SelectedChartNoteQuality)
                {
                    case ChartNoteQuality.SOAPNote:
                        // The VisibleCategories test is already settled by the early return above,
                        // so in effect the flag alone decides here.
                        this.returnValue = this.FirstNote && ((HomeView.VisibleCategories == null || HomeView.VisibleCategories.Count == 0) || isVisibleCategoriesHasItem);
                        break;
                    case ChartNoteQuality.CoordinatedCareNote:
                        this.returnValue = this.CoordCareDocument && ((HomeView.VisibleCategories == null || HomeView.VisibleCategories.Count == 0) || isVisibleCategoriesHasItem);
                        break;
                    case ChartNoteQuality.Minimum:
                        this.returnValue = MinimumRequired && ((HomeView.VisibleCategories == null || HomeView.VisibleCategories.Count == 0) || isVisibleCategoriesHasItem);
                        break;
                    case ChartNoteQuality.Moderate:
                        this.returnValue = ModerateStandard && ((HomeView.VisibleCategories == null || HomeView.VisibleCategories.Count == 0) || isVisibleCategoriesHasItem);
                        break;
                    case ChartNoteQuality.High:
                        this.returnValue = HighStandard && ((HomeView.VisibleCategories == null || HomeView.VisibleCategories.Count == 0) || isVisibleCategoriesHasItem);
                        break;
                    case ChartNoteQuality.Highest:
                        this.returnValue = ExceptionallyHighStandard && ((HomeView.VisibleCategories == null || HomeView.VisibleCategories.Count == 0) || isVisibleCategoriesHasItem);
                        break;
                    // Custom ignores every level flag and shows only categories matched by name,
                    // caption and type in CustomSelectedCategories.
                    case ChartNoteQuality.Custom:
                        this.returnValue = HomeView.CustomSelectedCategories.Any(x => x.CategoryName == this.CategoryName
                                                                                    && x.CategoryCaption == this.CategoryCaption
                                                                                    && x.CategoryType == this.CategoryType);
                        break;
                    // An unlisted level leaves returnValue as it was. The result then comes from
                    // the setter or from the last read.
                    default:
                        break;
                }

                // The getter writes its result back into returnValue, so a later read under an
                // unhandled level repeats this value.
                return this.returnValue;
            }
            // A value set here only lasts until the next read under a handled quality level, which
            // recomputes and overwrites it.
            set { this.returnValue = value; }
        }

        /// <summary>
        /// Gets or sets the type of the category.
        /// </summary>
        /// <value>
        /// The type of the category.
        /// </value>
        public CategoryType? CategoryType { get; set; }

        /// <summary>
        /// Gets or sets the color of the category.
        /// </summary>
        /// <value>
        /// The color of the category.
        /// </value>
        [XmlIgnore]
        public Color CategoryColor { get; set; }

        /// <summary>
        /// Color does not serialize to XML, so it is stored as a 32-bit ARGB integer under the
        /// CategoryColor element name. Alpha is kept, so opaque red round-trips as 0xFFFF0000.
        /// </summary>
        [XmlElement("CategoryColor")]
        public int BackColorAsArgb
        {
            get { return CategoryColor.ToArgb(); }
            set { CategoryColor = Color.FromArgb(value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is header.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is header; otherwise, <c>false</c>.
        /// </value>
        public bool IsHeader { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [do not count].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [do not count]; otherwise, <c>false</c>.
        /// </value>
        public bool DoNotCount { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [no sim].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [no sim]; otherwise, <c>false</c>.
        /// </value>
        public bool NoSim { get; set; }

        /// <summary>
        /// Gets or sets the category options.
        /// </summary>
        /// <value>
        /// The category options.
        /// </value>
        public List<CategoryOptions> CategoryOptions { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [billing required].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [billing required]; otherwise, <c>false</c>.
        /// </value>
        public bool BillingRequired { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [contractually required].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [contractually required]; otherwise, <c>false</c>.
        /// </value>
        public bool ContractuallyRequired { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [ethically required].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [ethically required]; otherwise, <c>false</c>.
        /// </value>
        public bool EthicallyRequired { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [legally required].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [legally required]; otherwise, <c>false</c>.
        /// </value>
        public bool LegallyRequired { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [clinical thoroughness].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [clinical thoroughness]; otherwise, <c>false</c>.
        /// </value>
        public bool ClinicalThoroughness { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [medical necessity].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [medical necessity]; otherwise, <c>false</c>.
        /// </value>
        public bool MedicalNecessity { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [practice policy].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [practice policy]; otherwise, <c>false</c>.
        /// </value>
        public bool PracticePolicy { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [first note].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [first note]; otherwise, <c>false</c>.
        /// </value>
        public bool FirstNote { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [coordinated care document].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [coordinated care document]; otherwise, <c>false</c>.
        /// </value>
        public bool CoordCareDocument { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [minimum required].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [minimum required]; otherwise, <c>false</c>.
        /// </value>
        public bool MinimumRequired { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [moderate standard].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [moderate standard]; otherwise, <c>false</c>.
        /// </value>
        public bool ModerateStandard { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [high standard].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [high standard]; otherwise, <c>false</c>.
        /// </value>
        public bool HighStandard { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [exceptionally high standard].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [exceptionally high standard]; otherwise, <c>false</c>.
        /// </value>
        public bool ExceptionallyHighStandard { get; set; }

        /// <summary>
        /// Each option is cloned, so edits to the copy's options do not reach the original. Other
        /// reference members stay shared through MemberwiseClone.
        /// </summary>
        public object Clone()
        {
            var copy = (Category)this.MemberwiseClone();
            var categoryOptions = new List<CategoryOptions>();
            // CategoryOptions must not be null here, or ForEach throws.
            CategoryOptions.ForEach(option => {
                categoryOptions.Add((CategoryOptions)option.Clone());
            });
            copy.CategoryOptions = categoryOptions;
            return copy;
        }


        /// <summary>
        /// Backing value for IsDisplayed, shared by the getter's result and the setter.
        /// </summary>
        private bool returnValue;
    }
}

using ChartNotesManager.DataLayer;
using System;

namespace ChartNotesManager.Model
{
    /// <summary>
    /// Saved "don't show again" choices for prompts. Every flag defaults to false, meaning the
    /// prompt is still shown.
    /// </summary>
    [Serializable]
    public sealed class UserChoices
    {
        #region Private Members

        private static UserChoices instance;
        private static IDAL iDAL;

        private UserChoices() { }

        #endregion

        /// <summary>
        /// Loaded once from the data layer and cached. When nothing is stored, a fresh instance
        /// with all prompts enabled is used. Changes stay in memory unless saved elsewhere.
        /// </summary>
        public static UserChoices Instance
        {
            get
            {
                if (instance == null)
                {
                    iDAL = new DAL();
                    instance = iDAL.GetUserChoices();
                    if (instance == null)
                    {
                        instance = new UserChoices();
                    }
                }

                return instance;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [stop showing copy context menu information].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [stop showing copy context menu information]; otherwise, <c>false</c>.
        /// </value>
        public bool StopShowingCopyContextMenuInformation { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [stop showing delete confirmation].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [stop showing delete confirmation]; otherwise, <c>false</c>.
        /// </value>
        public bool StopShowingDeleteConfirmation { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [stop showing add default information].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [stop showing add default information]; otherwise, <c>false</c>.
        /// </value>
        public bool StopShowingAddDefaultInformation { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [stop showing copy information].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [stop showing copy information]; otherwise, <c>false</c>.
        /// </value>
        public bool StopShowingCopyInformation { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [stop showing insert information].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [stop showing insert information]; otherwise, <c>false</c>.
        /// </value>
        public bool StopShowingInsertInformation { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [stop showing add blank information].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [stop showing add blank information]; otherwise, <c>false</c>.
        /// </value>
        public bool StopShowingAddBlankInformation { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [stop showing confused message].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [stop showing confused message]; otherwise, <c>false</c>.
        /// </value>
        public bool StopShowingConfusedMessage { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [stop showing add category information].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [stop showing add category information]; otherwise, <c>false</c>.
        /// </value>
        public bool StopShowingAddCategoryInformation { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [stop showing add category options information].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [stop showing add category options information]; otherwise, <c>false</c>.
        /// </value>
        public bool StopShowingAddCategoryOptionsInformation { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [stop showing copy selected chart notes information].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [stop showing copy selected chart notes information]; otherwise, <c>false</c>.
        /// </value>
        public bool StopShowingCopySelectedChartNotesInformation { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [stop showing mark default chart note information].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [stop showing mark default chart note information]; otherwise, <c>false</c>.
        /// </value>
        public bool StopShowingMarkDefaultChartNoteInformation { get; set; }

        /// <summary>
        /// The flags below follow the same rule: true suppresses the matching pop-up or
        /// confirmation, and false lets it show.
        /// </summary>
        public bool StopShowingInvalidSelectionForDefaultChartNote { get; set; }

        public bool StopShowingInvalidSelectionForCopyChartNote { get; set; }

        public bool StopShowingCopyToRightConfirmationPopUP { get; set; }

        public bool StopShowingCopyTillRowEndConfirmationPopUp { get; set; }

        public bool StopShowingClearTillRowEndConfirmationPopUp { get; set; }

        public bool StopShowingClearSelectedCellConfirmationPopUP { get; set; }

        public bool StopShowingReplaceCategoriesConfirmationPopUP { get; set; }

        public bool StopShowingCPTCode90837PrerequisitePopUp { get; set; }

        public bool StopShowingReminderCreationInfoPopUp { get; set; }

        public bool StopShowingHelpOpenConfirmationPopUp { get; set; }
    }
}

/*
 * Declares Screens, which numbers the popups and prompts from 0 to 22, and UserOptions for
 * previous, new or selected sessions.
 */
namespace ChartNotesManager.Enums
{
    public enum Screens
    {
        /// <summary>
        /// Values are explicit, so reordering members does not change the numbers they stand for.
        /// </summary>
        Default = 0,
        ContextMenuCopy = 1,
        ContextMenuDelete = 2,
        AddDefaultCharNote = 3,
        CreateCopyOfCharNotes = 4,
        InsertCharNote = 5,
        AddBlankCharNote = 6,
        ConfusedMessageScreen = 7,
        AddCategory = 8,
        AddCategoryOptions = 9,
        DeleteCategoryOptions = 10,
        CopySelectedChartNotes = 11,
        MarkSelectedChartNoteDefault = 12,
        InvalidSelectionForDefaultChartNote = 13,
        InvalidSelectionForCopyChartNote = 14,
        CopyToRightConfirmationPopUP = 15,
        CopyToRowEndConfirmationPopUP = 16,
        ClearToRowEndConfirmationPopUP = 17,
        ClearSelectedCellConfirmationPopUP = 18,
        ReplaceLocalCategoryWithLatest = 19,
        ExtendedSessionReason = 20,
        ReminderCreationInfoPopUp = 21,
        HelpPopUp = 22


    }
    /// <summary>
    /// UserOptions has no access modifier, so it is internal, while Screens is public.
    /// </summary>
    enum UserOptions
    {
        PreviousSession=0,
        NewSession=1,
        SelectSession=2
    }
}

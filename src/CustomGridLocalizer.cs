/*
 * Replaces the grid's text for the filter popup's clear command with "Clear Selection" and passes
 * every other string id to the base localizer.
 */
using DevExpress.XtraGrid.Localization;
namespace ChartnotesManager
{
    public class CustomGridLocalizer : GridResLocalizer
    {
        public override string GetLocalizedString(GridStringId id)
        {
            if (id == GridStringId.PopupFilterClear)
                return "Clear Selection";
            return base.GetLocalizedString(id);
        }
    
    }
}

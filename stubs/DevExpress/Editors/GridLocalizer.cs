// Stand-in for DevExpress: the grid's text localizer (DevExpress.XtraGrid.Localization).
using System.Collections.Generic;

namespace DevExpress.XtraGrid.Localization
{
    public enum GridStringId
    {
        PopupFilterClear
    }

    // Supplies the texts that grids and their pop-ups show; Active is the one in use.
    public abstract partial class GridLocalizer
    {
        private static GridLocalizer active = new GridResLocalizer();

        public static GridLocalizer Active
        {
            get { return active; }
            set { active = value ?? new GridResLocalizer(); }
        }

        public abstract string GetLocalizedString(GridStringId id);
    }

    // The built-in texts.
    public partial class GridResLocalizer : GridLocalizer
    {
        private static readonly Dictionary<GridStringId, string> texts = new Dictionary<GridStringId, string>
        {
            { GridStringId.PopupFilterClear, "Clear" }
        };

        public override string GetLocalizedString(GridStringId id)
        {
            return texts.TryGetValue(id, out string text) ? text : id.ToString();
        }
    }
}

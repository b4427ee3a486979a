// Stand-in for DevExpress: look-and-feel and skin settings, kept as plain holders of what the callers set.
using System.Collections.Generic;
using System.Drawing;
using DevExpress.LookAndFeel;

namespace DevExpress.LookAndFeel
{
    public enum LookAndFeelStyle
    {
        Skin,
        Style3D
    }

    public partial class UserLookAndFeel
    {
        public static UserLookAndFeel Default { get; } = new UserLookAndFeel();

        public string SkinName { get; set; } = string.Empty;

        public LookAndFeelStyle Style { get; set; }

        public bool UseDefaultLookAndFeel { get; set; } = true;

        // The settings in force: the application default unless this one opts out of it.
        public UserLookAndFeel ActiveLookAndFeel
        {
            get { return UseDefaultLookAndFeel && this != Default ? Default : this; }
        }
    }
}

namespace DevExpress.Skins
{
    public partial class SkinColor
    {
        public Color SolidImageCenterColor { get; set; }
    }

    public partial class SkinElement
    {
        public SkinColor Color { get; } = new SkinColor();
    }

    // The elements of one skin, made on first request by name.
    public partial class Skin
    {
        private readonly Dictionary<string, SkinElement> elements = new Dictionary<string, SkinElement>();

        public SkinElement this[string name]
        {
            get
            {
                if (!elements.TryGetValue(name, out SkinElement element))
                {
                    element = new SkinElement();
                    elements[name] = element;
                }
                return element;
            }
        }
    }

    public static partial class EditorsSkins
    {
        public const string SkinToggleSwitch = "ToggleSwitch";

        private static readonly Dictionary<string, Skin> skins = new Dictionary<string, Skin>();

        public static Skin GetSkin(UserLookAndFeel lookAndFeel)
        {
            string name = lookAndFeel.ActiveLookAndFeel.SkinName;
            if (!skins.TryGetValue(name, out Skin skin))
            {
                skin = new Skin();
                skins[name] = skin;
            }
            return skin;
        }
    }
}

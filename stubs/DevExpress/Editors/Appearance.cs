// Stand-in for DevExpress: appearance and format basics (DevExpress.Utils) shared by every control family.
using System;
using System.Drawing;
using System.Globalization;

namespace DevExpress.Utils
{
    public enum DefaultBoolean
    {
        Default,
        True,
        False
    }

    public enum HorzAlignment
    {
        Default,
        Near,
        Center,
        Far
    }

    public enum VertAlignment
    {
        Default,
        Top,
        Center,
        Bottom
    }

    public enum WordWrap
    {
        Default,
        Wrap,
        NoWrap
    }

    public enum FormatType
    {
        None,
        Numeric,
        DateTime,
        Custom
    }

    // Which of the appearance's own settings replace the control's defaults.
    public partial class AppearanceOptions
    {
        public bool UseBackColor { get; set; }
        public bool UseForeColor { get; set; }
        public bool UseFont { get; set; }
        public bool UseTextOptions { get; set; }
    }

    public partial class TextOptions
    {
        public HorzAlignment HAlignment { get; set; }
        public VertAlignment VAlignment { get; set; }
        public WordWrap WordWrap { get; set; }

        // The flags for TextRenderer that these options ask for.
        public System.Windows.Forms.TextFormatFlags GetTextFormatFlags()
        {
            var flags = System.Windows.Forms.TextFormatFlags.NoPrefix;
            if (HAlignment == HorzAlignment.Center)
            {
                flags |= System.Windows.Forms.TextFormatFlags.HorizontalCenter;
            }
            else if (HAlignment == HorzAlignment.Far)
            {
                flags |= System.Windows.Forms.TextFormatFlags.Right;
            }
            if (VAlignment == VertAlignment.Top)
            {
                flags |= System.Windows.Forms.TextFormatFlags.Top;
            }
            else if (VAlignment == VertAlignment.Bottom)
            {
                flags |= System.Windows.Forms.TextFormatFlags.Bottom;
            }
            else
            {
                flags |= System.Windows.Forms.TextFormatFlags.VerticalCenter;
            }
            flags |= WordWrap == WordWrap.Wrap
                ? System.Windows.Forms.TextFormatFlags.WordBreak
                : System.Windows.Forms.TextFormatFlags.SingleLine | System.Windows.Forms.TextFormatFlags.EndEllipsis;
            return flags;
        }
    }

    // Colours, font and text layout that a control or a painted element uses.
    public partial class AppearanceObject
    {
        private Color backColor = Color.Empty;
        private Color foreColor = Color.Empty;
        private Font font;

        public AppearanceOptions Options { get; } = new AppearanceOptions();
        public TextOptions TextOptions { get; } = new TextOptions();

        public event EventHandler Changed;

        public Color BackColor
        {
            get { return backColor; }
            set { backColor = value; Options.UseBackColor = true; OnChanged(); }
        }

        public Color ForeColor
        {
            get { return foreColor; }
            set { foreColor = value; Options.UseForeColor = true; OnChanged(); }
        }

        public Font Font
        {
            get { return font; }
            set { font = value; Options.UseFont = value != null; OnChanged(); }
        }

        public void DrawBackground(Drawing.GraphicsCache cache, Rectangle bounds)
        {
            if (BackColor.IsEmpty)
            {
                return;
            }
            using (var brush = new SolidBrush(BackColor))
            {
                cache.Graphics.FillRectangle(brush, bounds);
            }
        }

        public void DrawString(Drawing.GraphicsCache cache, string text, Rectangle bounds)
        {
            System.Windows.Forms.TextRenderer.DrawText(cache.Graphics, text, Font ?? System.Windows.Forms.Control.DefaultFont,
                bounds, ForeColor.IsEmpty ? SystemColors.ControlText : ForeColor, TextOptions.GetTextFormatFlags());
        }

        // Takes over every setting of another appearance.
        public void Assign(AppearanceObject source)
        {
            backColor = source.BackColor;
            foreColor = source.ForeColor;
            font = source.Font;
            Options.UseBackColor = source.Options.UseBackColor;
            Options.UseForeColor = source.Options.UseForeColor;
            Options.UseFont = source.Options.UseFont;
            Options.UseTextOptions = source.Options.UseTextOptions;
            TextOptions.HAlignment = source.TextOptions.HAlignment;
            TextOptions.VAlignment = source.TextOptions.VAlignment;
            TextOptions.WordWrap = source.TextOptions.WordWrap;
            OnChanged();
        }

        // Copies the settings this appearance uses onto a Windows Forms control.
        public void ApplyTo(System.Windows.Forms.Control control)
        {
            if (Options.UseBackColor && !BackColor.IsEmpty)
            {
                control.BackColor = BackColor;
            }
            if (Options.UseForeColor && !ForeColor.IsEmpty)
            {
                control.ForeColor = ForeColor;
            }
            if (Options.UseFont && Font != null)
            {
                control.Font = Font;
            }
        }

        protected void OnChanged()
        {
            Changed?.Invoke(this, EventArgs.Empty);
        }
    }

    // How a value is turned into text: a .NET format string applied per FormatType.
    public partial class FormatInfo
    {
        public FormatType FormatType { get; set; }
        public string FormatString { get; set; } = "";

        public string GetDisplayText(object value)
        {
            if (value == null || value is DBNull)
            {
                return "";
            }
            if (string.IsNullOrEmpty(FormatString) || FormatType == FormatType.None)
            {
                return Convert.ToString(value, CultureInfo.CurrentCulture);
            }
            if (FormatType == FormatType.DateTime && !(value is DateTime))
            {
                if (value is string text && DateTime.TryParse(text, CultureInfo.CurrentCulture, DateTimeStyles.None, out DateTime parsed))
                {
                    value = parsed;
                }
                else
                {
                    return Convert.ToString(value, CultureInfo.CurrentCulture);
                }
            }
            if (value is IFormattable formattable)
            {
                return formattable.ToString(FormatString, CultureInfo.CurrentCulture);
            }
            return string.Format(CultureInfo.CurrentCulture, FormatString.Contains("{") ? FormatString : "{0}", value);
        }
    }
}

namespace DevExpress.Utils.Drawing
{
    // The Graphics that a custom-draw handler paints on.
    public partial class GraphicsCache
    {
        /// <summary>
        /// Unlike the DevExpress GraphicsCache, which is disposable and has its own drawing
        /// methods, this stub only holds the Graphics it is given, so handlers here must paint
        /// through that Graphics.
        /// </summary>
        public GraphicsCache(Graphics graphics)
        {
            Graphics = graphics;
        }

        public Graphics Graphics { get; }
    }
}

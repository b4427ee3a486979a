// Stand-in for DevExpress: the window shell controls of DevExpress.XtraEditors (form, button, label, panel).
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;

namespace DevExpress.XtraEditors
{
    // A Windows Forms form coloured by its Appearance; HtmlText shows as plain text in the title.
    public partial class XtraForm : Form
    {
        private string htmlText;

        public XtraForm()
        {
            Appearance.Changed += (sender, e) => Appearance.ApplyTo(this);
        }

        public AppearanceObject Appearance { get; } = new AppearanceObject();

        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();

        // Under Mono the designer's fonts are replaced by others of another size, so scaling by
        // font would shrink the designed layout; the form keeps the size it was designed at.
        public new AutoScaleMode AutoScaleMode
        {
            get { return base.AutoScaleMode; }
            set { base.AutoScaleMode = value == AutoScaleMode.Font ? AutoScaleMode.None : value; }
        }

        public string HtmlText
        {
            get { return htmlText; }
            set
            {
                htmlText = value;
                Text = Regex.Replace(value ?? string.Empty, "<[^>]*>", string.Empty);
            }
        }
    }

    public partial class SimpleButton : Button
    {
        public SimpleButton()
        {
            Appearance.Changed += (sender, e) => Appearance.ApplyTo(this);
        }

        public AppearanceObject Appearance { get; } = new AppearanceObject();

        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
    }

    // A label that sizes itself to its text.
    public partial class LabelControl : Label
    {
        public LabelControl()
        {
            AutoSize = true;
            Appearance.Changed += (sender, e) => Appearance.ApplyTo(this);
        }

        public AppearanceObject Appearance { get; } = new AppearanceObject();
    }

    public partial class PanelControl : Panel
    {
        public PanelControl()
        {
            Appearance.Changed += (sender, e) => Appearance.ApplyTo(this);
        }

        public AppearanceObject Appearance { get; } = new AppearanceObject();
    }
}

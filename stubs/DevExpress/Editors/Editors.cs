// Stand-in for DevExpress: the editors (DevExpress.XtraEditors). Each one is a Windows Forms control
// hosting the nearest standard control; its Properties is the RepositoryItem whose settings it shows.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    // An editor of one value. EditValueChanged is raised whenever the value changes; a change the
    // user makes also raises the repository item's EditValueChanged with this editor as sender.
    public partial class BaseEdit : Control
    {
        private RepositoryItem properties;
        private object editValue;
        private Control inner;

        // True while the editor pushes its value into the hosted control (not a user change).
        protected bool UpdatingInner { get; private set; }

        public BaseEdit()
        {
            SetProperties(EditorRegistrationInfo.Default.CreateRepositoryItem(EditorTypeName));
        }

        public virtual string EditorTypeName { get { return "BaseEdit"; } }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public RepositoryItem Properties
        {
            get { return properties; }
        }

        public bool EnterMoveNextControl { get; set; }
        /// <summary>
        /// This stub stores the value and never reads it, while in DevExpress it lets a layout
        /// control size the editor to its content.
        /// </summary>
        public bool AutoSizeInLayoutControl { get; set; }

        public event EventHandler EditValueChanged;

        public object EditValue
        {
            get { return editValue; }
            set { SetEditValue(value, false, true); }
        }

        public override string Text
        {
            get { return properties == null ? "" : properties.GetDisplayText(EditValue); }
            set { EditValue = value; }
        }

        // Makes the editor show the given repository item (used when a grid opens a cell editor).
        internal void SetProperties(RepositoryItem item)
        {
            if (properties != null)
            {
                properties.PropertiesChanged -= Properties_PropertiesChanged;
            }
            properties = item;
            properties.PropertiesChanged += Properties_PropertiesChanged;
            ApplyProperties();
            RefreshInner();
        }

        private void Properties_PropertiesChanged(object sender, EventArgs e)
        {
            ApplyProperties();
            RefreshInner();
        }

        protected void SetEditValue(object value, bool byUser, bool refreshInner)
        {
            if (Equals(editValue, value))
            {
                return;
            }
            editValue = value;
            if (refreshInner)
            {
                RefreshInner();
            }
            EditValueChanged?.Invoke(this, EventArgs.Empty);
            if (byUser)
            {
                properties.RaiseEditValueChanged(this);
            }
        }

        protected void RefreshInner()
        {
            UpdatingInner = true;
            try
            {
                ShowEditValue();
            }
            finally
            {
                UpdatingInner = false;
            }
        }

        // Puts the value into the hosted control.
        protected virtual void ShowEditValue()
        {
            Invalidate();
        }

        // Applies the repository item's settings to the hosted control.
        protected virtual void ApplyProperties()
        {
            if (inner != null)
            {
                properties.Appearance.ApplyTo(inner);
            }
        }

        protected void AttachInner(Control control)
        {
            inner = control;
            control.Dock = DockStyle.Fill;
            control.KeyDown += (s, e) => OnKeyDown(e);
            control.MouseClick += (s, e) => OnMouseClick(e);
            Controls.Add(control);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (!e.Handled && e.KeyCode == Keys.Enter && EnterMoveNextControl && Parent != null)
            {
                Parent.SelectNextControl(this, true, true, true, true);
                e.Handled = true;
            }
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            if (inner != null && inner.CanFocus)
            {
                inner.Focus();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && properties != null)
            {
                properties.PropertiesChanged -= Properties_PropertiesChanged;
            }
            base.Dispose(disposing);
        }
    }

    // A one-line text box.
    public partial class TextEdit : BaseEdit
    {
        private readonly TextBox textBox = new TextBox { BorderStyle = BorderStyle.FixedSingle };

        public TextEdit()
        {
            textBox.TextChanged += TextBox_TextChanged;
            textBox.KeyDown += TextBox_KeyDown;
            AttachInner(textBox);
            Size = new Size(100, textBox.PreferredHeight);
        }

        public override string EditorTypeName { get { return "TextEdit"; } }

        public new RepositoryItemTextEdit Properties
        {
            get { return (RepositoryItemTextEdit)base.Properties; }
        }

        // The text box the user types into.
        public TextBox MaskBox
        {
            get { return textBox; }
        }

        public override string Text
        {
            get { return textBox.Text; }
            set { EditValue = value; }
        }

        protected virtual bool TextEditorDisabled
        {
            get { return Properties is RepositoryItemButtonEdit item && item.TextEditStyle != TextEditStyles.Standard; }
        }

        protected override void ApplyProperties()
        {
            base.ApplyProperties();
            var item = Properties;
            textBox.PasswordChar = item.PasswordChar;
            textBox.ReadOnly = item.ReadOnly || TextEditorDisabled;
            if (item.ReadOnly && item.UseReadOnlyAppearance && !item.AppearanceReadOnly.BackColor.IsEmpty)
            {
                textBox.BackColor = item.AppearanceReadOnly.BackColor;
            }
            var alignment = item.Appearance.TextOptions.HAlignment;
            textBox.TextAlign = alignment == HorzAlignment.Center ? HorizontalAlignment.Center
                : alignment == HorzAlignment.Far ? HorizontalAlignment.Right : HorizontalAlignment.Left;
        }

        protected override void ShowEditValue()
        {
            textBox.Text = GetEditText();
        }

        // The text shown for editing the current value.
        protected virtual string GetEditText()
        {
            return Convert.ToString(EditValue, CultureInfo.CurrentCulture) ?? "";
        }

        // The user changed the text.
        protected virtual void OnTextTyped(string text)
        {
            SetEditValue(text, true, false);
        }

        private void TextBox_TextChanged(object sender, EventArgs e)
        {
            if (!UpdatingInner)
            {
                OnTextTyped(textBox.Text);
            }
        }

        private void TextBox_KeyDown(object sender, KeyEventArgs e)
        {
            bool clearKey = e.Control && (e.KeyCode == Keys.Delete || e.KeyCode == Keys.D0);
            if (clearKey && Properties.AllowNullInput == DefaultBoolean.True && !Properties.ReadOnly)
            {
                SetEditValue(null, true, true);
                e.Handled = true;
            }
        }
    }

    // Used only as the type of a time editor; it behaves as a text box.
    public partial class TimeEdit : TextEdit
    {
    }

    // A multi-line text box.
    public partial class MemoEdit : TextEdit
    {
        public MemoEdit()
        {
            MaskBox.Multiline = true;
            MaskBox.AcceptsReturn = true;
            MaskBox.WordWrap = true;
            MaskBox.ScrollBars = ScrollBars.Vertical;
            Height = 60;
        }

        public override string EditorTypeName { get { return "MemoEdit"; } }

        public new RepositoryItemMemoEdit Properties
        {
            get { return (RepositoryItemMemoEdit)base.Properties; }
        }

        protected override string GetEditText()
        {
            // Lines stored with a bare "\n" are shown as separate lines.
            return Regex.Replace(base.GetEditText(), "\r?\n", Environment.NewLine);
        }
    }

    // A text box for a date: takes the digits of EditMask (e.g. MMddyyyy) or any date text, within MaxValue.
    public partial class DateEdit : TextEdit
    {
        public DateEdit()
        {
            // No calendar drop-down opens in this stub, unlike the DevExpress DateEdit, which has
            // one; dates come only from typed text or from code.
            MaskBox.Leave += (s, e) => CommitTypedText();
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                CommitTypedText();
            }
            base.OnKeyDown(e);
        }

        public override string EditorTypeName { get { return "DateEdit"; } }

        public new RepositoryItemDateEdit Properties
        {
            get { return (RepositoryItemDateEdit)base.Properties; }
        }

        public DateTime DateTime
        {
            get { return TryGetDate(EditValue, out DateTime date) ? date : DateTime.MinValue; }
            set { EditValue = value; }
        }

        private static bool TryGetDate(object value, out DateTime date)
        {
            if (value is DateTime typed)
            {
                date = typed;
                return true;
            }
            return DateTime.TryParse(value as string, CultureInfo.CurrentCulture, DateTimeStyles.None, out date);
        }

        protected override string GetEditText()
        {
            if (TryGetDate(EditValue, out DateTime date))
            {
                return date.ToString(string.IsNullOrEmpty(Properties.EditMask) ? "d" : Properties.EditMask, CultureInfo.CurrentCulture);
            }
            return base.GetEditText();
        }

        protected override void OnTextTyped(string text)
        {
            text = text.Trim();
            if (text.Length == 0)
            {
                SetEditValue(null, true, false);
                return;
            }
            // Takes the value as soon as the text is a whole date: all mask digits, or a date with a 4-digit year.
            bool complete = text.All(char.IsDigit) ? text.Length == Properties.EditMask.Length : Regex.IsMatch(text, @"\d{4}");
            if (complete && Properties.TryParseDate(text, out DateTime date))
            {
                SetEditValue(date, true, false);
            }
        }

        // On Enter or leaving, a valid date is taken and shown in edit form; other text is undone.
        private void CommitTypedText()
        {
            string text = MaskBox.Text.Trim();
            if (text.Length > 0 && Properties.TryParseDate(text, out DateTime date))
            {
                SetEditValue(date, true, false);
            }
            RefreshInner();
        }
    }

    // A number box with up and down buttons.
    public partial class SpinEdit : BaseEdit
    {
        private readonly NumericUpDown numeric = new NumericUpDown();

        public SpinEdit()
        {
            numeric.ValueChanged += (s, e) =>
            {
                if (!UpdatingInner)
                {
                    SetEditValue(numeric.Value, true, false);
                }
            };
            AttachInner(numeric);
            Size = new Size(100, numeric.PreferredHeight);
            EditValue = 0m;
        }

        public override string EditorTypeName { get { return "SpinEdit"; } }

        public new RepositoryItemSpinEdit Properties
        {
            get { return (RepositoryItemSpinEdit)base.Properties; }
        }

        public decimal Value
        {
            get { return EditValue == null ? 0m : Convert.ToDecimal(EditValue, CultureInfo.CurrentCulture); }
            set { EditValue = value; }
        }

        protected override void ApplyProperties()
        {
            base.ApplyProperties();
            var item = Properties;
            // Equal limits mean no limits.
            bool limited = item.MinValue != item.MaxValue;
            numeric.Minimum = limited ? item.MinValue : decimal.MinValue;
            numeric.Maximum = limited ? item.MaxValue : decimal.MaxValue;
            // A float value always shows two decimal places in this stub, whatever format the
            // repository item holds, while the DevExpress SpinEdit takes the number of digits from
            // the editor's display format or mask.
            numeric.DecimalPlaces = item.IsFloatValue ? 2 : 0;
            numeric.Increment = item.Increment;
            numeric.ReadOnly = item.ReadOnly;
        }

        protected override void ShowEditValue()
        {
            decimal value = Value;
            numeric.Value = Math.Min(numeric.Maximum, Math.Max(numeric.Minimum, value));
        }
    }

    // A check box; its edit value is ValueChecked or ValueUnchecked of the repository item.
    public partial class CheckEdit : BaseEdit
    {
        private readonly CheckBox checkBox = new CheckBox();
        private CheckState shownState;
        private bool toggledThroughProperty;

        public CheckEdit()
        {
            checkBox.CheckStateChanged += CheckBox_CheckStateChanged;
            AttachInner(checkBox);
            Size = new Size(75, 20);
        }

        public override string EditorTypeName { get { return "CheckEdit"; } }

        public new RepositoryItemCheckEdit Properties
        {
            get { return (RepositoryItemCheckEdit)base.Properties; }
        }

        public event EventHandler CheckedChanged;
        public event EventHandler CheckStateChanged;

        public bool Checked
        {
            get { return CheckState == CheckState.Checked; }
            set { CheckState = value ? CheckState.Checked : CheckState.Unchecked; }
        }

        // Setting Checked or CheckState acts as the user ticking the box (a grid loads values through EditValue).
        public CheckState CheckState
        {
            get { return Properties.GetCheckState(EditValue); }
            set
            {
                toggledThroughProperty = true;
                try
                {
                    SetEditValue(value == CheckState.Checked ? Properties.ValueChecked : Properties.ValueUnchecked, true, true);
                }
                finally
                {
                    toggledThroughProperty = false;
                }
            }
        }

        public override string Text
        {
            get { return Properties.Caption; }
            set { Properties.Caption = value; }
        }

        protected override void ApplyProperties()
        {
            base.ApplyProperties();
            checkBox.Text = Properties.Caption;
            checkBox.AutoCheck = !Properties.ReadOnly;
        }

        protected override void ShowEditValue()
        {
            checkBox.CheckState = CheckState;
            RaiseCheckEvents(toggledThroughProperty);
        }

        private void CheckBox_CheckStateChanged(object sender, EventArgs e)
        {
            if (UpdatingInner)
            {
                return;
            }
            SetEditValue(checkBox.CheckState == CheckState.Checked ? Properties.ValueChecked : Properties.ValueUnchecked, true, false);
            RaiseCheckEvents(true);
        }

        private void RaiseCheckEvents(bool byUser)
        {
            if (shownState == checkBox.CheckState)
            {
                return;
            }
            shownState = checkBox.CheckState;
            CheckedChanged?.Invoke(this, EventArgs.Empty);
            CheckStateChanged?.Invoke(this, EventArgs.Empty);
            if (byUser)
            {
                Properties.RaiseCheckStateChanged(this);
            }
        }
    }

    // A drop-down list of Properties.Items; the chosen item is the edit value.
    public partial class ComboBoxEdit : BaseEdit
    {
        private readonly ComboBox comboBox = new ComboBox { DrawMode = DrawMode.OwnerDrawFixed };
        private int raisedIndex = -1;
        private bool refilling;

        public ComboBoxEdit()
        {
            comboBox.SelectedIndexChanged += ComboBox_SelectedIndexChanged;
            comboBox.TextChanged += ComboBox_TextChanged;
            comboBox.DrawItem += ComboBox_DrawItem;
            AttachInner(comboBox);
            Size = new Size(100, comboBox.PreferredHeight);
        }

        public override string EditorTypeName { get { return "ComboBoxEdit"; } }

        public new RepositoryItemComboBox Properties
        {
            get { return (RepositoryItemComboBox)base.Properties; }
        }

        public event EventHandler SelectedIndexChanged;

        // Lets the handler colour or paint each item of the list.
        public event ListBoxDrawItemEventHandler DrawItem;

        public int SelectedIndex
        {
            get { return comboBox.SelectedIndex; }
            set { EditValue = value >= 0 && value < Properties.Items.Count ? Properties.Items[value] : null; }
        }

        public object SelectedItem
        {
            get { return comboBox.SelectedIndex >= 0 ? Properties.Items[comboBox.SelectedIndex] : null; }
            set { EditValue = value; }
        }

        protected override void ApplyProperties()
        {
            base.ApplyProperties();
            var item = Properties;
            // A password char needs the list style, whose box is painted here.
            comboBox.DropDownStyle = item.TextEditStyle == TextEditStyles.Standard && item.PasswordChar == '\0'
                ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList;
            comboBox.MaxDropDownItems = Math.Max(1, Math.Min(100, item.DropDownRows));
            // ReadOnly disables the whole combo box in this stub, so it greys out and cannot take
            // focus, unlike a read-only DevExpress editor, which stays enabled and focusable and
            // only refuses changes.
            comboBox.Enabled = !item.ReadOnly;
            if (!comboBox.Items.Cast<object>().SequenceEqual(item.Items))
            {
                refilling = true;
                try
                {
                    comboBox.Items.Clear();
                    comboBox.Items.AddRange(item.Items.ToArray());
                }
                finally
                {
                    refilling = false;
                }
            }
            comboBox.Invalidate();
        }

        protected override void ShowEditValue()
        {
            int index = Properties.Items.IndexOf(EditValue);
            if (index < 0 && EditValue != null)
            {
                string text = Convert.ToString(EditValue, CultureInfo.CurrentCulture);
                index = Properties.Items.ToList().FindIndex(i => Convert.ToString(i, CultureInfo.CurrentCulture) == text);
            }
            comboBox.SelectedIndex = index;
            if (index < 0 && raisedIndex >= 0)
            {
                // The list was refilled without the chosen item, so nothing is selected now.
                raisedIndex = -1;
                SelectedIndexChanged?.Invoke(this, EventArgs.Empty);
            }
            if (index < 0 && comboBox.DropDownStyle == ComboBoxStyle.DropDown)
            {
                comboBox.Text = Convert.ToString(EditValue, CultureInfo.CurrentCulture) ?? "";
            }
        }

        private void ComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Refilling the list after Items changed is no new selection.
            if (refilling || comboBox.SelectedIndex == raisedIndex)
            {
                return;
            }
            raisedIndex = comboBox.SelectedIndex;
            if (!UpdatingInner && comboBox.SelectedIndex >= 0)
            {
                SetEditValue(Properties.Items[comboBox.SelectedIndex], true, false);
            }
            SelectedIndexChanged?.Invoke(this, EventArgs.Empty);
        }

        private void ComboBox_TextChanged(object sender, EventArgs e)
        {
            if (!UpdatingInner && comboBox.DropDownStyle == ComboBoxStyle.DropDown && comboBox.SelectedIndex < 0)
            {
                SetEditValue(comboBox.Text, true, false);
            }
        }

        private void ComboBox_DrawItem(object sender, DrawItemEventArgs e)
        {
            if (e.Index < 0 && (e.State & DrawItemState.ComboBoxEdit) == 0)
            {
                return;
            }
            object item = e.Index >= 0 && e.Index < Properties.Items.Count ? Properties.Items[e.Index] : null;
            var appearance = new AppearanceObject { Font = Properties.Appearance.Font ?? comboBox.Font };
            var args = new ListBoxDrawItemEventArgs(new GraphicsCache(e.Graphics), appearance, e.Bounds, item, e.Index, e.State, null, DrawDefault);
            // The handler sees only the items of the opened list, not the edit box.
            if ((e.State & DrawItemState.ComboBoxEdit) == 0)
            {
                DrawItem?.Invoke(this, args);
            }
            if (!args.Handled)
            {
                DrawDefault(args);
            }
        }

        private void DrawDefault(ListBoxDrawItemEventArgs e)
        {
            bool selected = (e.State & DrawItemState.Selected) != 0;
            Color back = selected ? SystemColors.Highlight : e.Appearance.BackColor.IsEmpty ? comboBox.BackColor : e.Appearance.BackColor;
            Color fore = selected ? SystemColors.HighlightText : e.Appearance.ForeColor.IsEmpty ? comboBox.ForeColor : e.Appearance.ForeColor;
            using (var brush = new SolidBrush(back))
            {
                e.Graphics.FillRectangle(brush, e.Bounds);
            }
            string text = Convert.ToString(e.Item, CultureInfo.CurrentCulture) ?? "";
            if ((e.State & DrawItemState.ComboBoxEdit) != 0 && Properties.PasswordChar != '\0')
            {
                text = new string(Properties.PasswordChar, text.Length);
            }
            TextRenderer.DrawText(e.Graphics, text, e.Appearance.Font, e.Bounds, fore,
                TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.NoPrefix | TextFormatFlags.EndEllipsis);
        }
    }

    // A group of radio buttons, one per Properties.Items entry.
    public partial class RadioGroup : BaseEdit
    {
        private readonly FlowLayoutPanel panel = new FlowLayoutPanel();
        private int selectedIndex = -1;

        public RadioGroup()
        {
            AttachInner(panel);
            Size = new Size(100, 96);
        }

        public override string EditorTypeName { get { return "RadioGroup"; } }

        public new RepositoryItemRadioGroup Properties
        {
            get { return (RepositoryItemRadioGroup)base.Properties; }
        }

        public event EventHandler SelectedIndexChanged;

        public int SelectedIndex
        {
            get { return selectedIndex; }
            set { Select(value, false); }
        }

        private void Select(int index, bool byUser)
        {
            if (index < -1 || index >= Properties.Items.Count || index == selectedIndex)
            {
                return;
            }
            selectedIndex = index;
            SetEditValue(index >= 0 ? Properties.Items[index].Value : null, byUser, false);
            RefreshInner();
            SelectedIndexChanged?.Invoke(this, EventArgs.Empty);
        }

        protected override void ApplyProperties()
        {
            base.ApplyProperties();
            var item = Properties;
            panel.FlowDirection = item.ItemsLayout == RadioGroupItemsLayout.Column ? FlowDirection.TopDown : FlowDirection.LeftToRight;
            panel.WrapContents = true;
            panel.BorderStyle = item.BorderStyle == BorderStyles.Style3D ? BorderStyle.Fixed3D
                : item.BorderStyle == BorderStyles.NoBorder ? BorderStyle.None : BorderStyle.FixedSingle;
            panel.Controls.Clear();
            for (int i = 0; i < item.Items.Count; i++)
            {
                int index = i;
                // ReadOnly disables every radio button in this stub, which greys them out, unlike
                // a read-only DevExpress RadioGroup, which keeps its items looking enabled and
                // only blocks changes.
                var button = new RadioButton { Text = item.Items[i].ToString(), AutoSize = true, Enabled = item.Items[i].Enabled && !item.ReadOnly };
                item.Appearance.ApplyTo(button);
                button.CheckedChanged += (s, e) =>
                {
                    if (!UpdatingInner && button.Checked)
                    {
                        Select(index, true);
                    }
                };
                panel.Controls.Add(button);
            }
        }

        protected override void ShowEditValue()
        {
            // A value set from outside selects the item that holds it.
            int index = Properties.Items.ToList().FindIndex(i => Equals(i.Value, EditValue));
            if (index >= 0 && (selectedIndex < 0 || !Equals(Properties.Items[selectedIndex].Value, EditValue)))
            {
                selectedIndex = index;
            }
            for (int i = 0; i < panel.Controls.Count; i++)
            {
                ((RadioButton)panel.Controls[i]).Checked = i == selectedIndex;
            }
        }
    }
}

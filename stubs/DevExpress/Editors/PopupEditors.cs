// Stand-in for DevExpress: the editors that open a pop-up window (DevExpress.XtraEditors) and their
// pop-up forms (DevExpress.XtraEditors.Popup).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Popup;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraGrid.Localization;
using DevExpress.XtraLayout;

namespace DevExpress.Utils.Win
{
    // An editor with a pop-up window; PopupWindow is the open window (null when shut).
    public interface IPopupControl
    {
        Control PopupWindow { get; }
    }
}

namespace DevExpress.XtraEditors
{
    // The panel a PopupContainerEdit shows in its pop-up window.
    public partial class PopupContainerControl : Panel
    {
    }

    // A text box with a drop-down button that opens a pop-up window. QueryPopUp may cancel the
    // opening; Popup is raised once it shows; a value accepted in it becomes the edit value (a user
    // change) before Closed is raised.
    public partial class PopupBaseEdit : TextEdit, DevExpress.Utils.Win.IPopupControl
    {
        /// <summary>
        /// The drop-down button is a plain WinForms Button docked at the right. It is not part of
        /// Properties.Buttons, where DevExpress keeps its drop-down button as an editor button.
        /// </summary>
        private readonly Button dropDownButton = new Button { Dock = DockStyle.Right, Width = 20, Text = "\u25BE", TabStop = false };
        private PopupBaseForm popupForm;

        public PopupBaseEdit()
        {
            dropDownButton.Click += (s, e) =>
            {
                if (IsPopupOpen)
                {
                    ClosePopup();
                }
                else
                {
                    ShowPopup();
                }
            };
            Controls.Add(dropDownButton);
            MaskBox.MouseClick += (s, e) =>
            {
                if (Properties.ShowDropDown == ShowDropDown.SingleClick && TextEditorDisabled)
                {
                    ShowPopup();
                }
            };
            MaskBox.DoubleClick += (s, e) =>
            {
                if (Properties.ShowDropDown != ShowDropDown.Never)
                {
                    ShowPopup();
                }
            };
            MaskBox.KeyDown += (s, e) =>
            {
                if (e.KeyCode == Keys.F4 || (e.Alt && e.KeyCode == Keys.Down))
                {
                    ShowPopup();
                    e.Handled = true;
                }
            };
        }

        public override string EditorTypeName { get { return "PopupBaseEdit"; } }

        public new RepositoryItemPopupBase Properties
        {
            get { return (RepositoryItemPopupBase)base.Properties; }
        }

        public bool IsPopupOpen
        {
            get { return popupForm != null; }
        }

        public Control PopupWindow
        {
            get { return popupForm; }
        }

        protected virtual PopupBaseForm CreatePopupForm()
        {
            return null;
        }

        public virtual void ShowPopup()
        {
            if (popupForm != null || Properties.ReadOnly || !Enabled)
            {
                return;
            }
            var query = new CancelEventArgs();
            Properties.RaiseQueryPopUp(this, query);
            if (query.Cancel)
            {
                return;
            }
            var form = CreatePopupForm();
            if (form == null)
            {
                return;
            }
            popupForm = form;
            form.Bounds = CalcPopupBounds(form.GetPopupSize());
            var owner = FindForm();
            if (owner != null)
            {
                form.Show(owner);
            }
            else
            {
                form.Show();
            }
            form.Activate();
            Properties.RaisePopup(this);
        }

        // Shuts the pop-up window and takes its value.
        public void ClosePopup()
        {
            popupForm?.ClosePopup(PopupCloseMode.Normal, true);
        }

        // Shuts the pop-up window and keeps the old value.
        public void CancelPopup()
        {
            popupForm?.ClosePopup(PopupCloseMode.Cancel, false);
        }

        internal void OnPopupClosed(PopupBaseForm form, PopupCloseMode mode, bool accept)
        {
            if (popupForm != form)
            {
                return;
            }
            popupForm = null;
            if (accept)
            {
                SetEditValue(form.ResultValue, true, true);
            }
            Properties.RaiseClosed(this, new ClosedEventArgs(mode));
        }

        // The pop-up width follows PopupWidthMode and PopupFormSize; it opens below the editor, or above when there is no room.
        private Rectangle CalcPopupBounds(Size preferred)
        {
            var item = Properties;
            int width = item.PopupWidthMode == PopupWidthMode.UseEditorWidth ? Width
                : item.PopupFormSize.Width > 0 ? item.PopupFormSize.Width : Math.Max(Width, preferred.Width);
            int height = item.PopupFormSize.Height > 0 ? item.PopupFormSize.Height : preferred.Height;
            Rectangle area = Screen.FromControl(this).WorkingArea;
            width = Math.Min(width, area.Width);
            Point below = PointToScreen(new Point(0, Height));
            Point top = PointToScreen(Point.Empty);
            int roomBelow = area.Bottom - below.Y;
            int roomAbove = top.Y - area.Top;
            int y;
            if (height <= roomBelow || roomBelow >= roomAbove)
            {
                height = Math.Min(height, Math.Max(roomBelow, 100));
                y = Math.Min(below.Y, area.Bottom - height);
            }
            else
            {
                height = Math.Min(height, roomAbove);
                y = top.Y - height;
            }
            int x = Math.Max(area.Left, Math.Min(below.X, area.Right - width));
            return new Rectangle(x, y, width, height);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                CancelPopup();
            }
            base.Dispose(disposing);
        }
    }

    // A one-line box whose text is edited in a multi-line pop-up.
    public partial class MemoExEdit : PopupBaseEdit
    {
        public override string EditorTypeName { get { return "MemoExEdit"; } }

        public new RepositoryItemMemoExEdit Properties
        {
            get { return (RepositoryItemMemoExEdit)base.Properties; }
        }

        protected override bool TextEditorDisabled
        {
            get { return true; }
        }

        protected override string GetEditText()
        {
            return Regex.Replace(base.GetEditText(), "\r?\n", " ");
        }

        protected override PopupBaseForm CreatePopupForm()
        {
            return new MemoExPopupForm(this);
        }
    }

    // Shows Properties.PopupControl in its pop-up window.
    public partial class PopupContainerEdit : PopupBaseEdit
    {
        public override string EditorTypeName { get { return "PopupContainerEdit"; } }

        public new RepositoryItemPopupContainerEdit Properties
        {
            get { return (RepositoryItemPopupContainerEdit)base.Properties; }
        }

        protected override bool TextEditorDisabled
        {
            get { return true; }
        }

        protected override string GetEditText()
        {
            return Properties.GetDisplayText(EditValue);
        }

        protected override PopupBaseForm CreatePopupForm()
        {
            return Properties.PopupControl == null ? null : new PopupContainerForm(this);
        }
    }

    // A drop-down list of check boxes (Properties.Items); the checked values, joined by
    // Properties.SeparatorChar, are the edit value. Disabled items cannot be checked.
    public partial class CheckedComboBoxEdit : PopupContainerEdit
    {
        public override string EditorTypeName { get { return "CheckedComboBoxEdit"; } }

        public new RepositoryItemCheckedComboBoxEdit Properties
        {
            get { return (RepositoryItemCheckedComboBoxEdit)base.Properties; }
        }

        protected override void ShowEditValue()
        {
            Properties.SetChecksFromEditValue(EditValue);
            base.ShowEditValue();
        }

        protected override PopupBaseForm CreatePopupForm()
        {
            return Properties.PopupControl == null ? null : new CheckedPopupContainerForm(this);
        }
    }

    // A drop-down list of the Properties.DataSource values with a search box and a Clear button.
    // Its rows are coloured by Properties.View's RowStyle and CustomDrawCell handlers.
    public partial class SearchLookUpEdit : PopupBaseEdit
    {
        public override string EditorTypeName { get { return "SearchLookUpEdit"; } }

        public new RepositoryItemSearchLookUpEdit Properties
        {
            get { return (RepositoryItemSearchLookUpEdit)base.Properties; }
        }

        protected override bool TextEditorDisabled
        {
            get { return true; }
        }

        protected override string GetEditText()
        {
            return Properties.GetDisplayText(EditValue);
        }

        protected override PopupBaseForm CreatePopupForm()
        {
            return new PopupSearchLookUpEditForm(this);
        }
    }

    // A colour box; the pop-up is the colour dialog.
    public partial class ColorPickEdit : PopupBaseEdit
    {
        public override string EditorTypeName { get { return "ColorPickEdit"; } }

        public new RepositoryItemColorPickEdit Properties
        {
            get { return (RepositoryItemColorPickEdit)base.Properties; }
        }

        public Color Color
        {
            get { return EditValue is Color color ? color : Properties.AutomaticColor; }
            set { EditValue = value; }
        }

        protected override bool TextEditorDisabled
        {
            get { return true; }
        }

        protected override string GetEditText()
        {
            return EditValue == null ? "" : Color.Name;
        }

        protected override void ShowEditValue()
        {
            base.ShowEditValue();
            MaskBox.BackColor = Color;
            MaskBox.ForeColor = Color.GetBrightness() < 0.5f ? Color.White : Color.Black;
        }

        /// <summary>
        /// Opens the modal Windows colour dialog instead of the colour palette pop-up that
        /// DevExpress drops down. Popup is never raised here, and IsPopupOpen stays false while the
        /// dialog is shown.
        /// </summary>
        public override void ShowPopup()
        {
            if (Properties.ReadOnly || !Enabled)
            {
                return;
            }
            var query = new CancelEventArgs();
            Properties.RaiseQueryPopUp(this, query);
            if (query.Cancel)
            {
                return;
            }
            using (var dialog = new ColorDialog { Color = Color, FullOpen = true })
            {
                bool accepted = dialog.ShowDialog(FindForm()) == DialogResult.OK;
                if (accepted)
                {
                    SetEditValue(dialog.Color, true, true);
                }
                Properties.RaiseClosed(this, new ClosedEventArgs(accepted ? PopupCloseMode.Normal : PopupCloseMode.Cancel));
            }
        }
    }
}

namespace DevExpress.XtraEditors.Popup
{
    // The borderless window a pop-up editor opens under itself. Escape or Cancel shuts it keeping
    // the old value; OK, or clicking elsewhere, takes ResultValue.
    public partial class PopupBaseForm : Form
    {
        private bool closing;
        private bool activated;

        public PopupBaseForm(PopupBaseEdit ownerEdit)
        {
            OwnerEdit = ownerEdit;
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            KeyPreview = true;
            Padding = new Padding(1);
            BackColor = SystemColors.ControlDark;
            Font = ownerEdit.Font;
        }

        public PopupBaseEdit OwnerEdit { get; }

        // The value the editor takes when the window shuts with OK.
        public virtual object ResultValue
        {
            get { return OwnerEdit.EditValue; }
        }

        // The size wanted when the repository item names none.
        public virtual Size GetPopupSize()
        {
            return new Size(Math.Max(OwnerEdit.Width, 250), 220);
        }

        public void ClosePopup(PopupCloseMode mode, bool accept)
        {
            if (closing)
            {
                return;
            }
            closing = true;
            object result = accept ? ResultValue : null;
            Close();
            if (accept)
            {
                AcceptResult(result);
            }
            OwnerEdit.OnPopupClosed(this, mode, accept);
        }

        // Lets a pop-up store what it takes before the editor's value changes.
        protected virtual void AcceptResult(object result)
        {
        }

        // A bottom panel with OK and Cancel buttons.
        protected Panel CreateButtonsPanel()
        {
            var panel = new Panel { Dock = DockStyle.Bottom, Height = 32, BackColor = SystemColors.Control };
            var ok = new Button { Text = "OK", Width = 75, Anchor = AnchorStyles.Top | AnchorStyles.Right };
            var cancel = new Button { Text = "Cancel", Width = 75, Anchor = AnchorStyles.Top | AnchorStyles.Right };
            ok.Click += (s, e) => ClosePopup(PopupCloseMode.ButtonClick, true);
            cancel.Click += (s, e) => ClosePopup(PopupCloseMode.Cancel, false);
            panel.Controls.Add(ok);
            panel.Controls.Add(cancel);
            panel.Layout += (s, e) =>
            {
                cancel.Location = new Point(panel.ClientSize.Width - cancel.Width - 4, 4);
                ok.Location = new Point(cancel.Left - ok.Width - 4, 4);
            };
            return panel;
        }

        protected override void OnActivated(EventArgs e)
        {
            base.OnActivated(e);
            activated = true;
        }

        protected override void OnDeactivate(EventArgs e)
        {
            base.OnDeactivate(e);
            if (activated && !closing)
            {
                ClosePopup(PopupCloseMode.Immediate, true);
            }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.KeyCode == Keys.Escape)
            {
                ClosePopup(PopupCloseMode.Cancel, false);
                e.Handled = true;
            }
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            if (!closing)
            {
                closing = true;
                OwnerEdit.OnPopupClosed(this, PopupCloseMode.Immediate, false);
            }
        }
    }

    // A multi-line text box with OK and Cancel.
    public partial class MemoExPopupForm : PopupBaseForm
    {
        private readonly TextBox memo = new TextBox
        {
            Multiline = true,
            AcceptsReturn = true,
            WordWrap = true,
            ScrollBars = ScrollBars.Vertical,
            Dock = DockStyle.Fill
        };
        private readonly string shownText;

        public MemoExPopupForm(MemoExEdit ownerEdit) : base(ownerEdit)
        {
            shownText = Regex.Replace(Convert.ToString(ownerEdit.EditValue, CultureInfo.CurrentCulture) ?? "", "\r?\n", Environment.NewLine);
            memo.Text = shownText;
            memo.ReadOnly = ownerEdit.Properties.ReadOnly;
            ownerEdit.Properties.Appearance.ApplyTo(memo);
            Controls.Add(memo);
            Controls.Add(CreateButtonsPanel());
            Shown += (s, e) =>
            {
                memo.Focus();
                memo.SelectionStart = memo.TextLength;
            };
        }

        public override object ResultValue
        {
            // Unchanged text keeps the value as it was stored.
            get { return memo.Text == shownText ? OwnerEdit.EditValue : memo.Text; }
        }
    }

    // Shows the editor's Properties.PopupControl with OK and Cancel.
    public partial class PopupContainerForm : PopupBaseForm
    {
        public PopupContainerForm(PopupContainerEdit ownerEdit) : base(ownerEdit)
        {
            PopupControl = ownerEdit.Properties.PopupControl;
            PopupControl.Dock = DockStyle.Fill;
            PopupControl.Visible = true;
            Controls.Add(PopupControl);
            Controls.Add(CreateButtonsPanel());
        }

        public PopupContainerControl PopupControl { get; }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // The panel belongs to the repository item and is shown again by the next pop-up.
            Controls.Remove(PopupControl);
            base.OnFormClosing(e);
        }
    }

    // The check list of a CheckedComboBoxEdit: one check box per item, painted through the
    // repository item's DrawListBoxItem handlers; disabled items cannot be checked.
    public partial class CheckedPopupContainerForm : PopupContainerForm
    {
        private const int GlyphSize = 13;
        private readonly ListBox list = new ListBox
        {
            DrawMode = DrawMode.OwnerDrawVariable,
            Dock = DockStyle.Fill,
            IntegralHeight = false,
            BorderStyle = BorderStyle.None,
            BackColor = SystemColors.Window
        };
        private readonly List<CheckedListBoxItem> items;
        private readonly CheckState[] states;
        private string searchText = "";
        private DateTime lastKey;

        public CheckedPopupContainerForm(CheckedComboBoxEdit ownerEdit) : base(ownerEdit)
        {
            var item = ownerEdit.Properties;
            // Only the repository item's own items are listed. This stub adds no Select All row,
            // which DevExpress shows at the top of a CheckedComboBoxEdit list by default.
            items = item.GetItems().ToList();
            var values = item.SplitEditValue(ownerEdit.EditValue);
            states = items.Select(i => values.Contains(Convert.ToString(i.Value, CultureInfo.CurrentCulture).Trim()) ? CheckState.Checked : CheckState.Unchecked).ToArray();
            list.Font = item.AppearanceDropDown.Font ?? ownerEdit.Font;
            list.Items.AddRange(items.ToArray());
            list.MeasureItem += List_MeasureItem;
            list.DrawItem += List_DrawItem;
            list.MouseClick += List_MouseClick;
            list.KeyDown += List_KeyDown;
            list.KeyPress += List_KeyPress;
            PopupControl.Controls.Clear();
            PopupControl.Controls.Add(list);
            Shown += (s, e) => list.Focus();
        }

        public CheckedComboBoxEdit CheckedOwner
        {
            get { return (CheckedComboBoxEdit)OwnerEdit; }
        }

        public override object ResultValue
        {
            get
            {
                var checkedValues = items.Where((i, index) => states[index] == CheckState.Checked).Select(i => Convert.ToString(i.Value, CultureInfo.CurrentCulture));
                return string.Join(CheckedOwner.Properties.Separator, checkedValues);
            }
        }

        public override Size GetPopupSize()
        {
            int rows = Math.Max(1, Math.Min(CheckedOwner.Properties.DropDownRows, items.Count));
            return new Size(Math.Max(OwnerEdit.Width, 250), rows * (list.Font.Height + 6) + 36);
        }

        // The check marks shown are written to the items before the edit value changes.
        protected override void AcceptResult(object result)
        {
            for (int i = 0; i < items.Count; i++)
            {
                items[i].CheckState = states[i];
            }
        }

        // Checks or clears the item at an index, unless it is disabled.
        public void ToggleItem(int index)
        {
            if (index < 0 || index >= items.Count || !items[index].Enabled)
            {
                return;
            }
            states[index] = states[index] == CheckState.Checked ? CheckState.Unchecked : CheckState.Checked;
            list.Invalidate(list.GetItemRectangle(index));
        }

        private bool WrapText
        {
            get { return CheckedOwner.Properties.ItemAutoHeight || CheckedOwner.Properties.AppearanceDropDown.TextOptions.WordWrap == WordWrap.Wrap; }
        }

        private void List_MeasureItem(object sender, MeasureItemEventArgs e)
        {
            int height = list.Font.Height + 6;
            if (CheckedOwner.Properties.ItemAutoHeight)
            {
                int width = Math.Max(50, list.ClientSize.Width - GlyphSize - 10);
                var size = TextRenderer.MeasureText(items[e.Index].ToString(), list.Font, new Size(width, int.MaxValue),
                    TextFormatFlags.WordBreak | TextFormatFlags.NoPrefix);
                height = Math.Max(height, size.Height + 6);
            }
            e.ItemHeight = Math.Min(255, height);
        }

        private void List_DrawItem(object sender, DrawItemEventArgs e)
        {
            if (e.Index < 0 || e.Index >= items.Count)
            {
                return;
            }
            var bounds = e.Bounds;
            var glyph = new Rectangle(bounds.X + 3, bounds.Y + (Math.Min(bounds.Height, list.Font.Height + 6) - GlyphSize) / 2, GlyphSize, GlyphSize);
            var info = new CheckedListBoxViewInfo.CheckedItemInfo(bounds, glyph, states[e.Index]);
            var appearance = new AppearanceObject();
            appearance.Assign(CheckedOwner.Properties.AppearanceDropDown);
            var args = new ListBoxDrawItemEventArgs(new GraphicsCache(e.Graphics), appearance, bounds, items[e.Index], e.Index, e.State, info, DrawDefault);
            CheckedOwner.Properties.RaiseDrawListBoxItem(OwnerEdit, args);
            if (!args.Handled)
            {
                DrawDefault(args);
            }
        }

        private void DrawDefault(ListBoxDrawItemEventArgs e)
        {
            var info = (CheckedListBoxViewInfo.CheckedItemInfo)e.GetItemInfo();
            var item = (CheckedListBoxItem)e.Item;
            bool selected = (e.State & DrawItemState.Selected) != 0;
            Color back = selected ? Color.FromArgb(204, 228, 247) : e.Appearance.BackColor.IsEmpty ? list.BackColor : e.Appearance.BackColor;
            Color fore = !item.Enabled ? SystemColors.GrayText : e.Appearance.ForeColor.IsEmpty ? list.ForeColor : e.Appearance.ForeColor;
            using (var brush = new SolidBrush(back))
            {
                e.Graphics.FillRectangle(brush, e.Bounds);
            }
            var state = info.CheckArgs.CheckState == CheckState.Checked ? ButtonState.Checked : ButtonState.Normal;
            ControlPaint.DrawCheckBox(e.Graphics, info.CheckArgs.GlyphRect, state | (item.Enabled ? ButtonState.Flat : ButtonState.Inactive));
            var textBounds = Rectangle.FromLTRB(info.CheckArgs.GlyphRect.Right + 5, e.Bounds.Top + 3, e.Bounds.Right - 2, e.Bounds.Bottom - 2);
            var flags = TextFormatFlags.NoPrefix | TextFormatFlags.Left | (WrapText ? TextFormatFlags.WordBreak : TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis);
            TextRenderer.DrawText(e.Graphics, item.ToString(), e.Appearance.Font ?? list.Font, textBounds, fore, flags);
        }

        private void List_MouseClick(object sender, MouseEventArgs e)
        {
            ToggleItem(list.IndexFromPoint(e.Location));
        }

        private void List_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Space)
            {
                ToggleItem(list.SelectedIndex);
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Enter)
            {
                ClosePopup(PopupCloseMode.CloseUpKey, true);
                e.Handled = true;
            }
        }

        // With IncrementalSearch, typed letters select the first item that starts with them.
        private void List_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!CheckedOwner.Properties.IncrementalSearch || char.IsControl(e.KeyChar) || e.KeyChar == ' ')
            {
                return;
            }
            searchText = (DateTime.Now - lastKey).TotalSeconds > 1 ? e.KeyChar.ToString() : searchText + e.KeyChar;
            lastKey = DateTime.Now;
            int index = items.FindIndex(i => i.ToString().StartsWith(searchText, StringComparison.CurrentCultureIgnoreCase));
            if (index >= 0)
            {
                list.SelectedIndex = index;
            }
            e.Handled = true;
        }
    }

    // The list of a SearchLookUpEdit: a search box over the rows of the data source, and a Clear
    // button (layout item "lciClear") that empties the value. Controls: [0] rows, [1] search box,
    // [2] search caption, [3] bottom panel holding the LayoutControl with the Clear button.
    public partial class PopupSearchLookUpEditForm : PopupBaseForm
    {
        /// <summary>
        /// Rows are a ListBox of each record's GetRecordText. DevExpress shows the records in
        /// Properties.View as a grid with its find panel, and only that view's RowStyle and
        /// CustomDrawCell handlers are reached here.
        /// </summary>
        private readonly ListBox list = new ListBox
        {
            DrawMode = DrawMode.OwnerDrawVariable,
            Dock = DockStyle.Fill,
            IntegralHeight = false,
            BorderStyle = BorderStyle.None,
            BackColor = SystemColors.Window
        };
        private readonly TextBox searchBox = new TextBox { Dock = DockStyle.Top };
        private readonly List<object> records;
        private object result;

        public PopupSearchLookUpEditForm(SearchLookUpEdit ownerEdit) : base(ownerEdit)
        {
            records = ownerEdit.Properties.GetRecords();
            result = ownerEdit.EditValue;
            list.Font = ownerEdit.Properties.AppearanceDropDown.Font ?? ownerEdit.Font;
            list.MeasureItem += List_MeasureItem;
            list.DrawItem += List_DrawItem;
            list.MouseClick += (s, e) => Choose(list.IndexFromPoint(e.Location));
            list.KeyDown += (s, e) =>
            {
                if (e.KeyCode == Keys.Enter)
                {
                    Choose(list.SelectedIndex);
                    e.Handled = true;
                }
            };
            searchBox.TextChanged += (s, e) => FillRows();
            searchBox.KeyDown += (s, e) =>
            {
                if (e.KeyCode == Keys.Down && list.Items.Count > 0)
                {
                    list.Focus();
                    list.SelectedIndex = 0;
                    e.Handled = true;
                }
                else if (e.KeyCode == Keys.Enter && list.Items.Count > 0)
                {
                    Choose(0);
                    e.Handled = true;
                }
            };

            var caption = new Label { Text = "Search:", Dock = DockStyle.Top, Height = 20, BackColor = SystemColors.Control, TextAlign = ContentAlignment.MiddleLeft };
            // The callers' Click handlers run first; the value is emptied only if the editor is
            // still open in its place afterwards.
            ClearButton = new ClearSelectionButton(() =>
            {
                if (OwnerEdit.Parent != null)
                {
                    result = null;
                    ClosePopup(PopupCloseMode.ButtonClick, true);
                }
            }) { Text = GridLocalizer.Active.GetLocalizedString(GridStringId.PopupFilterClear), Height = 26 };
            var layout = new LayoutControl { Dock = DockStyle.Fill };
            var group = new LayoutControlGroup { GroupBordersVisible = false };
            layout.Root = group;
            group.Items.Add(new LayoutControlItem { Name = "lciClear", Control = ClearButton, TextVisible = false });
            var bottom = new Panel { Dock = DockStyle.Bottom, Height = 34, BackColor = SystemColors.Control };
            bottom.Controls.Add(layout);

            Controls.Add(list);
            Controls.Add(searchBox);
            Controls.Add(caption);
            Controls.Add(bottom);
            FillRows();
            Shown += (s, e) => searchBox.Focus();
        }

        public SearchLookUpEdit LookUpOwner
        {
            get { return (SearchLookUpEdit)OwnerEdit; }
        }

        public SimpleButton ClearButton { get; }

        // A button that raises Click and then clears.
        private sealed class ClearSelectionButton : SimpleButton
        {
            private readonly Action clear;

            public ClearSelectionButton(Action clear)
            {
                this.clear = clear;
            }

            protected override void OnClick(EventArgs e)
            {
                base.OnClick(e);
                clear();
            }
        }

        public override object ResultValue
        {
            get { return result; }
        }

        public override Size GetPopupSize()
        {
            int rows = Math.Max(1, Math.Min(15, records.Count));
            return new Size(Math.Max(OwnerEdit.Width, 300), rows * (list.Font.Height + 6) + 90);
        }

        // Shows the records whose text holds the search text (any case), in data source order.
        private void FillRows()
        {
            string search = searchBox.Text.Trim();
            var rows = records.Where(r => search.Length == 0
                || LookUpOwner.Properties.GetRecordText(r).IndexOf(search, StringComparison.CurrentCultureIgnoreCase) >= 0).ToArray();
            list.BeginUpdate();
            list.Items.Clear();
            list.Items.AddRange(rows);
            list.EndUpdate();
        }

        // Takes the row at an index as the value and shuts the list.
        public void Choose(int index)
        {
            if (index < 0 || index >= list.Items.Count)
            {
                return;
            }
            result = LookUpOwner.Properties.GetRecordValue(list.Items[index]);
            ClosePopup(PopupCloseMode.Normal, true);
        }

        private void List_MeasureItem(object sender, MeasureItemEventArgs e)
        {
            int width = Math.Max(50, list.ClientSize.Width - 8);
            var size = TextRenderer.MeasureText(LookUpOwner.Properties.GetRecordText(list.Items[e.Index]), list.Font, new Size(width, int.MaxValue),
                TextFormatFlags.WordBreak | TextFormatFlags.NoPrefix);
            e.ItemHeight = Math.Min(255, Math.Max(list.Font.Height + 6, size.Height + 6));
        }

        private void List_DrawItem(object sender, DrawItemEventArgs e)
        {
            if (e.Index < 0 || e.Index >= list.Items.Count)
            {
                return;
            }
            object record = list.Items[e.Index];
            var appearance = new AppearanceObject();
            appearance.Assign(LookUpOwner.Properties.AppearanceDropDown);
            var view = LookUpOwner.Properties.View;
            view.RaisePopupRowStyle(new DevExpress.XtraGrid.Views.Grid.RowStyleEventArgs(e.Index, appearance));
            view.RaisePopupCustomDrawCell(new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs(e.Index, LookUpOwner.Properties.GetRecordValue(record), appearance));
            bool selected = (e.State & DrawItemState.Selected) != 0;
            Color back = selected ? Color.FromArgb(204, 228, 247) : appearance.BackColor.IsEmpty ? list.BackColor : appearance.BackColor;
            Color fore = appearance.ForeColor.IsEmpty ? list.ForeColor : appearance.ForeColor;
            using (var brush = new SolidBrush(back))
            {
                e.Graphics.FillRectangle(brush, e.Bounds);
            }
            var textBounds = Rectangle.FromLTRB(e.Bounds.Left + 4, e.Bounds.Top + 3, e.Bounds.Right - 4, e.Bounds.Bottom - 2);
            TextRenderer.DrawText(e.Graphics, LookUpOwner.Properties.GetRecordText(record), appearance.Font ?? list.Font, textBounds, fore,
                TextFormatFlags.NoPrefix | TextFormatFlags.Left | TextFormatFlags.WordBreak);
        }
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    // Lets a SearchLookUpEdit's list raise its view's row and cell painting events.
    public partial class GridView
    {
        /// <summary>
        /// DevExpress raises RowStyle and CustomDrawCell while painting the grid itself. In this
        /// stub only the SearchLookUpEdit list raises them, once each time it paints an item.
        /// </summary>
        internal void RaisePopupRowStyle(RowStyleEventArgs e)
        {
            RowStyle?.Invoke(this, e);
        }

        internal void RaisePopupCustomDrawCell(DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {
            CustomDrawCell?.Invoke(this, e);
        }
    }
}

// Stand-in for DevExpress: repository items, the settings objects that editors and grid cells share
// (DevExpress.XtraEditors.Repository).
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Registrator;

namespace DevExpress.XtraEditors.Repository
{
    // Settings of one kind of editor. An editor made from it (CreateEditor) uses this very object
    // as its Properties; a grid formats its cells through GetDisplayText.
    public partial class RepositoryItem : Component, ISupportInitialize
    {
        private int updateCount;
        private bool changedWhileLocked;
        private bool readOnly;
        private bool autoHeight = true;
        private BorderStyles borderStyle;

        public RepositoryItem()
        {
            Appearance.Changed += (s, e) => OnPropertiesChanged();
            AppearanceFocused.Changed += (s, e) => OnPropertiesChanged();
            AppearanceReadOnly.Changed += (s, e) => OnPropertiesChanged();
        }

        public string Name { get; set; } = "";
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public AppearanceObject AppearanceFocused { get; } = new AppearanceObject();
        public AppearanceObject AppearanceReadOnly { get; } = new AppearanceObject();

        public bool AutoHeight
        {
            get { return autoHeight; }
            set { autoHeight = value; OnPropertiesChanged(); }
        }

        public bool ReadOnly
        {
            get { return readOnly; }
            set { readOnly = value; OnPropertiesChanged(); }
        }

        public DevExpress.LookAndFeel.UserLookAndFeel LookAndFeel { get; } = new DevExpress.LookAndFeel.UserLookAndFeel();

        public BorderStyles BorderStyle
        {
            get { return borderStyle; }
            set { borderStyle = value; OnPropertiesChanged(); }
        }

        public virtual string EditorTypeName { get { return "BaseEdit"; } }

        public event CustomDisplayTextEventHandler CustomDisplayText;
        public event EventHandler EditValueChanged;

        // Raised when a setting changes, so the editors showing this item apply it.
        public event EventHandler PropertiesChanged;

        /// <summary>
        /// In this stub the new editor gets this object itself through SetProperties. In
        /// DevExpress, the editor is created with its own Properties, and this item's settings are
        /// copied into it with Assign, so later changes to this item do not reach that editor.
        /// </summary>
        public virtual BaseEdit CreateEditor()
        {
            var editor = EditorRegistrationInfo.Default.CreateEditor(EditorTypeName);
            editor.SetProperties(this);
            return editor;
        }

        public virtual string GetDisplayText(object editValue)
        {
            var e = new CustomDisplayTextEventArgs(editValue, FormatEditValue(editValue));
            CustomDisplayText?.Invoke(this, e);
            return e.DisplayText;
        }

        /// <summary>
        /// This stub converts the value with the current culture and nothing else. There is no
        /// DisplayFormat here, while DevExpress formats cell and editor text through the item's
        /// DisplayFormat settings before CustomDisplayText is raised.
        /// </summary>
        protected virtual string FormatEditValue(object editValue)
        {
            return IsNullValue(editValue) ? "" : Convert.ToString(editValue, CultureInfo.CurrentCulture);
        }

        protected static bool IsNullValue(object value)
        {
            return value == null || value is DBNull || (value is string text && text.Length == 0);
        }

        internal void RaiseEditValueChanged(object editor)
        {
            EditValueChanged?.Invoke(editor, EventArgs.Empty);
        }

        public virtual void Assign(RepositoryItem item)
        {
            BeginUpdate();
            try
            {
                autoHeight = item.AutoHeight;
                readOnly = item.ReadOnly;
                borderStyle = item.BorderStyle;
                Appearance.Assign(item.Appearance);
                AppearanceFocused.Assign(item.AppearanceFocused);
                AppearanceReadOnly.Assign(item.AppearanceReadOnly);
                CustomDisplayText = item.CustomDisplayText;
                EditValueChanged = item.EditValueChanged;
                OnPropertiesChanged();
            }
            finally
            {
                EndUpdate();
            }
        }

        public void BeginUpdate()
        {
            updateCount++;
        }

        public void EndUpdate()
        {
            if (updateCount > 0 && --updateCount == 0 && changedWhileLocked)
            {
                changedWhileLocked = false;
                PropertiesChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public void BeginInit()
        {
            BeginUpdate();
        }

        public void EndInit()
        {
            EndUpdate();
        }

        protected void OnPropertiesChanged()
        {
            if (updateCount > 0)
            {
                changedWhileLocked = true;
                return;
            }
            PropertiesChanged?.Invoke(this, EventArgs.Empty);
        }
    }

    public partial class RepositoryItemTextEdit : RepositoryItem
    {
        private char passwordChar;
        private string nullText = "";
        private bool useReadOnlyAppearance = true;

        public override string EditorTypeName { get { return "TextEdit"; } }

        public char PasswordChar
        {
            get { return passwordChar; }
            set { passwordChar = value; OnPropertiesChanged(); }
        }

        // Shown in place of an empty value.
        public string NullText
        {
            get { return nullText; }
            set { nullText = value ?? ""; OnPropertiesChanged(); }
        }

        public string NullValuePrompt { get; set; } = "";
        public ShowNullValuePromptOptions ShowNullValuePrompt { get; set; }

        // True lets the user empty the value with Ctrl+Delete or Ctrl+0.
        public DefaultBoolean AllowNullInput { get; set; }

        public bool UseReadOnlyAppearance
        {
            get { return useReadOnlyAppearance; }
            set { useReadOnlyAppearance = value; OnPropertiesChanged(); }
        }

        public MaskSettings MaskSettings { get; } = new MaskSettings();

        protected override string FormatEditValue(object editValue)
        {
            if (IsNullValue(editValue))
            {
                return NullText;
            }
            string text = base.FormatEditValue(editValue);
            return PasswordChar != '\0' ? new string(PasswordChar, text.Length) : text;
        }

        public override void Assign(RepositoryItem item)
        {
            BeginUpdate();
            try
            {
                base.Assign(item);
                if (item is RepositoryItemTextEdit source)
                {
                    passwordChar = source.PasswordChar;
                    nullText = source.NullText;
                    NullValuePrompt = source.NullValuePrompt;
                    ShowNullValuePrompt = source.ShowNullValuePrompt;
                    AllowNullInput = source.AllowNullInput;
                    useReadOnlyAppearance = source.UseReadOnlyAppearance;
                    MaskSettings.Assign(source.MaskSettings);
                }
            }
            finally
            {
                EndUpdate();
            }
        }
    }

    public partial class RepositoryItemMemoEdit : RepositoryItemTextEdit
    {
        public override string EditorTypeName { get { return "MemoEdit"; } }
    }

    public partial class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        private TextEditStyles textEditStyle;

        /// <summary>
        /// EditorTypeName is not overridden in this class, so an item of exactly this type reports
        /// "TextEdit" here, and CreateEditor builds a TextEdit. In DevExpress, this item reports
        /// "ButtonEdit", and CreateEditor builds a ButtonEdit.
        /// </summary>
        public EditorButtonCollection Buttons { get; } = new EditorButtonCollection();

        // Standard lets the user type; the other styles only open the pop-up or pick values.
        public TextEditStyles TextEditStyle
        {
            get { return textEditStyle; }
            set { textEditStyle = value; OnPropertiesChanged(); }
        }

        public override void Assign(RepositoryItem item)
        {
            BeginUpdate();
            try
            {
                base.Assign(item);
                if (item is RepositoryItemButtonEdit source)
                {
                    textEditStyle = source.TextEditStyle;
                }
            }
            finally
            {
                EndUpdate();
            }
        }
    }

    public partial class RepositoryItemDateEdit : RepositoryItemButtonEdit
    {
        public override string EditorTypeName { get { return "DateEdit"; } }

        // The digits the user types, e.g. "MMddyyyy"; any other date text is accepted too.
        public string EditMask { get; set; } = "";
        public DateTime MinValue { get; set; } = DateTime.MinValue;
        public DateTime MaxValue { get; set; } = DateTime.MinValue;

        // Turns typed text into a date within MinValue..MaxValue (MaxValue unset when MinValue).
        public bool TryParseDate(string text, out DateTime date)
        {
            text = (text ?? "").Trim();
            bool parsed = (!string.IsNullOrEmpty(EditMask) && text.Length == EditMask.Length && text.All(char.IsDigit)
                    && DateTime.TryParseExact(text, EditMask, CultureInfo.InvariantCulture, DateTimeStyles.None, out date))
                || DateTime.TryParse(text, CultureInfo.CurrentCulture, DateTimeStyles.None, out date);
            if (!parsed)
            {
                return false;
            }
            return date >= MinValue && (MaxValue == DateTime.MinValue || date.Date <= MaxValue.Date);
        }

        protected override string FormatEditValue(object editValue)
        {
            if (editValue is DateTime date)
            {
                return date.ToShortDateString();
            }
            if (editValue is string text && DateTime.TryParse(text, CultureInfo.CurrentCulture, DateTimeStyles.None, out DateTime parsed))
            {
                return parsed.ToShortDateString();
            }
            return base.FormatEditValue(editValue);
        }

        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            if (item is RepositoryItemDateEdit source)
            {
                EditMask = source.EditMask;
                MinValue = source.MinValue;
                MaxValue = source.MaxValue;
            }
        }
    }

    public partial class RepositoryItemSpinEdit : RepositoryItemButtonEdit
    {
        private decimal minValue;
        private decimal maxValue;
        private bool isFloatValue = true;
        private decimal increment = 1;

        public override string EditorTypeName { get { return "SpinEdit"; } }

        public decimal MinValue
        {
            get { return minValue; }
            set { minValue = value; OnPropertiesChanged(); }
        }

        public decimal MaxValue
        {
            get { return maxValue; }
            set { maxValue = value; OnPropertiesChanged(); }
        }

        public bool IsFloatValue
        {
            get { return isFloatValue; }
            set { isFloatValue = value; OnPropertiesChanged(); }
        }

        public decimal Increment
        {
            get { return increment; }
            set { increment = value; OnPropertiesChanged(); }
        }

        public override void Assign(RepositoryItem item)
        {
            BeginUpdate();
            try
            {
                base.Assign(item);
                if (item is RepositoryItemSpinEdit source)
                {
                    minValue = source.MinValue;
                    maxValue = source.MaxValue;
                    isFloatValue = source.IsFloatValue;
                    increment = source.Increment;
                }
            }
            finally
            {
                EndUpdate();
            }
        }
    }

    // Settings shared by the editors that open a pop-up window.
    public partial class RepositoryItemPopupBase : RepositoryItemButtonEdit
    {
        public RepositoryItemPopupBase()
        {
            AppearanceDropDown.Changed += (s, e) => OnPropertiesChanged();
        }

        public override string EditorTypeName { get { return "PopupBaseEdit"; } }

        public ShowDropDown ShowDropDown { get; set; } = ShowDropDown.SingleClick;
        public Size PopupFormSize { get; set; }
        public bool ShowPopupShadow { get; set; } = true;
        public PopupWidthMode PopupWidthMode { get; set; }
        public AppearanceObject AppearanceDropDown { get; } = new AppearanceObject();

        public event CancelEventHandler QueryPopUp;
        public event EventHandler Popup;
        public event ClosedEventHandler Closed;

        internal void RaiseQueryPopUp(object editor, CancelEventArgs e)
        {
            QueryPopUp?.Invoke(editor, e);
        }

        internal void RaisePopup(object editor)
        {
            Popup?.Invoke(editor, EventArgs.Empty);
        }

        internal void RaiseClosed(object editor, ClosedEventArgs e)
        {
            Closed?.Invoke(editor, e);
        }

        public override void Assign(RepositoryItem item)
        {
            BeginUpdate();
            try
            {
                base.Assign(item);
                if (item is RepositoryItemPopupBase source)
                {
                    ShowDropDown = source.ShowDropDown;
                    PopupFormSize = source.PopupFormSize;
                    ShowPopupShadow = source.ShowPopupShadow;
                    PopupWidthMode = source.PopupWidthMode;
                    AppearanceDropDown.Assign(source.AppearanceDropDown);
                    QueryPopUp = source.QueryPopUp;
                    Popup = source.Popup;
                    Closed = source.Closed;
                }
            }
            finally
            {
                EndUpdate();
            }
        }
    }

    public partial class RepositoryItemComboBox : RepositoryItemPopupBase
    {
        public RepositoryItemComboBox()
        {
            Items.CollectionChanged += (s, e) => OnPropertiesChanged();
        }

        public override string EditorTypeName { get { return "ComboBoxEdit"; } }

        public ComboBoxItemCollection Items { get; } = new ComboBoxItemCollection();
        public int DropDownRows { get; set; } = 7;

        public override void Assign(RepositoryItem item)
        {
            BeginUpdate();
            try
            {
                base.Assign(item);
                if (item is RepositoryItemComboBox source)
                {
                    Items.Clear();
                    Items.AddRange(source.Items.ToList());
                    DropDownRows = source.DropDownRows;
                }
            }
            finally
            {
                EndUpdate();
            }
        }
    }

    public partial class RepositoryItemMemoExEdit : RepositoryItemPopupBase
    {
        public override string EditorTypeName { get { return "MemoExEdit"; } }
    }

    public partial class RepositoryItemPopupContainerEdit : RepositoryItemPopupBase
    {
        public override string EditorTypeName { get { return "PopupContainerEdit"; } }

        // The panel shown in the pop-up window.
        public virtual PopupContainerControl PopupControl { get; set; }

        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            if (item is RepositoryItemPopupContainerEdit source)
            {
                PopupControl = source.PopupControl;
            }
        }
    }

    // A drop-down list of check boxes; the checked values, joined by SeparatorChar, are the edit value.
    public partial class RepositoryItemCheckedComboBoxEdit : RepositoryItemPopupContainerEdit
    {
        private object dataSource;
        private string displayMember = "";
        private string valueMember = "";

        public RepositoryItemCheckedComboBoxEdit()
        {
            PopupControl = new PopupContainerControl();
            Items.CollectionChanged += (s, e) => OnPropertiesChanged();
        }

        public override string EditorTypeName { get { return "CheckedComboBoxEdit"; } }

        public CheckedListBoxItemCollection Items { get; } = new CheckedListBoxItemCollection();
        public char SeparatorChar { get; set; } = ',';
        public int DropDownRows { get; set; } = 7;
        public bool IncrementalSearch { get; set; }
        public bool ItemAutoHeight { get; set; }
        public HighlightStyle HighlightedItemStyle { get; set; }

        public event ListBoxDrawItemEventHandler DrawListBoxItem;

        // Items come from the data source when one is set: Description from DisplayMember, Value from ValueMember.
        public object DataSource
        {
            get { return dataSource; }
            set { dataSource = value; RefreshItemsFromDataSource(); }
        }

        public string DisplayMember
        {
            get { return displayMember; }
            set { displayMember = value ?? ""; RefreshItemsFromDataSource(); }
        }

        public string ValueMember
        {
            get { return valueMember; }
            set { valueMember = value ?? ""; RefreshItemsFromDataSource(); }
        }

        public CheckedListBoxItemCollection GetItems()
        {
            RefreshItemsFromDataSource();
            return Items;
        }

        // Re-reads the data source (it may be a query), keeping the check marks of values still present.
        internal void RefreshItemsFromDataSource()
        {
            if (!(dataSource is IEnumerable records))
            {
                return;
            }
            var checks = Items.ToDictionary(i => Convert.ToString(i.Value), i => i.CheckState);
            var fresh = new List<CheckedListBoxItem>();
            foreach (var record in records)
            {
                var item = new CheckedListBoxItem(ReadMember(record, valueMember), Convert.ToString(ReadMember(record, displayMember)));
                if (checks.TryGetValue(Convert.ToString(item.Value), out CheckState state))
                {
                    item.CheckState = state;
                }
                fresh.Add(item);
            }
            Items.Clear();
            Items.AddRange(fresh);
        }

        private static object ReadMember(object record, string member)
        {
            if (string.IsNullOrEmpty(member))
            {
                return record;
            }
            var property = TypeDescriptor.GetProperties(record)[member];
            return property != null ? property.GetValue(record) : record;
        }

        public string Separator
        {
            get { return SeparatorChar + " "; }
        }

        // The values named in an edit value, each trimmed.
        public List<string> SplitEditValue(object editValue)
        {
            if (IsNullValue(editValue))
            {
                return new List<string>();
            }
            return Convert.ToString(editValue).Split(SeparatorChar).Select(v => v.Trim()).Where(v => v.Length > 0).ToList();
        }

        // Joins the values of the checked items into an edit value.
        public string JoinCheckedValues()
        {
            return string.Join(Separator, Items.Where(i => i.CheckState == CheckState.Checked).Select(i => Convert.ToString(i.Value)));
        }

        // Sets each item's check mark from an edit value.
        internal void SetChecksFromEditValue(object editValue)
        {
            var values = SplitEditValue(editValue);
            foreach (var item in Items)
            {
                item.CheckState = values.Contains(Convert.ToString(item.Value).Trim()) ? CheckState.Checked : CheckState.Unchecked;
            }
        }

        protected override string FormatEditValue(object editValue)
        {
            if (IsNullValue(editValue))
            {
                return NullText;
            }
            var texts = SplitEditValue(editValue).Select(v =>
                Items.FirstOrDefault(i => Convert.ToString(i.Value).Trim() == v)?.ToString() ?? v);
            return string.Join(Separator, texts);
        }

        internal void RaiseDrawListBoxItem(object editor, ListBoxDrawItemEventArgs e)
        {
            DrawListBoxItem?.Invoke(editor, e);
        }

        public override void Assign(RepositoryItem item)
        {
            BeginUpdate();
            try
            {
                base.Assign(item);
                if (item is RepositoryItemCheckedComboBoxEdit source)
                {
                    Items.Clear();
                    Items.AddRange(source.Items.Select(i => new CheckedListBoxItem(i.Value, i.Description) { CheckState = i.CheckState, Enabled = i.Enabled }).ToList());
                    SeparatorChar = source.SeparatorChar;
                    DropDownRows = source.DropDownRows;
                    IncrementalSearch = source.IncrementalSearch;
                    ItemAutoHeight = source.ItemAutoHeight;
                    HighlightedItemStyle = source.HighlightedItemStyle;
                    displayMember = source.DisplayMember;
                    valueMember = source.ValueMember;
                    dataSource = source.DataSource;
                    DrawListBoxItem = source.DrawListBoxItem;
                }
            }
            finally
            {
                EndUpdate();
            }
        }
    }

    // A drop-down list of the DataSource values with a search box; the chosen value is the edit value.
    public partial class RepositoryItemSearchLookUpEdit : RepositoryItemPopupBase
    {
        public override string EditorTypeName { get { return "SearchLookUpEdit"; } }

        public object DataSource { get; set; }
        public string DisplayMember { get; set; } = "";
        public string ValueMember { get; set; } = "";
        public BestFitMode BestFitMode { get; set; }
        public DevExpress.XtraGrid.Views.Grid.GridView View { get; } = new DevExpress.XtraGrid.Views.Grid.GridView();

        // The records of the data source, in order.
        public List<object> GetRecords()
        {
            return DataSource is IEnumerable records ? records.Cast<object>().ToList() : new List<object>();
        }

        public object GetRecordValue(object record)
        {
            return ReadMember(record, ValueMember);
        }

        public string GetRecordText(object record)
        {
            return Convert.ToString(ReadMember(record, DisplayMember), CultureInfo.CurrentCulture);
        }

        private static object ReadMember(object record, string member)
        {
            if (record == null || string.IsNullOrEmpty(member))
            {
                return record;
            }
            var property = TypeDescriptor.GetProperties(record)[member];
            return property != null ? property.GetValue(record) : record;
        }

        protected override string FormatEditValue(object editValue)
        {
            if (IsNullValue(editValue))
            {
                return NullText;
            }
            var record = GetRecords().FirstOrDefault(r => Equals(GetRecordValue(r), editValue));
            return record != null ? GetRecordText(record) : base.FormatEditValue(editValue);
        }

        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            if (item is RepositoryItemSearchLookUpEdit source)
            {
                DataSource = source.DataSource;
                DisplayMember = source.DisplayMember;
                ValueMember = source.ValueMember;
                BestFitMode = source.BestFitMode;
            }
        }
    }

    public partial class RepositoryItemColorPickEdit : RepositoryItemPopupBase
    {
        public override string EditorTypeName { get { return "ColorPickEdit"; } }

        // The colour an empty value stands for.
        public Color AutomaticColor { get; set; } = Color.Black;

        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            if (item is RepositoryItemColorPickEdit source)
            {
                AutomaticColor = source.AutomaticColor;
            }
        }
    }

    public partial class RepositoryItemCheckEdit : RepositoryItem
    {
        private string caption = "";

        public override string EditorTypeName { get { return "CheckEdit"; } }

        // The edit values that stand for checked and unchecked (true and false unless set).
        public object ValueChecked { get; set; } = true;
        public object ValueUnchecked { get; set; } = false;

        public string Caption
        {
            get { return caption; }
            set { caption = value ?? ""; OnPropertiesChanged(); }
        }

        public event EventHandler CheckStateChanged;

        public CheckState GetCheckState(object editValue)
        {
            if (ValueMatches(editValue, ValueChecked))
            {
                return CheckState.Checked;
            }
            return ValueMatches(editValue, ValueUnchecked) || IsNullValue(editValue) ? CheckState.Unchecked : CheckState.Indeterminate;
        }

        private static bool ValueMatches(object editValue, object expected)
        {
            return Equals(editValue, expected)
                || string.Equals(Convert.ToString(editValue, CultureInfo.InvariantCulture), Convert.ToString(expected, CultureInfo.InvariantCulture), StringComparison.OrdinalIgnoreCase);
        }

        protected override string FormatEditValue(object editValue)
        {
            return GetCheckState(editValue) == CheckState.Checked ? "Checked" : GetCheckState(editValue) == CheckState.Unchecked ? "Unchecked" : "";
        }

        internal void RaiseCheckStateChanged(object editor)
        {
            CheckStateChanged?.Invoke(editor, EventArgs.Empty);
        }

        public override void Assign(RepositoryItem item)
        {
            BeginUpdate();
            try
            {
                base.Assign(item);
                if (item is RepositoryItemCheckEdit source)
                {
                    ValueChecked = source.ValueChecked;
                    ValueUnchecked = source.ValueUnchecked;
                    caption = source.Caption;
                    CheckStateChanged = source.CheckStateChanged;
                }
            }
            finally
            {
                EndUpdate();
            }
        }
    }

    public partial class RepositoryItemRadioGroup : RepositoryItem
    {
        private RadioGroupItemsLayout itemsLayout;

        public RepositoryItemRadioGroup()
        {
            Items.CollectionChanged += (s, e) => OnPropertiesChanged();
        }

        public override string EditorTypeName { get { return "RadioGroup"; } }

        public RadioGroupItemCollection Items { get; } = new RadioGroupItemCollection();

        public RadioGroupItemsLayout ItemsLayout
        {
            get { return itemsLayout; }
            set { itemsLayout = value; OnPropertiesChanged(); }
        }

        protected override string FormatEditValue(object editValue)
        {
            var item = Items.FirstOrDefault(i => Equals(i.Value, editValue));
            return item != null ? item.ToString() : base.FormatEditValue(editValue);
        }

        public override void Assign(RepositoryItem item)
        {
            BeginUpdate();
            try
            {
                base.Assign(item);
                if (item is RepositoryItemRadioGroup source)
                {
                    Items.Clear();
                    Items.AddRange(source.Items.Select(i => new RadioGroupItem(i.Value, i.Description)).ToList());
                    itemsLayout = source.ItemsLayout;
                }
            }
            finally
            {
                EndUpdate();
            }
        }
    }
}

// Stand-in for DevExpress: editor event arguments, option enums, items and collections (DevExpress.XtraEditors.Controls).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;

namespace DevExpress.XtraEditors.Controls
{
    public enum TextEditStyles
    {
        Standard,
        DisableTextEditor,
        HideTextEditor
    }

    public enum ShowDropDown
    {
        Never,
        SingleClick,
        DoubleClick
    }

    public enum BestFitMode
    {
        None,
        BestFit,
        BestFitResizePopup
    }

    public enum PopupWidthMode
    {
        Default,
        ContentWidth,
        UseEditorWidth
    }

    public enum HighlightStyle
    {
        Default,
        Standard,
        Skinned
    }

    [Flags]
    public enum ShowNullValuePromptOptions
    {
        Default = 0,
        EmptyValue = 1,
        EditorFocused = 2,
        EditorReadOnly = 4,
        NullValue = 8
    }

    public enum BorderStyles
    {
        Default,
        NoBorder,
        Simple,
        Flat,
        HotFlat,
        UltraFlat,
        Style3D,
        Office2003
    }

    /// <summary>
    /// Holds only some of the button kinds that DevExpress's ButtonPredefines defines; the library
    /// also has kinds such as Left, Right, Up, Down, Plus and Minus, so a kind's number here need
    /// not match its number in the library.
    /// </summary>
    public enum ButtonPredefines
    {
        Glyph,
        Combo,
        Ellipsis,
        Close,
        OK,
        Delete,
        DropDown,
        Search,
        Clear
    }

    public enum PopupCloseMode
    {
        Normal,
        Cancel,
        Immediate,
        ButtonClick,
        CloseUpKey
    }

    public partial class CustomDisplayTextEventArgs : EventArgs
    {
        public CustomDisplayTextEventArgs(object value, string displayText)
        {
            Value = value;
            DisplayText = displayText;
        }

        public object Value { get; }
        public string DisplayText { get; set; }
    }

    public delegate void CustomDisplayTextEventHandler(object sender, CustomDisplayTextEventArgs e);

    public partial class ClosedEventArgs : EventArgs
    {
        public ClosedEventArgs(PopupCloseMode closeMode)
        {
            CloseMode = closeMode;
        }

        public PopupCloseMode CloseMode { get; }
    }

    public delegate void ClosedEventHandler(object sender, ClosedEventArgs e);

    public partial class EditorButton
    {
        public EditorButton(ButtonPredefines kind)
        {
            Kind = kind;
        }

        public ButtonPredefines Kind { get; set; }
    }

    public partial class EditorButtonCollection : Collection<EditorButton>
    {
        public void AddRange(EditorButton[] buttons)
        {
            foreach (var button in buttons)
            {
                Add(button);
            }
        }
    }

    // A list of items that tells its owner when it changes.
    public partial class NotifyingCollection<T> : Collection<T>
    {
        public event EventHandler CollectionChanged;

        public void AddRange(IEnumerable<T> items)
        {
            foreach (var item in items)
            {
                Items.Add(item);
            }
            OnCollectionChanged();
        }

        protected override void InsertItem(int index, T item)
        {
            base.InsertItem(index, item);
            OnCollectionChanged();
        }

        protected override void SetItem(int index, T item)
        {
            base.SetItem(index, item);
            OnCollectionChanged();
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            OnCollectionChanged();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            OnCollectionChanged();
        }

        protected void OnCollectionChanged()
        {
            CollectionChanged?.Invoke(this, EventArgs.Empty);
        }
    }

    public partial class ComboBoxItemCollection : NotifyingCollection<object>
    {
        public void AddRange(object[] items)
        {
            AddRange((IEnumerable<object>)items);
        }
    }

    public partial class RadioGroupItem
    {
        public RadioGroupItem(object value, string description)
        {
            Value = value;
            Description = description;
        }

        public object Value { get; set; }
        public string Description { get; set; }
        public bool Enabled { get; set; } = true;

        public override string ToString()
        {
            return Description ?? Convert.ToString(Value);
        }
    }

    public partial class RadioGroupItemCollection : NotifyingCollection<RadioGroupItem>
    {
        public void AddRange(RadioGroupItem[] items)
        {
            AddRange((IEnumerable<RadioGroupItem>)items);
        }
    }

    public partial class CheckedListBoxItem
    {
        public CheckedListBoxItem(object value) : this(value, null)
        {
        }

        public CheckedListBoxItem(object value, string description)
        {
            Value = value;
            Description = description;
        }

        public object Value { get; set; }
        public string Description { get; set; }
        public CheckState CheckState { get; set; }
        public bool Enabled { get; set; } = true;

        public override string ToString()
        {
            return Description ?? Convert.ToString(Value);
        }
    }

    public partial class CheckedListBoxItemCollection : NotifyingCollection<CheckedListBoxItem>
    {
        public void Add(object value)
        {
            base.Add(value as CheckedListBoxItem ?? new CheckedListBoxItem(value));
        }

        public void AddRange(CheckedListBoxItem[] items)
        {
            AddRange((IEnumerable<CheckedListBoxItem>)items);
        }
    }
}

namespace DevExpress.XtraEditors
{
    public enum RadioGroupItemsLayout
    {
        Default,
        Column,
        Flow
    }

    // Raised for each list item as it is painted; the handler may change Appearance, paint by
    // itself (Handled) or ask for the default painting at once (DefaultDraw).
    public partial class ListBoxDrawItemEventArgs : EventArgs
    {
        private readonly Action<ListBoxDrawItemEventArgs> defaultDraw;
        private readonly object itemInfo;

        public ListBoxDrawItemEventArgs(GraphicsCache cache, AppearanceObject appearance, Rectangle bounds, object item, int index,
            DrawItemState state, object itemInfo, Action<ListBoxDrawItemEventArgs> defaultDraw)
        {
            Cache = cache;
            Appearance = appearance;
            Bounds = bounds;
            Item = item;
            Index = index;
            State = state;
            this.itemInfo = itemInfo;
            this.defaultDraw = defaultDraw;
        }

        public GraphicsCache Cache { get; }
        public Graphics Graphics { get { return Cache.Graphics; } }
        public AppearanceObject Appearance { get; }
        public Rectangle Bounds { get; }
        public object Item { get; }
        public int Index { get; }
        public DrawItemState State { get; }
        public bool Handled { get; set; }

        public object GetItemInfo()
        {
            return itemInfo;
        }

        public void DefaultDraw()
        {
            defaultDraw(this);
            Handled = true;
        }
    }

    public delegate void ListBoxDrawItemEventHandler(object sender, ListBoxDrawItemEventArgs e);
}

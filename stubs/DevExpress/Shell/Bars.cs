// Stand-in for DevExpress: bars and bar items (DevExpress.XtraBars) shown as a MenuStrip on the form.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace DevExpress.XtraBars
{
    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    public partial class ItemClickEventArgs : EventArgs
    {
        public ItemClickEventArgs(BarItem item, BarItemLink link)
        {
            Item = item;
            Link = link;
        }

        public BarItem Item { get; }

        public BarItemLink Link { get; }
    }

    // One place where an item shows, with the caption shown there.
    public partial class BarItemLink
    {
        public BarItemLink(BarItem item, string displayCaption)
        {
            Item = item;
            DisplayCaption = displayCaption;
        }

        public BarItem Item { get; }

        public string DisplayCaption { get; }
    }

    // An item placed in a bar or a sub-menu; BeginGroup puts a separator before it.
    public partial class LinkPersistInfo
    {
        public LinkPersistInfo(BarItem item)
            : this(item, false)
        {
        }

        public LinkPersistInfo(BarItem item, bool beginGroup)
        {
            Item = item;
            BeginGroup = beginGroup;
        }

        public BarItem Item { get; }

        public bool BeginGroup { get; }
    }

    // The items of a bar or sub-menu; any change rebuilds the menus that show them.
    public partial class LinksInfo : Collection<LinkPersistInfo>
    {
        private readonly Action changed;

        internal LinksInfo(Action changed)
        {
            this.changed = changed;
        }

        public void Add(BarItem item)
        {
            Add(new LinkPersistInfo(item));
        }

        public void AddRange(LinkPersistInfo[] links)
        {
            foreach (LinkPersistInfo link in links)
            {
                Items.Add(link);
            }
            changed();
        }

        protected override void InsertItem(int index, LinkPersistInfo item)
        {
            base.InsertItem(index, item);
            changed();
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            changed();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            changed();
        }

        // Fills a menu with a fresh menu entry for each item, separators where groups begin.
        internal void FillMenu(ToolStripItemCollection menu, bool inDropDown)
        {
            var old = menu.Cast<ToolStripItem>().ToList();
            menu.Clear();
            old.ForEach(entry => entry.Dispose());
            foreach (LinkPersistInfo link in this.Where(link => link.Item != null))
            {
                if (link.BeginGroup && menu.Count > 0)
                {
                    menu.Add(new ToolStripSeparator());
                }
                menu.Add(link.Item.CreateEntry(inDropDown));
            }
        }
    }

    // An item of a bar. Each place it shows is a menu entry that follows its Caption.
    public abstract partial class BarItem : Component
    {
        private readonly List<ToolStripItem> entries = new List<ToolStripItem>();
        private string caption = string.Empty;

        public event ItemClickEventHandler ItemClick;

        public string Name { get; set; }

        public string Caption
        {
            get { return caption; }
            set
            {
                caption = value ?? string.Empty;
                foreach (ToolStripItem entry in Entries)
                {
                    entry.Text = caption;
                }
            }
        }

        protected IEnumerable<ToolStripItem> Entries
        {
            get
            {
                entries.RemoveAll(entry => entry.IsDisposed);
                return entries.ToArray();
            }
        }

        internal ToolStripItem CreateEntry(bool inDropDown)
        {
            ToolStripItem entry = MakeEntry(inDropDown);
            entry.Text = caption;
            entries.Add(entry);
            return entry;
        }

        protected abstract ToolStripItem MakeEntry(bool inDropDown);

        protected void OnItemClick(string displayCaption)
        {
            ItemClick?.Invoke(this, new ItemClickEventArgs(this, new BarItemLink(this, displayCaption)));
        }
    }

    public partial class BarButtonItem : BarItem
    {
        protected override ToolStripItem MakeEntry(bool inDropDown)
        {
            var entry = new ToolStripMenuItem();
            entry.Click += (sender, e) => OnItemClick(Caption);
            return entry;
        }
    }

    // A menu entry with a check mark (a pressed button on a bar); clicking it flips Checked.
    public partial class BarCheckItem : BarItem
    {
        private bool isChecked;

        public event ItemClickEventHandler CheckedChanged;

        public bool Checked
        {
            get { return isChecked; }
            set
            {
                if (isChecked == value)
                {
                    return;
                }
                isChecked = value;
                foreach (ToolStripItem entry in Entries)
                {
                    ShowChecked(entry);
                }
                CheckedChanged?.Invoke(this, new ItemClickEventArgs(this, new BarItemLink(this, Caption)));
            }
        }

        protected override ToolStripItem MakeEntry(bool inDropDown)
        {
            ToolStripItem entry = inDropDown ? (ToolStripItem)new ToolStripMenuItem() : new ToolStripButton();
            ShowChecked(entry);
            entry.Click += (sender, e) =>
            {
                Checked = !Checked;
                OnItemClick(Caption);
            };
            return entry;
        }

        private void ShowChecked(ToolStripItem entry)
        {
            if (entry is ToolStripMenuItem menuItem)
            {
                menuItem.Checked = isChecked;
            }
            else if (entry is ToolStripButton button)
            {
                button.Checked = isChecked;
            }
        }
    }

    // An on/off switch, shown like a check item.
    public partial class BarToggleSwitchItem : BarCheckItem
    {
    }

    // A sub-menu of other items; opening it raises ItemClick.
    public partial class BarSubItem : BarItem
    {
        public BarSubItem()
        {
            LinksPersistInfo = new LinksInfo(RebuildMenus);
        }

        public LinksInfo LinksPersistInfo { get; }

        protected override ToolStripItem MakeEntry(bool inDropDown)
        {
            var entry = new ToolStripMenuItem();
            LinksPersistInfo.FillMenu(entry.DropDownItems, true);
            entry.DropDownOpening += (sender, e) => OnItemClick(Caption);
            return entry;
        }

        private void RebuildMenus()
        {
            foreach (ToolStripMenuItem entry in Entries.OfType<ToolStripMenuItem>())
            {
                LinksPersistInfo.FillMenu(entry.DropDownItems, true);
            }
        }
    }

    // A sub-menu listing Strings; choosing one raises ItemClick with that string as the link's
    // caption.
    public partial class BarListItem : BarItem
    {
        public BarListItem()
        {
            Strings = new BarListItemStrings(RebuildLists);
        }

        public BarListItemStrings Strings { get; }

        protected override ToolStripItem MakeEntry(bool inDropDown)
        {
            var entry = new ToolStripMenuItem();
            FillList(entry);
            return entry;
        }

        private void RebuildLists()
        {
            foreach (ToolStripMenuItem entry in Entries.OfType<ToolStripMenuItem>())
            {
                FillList(entry);
            }
        }

        private void FillList(ToolStripMenuItem entry)
        {
            var old = entry.DropDownItems.Cast<ToolStripItem>().ToList();
            entry.DropDownItems.Clear();
            old.ForEach(item => item.Dispose());
            for (int i = 0; i < Strings.Count; i++)
            {
                string text = Strings[i];
                var choice = new ToolStripMenuItem(text);
                choice.Click += (sender, e) => OnItemClick(text);
                entry.DropDownItems.Add(choice);
            }
        }
    }

    public partial class BarListItemStrings : Collection<string>
    {
        private readonly Action changed;

        internal BarListItemStrings(Action changed)
        {
            this.changed = changed;
        }

        public void AddRange(string[] strings)
        {
            foreach (string text in strings)
            {
                Items.Add(text);
            }
            changed();
        }

        protected override void InsertItem(int index, string item)
        {
            base.InsertItem(index, item);
            changed();
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            changed();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            changed();
        }
    }

    // Text shown in a bar or menu; clicking it raises ItemClick.
    public partial class BarStaticItem : BarItem
    {
        protected override ToolStripItem MakeEntry(bool inDropDown)
        {
            var entry = new ToolStripLabel();
            entry.Click += (sender, e) => OnItemClick(Caption);
            return entry;
        }
    }

    // A caption heading a group of items, shown in bold.
    public partial class BarHeaderItem : BarStaticItem
    {
        protected override ToolStripItem MakeEntry(bool inDropDown)
        {
            ToolStripItem entry = base.MakeEntry(inDropDown);
            entry.Font = new Font(entry.Font, FontStyle.Bold);
            return entry;
        }
    }

    public partial class BarItems : Collection<BarItem>
    {
        public void AddRange(BarItem[] items)
        {
            foreach (BarItem item in items)
            {
                Add(item);
            }
        }
    }

    // A row of items shown by its BarManager: the main menu at the top of the form, the status
    // bar at the bottom.
    public partial class Bar : Component
    {
        public Bar()
        {
            LinksPersistInfo = new LinksInfo(() => LinksPersistInfo.FillMenu(Strip.Items, false));
        }

        public string BarName { get; set; }

        public LinksInfo LinksPersistInfo { get; }

        internal MenuStrip Strip { get; } = new MenuStrip();
    }

    public partial class BarCollection : ObservableCollection<Bar>
    {
        public void AddRange(Bar[] bars)
        {
            foreach (Bar bar in bars)
            {
                Add(bar);
            }
        }
    }

    public partial class BarManager : Component
    {
        private readonly ObservableCollection<BarDockControl> dockControls = new ObservableCollection<BarDockControl>();
        private Control form;
        private Bar mainMenu;
        private Bar statusBar;

        /// <summary>
        /// This constructor is private here, so a manager can only be made with a container, and
        /// that container must not be null because the manager is added to it at once. DevExpress
        /// also offers a public parameterless constructor.
        /// </summary>
        private BarManager()
        {
            Bars.CollectionChanged += (sender, e) => PlaceBars();
            dockControls.CollectionChanged += (sender, e) => PlaceBars();
        }

        public BarManager(IContainer container)
            : this()
        {
            container.Add(this);
        }

        public BarCollection Bars { get; } = new BarCollection();

        public ICollection<BarDockControl> DockControls
        {
            get { return dockControls; }
        }

        /// <summary>
        /// Here Items only holds the items. The stub does not link an item to this manager, and
        /// bars show whatever their links list. In DevExpress, adding an item to its manager's
        /// Items is what ties the item to that manager.
        /// </summary>
        public BarItems Items { get; } = new BarItems();

        public Control Form
        {
            get { return form; }
            set { form = value; PlaceBars(); }
        }

        public Bar MainMenu
        {
            get { return mainMenu; }
            set { mainMenu = value; PlaceBars(); }
        }

        public Bar StatusBar
        {
            get { return statusBar; }
            set { statusBar = value; PlaceBars(); }
        }

        // Puts each bar's strip in the dock control on its side of the form (the status bar at
        // the bottom, the others at the top), or straight on the form when there is none.
        internal void PlaceBars()
        {
            if (form == null)
            {
                return;
            }
            foreach (Bar bar in Bars)
            {
                DockStyle side = bar == statusBar ? DockStyle.Bottom : DockStyle.Top;
                Control host = dockControls.FirstOrDefault(d => d.Dock == side) ?? form;
                bar.Strip.Dock = side;
                if (bar.Strip.Parent != host)
                {
                    host.Controls.Add(bar.Strip);
                }
                if (bar == mainMenu && form is Form window)
                {
                    window.MainMenuStrip = bar.Strip;
                }
            }
        }
    }

    // The strip of form edge where a manager's bars sit; it is exactly as tall (or wide) as the
    // bars it holds, and hidden while it holds none.
    public partial class BarDockControl : Panel
    {
        private BarManager manager;

        public BarManager Manager
        {
            get { return manager; }
            set { manager = value; manager?.PlaceBars(); }
        }

        protected override void OnDockChanged(EventArgs e)
        {
            base.OnDockChanged(e);
            manager?.PlaceBars();
            FitContent();
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            e.Control.SizeChanged += ChildSizeChanged;
            FitContent();
        }

        protected override void OnControlRemoved(ControlEventArgs e)
        {
            base.OnControlRemoved(e);
            e.Control.SizeChanged -= ChildSizeChanged;
            FitContent();
        }

        protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
        {
            if (Dock == DockStyle.Top || Dock == DockStyle.Bottom)
            {
                height = Controls.Cast<Control>().Sum(c => c.Height);
            }
            else if (Dock == DockStyle.Left || Dock == DockStyle.Right)
            {
                width = Controls.Cast<Control>().Sum(c => c.Width);
            }
            base.SetBoundsCore(x, y, width, height, specified);
        }

        private void ChildSizeChanged(object sender, EventArgs e)
        {
            FitContent();
        }

        private void FitContent()
        {
            Visible = Controls.Count > 0;
            SetBounds(Left, Top, Width, Height);
        }
    }
}

namespace DevExpress.XtraBars.ToolbarForm
{
    // A form with a toolbar across its top.
    public partial class ToolbarForm : XtraEditors.XtraForm
    {
        public ToolbarFormControl ToolbarFormControl { get; set; }
    }

    // The toolbar of a ToolbarForm: a strip showing the items of TitleItemLinks.
    public partial class ToolbarFormControl : MenuStrip
    {
        public ToolbarFormControl()
        {
            Dock = DockStyle.Top;
            TitleItemLinks = new LinksInfo(() => TitleItemLinks.FillMenu(Items, false));
        }

        public ToolbarFormManager Manager { get; set; }

        public LinksInfo TitleItemLinks { get; }
    }

    public partial class ToolbarFormManager : BarManager
    {
        public ToolbarFormManager(IContainer container)
            : base(container)
        {
        }
    }
}

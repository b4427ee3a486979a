// Stand-in for DevExpress: LayoutControl and its groups and items (DevExpress.XtraLayout) as a panel holding named items.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraLayout
{
    // A named rectangle of a layout, placed by Location and Size inside its group.
    public abstract partial class BaseLayoutItem : Component, ISupportInitialize
    {
        private Point location;
        private Size size;
        private int initializing;

        public string Name { get; set; }

        public bool TextVisible { get; set; } = true;

        public Size TextSize { get; set; }

        public Point Location
        {
            get { return location; }
            set { location = value; OnChanged(); }
        }

        public Size Size
        {
            get { return size; }
            set { size = value; OnChanged(); }
        }

        internal LayoutControl Owner { get; set; }

        public void BeginInit()
        {
            initializing++;
        }

        public void EndInit()
        {
            initializing--;
            OnChanged();
        }

        protected void OnChanged()
        {
            if (initializing == 0)
            {
                Owner?.PerformLayout();
            }
        }
    }

    public partial class LayoutControlItem : BaseLayoutItem
    {
        private Control control;

        public Control Control
        {
            get { return control; }
            set { control = value; OnChanged(); }
        }
    }

    public partial class LayoutControlGroup : BaseLayoutItem
    {
        public LayoutControlGroup()
        {
            Items = new LayoutItemCollection(this);
        }

        public LayoutItemCollection Items { get; }

        public DefaultBoolean EnableIndentsWithoutBorders { get; set; }

        public bool GroupBordersVisible { get; set; } = true;

        // The space kept between the group's edge and its items.
        internal int Indent
        {
            get { return GroupBordersVisible || EnableIndentsWithoutBorders == DefaultBoolean.True ? 10 : 0; }
        }

        // This group's items and, in turn, the items of the groups it holds.
        internal IEnumerable<BaseLayoutItem> AllItems()
        {
            foreach (BaseLayoutItem item in Items)
            {
                yield return item;
                if (item is LayoutControlGroup group)
                {
                    foreach (BaseLayoutItem inner in group.AllItems())
                    {
                        yield return inner;
                    }
                }
            }
        }
    }

    public partial class LayoutItemCollection : Collection<BaseLayoutItem>
    {
        private readonly LayoutControlGroup group;

        public LayoutItemCollection()
        {
        }

        internal LayoutItemCollection(LayoutControlGroup group)
        {
            this.group = group;
        }

        public void AddRange(BaseLayoutItem[] items)
        {
            foreach (BaseLayoutItem item in items)
            {
                Add(item);
            }
        }

        public BaseLayoutItem FindByName(string name)
        {
            return this.FirstOrDefault(item => item.Name == name);
        }

        protected override void InsertItem(int index, BaseLayoutItem item)
        {
            base.InsertItem(index, item);
            if (group?.Owner != null)
            {
                group.Owner.Adopt(group);
            }
        }
    }

    // A panel that places the control of each item of its Root group in the item's rectangle,
    // scaled with the panel's size; items without a size are stacked one under another.
    public partial class LayoutControl : Panel, ISupportInitialize
    {
        private const int ItemPadding = 2;
        private LayoutControlGroup root;
        private bool arranging;

        public LayoutControlGroup Root
        {
            get { return root; }
            set
            {
                root = value;
                if (root != null)
                {
                    Adopt(root);
                }
                PerformLayout();
            }
        }

        // Every item of the layout, in all its groups.
        public LayoutItemCollection Items
        {
            get
            {
                var items = new LayoutItemCollection();
                if (root != null)
                {
                    foreach (BaseLayoutItem item in root.AllItems())
                    {
                        items.Add(item);
                    }
                }
                return items;
            }
        }

        public void BeginInit()
        {
            SuspendLayout();
        }

        public void EndInit()
        {
            ResumeLayout(true);
        }

        internal void Adopt(LayoutControlGroup group)
        {
            group.Owner = this;
            foreach (BaseLayoutItem item in group.AllItems())
            {
                item.Owner = this;
            }
            PerformLayout();
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            if (root == null || arranging)
            {
                return;
            }
            arranging = true;
            try
            {
                foreach (LayoutControlItem item in root.AllItems().OfType<LayoutControlItem>())
                {
                    if (item.Control != null && item.Control.Parent != this)
                    {
                        Controls.Add(item.Control);
                    }
                }
                Arrange(root, ClientRectangle);
            }
            finally
            {
                arranging = false;
            }
        }

        private static void Arrange(LayoutControlGroup group, Rectangle bounds)
        {
            int indent = group.Indent;
            var inner = new Rectangle(bounds.X + indent, bounds.Y + indent, Math.Max(0, bounds.Width - 2 * indent), Math.Max(0, bounds.Height - 2 * indent));
            int designWidth = group.Size.Width - 2 * indent;
            int designHeight = group.Size.Height - 2 * indent;
            float scaleX = designWidth > 0 ? (float)inner.Width / designWidth : 1;
            float scaleY = designHeight > 0 ? (float)inner.Height / designHeight : 1;
            int nextTop = inner.Y;
            foreach (BaseLayoutItem item in group.Items)
            {
                Rectangle itemBounds;
                if (item.Size.IsEmpty)
                {
                    int height = (item as LayoutControlItem)?.Control?.Height + 2 * ItemPadding ?? 0;
                    itemBounds = new Rectangle(inner.X, nextTop, inner.Width, height);
                }
                else
                {
                    itemBounds = Rectangle.FromLTRB(
                        inner.X + (int)Math.Round(item.Location.X * scaleX),
                        inner.Y + (int)Math.Round(item.Location.Y * scaleY),
                        inner.X + (int)Math.Round((item.Location.X + item.Size.Width) * scaleX),
                        inner.Y + (int)Math.Round((item.Location.Y + item.Size.Height) * scaleY));
                }
                nextTop = Math.Max(nextTop, itemBounds.Bottom);
                if (item is LayoutControlGroup inside)
                {
                    Arrange(inside, itemBounds);
                }
                else if (item is LayoutControlItem controlItem && controlItem.Control != null)
                {
                    controlItem.Control.Bounds = new Rectangle(itemBounds.X + ItemPadding, itemBounds.Y + ItemPadding,
                        Math.Max(0, itemBounds.Width - 2 * ItemPadding), Math.Max(0, itemBounds.Height - 2 * ItemPadding));
                }
            }
        }
    }
}

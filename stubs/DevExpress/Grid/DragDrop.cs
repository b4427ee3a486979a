// Stand-in for DevExpress: dragging rows of a grid (DevExpress.Utils.DragDrop, DevExpress.Utils.Behaviors and the grid's
// part in DevExpress.XtraGrid.Extensions). The GridControl tracks the mouse and raises the events of DragDropEvents.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils.DragDrop;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.Utils.Behaviors
{
    // Something that adds to what a control or view does once attached to it.
    public abstract partial class Behavior
    {
        protected internal abstract void Attach(object owner);
    }

    public partial class BehaviorManager : Component, ISupportInitialize
    {
        public BehaviorManager(IContainer container)
        {
            container.Add(this);
        }

        public void SetBehaviors(object owner, Behavior[] behaviors)
        {
            foreach (Behavior behavior in behaviors)
            {
                behavior.Attach(owner);
            }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}

namespace DevExpress.Utils.DragDrop
{
    using DevExpress.Utils.Behaviors;
    using DevExpress.XtraGrid.Extensions;

    public delegate void DragOverEventHandler(object sender, DragOverEventArgs e);

    public delegate void DragDropEventHandler(object sender, DragDropEventArgs e);

    public enum DragDropActions
    {
        None,
        Move
    }

    public enum InsertType
    {
        None,
        Before,
        After
    }

    public partial class DXDragEventArgs : EventArgs
    {
        internal DXDragEventArgs(object source, object target, object data, Point location)
        {
            Source = source;
            Target = target;
            Data = data;
            Location = location;
        }

        public object Source { get; }

        public object Target { get; }

        public DragDropActions Action { get; set; }

        // What is dragged: for a grid view, the handles of the dragged rows (int[]).
        internal object Data { get; }

        // Where the mouse is, in screen coordinates.
        internal Point Location { get; }

        public T GetData<T>()
        {
            return (T)Data;
        }
    }

    public partial class DragOverEventArgsBase : DXDragEventArgs
    {
        internal DragOverEventArgsBase(object source, object target, object data, Point location)
            : base(source, target, data, location)
        {
        }

        public InsertType InsertType { get; set; }
    }

    public partial class DragOverEventArgs : DragOverEventArgsBase
    {
        internal DragOverEventArgs(object source, object target, object data, Point location)
            : base(source, target, data, location)
        {
        }

        // Where the target draws the line that shows the insert place, in its client coordinates.
        public Point InsertIndicatorLocation { get; set; }
    }

    // The drop, with the Action and InsertType the last DragOver chose.
    public partial class DragDropEventArgs : DragOverEventArgsBase
    {
        internal DragDropEventArgs(DragOverEventArgs over)
            : base(over.Source, over.Target, over.Data, over.Location)
        {
            Action = over.Action;
            InsertType = over.InsertType;
        }
    }

    public partial class DragDropEvents : Component
    {
        public DragDropEvents(IContainer container)
        {
            container.Add(this);
        }

        public event DragOverEventHandler DragOver;

        public event DragDropEventHandler DragDrop;

        internal void RaiseDragOver(object sender, DragOverEventArgs e)
        {
            DragOver?.Invoke(sender, e);
        }

        internal void RaiseDragDrop(object sender, DragDropEventArgs e)
        {
            DragDrop?.Invoke(sender, e);
        }
    }

    // Lets the rows of the view it is attached to be dragged (allowDrag) and dropped on it (allowDrop), raising the
    // events of `events`. While dragging, the grid shows the insert line and the count of dragged rows if asked.
    public partial class DragDropBehavior : Behavior
    {
        private readonly Type sourceType;
        private readonly bool allowDrop;
        private readonly DragDropEvents events;

        private DragDropBehavior(Type sourceType, bool allowDrag, bool allowDrop, bool showInsertIndicator, bool showDragCount, DragDropEvents events)
        {
            this.sourceType = sourceType;
            this.allowDrop = allowDrop;
            this.events = events;
            AllowDrag = allowDrag;
            ShowInsertIndicator = showInsertIndicator;
            ShowDragCount = showDragCount;
        }

        internal bool AllowDrag { get; }

        internal bool ShowInsertIndicator { get; }

        internal bool ShowDragCount { get; }

        // What gives the dragged data of the view: an instance of the source type made for it.
        internal ColumnViewDragDropSource Source { get; private set; }

        public static DragDropBehavior Create(Type sourceType, bool allowDrag, bool allowDrop, bool showInsertIndicator, bool showDragCount, DragDropEvents events)
        {
            return new DragDropBehavior(sourceType, allowDrag, allowDrop, showInsertIndicator, showDragCount, events);
        }

        protected internal override void Attach(object owner)
        {
            var view = (ColumnView)owner;
            Source = (ColumnViewDragDropSource)Activator.CreateInstance(sourceType, view);
            view.DragDropBehavior = this;
        }

        internal DragOverEventArgs RaiseDragOver(object source, object target, int[] rows, Point location)
        {
            var e = new DragOverEventArgs(source, target, rows, location);
            if (allowDrop)
            {
                events?.RaiseDragOver(this, e);
            }
            return e;
        }

        internal void RaiseDragDrop(DragOverEventArgs over)
        {
            if (allowDrop && over.Action != DragDropActions.None)
            {
                events?.RaiseDragDrop(this, new DragDropEventArgs(over));
            }
        }
    }
}

namespace DevExpress.XtraGrid.Extensions
{
    // The rows of a column view that a drag takes.
    public partial class ColumnViewDragDropSource
    {
        private readonly ColumnView view;

        public ColumnViewDragDropSource(ColumnView view)
        {
            this.view = view;
        }

        // All selected rows when the pressed row is one of them, else the pressed row alone.
        internal int[] GetData(int pressedRowHandle)
        {
            int[] selected = view.GetSelectedRows();
            return selected.Contains(pressedRowHandle) ? selected : new[] { pressedRowHandle };
        }
    }

    public partial class DragGridEventArgs : EventArgs
    {
        public bool Handled { get; set; }
    }

    // What a drag over a grid view would do where the mouse is: over the upper half of a row the rows go before it,
    // over the lower half after it; elsewhere nothing can be dropped.
    public partial class DragOverGridEventArgs : DragGridEventArgs
    {
        public InsertType InsertType { get; private set; }

        public Point InsertIndicatorLocation { get; private set; }

        public DragDropActions Action { get; private set; }

        public Cursor Cursor { get; private set; } = Cursors.No;

        public static DragOverGridEventArgs GetDragOverGridEventArgs(DragOverEventArgs e)
        {
            var result = new DragOverGridEventArgs();
            var grid = (e.Target as GridView)?.GridControl;
            if (grid == null || !(e.Data is int[]))
            {
                return result;
            }
            Point point = grid.PointToClient(e.Location);
            int row = grid.HitTest(point.X, point.Y).RowIndex;
            if (row < 0)
            {
                return result;
            }
            Rectangle bounds = grid.GetRowDisplayRectangle(row, false);
            bool before = point.Y < bounds.Top + bounds.Height / 2;
            result.InsertType = before ? InsertType.Before : InsertType.After;
            result.InsertIndicatorLocation = new Point(bounds.Left, before ? bounds.Top : bounds.Bottom);
            result.Action = DragDropActions.Move;
            result.Cursor = Cursors.Default;
            return result;
        }
    }
}

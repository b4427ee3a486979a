// Stand-in for DevExpress: dock panels (DevExpress.XtraBars.Docking) as docked panels with a header,
// and their header buttons (DevExpress.XtraBars.Docking2010).
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars.Docking2010;

namespace DevExpress.XtraBars.Docking
{
    public enum DockVisibility
    {
        Visible,
        AutoHide,
        Hidden
    }

    public delegate void DockPanelEventHandler(object sender, DockPanelEventArgs e);

    public partial class DockPanelEventArgs : EventArgs
    {
        public DockPanelEventArgs(DockPanel panel)
        {
            Panel = panel;
        }

        public DockPanel Panel { get; }
    }

    // The area of a dock panel that holds its controls.
    public partial class ControlContainer : Panel
    {
        public ControlContainer()
        {
            Dock = DockStyle.Fill;
        }
    }

    // A docked panel with a header showing its Text and custom header buttons. AutoHide shrinks
    // it to a narrow tab along its edge; clicking the tab slides it open, and it shrinks again
    // once the mouse has left it while no control in it has focus. Hidden hides it.
    public partial class DockPanel : Panel
    {
        private const int TabSize = 26;
        private readonly Panel header = new Panel();
        private readonly Label headerCaption = new Label();
        private readonly CollapsedTab tab = new CollapsedTab();
        private readonly Timer collapseTimer = new Timer { Interval = 500 };
        private DockVisibility visibility = DockVisibility.Visible;
        private bool collapsed;
        private int expandedSize;

        public DockPanel()
        {
            CustomHeaderButtons = new CustomHeaderButtonCollection(this);
            headerCaption.Dock = DockStyle.Fill;
            headerCaption.TextAlign = ContentAlignment.MiddleLeft;
            headerCaption.Font = new Font(Font, FontStyle.Bold);
            headerCaption.Click += (sender, e) => OnClick(e);
            header.Dock = DockStyle.Top;
            header.Height = 28;
            header.Controls.Add(headerCaption);
            header.Click += (sender, e) => OnClick(e);
            tab.Dock = DockStyle.Fill;
            tab.Visible = false;
            tab.Click += (sender, e) => SlideOpen();
            collapseTimer.Tick += (sender, e) => CollapseWhenLeft();
            Controls.Add(tab);
            Controls.Add(header);
        }

        public event ButtonEventHandler CustomButtonClick;

        public event DockPanelEventHandler Collapsed;

        public CustomHeaderButtonCollection CustomHeaderButtons { get; }

        public override string Text
        {
            get { return base.Text; }
            set
            {
                base.Text = value;
                headerCaption.Text = value;
                tab.Text = value;
            }
        }

        public DockVisibility Visibility
        {
            get { return visibility; }
            set
            {
                visibility = value;
                Visible = value != DockVisibility.Hidden;
                if (value == DockVisibility.AutoHide)
                {
                    Collapse();
                }
                else
                {
                    ShowExpanded();
                }
            }
        }

        // Shows a header button for a custom header button; clicking it raises CustomButtonClick.
        internal Button AddHeaderButton(CustomHeaderButton headerButton)
        {
            var button = new Button { Text = headerButton.Caption, Dock = DockStyle.Right, AutoSize = true };
            button.Click += (sender, e) => CustomButtonClick?.Invoke(this, new ButtonEventArgs(headerButton));
            header.Controls.Add(button);
            return button;
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            // The header and the collapsed tab stay behind the added controls, so they are docked
            // first and the container fills what is left.
            if (e.Control != header && e.Control != tab)
            {
                tab.SendToBack();
                header.SendToBack();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                collapseTimer.Dispose();
            }
            base.Dispose(disposing);
        }

        private void ShowExpanded()
        {
            collapseTimer.Stop();
            if (collapsed)
            {
                collapsed = false;
                SetDepth(expandedSize);
            }
            tab.Visible = false;
            foreach (Control control in Controls)
            {
                if (control != tab)
                {
                    control.Visible = true;
                }
            }
        }

        // Shrinks to the tab; Collapsed is raised once the change has been shown.
        private void Collapse()
        {
            collapseTimer.Stop();
            if (!collapsed)
            {
                collapsed = true;
                expandedSize = Horizontal ? Height : Width;
                SetDepth(TabSize);
            }
            foreach (Control control in Controls)
            {
                control.Visible = control == tab;
            }
            if (IsHandleCreated)
            {
                BeginInvoke(new Action(() => Collapsed?.Invoke(this, new DockPanelEventArgs(this))));
            }
            else
            {
                Collapsed?.Invoke(this, new DockPanelEventArgs(this));
            }
        }

        private bool Horizontal
        {
            get { return Dock == DockStyle.Top || Dock == DockStyle.Bottom; }
        }

        // Sets the panel's size across the edge it is docked to.
        private void SetDepth(int size)
        {
            if (Horizontal)
            {
                Height = size;
            }
            else
            {
                Width = size;
            }
        }

        private void SlideOpen()
        {
            if (visibility == DockVisibility.AutoHide && collapsed)
            {
                ShowExpanded();
                collapseTimer.Start();
            }
        }

        private void CollapseWhenLeft()
        {
            if (visibility != DockVisibility.AutoHide)
            {
                collapseTimer.Stop();
                return;
            }
            bool editing = Controls.Cast<Control>().Any(c => c != header && c != tab && c.ContainsFocus);
            if (!editing && !RectangleToScreen(ClientRectangle).Contains(Cursor.Position))
            {
                Collapse();
            }
        }

        // The narrow strip of a collapsed panel, showing the caption (written downwards on a
        // strip taller than it is wide).
        private sealed class CollapsedTab : Control
        {
            public CollapsedTab()
            {
                SetStyle(ControlStyles.ResizeRedraw, true);
                Cursor = Cursors.Hand;
            }

            protected override void OnTextChanged(EventArgs e)
            {
                base.OnTextChanged(e);
                Invalidate();
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                base.OnPaint(e);
                if (Height > Width)
                {
                    e.Graphics.TranslateTransform(Width, 0);
                    e.Graphics.RotateTransform(90);
                }
                using (var brush = new SolidBrush(ForeColor))
                {
                    e.Graphics.DrawString(Text, Font, brush, 8, 6);
                }
            }
        }
    }

    // Keeps the form whose dock panels it manages.
    public partial class DockManager : Component
    {
        public DockManager(IContainer container)
        {
            container.Add(this);
        }

        public ContainerControl Form { get; set; }
    }
}

namespace DevExpress.XtraBars.Docking2010
{
    public delegate void ButtonEventHandler(object sender, ButtonEventArgs e);

    public partial class ButtonEventArgs : EventArgs
    {
        public ButtonEventArgs(CustomHeaderButton button)
        {
            Button = button;
        }

        public CustomHeaderButton Button { get; }
    }

    // A button in a dock panel's header; changing Caption relabels it.
    public partial class CustomHeaderButton
    {
        private string caption;

        public string Caption
        {
            get { return caption; }
            set
            {
                caption = value;
                if (View != null)
                {
                    View.Text = value;
                }
            }
        }

        internal System.Windows.Forms.Button View { get; set; }
    }

    public partial class CustomHeaderButtonCollection : Collection<CustomHeaderButton>
    {
        private readonly Docking.DockPanel owner;

        internal CustomHeaderButtonCollection(Docking.DockPanel owner)
        {
            this.owner = owner;
        }

        public void AddRange(CustomHeaderButton[] buttons)
        {
            foreach (CustomHeaderButton button in buttons)
            {
                Add(button);
            }
        }

        protected override void InsertItem(int index, CustomHeaderButton item)
        {
            base.InsertItem(index, item);
            item.View = owner.AddHeaderButton(item);
        }
    }
}

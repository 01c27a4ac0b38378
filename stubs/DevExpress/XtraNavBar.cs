/*
 * Stand-in for the navigation bar of the DevExpress WinForms suite (DevExpress.XtraNavBar),
 * written over plain WinForms panels: each visible group is a header button, followed (while
 * expanded) by one link label per item link. Clicking a header expands the group and makes it
 * active; clicking a link selects it and raises the item's LinkClicked.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;

namespace DevExpress.XtraNavBar
{
    public enum NavBarViewKind { Default, ExplorerBar, SideBar, NavigationPane }

    [Flags]
    public enum NavBarDragDrop { None = 0, AllowDrag = 1, AllowDrop = 2, AllowOuterDrop = 4, Default = 8 }

    public enum LinkSelectionModeType { None, OneInGroup, OneInControl, OneInGroupAndAllowAutoSelect }

    public enum NavBarHitTest { None, GroupCaption, Link, LinkCaption, LinkImage, GroupClient }

    public class NavBarLinkEventArgs : EventArgs
    {
        public NavBarLinkEventArgs(NavBarItemLink link)
        {
            Link = link;
        }

        public NavBarItemLink Link { get; }
    }

    public delegate void NavBarLinkEventHandler(object sender, NavBarLinkEventArgs e);

    public class NavBarGroupEventArgs : EventArgs
    {
        public NavBarGroupEventArgs(NavBarGroup group)
        {
            Group = group;
        }

        public NavBarGroup Group { get; }
    }

    public delegate void NavBarGroupEventHandler(object sender, NavBarGroupEventArgs e);

    public class NavBarGroupCancelEventArgs : NavBarGroupEventArgs
    {
        public NavBarGroupCancelEventArgs(NavBarGroup group)
            : base(group)
        {
        }

        public bool Cancel { get; set; }
    }

    public delegate void NavBarGroupCancelEventHandler(object sender, NavBarGroupCancelEventArgs e);

    /// <summary>A command shown as a link in the groups.</summary>
    public class NavBarItem : Component
    {
        public NavBarItem()
        {
        }

        public NavBarItem(string caption)
        {
            Caption = caption;
        }

        public event NavBarLinkEventHandler LinkClicked;

        public string Caption { get; set; }

        public string Name { get; set; }

        public object Tag { get; set; }

        internal void RaiseLinkClicked(NavBarItemLink link)
        {
            LinkClicked?.Invoke(this, new NavBarLinkEventArgs(link));
        }
    }

    public class NavBarItemLink
    {
        public NavBarItemLink(NavBarItem item)
        {
            Item = item;
        }

        public NavBarItem Item { get; }

        public NavBarGroup Group { get; internal set; }

        public string Caption => Item.Caption;

        /// <summary>Selects the link and raises its item's LinkClicked.</summary>
        public void PerformClick()
        {
            if (Group != null)
            {
                Group.SelectedLink = this;
                Group.NavBar?.OnLinkClicked(this);
            }
            Item.RaiseLinkClicked(this);
        }
    }

    public class NavLinkCollection : BarCollection<NavBarItemLink>
    {
        private readonly NavBarGroup group;

        internal NavLinkCollection(NavBarGroup group)
        {
            this.group = group;
        }

        public NavBarItemLink Add(NavBarItem item)
        {
            NavBarItemLink link = new NavBarItemLink(item);
            Add(link);
            return link;
        }

        protected override void InsertItem(int index, NavBarItemLink item)
        {
            item.Group = group;
            base.InsertItem(index, item);
        }
    }

    public class NavBarGroup : Component
    {
        private bool expanded;
        private bool visible = true;
        private string caption;

        public NavBarGroup()
        {
            ItemLinks = new NavLinkCollection(this);
            ItemLinks.Changed += (s, e) =>
            {
                if (SelectedLink != null && !ItemLinks.Contains(SelectedLink))
                    SelectedLink = null;
                NavBar?.Rebuild();
            };
        }

        public NavBarGroup(string caption)
            : this()
        {
            this.caption = caption;
        }

        public string Caption
        {
            get { return caption; }
            set { caption = value; NavBar?.Rebuild(); }
        }

        public string Name { get; set; }

        public object Tag { get; set; }

        public bool Expanded
        {
            get { return expanded; }
            set { expanded = value; NavBar?.Rebuild(); }
        }

        public bool Visible
        {
            get { return visible; }
            set { visible = value; NavBar?.Rebuild(); }
        }

        public NavLinkCollection ItemLinks { get; }

        public NavBarItemLink SelectedLink
        {
            get { return selectedLink; }
            set
            {
                selectedLink = value;
                NavBar?.OnLinkSelected(this, value);
            }
        }

        private NavBarItemLink selectedLink;

        internal void ClearSelection()
        {
            selectedLink = null;
        }

        internal NavBarControl NavBar { get; set; }
    }

    public class NavBarGroupCollection : BarCollection<NavBarGroup>
    {
        private readonly NavBarControl navBar;

        internal NavBarGroupCollection(NavBarControl navBar)
        {
            this.navBar = navBar;
        }

        public NavBarGroup Add()
        {
            NavBarGroup group = new NavBarGroup();
            Add(group);
            return group;
        }

        protected override void InsertItem(int index, NavBarGroup item)
        {
            item.NavBar = navBar;
            base.InsertItem(index, item);
        }
    }

    public class NavBarHitInfo
    {
        internal NavBarHitInfo(NavBarHitTest hitTest, NavBarGroup group, NavBarItemLink link)
        {
            HitTest = hitTest;
            Group = group;
            Link = link;
        }

        public NavBarHitTest HitTest { get; }

        public NavBarGroup Group { get; }

        public NavBarItemLink Link { get; }
    }

    public class OptionsNavPane
    {
        public int AnimationFramesCount { get; set; }

        public int ExpandedWidth { get; set; }

        public bool ShowExpandButton { get; set; } = true;

        public bool ShowOverflowPanel { get; set; } = true;
    }

    public class NavBarControl : Panel, ISupportInitialize
    {
        private readonly FlowLayoutPanel flow;
        private NavBarGroup activeGroup;
        private int initLock;

        public NavBarControl()
        {
            Groups = new NavBarGroupCollection(this);
            Groups.Changed += (s, e) => Rebuild();
            flow = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, WrapContents = false, AutoScroll = true };
            flow.MouseUp += (s, e) => OnMouseUp(e);
            flow.SizeChanged += (s, e) => FitWidths();
            Controls.Add(flow);
        }

        public event NavBarGroupEventHandler ActiveGroupChanged;

        public event NavBarGroupCancelEventHandler GroupExpanding;

        public event NavBarLinkEventHandler LinkClicked;

        public NavBarGroupCollection Groups { get; }

        public OptionsNavPane OptionsNavPane { get; } = new OptionsNavPane();

        public NavBarViewKind PaintStyleKind { get; set; }

        public NavBarDragDrop DragDropFlags { get; set; }

        public LinkSelectionModeType LinkSelectionMode { get; set; }

        public bool StoreDefaultPaintStyleName { get; set; }

        public NavBarGroup ActiveGroup
        {
            get { return activeGroup; }
            set
            {
                if (activeGroup == value)
                    return;
                activeGroup = value;
                Rebuild();
                ActiveGroupChanged?.Invoke(this, new NavBarGroupEventArgs(value));
            }
        }

        /// <summary>The selected link of the active group, else the first selected or first link there is.</summary>
        public NavBarItemLink SelectedLink
        {
            get
            {
                IEnumerable<NavBarGroup> groups = Groups.Where(g => g.Visible);
                if (activeGroup != null)
                    groups = new[] { activeGroup }.Concat(groups);
                return groups.Select(g => g.SelectedLink).FirstOrDefault(l => l != null)
                    ?? groups.SelectMany(g => g.ItemLinks).FirstOrDefault();
            }
        }

        internal void OnLinkSelected(NavBarGroup group, NavBarItemLink link)
        {
            if (link != null && LinkSelectionMode == LinkSelectionModeType.OneInControl)
                foreach (NavBarGroup other in Groups.Where(g => g != group))
                    other.ClearSelection();
            Rebuild();
        }

        internal void OnLinkClicked(NavBarItemLink link)
        {
            LinkClicked?.Invoke(this, new NavBarLinkEventArgs(link));
        }

        private void ToggleGroup(NavBarGroup group)
        {
            if (!group.Expanded)
            {
                NavBarGroupCancelEventArgs args = new NavBarGroupCancelEventArgs(group);
                GroupExpanding?.Invoke(this, args);
                if (args.Cancel)
                    return;
                group.Expanded = true;
            }
            else if (PaintStyleKind == NavBarViewKind.ExplorerBar)
            {
                group.Expanded = false;
            }
            ActiveGroup = group;
        }

        /// <summary>Tells what is under a point of the control: a group caption, a link or nothing.</summary>
        public NavBarHitInfo CalcHitInfo(Point point)
        {
            Point inFlow = flow.PointToClient(PointToScreen(point));
            foreach (Control child in flow.Controls)
            {
                if (!child.Bounds.Contains(inFlow))
                    continue;
                if (child.Tag is NavBarGroup group)
                    return new NavBarHitInfo(NavBarHitTest.GroupCaption, group, null);
                if (child.Tag is NavBarItemLink link)
                    return new NavBarHitInfo(NavBarHitTest.Link, link.Group, link);
            }
            return new NavBarHitInfo(NavBarHitTest.None, null, null);
        }

        internal void Rebuild()
        {
            if (initLock > 0)
                return;
            flow.SuspendLayout();
            foreach (Control child in flow.Controls.Cast<Control>().ToList())
                child.Dispose();
            foreach (NavBarGroup group in Groups.Where(g => g.Visible))
            {
                NavBarGroup current = group;
                Button header = new Button { Text = group.Caption, Tag = group, TextAlign = ContentAlignment.MiddleLeft, FlatStyle = FlatStyle.Flat, Height = 26, Margin = new Padding(2, 2, 2, 0) };
                header.Font = new Font(header.Font, group == activeGroup ? FontStyle.Bold : FontStyle.Regular);
                header.Click += (s, e) => ToggleGroup(current);
                ForwardMouseUp(header);
                flow.Controls.Add(header);
                if (!group.Expanded)
                    continue;
                foreach (NavBarItemLink link in group.ItemLinks)
                {
                    NavBarItemLink currentLink = link;
                    LinkLabel label = new LinkLabel { Text = link.Caption, Tag = link, AutoSize = false, Height = 20, Margin = new Padding(14, 1, 2, 1) };
                    if (group.SelectedLink == link && LinkSelectionMode != LinkSelectionModeType.None)
                        label.Font = new Font(label.Font, FontStyle.Bold);
                    label.LinkClicked += (s, e) => currentLink.PerformClick();
                    ForwardMouseUp(label);
                    flow.Controls.Add(label);
                }
            }
            FitWidths();
            flow.ResumeLayout();
        }

        private void FitWidths()
        {
            int width = Math.Max(20, flow.ClientSize.Width - 6);
            foreach (Control child in flow.Controls)
                child.Width = width - child.Margin.Left + 2;
        }

        private void ForwardMouseUp(Control child)
        {
            child.MouseUp += (s, e) =>
            {
                // a group header's click has rebuilt the bar (and disposed the header) by now: the point is the cursor's
                Point p = PointToClient(MousePosition);
                OnMouseUp(new MouseEventArgs(e.Button, e.Clicks, p.X, p.Y, e.Delta));
            };
        }

        public void BeginInit()
        {
            initLock++;
        }

        public void EndInit()
        {
            if (initLock > 0 && --initLock == 0)
                Rebuild();
        }
    }
}

/*
 * Stand-in for the ribbon of the DevExpress WinForms suite (DevExpress.XtraBars.Ribbon), written
 * over WinForms tool strips: the ribbon is a strip of page headers (with the application menu
 * first) above a tool strip holding the selected page's groups; a click on an entry raises the
 * item's ItemClick.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars.Ribbon
{
    [Flags]
    public enum RibbonItemStyles { Default = 0, Large = 1, SmallWithText = 2, SmallWithoutText = 4, All = 7 }

    public enum RibbonControlStyle { Default, Office2007, Office2010, Office2013, MacOffice, TabletOffice, OfficeUniversal }

    public enum ShowPageHeadersMode { Default, Show, Hide, ShowOnMultiplePages }

    public class RibbonCustomizationMenuEventArgs : EventArgs
    {
        public RibbonCustomizationMenuEventArgs(BarItemLink link)
        {
            Link = link;
        }

        public BarItemLink Link { get; }

        public bool ShowCustomizationMenu { get; set; } = true;
    }

    public delegate void RibbonCustomizationMenuEventHandler(object sender, RibbonCustomizationMenuEventArgs e);

    /// <summary>A group of item links within a page.</summary>
    public class RibbonPageGroup : Component
    {
        private string text = string.Empty;
        private bool visible = true;

        private bool enabled = true;

        public RibbonPageGroup()
        {
            ItemLinks.Changed += (s, e) => Page?.OnContentChanged();
            ItemLinks.OwnerEnabled = () => enabled;
        }

        public bool Enabled
        {
            get { return enabled; }
            set { enabled = value; Page?.OnContentChanged(); }
        }

        public RibbonPageGroup(string text)
            : this()
        {
            this.text = text;
        }

        public string Name { get; set; }

        public object Tag { get; set; }

        public string Text
        {
            get { return text; }
            set { text = value ?? string.Empty; Page?.OnContentChanged(); }
        }

        public bool Visible
        {
            get { return visible; }
            set { visible = value; Page?.OnContentChanged(); }
        }

        public bool ShowCaptionButton { get; set; } = true;

        public bool AllowTextClipping { get; set; } = true;

        public bool AllowMinimize { get; set; } = true;

        public int MergeOrder { get; set; }


        internal RibbonPage Page { get; set; }

        public BarItemLinkCollection ItemLinks { get; } = new BarItemLinkCollection();
    }

    public class RibbonPageGroupCollection : BarCollection<RibbonPageGroup>
    {
        private readonly RibbonPage page;

        internal RibbonPageGroupCollection(RibbonPage page)
        {
            this.page = page;
        }

        public RibbonPageGroup this[string name] => this.FirstOrDefault(g => g.Name == name);

        protected override void InsertItem(int index, RibbonPageGroup item)
        {
            item.Page = page;
            base.InsertItem(index, item);
        }
    }

    /// <summary>A page of the ribbon: its groups show when its header is chosen.</summary>
    public class RibbonPage : Component
    {
        private string text = string.Empty;
        private bool visible = true;

        public RibbonPage()
        {
            Groups = new RibbonPageGroupCollection(this);
            Groups.Changed += (s, e) => OnContentChanged();
        }

        public RibbonPage(string text)
            : this()
        {
            this.text = text;
        }

        public string Name { get; set; }

        public object Tag { get; set; }

        public string Text
        {
            get { return text; }
            set { text = value ?? string.Empty; Ribbon?.OnPagesChanged(); }
        }

        public bool Visible
        {
            get { return visible; }
            set { visible = value; Ribbon?.OnPagesChanged(); }
        }



        public int MergeOrder { get; set; }

        public RibbonPageGroupCollection Groups { get; }

        public RibbonControl Ribbon { get; internal set; }

        internal void OnContentChanged()
        {
            Ribbon?.OnPageContentChanged(this);
        }
    }

    public class RibbonPageCollection : BarCollection<RibbonPage>
    {
        private readonly RibbonControl ribbon;

        internal RibbonPageCollection(RibbonControl ribbon)
        {
            this.ribbon = ribbon;
        }

        public RibbonPage this[string text] => this.FirstOrDefault(p => p.Text == text);

        public RibbonPage GetPageByName(string name) => this.FirstOrDefault(p => p.Name == name);

        protected override void InsertItem(int index, RibbonPage item)
        {
            item.Ribbon = ribbon;
            base.InsertItem(index, item);
        }
    }

    public class RibbonQuickAccessToolbar
    {
        internal RibbonQuickAccessToolbar()
        {
        }

        public BarItemLinkCollection ItemLinks { get; } = new BarItemLinkCollection();

        public bool ShowCustomizeItem { get; set; } = true;
    }

    public class RibbonMiniToolbar : Component
    {
        public RibbonMiniToolbar()
        {
        }

        public RibbonMiniToolbar(IContainer container)
        {
            container?.Add(this);
        }

        public BarItemLinkCollection ItemLinks { get; } = new BarItemLinkCollection();

    }

    /// <summary>
    /// The ribbon: page headers (the application menu first, then one per visible page) above the
    /// selected page's items.
    /// </summary>
    public class RibbonControl : Control, ISupportInitialize
    {
        private readonly ToolStrip headerStrip;
        private readonly ToolStrip pageStrip;
        private RibbonPage selectedPage;
        private int initLock;
        private object applicationButtonDropDownControl;
        private ShowPageHeadersMode showPageHeadersMode;

        public RibbonControl()
        {
            Pages = new RibbonPageCollection(this);
            Pages.Changed += (s, e) => OnPagesChanged();
            Items.Changed += (s, e) =>
            {
                foreach (BarItem item in Items)
                    item.Ribbon = this;
            };
            Toolbar.ItemLinks.Changed += (s, e) => RebuildHeader();
            ExpandCollapseItem = new BarButtonItem { Visibility = BarItemVisibility.Never };
            Manager = new BarManager();
            Dock = DockStyle.Top;
            headerStrip = new ToolStrip { Dock = DockStyle.Top, GripStyle = ToolStripGripStyle.Hidden, RenderMode = ToolStripRenderMode.System };
            pageStrip = new ToolStrip { Dock = DockStyle.Top, GripStyle = ToolStripGripStyle.Hidden, ImageScalingSize = new Size(32, 32), AutoSize = true };
            Controls.Add(pageStrip);
            Controls.Add(headerStrip);
            headerStrip.SizeChanged += (s, e) => FitHeight();
            pageStrip.SizeChanged += (s, e) => FitHeight();
        }


        public event EventHandler SelectedPageChanged;

        public event RibbonCustomizationMenuEventHandler ShowCustomizationMenu;

        public BarManagerItems Items { get; } = new BarManagerItems();

        public RibbonPageCollection Pages { get; }

        public RibbonQuickAccessToolbar Toolbar { get; } = new RibbonQuickAccessToolbar();

        public List<RibbonMiniToolbar> MiniToolbars { get; } = new List<RibbonMiniToolbar>();



        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();

        public BarButtonItem ExpandCollapseItem { get; }

        /// <summary>The bar manager that serves the ribbon's items.</summary>
        public BarManager Manager { get; }

        public RibbonStatusBar StatusBar { get; set; }

        public object Images { get; set; }

        public object LargeImages { get; set; }

        public int MaxItemId { get; set; }

        public ToolTipController ToolTipController { get; set; }

        public RibbonControlStyle RibbonStyle { get; set; }

        public bool AllowMinimizeRibbon { get; set; } = true;

        public bool AllowMdiChildButtons { get; set; } = true;

        public bool ShowToolbarCustomizeItem { get; set; } = true;

        public DefaultBoolean ShowExpandCollapseButton { get; set; } = DefaultBoolean.Default;

        public bool ShowCategoryInCaption { get; set; } = true;

        public DefaultBoolean ShowFullScreenButton { get; set; } = DefaultBoolean.Default;

        public bool TransparentEditors { get; set; }

        public int GroupAnimationLength { get; set; }

        public int ItemAnimationLength { get; set; }

        public int PageAnimationLength { get; set; }

        public DefaultBoolean ShowApplicationButton
        {
            get { return showApplicationButton; }
            set { showApplicationButton = value; RebuildHeader(); }
        }

        private DefaultBoolean showApplicationButton = DefaultBoolean.Default;

        public ShowPageHeadersMode ShowPageHeadersMode
        {
            get { return showPageHeadersMode; }
            set { showPageHeadersMode = value; RebuildHeader(); }
        }

        /// <summary>The ApplicationMenu or PopupControlContainer opened by the application button.</summary>
        public object ApplicationButtonDropDownControl
        {
            get { return applicationButtonDropDownControl; }
            set
            {
                applicationButtonDropDownControl = value;
                if (value is ApplicationMenu menu)
                    menu.Ribbon = this;
                RebuildHeader();
            }
        }

        public RibbonPage SelectedPage
        {
            get { return selectedPage; }
            set
            {
                if (selectedPage == value)
                    return;
                selectedPage = value;
                RebuildHeader();
                RebuildPage();
                SelectedPageChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public bool Minimized
        {
            get { return minimized; }
            set
            {
                minimized = value;
                pageStrip.Visible = !value;
                FitHeight();
            }
        }

        private bool minimized;


        internal void RaiseShowCustomizationMenu(RibbonCustomizationMenuEventArgs e)
        {
            ShowCustomizationMenu?.Invoke(this, e);
        }

        public void BeginInit()
        {
            initLock++;
        }

        public void EndInit()
        {
            if (initLock > 0 && --initLock == 0)
                OnPagesChanged();
        }


        /// <summary>Writes the pages, their groups and the items of the groups to an XML file.</summary>
        public void SaveLayoutToXml(string xmlFile)
        {
            // The XML written here is this stub's own layout of pages, groups and item names;
            // DevExpress's SaveLayoutToXml writes its own serializer format, which differs from
            // this one.
            System.Xml.Linq.XElement root = new System.Xml.Linq.XElement("Ribbon",
                Pages.Select(p => new System.Xml.Linq.XElement("Page",
                    new System.Xml.Linq.XAttribute("Name", p.Name ?? string.Empty),
                    new System.Xml.Linq.XAttribute("Text", p.Text),
                    new System.Xml.Linq.XAttribute("Visible", p.Visible),
                    p.Groups.Select(g => new System.Xml.Linq.XElement("Group",
                        new System.Xml.Linq.XAttribute("Name", g.Name ?? string.Empty),
                        new System.Xml.Linq.XAttribute("Text", g.Text),
                        new System.Xml.Linq.XAttribute("Visible", g.Visible),
                        g.ItemLinks.Select(l => new System.Xml.Linq.XElement("Item",
                            new System.Xml.Linq.XAttribute("Name", l.Item.Name ?? string.Empty),
                            new System.Xml.Linq.XAttribute("BeginGroup", l.BeginGroup))))))));
            root.Save(xmlFile);
        }

        internal void OnPagesChanged()
        {
            if (initLock > 0)
                return;
            if (selectedPage == null || !Pages.Contains(selectedPage) || !selectedPage.Visible)
                selectedPage = Pages.FirstOrDefault(p => p.Visible);
            RebuildHeader();
            RebuildPage();
        }

        internal void OnPageContentChanged(RibbonPage page)
        {
            if (initLock == 0 && page == selectedPage)
                RebuildPage();
        }

        private void RebuildHeader()
        {
            if (initLock > 0 || headerStrip == null)
                return;
            headerStrip.SuspendLayout();
            LinkViews.Clear(headerStrip.Items);
            if (applicationButtonDropDownControl != null && showApplicationButton != DefaultBoolean.False)
            {
                // The application button is always a bold text button captioned File, whatever the
                // RibbonStyle; DevExpress draws a round logo button in the Office 2007 style.
                ToolStripDropDownButton appButton = new ToolStripDropDownButton("File") { ShowDropDownArrow = false, Font = new Font(headerStrip.Font, FontStyle.Bold) };
                appButton.DropDownItems.Add(new ToolStripMenuItem());
                appButton.DropDownOpening += (s, e) =>
                {
                    LinkViews.Clear(appButton.DropDownItems);
                    if (applicationButtonDropDownControl is PopupMenu menu && menu.RaiseBeforePopup())
                        LinkViews.Fill(appButton.DropDownItems, menu.ItemLinks, true, false);
                };
                if (applicationButtonDropDownControl is PopupControlContainer container)
                    appButton.Click += (s, e) => container.ShowPopup(PointToScreen(new Point(appButton.Bounds.Left, appButton.Bounds.Bottom)));
                headerStrip.Items.Add(appButton);
            }
            List<RibbonPage> visiblePages = Pages.Where(p => p.Visible).ToList();
            bool showHeaders = showPageHeadersMode != ShowPageHeadersMode.Hide
                && !(showPageHeadersMode == ShowPageHeadersMode.ShowOnMultiplePages && visiblePages.Count < 2);
            if (showHeaders)
                foreach (RibbonPage page in visiblePages)
                {
                    RibbonPage current = page;
                    ToolStripButton header = new ToolStripButton(page.Text) { Checked = page == selectedPage, CheckOnClick = false, Tag = page };
                    header.Click += (s, e) => SelectedPage = current;
                    // Minimizing only hides the page strip, and a later header click just selects
                    // the page while the strip stays hidden; DevExpress shows the chosen page of a
                    // minimized ribbon in a popup under the headers.
                    header.DoubleClick += (s, e) => { if (AllowMinimizeRibbon) Minimized = !Minimized; };
                    headerStrip.Items.Add(header);
                }
            // The Quick Access Toolbar items follow the page headers on the same strip; DevExpress
            // places this toolbar in its own row above or below the ribbon.
            if (Toolbar.ItemLinks.Count > 0)
            {
                headerStrip.Items.Add(new ToolStripSeparator());
                LinkViews.Fill(headerStrip.Items, Toolbar.ItemLinks, false, false);
            }
            headerStrip.ResumeLayout();
            headerStrip.Visible = headerStrip.Items.Count > 0;
            FitHeight();
        }

        private void RebuildPage()
        {
            if (initLock > 0 || pageStrip == null)
                return;
            pageStrip.SuspendLayout();
            LinkViews.Clear(pageStrip.Items);
            if (selectedPage != null)
            {
                bool firstGroup = true;
                // Groups are split only by separators and their Text is never shown; DevExpress
                // draws each group's caption beneath its items, with a caption button when
                // ShowCaptionButton is set.
                foreach (RibbonPageGroup group in selectedPage.Groups.Where(g => g.Visible))
                {
                    if (!firstGroup)
                        pageStrip.Items.Add(new ToolStripSeparator());
                    firstGroup = false;
                    foreach (BarItemLink link in LinkViews.Expand(group.ItemLinks))
                    {
                        if (!link.Item.IsShown || !link.Visible)
                            continue;
                        if (link.BeginGroup)
                            pageStrip.Items.Add(new ToolStripSeparator());
                        bool large = (link.Item.RibbonStyle & RibbonItemStyles.Large) != 0 || link.Item.RibbonStyle == RibbonItemStyles.Default;
                        ToolStripItem view = LinkViews.CreateView(link, false, large);
                        view.MouseUp += (s, e) =>
                        {
                            // Only the ShowCustomizationMenu event is raised, and no menu follows
                            // whatever the handler sets; DevExpress shows its customization menu
                            // unless the handler clears ShowCustomizationMenu.
                            if (e.Button == MouseButtons.Right)
                                RaiseShowCustomizationMenu(new RibbonCustomizationMenuEventArgs(link));
                        };
                        pageStrip.Items.Add(view);
                    }
                }
            }
            pageStrip.ResumeLayout();
            FitHeight();
        }

        private void FitHeight()
        {
            if (headerStrip == null || pageStrip == null)
                return;
            int height = (headerStrip.Visible ? headerStrip.PreferredSize.Height : 0) + (pageStrip.Visible ? pageStrip.PreferredSize.Height : 0);
            if (Height != height)
                Height = height;
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            OnPagesChanged();
        }
    }

    /// <summary>The status bar under a ribbon form, over a StatusStrip.</summary>
    public class RibbonStatusBar : Control
    {
        private readonly StatusStrip strip;

        public RibbonStatusBar()
        {
            strip = new StatusStrip { Dock = DockStyle.Fill, SizingGrip = false };
            Controls.Add(strip);
            Dock = DockStyle.Bottom;
            Height = strip.PreferredSize.Height;
            ItemLinks.Changed += (s, e) => Rebuild();
        }

        public RibbonControl Ribbon { get; set; }

        public BarItemLinkCollection ItemLinks { get; } = new BarItemLinkCollection();

        private void Rebuild()
        {
            strip.SuspendLayout();
            LinkViews.Clear(strip.Items);
            LinkViews.Fill(strip.Items, ItemLinks, false, false);
            strip.ResumeLayout();
        }
    }

    /// <summary>A form that hosts a ribbon along its top and a ribbon status bar along its bottom.</summary>
    public class RibbonForm : XtraEditors.XtraForm
    {
        public RibbonControl Ribbon { get; set; }

        public RibbonStatusBar StatusBar { get; set; }

        public DefaultBoolean AllowFormGlass { get; set; } = DefaultBoolean.Default;

        public bool AllowMdiBar { get; set; }
    }

    /// <summary>The menu opened by the ribbon's application button.</summary>
    public class ApplicationMenu : PopupMenu
    {
        public ApplicationMenu()
        {
        }

        public ApplicationMenu(IContainer container)
            : base(container)
        {
        }

        /// <summary>
        /// The application menu opens as a plain drop-down list, so ShowRightPane has no effect;
        /// DevExpress's application menu shows a right pane beside its items when this is set.
        /// </summary>
        public bool ShowRightPane { get; set; }
    }
}

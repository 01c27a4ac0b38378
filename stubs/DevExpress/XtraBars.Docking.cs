/*
 * Stand-in for the docking, document manager, alert and gallery parts of the DevExpress WinForms
 * suite (DevExpress.XtraBars.Docking, .Docking2010, .Alerter, .Helpers, the ribbon gallery and
 * DevExpress.XtraTabbedMdi), written over plain WinForms panels, tab controls and forms.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraBars.Docking2010.Views;

namespace DevExpress.XtraBars.Docking
{
    public enum DockingStyle { Float, Top, Bottom, Left, Right, Fill }

    public enum DockVisibility { Visible, Hidden, AutoHide }

    public class DockingOptions
    {
        public bool CloseActiveTabOnly { get; set; } = true;

        public bool FloatOnDblClick { get; set; } = true;

        public bool ShowAutoHideButton { get; set; } = true;

        public bool ShowCloseButton { get; set; } = true;

        public bool ShowMaximizeButton { get; set; } = true;
    }

    public class DockPanelOptions
    {
        public bool ShowCloseButton { get; set; } = true;

        public bool ShowAutoHideButton { get; set; } = true;

        public bool ShowMaximizeButton { get; set; } = true;

        public bool AllowFloating { get; set; } = true;

        public bool AllowDockFill { get; set; } = true;

        public bool AllowDockTop { get; set; } = true;

        public bool AllowDockBottom { get; set; } = true;

        public bool AllowDockLeft { get; set; } = true;

        public bool AllowDockRight { get; set; } = true;

        public bool AllowDockAsTabbedDocument { get; set; } = true;

        public bool FloatOnDblClick { get; set; } = true;

        public Helpers.ResizeDirection ResizeDirection { get; set; }
    }

    /// <summary>A panel that the dock manager docks to a side of its form, shown or hidden by Visibility.</summary>
    public class DockPanel : Panel
    {
        private DockingStyle dock = DockingStyle.Left;
        private DockVisibility visibility = DockVisibility.Visible;

        /// <summary>
        /// The panel is a bare container with no caption bar and none of the close, auto-hide or
        /// maximize buttons that DevExpress draws on a dock panel's caption, so the button flags of
        /// Options and DockingOptions change nothing here.
        /// </summary>
        public DockPanel()
        {
            base.Dock = DockStyle.Left;
            Width = 200;
        }

        public Guid ID { get; set; } = Guid.NewGuid();

        internal DockManager DockManager { get; set; }

        public AppearanceObject Appearance { get; } = new AppearanceObject();

        public DockPanelOptions Options { get; } = new DockPanelOptions();

        public Size FloatSize { get; set; }

        public Size OriginalSize { get; set; }

        public DockingStyle SavedDock { get; set; }

        public int SavedIndex { get; set; }

        public bool FloatVertical { get; set; }


        public new DockingStyle Dock
        {
            get { return dock; }
            set
            {
                dock = value;
                switch (value)
                {
                    case DockingStyle.Top: base.Dock = DockStyle.Top; break;
                    case DockingStyle.Bottom: base.Dock = DockStyle.Bottom; break;
                    case DockingStyle.Right: base.Dock = DockStyle.Right; break;
                    case DockingStyle.Fill: base.Dock = DockStyle.Fill; break;
                    // A Float panel is only undocked and stays inside its parent in this stub,
                    // whereas DevExpress moves a floating panel into a separate float form of its
                    // own.
                    case DockingStyle.Float: base.Dock = DockStyle.None; break;
                    default: base.Dock = DockStyle.Left; break;
                }
            }
        }

        public DockVisibility Visibility
        {
            get { return visibility; }
            set
            {
                if (visibility == value)
                    return;
                visibility = value;
                // AutoHide leaves the panel fully shown here, just as Visible does; DevExpress
                // collapses an auto-hidden panel to a tab on the form's edge that slides the panel
                // out when pointed at.
                base.Visible = value != DockVisibility.Hidden;
            }
        }

        public new void Show()
        {
            Visibility = DockVisibility.Visible;
        }



        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (e.Control is ControlContainer)
                e.Control.Dock = DockStyle.Fill;
        }
    }

    public class ControlContainer : Panel
    {
    }

    public class DockPanelCollection : BarCollection<DockPanel>
    {
        public DockPanel this[string name] => this.FirstOrDefault(p => p.Name == name);
    }

    /// <summary>Keeps a form's dock panels: adds them to the form and hides the hidden ones.</summary>
    public class DockManager : Component, ISupportInitialize
    {
        private ContainerControl form;

        public DockManager()
        {
            Panels.Changed += (s, e) => AttachPanels();
            HiddenPanels.Changed += (s, e) =>
            {
                foreach (DockPanel panel in HiddenPanels)
                    panel.Visibility = DockVisibility.Hidden;
                AttachPanels();
            };
        }

        public DockManager(IContainer container)
            : this()
        {
            container?.Add(this);
        }

        public ContainerControl Form
        {
            get { return form; }
            set { form = value; AttachPanels(); }
        }

        public DockPanelCollection Panels { get; } = new DockPanelCollection();

        public DockPanelCollection RootPanels => Panels;

        public DockPanelCollection HiddenPanels { get; } = new DockPanelCollection();

        public DockingOptions DockingOptions { get; } = new DockingOptions();

        public Helpers.DockMode DockMode { get; set; }

        public object MenuManager { get; set; }

        public List<string> TopZIndexControls { get; } = new List<string>();

        public bool ValidateFloatFormChildrenOnDeactivate { get; set; } = true;

        public bool ValidateDockPanelOnDeactivate { get; set; } = true;


        private void AttachPanels()
        {
            foreach (DockPanel panel in Panels.Concat(HiddenPanels))
            {
                panel.DockManager = this;
                if (form != null && panel.Parent == null)
                    DockOrder.AddInside(form, panel);
            }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
            AttachPanels();
        }
    }
}

namespace DevExpress.XtraBars.Docking.Helpers
{
    public enum DockMode { Standard, VS2005 }

    public enum ResizeDirection { None, EastWest, NorthSouth }
}

namespace DevExpress.XtraBars.Docking2010
{
    /// <summary>
    /// Shows the MDI children of its form as tabbed documents: a tab strip along the top of the MDI
    /// area, one tab per child, choosing a tab activates its child.
    /// </summary>
    public class DocumentManager : Component, ISupportInitialize
    {
        private Form mdiParent;
        private BaseView view;

        public DocumentManager()
        {
        }

        public DocumentManager(IContainer container)
        {
            container?.Add(this);
        }

        public Form MdiParent
        {
            get { return mdiParent; }
            set
            {
                if (mdiParent != null)
                    mdiParent.MdiChildActivate -= MdiParent_MdiChildActivate;
                mdiParent = value;
                if (mdiParent != null)
                {
                    mdiParent.IsMdiContainer = true;
                    mdiParent.MdiChildActivate += MdiParent_MdiChildActivate;
                }
            }
        }


        public object MenuManager { get; set; }

        public BaseView View
        {
            get { return view; }
            set
            {
                view = value;
                if (view != null)
                    view.Manager = this;
            }
        }

        public BarCollection<BaseView> ViewCollection { get; } = new BarCollection<BaseView>();

        private void MdiParent_MdiChildActivate(object sender, EventArgs e)
        {
            view?.OnMdiChildrenChanged(mdiParent);
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}

namespace DevExpress.XtraBars.Docking2010.Views
{
    /// <summary>What is under the mouse in a view: a document's tab, or nothing.</summary>
    public class BaseViewHitInfo
    {
        public BaseViewHitInfo(BaseDocument document)
        {
            Document = document;
        }

        public BaseDocument Document { get; }
    }

    public class PopupMenuShowingEventArgs : EventArgs
    {
        public PopupMenuShowingEventArgs(BaseViewHitInfo hitInfo)
        {
            HitInfo = hitInfo;
        }

        public BaseViewHitInfo HitInfo { get; }

        public bool Cancel { get; set; }
    }

    public delegate void PopupMenuShowingEventHandler(object sender, PopupMenuShowingEventArgs e);

    /// <summary>One document (an MDI child form) of a view.</summary>
    public class BaseDocument : Component
    {
        public string Caption { get; set; }

        public Control Control { get; set; }

        public Form Form => Control as Form;

        public object Tag { get; set; }

        public Image Image { get; set; }
    }

    public class DocumentCollection : BarCollection<BaseDocument>
    {
    }

    public class BaseView : Component, ISupportInitialize
    {
        public BaseView()
        {
        }

        public BaseView(IContainer container)
        {
            container?.Add(this);
        }

        public event PopupMenuShowingEventHandler PopupMenuShowing;

        internal DocumentManager Manager { get; set; }

        public DocumentCollection Documents { get; } = new DocumentCollection();

        internal BaseDocument ActiveDocument { get; private set; }

        protected void RaisePopupMenuShowing(PopupMenuShowingEventArgs e)
        {
            PopupMenuShowing?.Invoke(this, e);
        }

        /// <summary>Brings the documents in step with the MDI children of the parent.</summary>
        internal virtual void OnMdiChildrenChanged(Form parent)
        {
            foreach (BaseDocument document in Documents.Where(d => d.Form == null || d.Form.IsDisposed || d.Form.MdiParent != parent).ToList())
                Documents.Remove(document);
            Form added = null;
            foreach (Form child in parent.MdiChildren)
                if (!Documents.Any(d => d.Form == child))
                {
                    Form current = child;
                    BaseDocument document = new BaseDocument { Control = child, Caption = child.Text };
                    child.TextChanged += (s, e) => { document.Caption = current.Text; OnMdiChildrenChanged(parent); };
                    child.FormClosed += (s, e) => parent.BeginInvoke((MethodInvoker)(() => OnMdiChildrenChanged(parent)));
                    Documents.Add(document);
                    added = child;
                }
            // a document added to the view becomes the active one
            if (added != null && parent.IsHandleCreated)
                parent.BeginInvoke((MethodInvoker)(() => { if (!added.IsDisposed && parent.ActiveMdiChild != added) added.Activate(); }));
            ActiveDocument = Documents.FirstOrDefault(d => d.Form == parent.ActiveMdiChild);
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}

namespace DevExpress.XtraBars.Docking2010.Views.Tabbed
{
    public class IDocumentGroupProperties
    {
        public XtraTabbedMdi.CloseTabOnMiddleClick CloseTabOnMiddleClick { get; set; }

        public XtraTab.TabButtons HeaderButtons { get; set; }

        public XtraTab.TabButtonShowMode HeaderButtonsShowMode { get; set; }

        public XtraTab.ClosePageButtonShowMode ClosePageButtonShowMode { get; set; }

        public bool ShowTabHeader { get; set; } = true;
    }

    public class IDocumentProperties
    {
        public bool AllowClose { get; set; } = true;

        public bool AllowFloat { get; set; } = true;

        public bool AllowFloatOnDoubleClick { get; set; } = true;

        public bool AllowDock { get; set; } = true;

        public bool AllowDockFill { get; set; } = true;

        public bool ShowPinButton { get; set; } = true;
    }

    public class ILoadingIndicatorProperties
    {
        public string Caption { get; set; }

        public string Description { get; set; }
    }

    /// <summary>Shows the documents as tabs above the MDI area; a tab's close button closes its form.</summary>
    public class TabbedView : BaseView
    {
        private TabControl tabs;
        private bool syncing;

        public TabbedView()
        {
        }

        public TabbedView(IContainer container)
            : base(container)
        {
        }

        public IDocumentGroupProperties DocumentGroupProperties { get; } = new IDocumentGroupProperties();

        public IDocumentProperties DocumentProperties { get; } = new IDocumentProperties();

        public ILoadingIndicatorProperties LoadingIndicatorProperties { get; } = new ILoadingIndicatorProperties();

        /// <summary>Offers closing the document, unless a PopupMenuShowing handler cancels the menu.</summary>
        private void ShowDocumentMenu(BaseDocument document, Point screenPoint)
        {
            PopupMenuShowingEventArgs args = new PopupMenuShowingEventArgs(new BaseViewHitInfo(document));
            RaisePopupMenuShowing(args);
            if (args.Cancel || document?.Form == null || !DocumentProperties.AllowClose)
                return;
            // The menu holds only a Close entry; DevExpress's document menu also offers further
            // entries, such as closing all other documents.
            ContextMenuStrip menu = new ContextMenuStrip();
            menu.Items.Add("Close", null, (s, e) => document.Form.Close());
            menu.Closed += (s, e) => menu.BeginInvoke((MethodInvoker)menu.Dispose);
            menu.Show(screenPoint);
        }

        internal override void OnMdiChildrenChanged(Form parent)
        {
            base.OnMdiChildrenChanged(parent);
            if (tabs == null)
            {
                tabs = new TabControl { Dock = DockStyle.Top, Height = 24 };
                tabs.SelectedIndexChanged += (s, e) =>
                {
                    if (!syncing && tabs.SelectedTab?.Tag is Form form && !form.IsDisposed)
                        form.Activate();
                };
                tabs.MouseUp += (s, e) =>
                {
                    for (int i = 0; i < tabs.TabCount; i++)
                    {
                        if (!tabs.GetTabRect(i).Contains(e.Location) || !(tabs.TabPages[i].Tag is Form form))
                            continue;
                        // Both OnMouseDown and OnMouseUp close the tab when the middle button is
                        // released here, while DevExpress closes on the press for OnMouseDown.
                        if (e.Button == MouseButtons.Middle && DocumentGroupProperties.CloseTabOnMiddleClick != XtraTabbedMdi.CloseTabOnMiddleClick.Never)
                            form.Close();
                        else if (e.Button == MouseButtons.Right)
                            ShowDocumentMenu(Documents.FirstOrDefault(d => d.Form == form), tabs.PointToScreen(e.Location));
                    }
                };
                DockOrder.AddInside(parent, tabs);
            }
            syncing = true;
            try
            {
                tabs.TabPages.Clear();
                foreach (BaseDocument document in Documents)
                {
                    TabPage page = new TabPage(document.Caption) { Tag = document.Form };
                    tabs.TabPages.Add(page);
                    if (document == ActiveDocument)
                        tabs.SelectedTab = page;
                    // Children are kept maximized so that they fill the MDI area under the tab
                    // strip; DevExpress's TabbedView instead hosts each document inside its own
                    // tab page rather than relying on MDI maximizing.
                    if (document.Form != null && document.Form.WindowState != FormWindowState.Maximized)
                        document.Form.WindowState = FormWindowState.Maximized;
                }
                tabs.Visible = tabs.TabCount > 0 && DocumentGroupProperties.ShowTabHeader;
            }
            finally
            {
                syncing = false;
            }
        }
    }
}

namespace DevExpress.XtraBars.Docking2010.Views.Widget
{
    public class Document : BaseDocument
    {
    }
}

namespace DevExpress.XtraTabbedMdi
{
    public enum CloseTabOnMiddleClick { Never, OnMouseDown, OnMouseUp }
}

namespace DevExpress.XtraBars.Alerter
{
    public class AlertInfo
    {
        public AlertInfo(string caption, string text)
        {
            Caption = caption;
            Text = text;
        }

        public string Caption { get; set; }

        public string Text { get; set; }

        public Image Image { get; set; }

        public object Tag { get; set; }
    }

    public class AlertClickEventArgs : EventArgs
    {
        public AlertClickEventArgs(AlertInfo info, Form alertForm)
        {
            Info = info;
            AlertForm = alertForm;
        }

        public AlertInfo Info { get; }

        public Form AlertForm { get; }
    }

    public delegate void AlertClickEventHandler(object sender, AlertClickEventArgs e);

    /// <summary>Shows short notices in a small window at the bottom right of the screen that closes by itself.</summary>
    public class AlertControl : Component
    {
        public AlertControl()
        {
        }

        public AlertControl(IContainer container)
        {
            container?.Add(this);
        }

        public event AlertClickEventHandler AlertClick;

        public int AutoFormDelay { get; set; } = 7000;

        public bool ShowPinButton { get; set; } = true;

        public bool ShowCloseButton { get; set; } = true;

        public bool AllowHtmlText { get; set; }

        public void Show(Form owner, string caption, string text)
        {
            Show(owner, new AlertInfo(caption, text));
        }

        public void Show(Form owner, string caption, string text, Image image)
        {
            Show(owner, new AlertInfo(caption, text) { Image = image });
        }

        public void Show(Form owner, AlertInfo info)
        {
            // The window never shows a pin button and always treats the text as plain text, so
            // ShowPinButton, ShowCloseButton and AllowHtmlText have no effect; DevExpress draws
            // these buttons when they are enabled and formats HTML tags in the text when
            // AllowHtmlText is on.
            Form form = new Form
            {
                FormBorderStyle = FormBorderStyle.FixedToolWindow,
                ShowInTaskbar = false,
                TopMost = true,
                StartPosition = FormStartPosition.Manual,
                Text = info.Caption,
                Size = new Size(320, 110),
                Cursor = Cursors.Hand
            };
            Label label = new Label { Dock = DockStyle.Fill, Text = info.Text, Padding = new Padding(8), TextAlign = ContentAlignment.MiddleLeft, Image = info.Image, ImageAlign = ContentAlignment.MiddleLeft };
            form.Controls.Add(label);
            Rectangle area = Screen.PrimaryScreen.WorkingArea;
            // The alert always appears at the bottom right of the primary screen's working area,
            // with no slide-in animation; DevExpress animates the alert and has a property for
            // choosing the corner where it appears.
            form.Location = new Point(area.Right - form.Width - 8, area.Bottom - form.Height - 8);
            EventHandler click = (s, e) =>
            {
                AlertClick?.Invoke(this, new AlertClickEventArgs(info, form));
                form.Close();
            };
            label.Click += click;
            form.Click += click;
            Timer timer = new Timer { Interval = Math.Max(1, AutoFormDelay) };
            timer.Tick += (s, e) => { timer.Stop(); form.Close(); };
            form.FormClosed += (s, e) => timer.Dispose();
            form.Show(owner);
            timer.Start();
        }
    }
}

namespace DevExpress.XtraBars.Ribbon
{
    public class GalleryItem
    {
        public GalleryItem()
        {
        }

        public GalleryItem(Image image, string caption, string description)
        {
            Image = image;
            Caption = caption;
            Description = description;
        }

        public Image Image { get; set; }

        public string Caption { get; set; }

        public string Description { get; set; }

        public object Tag { get; set; }

        public bool Checked { get; set; }
    }

    public class GalleryItemGroup
    {
        public string Caption { get; set; }

        public List<GalleryItem> Items { get; } = new List<GalleryItem>();
    }

    public class GalleryItemClickEventArgs : EventArgs
    {
        public GalleryItemClickEventArgs(GalleryItem item)
        {
            Item = item;
        }

        public GalleryItem Item { get; }
    }

    public delegate void GalleryItemClickEventHandler(object sender, GalleryItemClickEventArgs e);

    public class GalleryAppearance
    {
        public BarItemAppearance ItemCaptionAppearance { get; } = new BarItemAppearance();
    }

    public class InRibbonGallery
    {
        public event GalleryItemClickEventHandler ItemClick;

        public List<GalleryItemGroup> Groups { get; } = new List<GalleryItemGroup>();

        public GalleryAppearance Appearance { get; } = new GalleryAppearance();

        public bool AllowHoverImages { get; set; }

        public bool FixedHoverImageSize { get; set; } = true;

        public int ColumnCount { get; set; }

        public int RowCount { get; set; }

        public Size ImageSize { get; set; }

        public Locations ItemImageLocation { get; set; }

        internal void RaiseItemClick(GalleryItem item)
        {
            foreach (GalleryItem other in Groups.SelectMany(g => g.Items))
                other.Checked = other == item;
            ItemClick?.Invoke(this, new GalleryItemClickEventArgs(item));
        }
    }
}

namespace DevExpress.XtraBars
{
    using DevExpress.XtraBars.Ribbon;

    /// <summary>A gallery in the ribbon, shown as a drop-down list of its items.</summary>
    public class RibbonGalleryBarItem : BarItem
    {
        public InRibbonGallery Gallery { get; } = new InRibbonGallery();

        /// <summary>
        /// ColumnCount, RowCount, ImageSize and the hover-image settings of the gallery are not
        /// used; DevExpress shows the items as an in-ribbon grid of images, with a drop-down for
        /// the items that do not fit.
        /// </summary>
        internal override ToolStripItem CreateToolStripItem(BarItemLink link, bool inMenu)
        {
            ToolStripDropDownItem view = inMenu ? (ToolStripDropDownItem)new ToolStripMenuItem() : new ToolStripDropDownButton();
            view.DropDownItems.Add(new ToolStripMenuItem());
            view.DropDownOpening += (s, e) =>
            {
                view.DropDownItems.Clear();
                foreach (GalleryItemGroup group in Gallery.Groups)
                    foreach (GalleryItem item in group.Items)
                    {
                        GalleryItem current = item;
                        ToolStripMenuItem entry = new ToolStripMenuItem(item.Caption, item.Image) { Checked = item.Checked, ToolTipText = item.Description };
                        entry.Click += (s2, e2) => Gallery.RaiseItemClick(current);
                        view.DropDownItems.Add(entry);
                    }
            };
            return view;
        }
    }
}

namespace DevExpress.XtraBars.Helpers
{
    using DevExpress.XtraBars.Ribbon;

    /// <summary>Fills a ribbon gallery with the known skins; choosing one makes it the program's skin.</summary>
    public static class SkinHelper
    {
        public static void InitSkinGallery(RibbonGalleryBarItem galleryItem)
        {
            InitSkinGallery(galleryItem, false);
        }

        public static void InitSkinGallery(RibbonGalleryBarItem galleryItem, bool useDefaultCustomSkin)
        {
            // All skins go into one group as text entries without preview images; DevExpress fills
            // the skin gallery with preview images sorted into several groups.
            GalleryItemGroup group = new GalleryItemGroup { Caption = "Skins" };
            List<string> names = Skins.SkinManager.SkinNames.ToList();
            if (!names.Contains(UserLookAndFeel.Default.SkinName) && !string.IsNullOrEmpty(UserLookAndFeel.Default.SkinName))
                names.Insert(0, UserLookAndFeel.Default.SkinName);
            foreach (string name in names)
                group.Items.Add(new GalleryItem(null, name, name) { Tag = name, Checked = name == UserLookAndFeel.Default.SkinName });
            galleryItem.Gallery.Groups.Clear();
            galleryItem.Gallery.Groups.Add(group);
            galleryItem.Gallery.ItemClick += (s, e) => UserLookAndFeel.Default.SetSkinStyle((string)e.Item.Tag);
        }
    }
}

/*
 * Stand-in for the bars of the DevExpress WinForms suite (DevExpress.XtraBars): bar items, their
 * links, bar managers, bars, popup menus and popup containers, written over WinForms tool strips.
 * Each link of an item is shown as a tool strip entry; a click on it raises the item's ItemClick
 * (and its manager's) with the item and the link.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars
{
    public enum BarItemVisibility { Always, Never, OnlyInCustomizing, OnlyInRuntime }

    public enum BarButtonStyle { Default, Check, DropDown, CheckDropDown }

    public enum BarDockStyle { None, Left, Top, Right, Bottom, Standalone }

    [Flags]
    public enum BarCanDockStyle { None = 0, Floating = 1, Left = 2, Top = 4, Right = 8, Bottom = 16, Standalone = 32, All = 63 }

    [Flags]
    public enum BarLinkUserDefines { None = 0, Caption = 1, Glyph = 2, PaintStyle = 4, Width = 8 }

    public enum CheckBoxVisibility { None, BeforeText, AfterText }

    /// <summary>A collection that tells its owner when it changes.</summary>
    public class BarCollection<T> : Collection<T>
    {
        internal event EventHandler Changed;

        public void AddRange(IEnumerable<T> items)
        {
            foreach (T item in items.ToList())
                Add(item);
        }

        protected void OnChanged() => Changed?.Invoke(this, EventArgs.Empty);

        protected override void InsertItem(int index, T item) { base.InsertItem(index, item); OnChanged(); }

        protected override void RemoveItem(int index) { base.RemoveItem(index); OnChanged(); }

        protected override void SetItem(int index, T item) { base.SetItem(index, item); OnChanged(); }

        protected override void ClearItems() { base.ClearItems(); OnChanged(); }
    }

    /// <summary>A key combination that runs a bar item.</summary>
    public class BarShortcut : KeyShortcut
    {
        public BarShortcut(Keys key)
            : base(key)
        {
        }
    }

    public class ItemClickEventArgs : EventArgs
    {
        public ItemClickEventArgs(BarItem item, BarItemLink link)
        {
            Item = item;
            Link = link;
        }

        public BarItem Item { get; }

        public BarItemLink Link { get; }
    }

    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    public class HighlightedLinkChangedEventArgs : EventArgs
    {
        public HighlightedLinkChangedEventArgs(BarItemLink link, BarItemLink prevLink)
        {
            Link = link;
            PrevLink = prevLink;
        }

        public BarItemLink Link { get; }

        public BarItemLink PrevLink { get; }
    }

    public delegate void HighlightedLinkChangedEventHandler(object sender, HighlightedLinkChangedEventArgs e);

    public class BarItemAppearance
    {
        public AppearanceObject Normal { get; } = new AppearanceObject();

    }

    /// <summary>
    /// A command shown in bars, menus and ribbons. Its settings show on every link; a click on a
    /// link raises ItemClick.
    /// </summary>
    public class BarItem : Component
    {
        private string caption = string.Empty;
        private bool enabled = true;
        private BarItemVisibility visibility = BarItemVisibility.Always;
        private Image glyph;
        private Image largeGlyph;
        private int imageIndex = -1;
        private int largeImageIndex = -1;
        private string hint;

        public BarItem()
        {
            ItemAppearance.Normal.Changed += (s, e) => OnChanged();
        }

        public event ItemClickEventHandler ItemClick;

        internal event EventHandler Changed;

        public string Name { get; set; }

        public int Id { get; set; } = -1;

        public object Tag { get; set; }

        public BarManager Manager { get; set; }

        /// <summary>The ribbon the item was added to, whose images it shows.</summary>
        internal RibbonControl Ribbon { get; set; }

        public string Caption
        {
            get { return caption; }
            set { caption = value ?? string.Empty; OnChanged(); }
        }

        public string Description { get; set; }

        public string Hint
        {
            get { return hint; }
            set { hint = value; OnChanged(); }
        }

        public SuperToolTip SuperTip { get; set; }

        public bool Enabled
        {
            get { return enabled; }
            set { enabled = value; OnChanged(); }
        }

        public BarItemVisibility Visibility
        {
            get { return visibility; }
            set { visibility = value; OnChanged(); }
        }

        public Image Glyph
        {
            get { return glyph; }
            set { glyph = value; OnChanged(); }
        }

        public Image LargeGlyph
        {
            get { return largeGlyph; }
            set { largeGlyph = value; OnChanged(); }
        }

        public int ImageIndex
        {
            get { return imageIndex; }
            set { imageIndex = value; OnChanged(); }
        }

        public int LargeImageIndex
        {
            get { return largeImageIndex; }
            set { largeImageIndex = value; OnChanged(); }
        }

        public BarShortcut ItemShortcut { get; set; }

        public RibbonItemStyles RibbonStyle { get; set; } = RibbonItemStyles.All;

        public BarItemAppearance ItemAppearance { get; } = new BarItemAppearance();

        public Guid CategoryGuid { get; set; }

        public int Width { get; set; }

        /// <summary>The links that show this item.</summary>
        public List<BarItemLink> Links { get; } = new List<BarItemLink>();

        internal bool IsShown => visibility == BarItemVisibility.Always || visibility == BarItemVisibility.OnlyInRuntime;

        protected void OnChanged()
        {
            Changed?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Acts as a click on the item.</summary>
        public virtual void PerformClick()
        {
            PerformClick(Links.FirstOrDefault());
        }

        public void PerformClick(BarItemLink link)
        {
            if (!enabled)
                return;
            OnClick(link);
            ItemClickEventArgs args = new ItemClickEventArgs(this, link);
            ItemClick?.Invoke(this, args);
            Manager?.RaiseItemClick(args);
        }

        /// <summary>What the item itself does on a click, before the handlers run.</summary>
        protected virtual void OnClick(BarItemLink link)
        {
        }

        internal Image GetImage(bool large)
        {
            Image image = large ? largeGlyph ?? glyph : glyph ?? largeGlyph;
            if (image != null)
                return image;
            object small = Ribbon != null ? Ribbon.Images : Manager?.Images;
            object big = Ribbon != null ? Ribbon.LargeImages : Manager?.LargeImages;
            if (large)
                image = ImageCollection.GetImage(big, largeImageIndex);
            return image ?? ImageCollection.GetImage(small, imageIndex);
        }

        internal virtual BarItemLink CreateLink()
        {
            return new BarItemLink(this);
        }

        /// <summary>Shows the item's current settings again on all its links.</summary>
        public void Refresh()
        {
            OnChanged();
        }

        /// <summary>Makes the tool strip entry that shows a link of this item.</summary>
        internal virtual ToolStripItem CreateToolStripItem(BarItemLink link, bool inMenu)
        {
            ToolStripItem view = inMenu ? (ToolStripItem)new ToolStripMenuItem() : new ToolStripButton();
            view.Click += (s, e) => PerformClick(link);
            return view;
        }

        /// <summary>Puts the item's current settings on a tool strip entry.</summary>
        internal virtual void UpdateToolStripItem(ToolStripItem view, BarItemLink link, bool inMenu, bool large)
        {
            // an item drawn by its glyph alone is named by its tool tip's title
            view.Text = string.IsNullOrEmpty(link.Caption) && SuperTip != null ? SuperTip.ToString().Split('\n')[0].Trim() : link.Caption;
            view.Enabled = enabled && (link.Links?.OwnerEnabled?.Invoke() ?? true);
            view.Visible = IsShown && link.Visible;
            view.ToolTipText = SuperTip != null ? SuperTip.ToString() : hint ?? string.Empty;
            view.Image = GetImage(large);
            if (!inMenu)
            {
                view.DisplayStyle = view.Image == null || (RibbonStyle & RibbonItemStyles.SmallWithoutText) == RibbonItemStyles.SmallWithoutText && RibbonStyle != RibbonItemStyles.All && !large
                    ? (view.Image == null ? ToolStripItemDisplayStyle.Text : ToolStripItemDisplayStyle.Image)
                    : ToolStripItemDisplayStyle.ImageAndText;
                if (large)
                {
                    view.TextImageRelation = TextImageRelation.ImageAboveText;
                    view.ImageScaling = ToolStripItemImageScaling.None;
                }
            }
            if (view is ToolStripMenuItem menuItem && ItemShortcut != null && ItemShortcut.IsExist)
                menuItem.ShortcutKeyDisplayString = ItemShortcut.ToString();
            if (ItemAppearance.Normal.Options.UseFont)
                view.Font = ItemAppearance.Normal.Font;
            if (ItemAppearance.Normal.Options.UseForeColor)
                view.ForeColor = ItemAppearance.Normal.ForeColor;
        }
    }

    /// <summary>One place where an item is shown.</summary>
    public class BarItemLink
    {
        private bool beginGroup;
        private bool visible = true;

        public BarItemLink(BarItem item)
        {
            Item = item;
        }

        public BarItem Item { get; }

        public BarItemLinkCollection Links { get; internal set; }

        public bool BeginGroup
        {
            get { return beginGroup; }
            set { beginGroup = value; Links?.NotifyChanged(); }
        }

        public bool Visible
        {
            get { return visible; }
            set { visible = value; Links?.NotifyChanged(); }
        }

        public string Caption => Item.Caption;

        /// <summary>The entry that shows the link now.</summary>
        internal ToolStripItem View { get; set; }

        /// <summary>Where the link is shown, in the client coordinates of its form.</summary>
        public Rectangle Bounds
        {
            get
            {
                ToolStrip strip = View?.Owner;
                if (View == null || View.IsDisposed || strip == null || !strip.IsHandleCreated)
                    return Rectangle.Empty;
                Form form = strip.FindForm();
                Rectangle bounds = View.Bounds;
                if (form == null)
                    return bounds;
                return new Rectangle(form.PointToClient(strip.PointToScreen(bounds.Location)), bounds.Size);
            }
        }

        /// <summary>
        /// Does nothing in this stub; a DevExpress link takes the keyboard focus here.
        /// </summary>
        public virtual void Focus()
        {
        }
    }

    public class BarItemLinkCollection : BarCollection<BarItemLink>
    {
        /// <summary>Whether the owner (a ribbon group) lets its links be used.</summary>
        internal Func<bool> OwnerEnabled { get; set; }

        public BarItemLink Add(BarItem item)
        {
            return Add(item, false);
        }

        public BarItemLink Add(BarItem item, bool beginGroup)
        {
            BarItemLink link = item.CreateLink();
            link.Links = this;
            link.BeginGroup = beginGroup;
            Add(link);
            return link;
        }

        public void AddRange(BarItem[] items)
        {
            foreach (BarItem item in items)
                Add(item);
        }

        internal void NotifyChanged() => OnChanged();

        protected override void InsertItem(int index, BarItemLink item)
        {
            item.Links = this;
            if (!item.Item.Links.Contains(item))
                item.Item.Links.Add(item);
            base.InsertItem(index, item);
        }

        protected override void RemoveItem(int index)
        {
            this[index].Item.Links.Remove(this[index]);
            base.RemoveItem(index);
        }

        protected override void ClearItems()
        {
            foreach (BarItemLink link in this)
                link.Item.Links.Remove(link);
            base.ClearItems();
        }
    }

    /// <summary>A link as the designer writes it: the item and whether a group starts before it.</summary>
    public class LinkPersistInfo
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

        /// <summary>
        /// The user defines and the user setting are dropped in this stub, so only the item and
        /// BeginGroup reach the link; DevExpress keeps them to mark which link settings the user
        /// changed.
        /// </summary>
        public LinkPersistInfo(BarLinkUserDefines userDefines, bool userSetting, BarItem item, bool beginGroup)
            : this(item, beginGroup)
        {
        }

        public BarItem Item { get; }

        public bool BeginGroup { get; }
    }

    /// <summary>Persisted links; adding them adds links to the owner's ItemLinks.</summary>
    public class LinksInfo : BarCollection<LinkPersistInfo>
    {
        private readonly BarItemLinkCollection target;

        internal LinksInfo(BarItemLinkCollection target)
        {
            this.target = target;
        }

        public void AddRange(LinkPersistInfo[] infos)
        {
            foreach (LinkPersistInfo info in infos)
                Add(info);
        }

        protected override void InsertItem(int index, LinkPersistInfo item)
        {
            base.InsertItem(index, item);
            target.Add(item.Item, item.BeginGroup);
        }
    }

    /// <summary>Adds docked controls to a form after the ones already docked along its edges.</summary>
    internal static class DockOrder
    {
        /// <summary>
        /// Adds the control so that it docks inside the bars and ribbons already on the parent, with
        /// the filling controls (and the MDI area) still filling what is left.
        /// </summary>
        public static void AddInside(Control parent, Control control)
        {
            if (control.Parent != parent)
                parent.Controls.Add(control);
            parent.Controls.SetChildIndex(control, 0);
            // the MDI area goes first, so it stays behind the filling panels as in WinForms
            foreach (Control fill in parent.Controls.Cast<Control>().Where(c => c.Dock == DockStyle.Fill || c is MdiClient).OrderBy(c => c is MdiClient ? 0 : 1).ToList())
                parent.Controls.SetChildIndex(fill, 0);
        }
    }

    /// <summary>Fills tool strips from links and keeps the entries in step with the items' settings.</summary>
    internal static class LinkViews
    {
        /// <summary>The links with each link container replaced by its own links.</summary>
        public static IEnumerable<BarItemLink> Expand(IEnumerable<BarItemLink> links)
        {
            foreach (BarItemLink link in links)
            {
                if (link.Item is BarLinkContainerItem container)
                {
                    if (container.IsShown && link.Visible)
                        foreach (BarItemLink inner in Expand(container.ItemLinks))
                            yield return inner;
                }
                else
                {
                    yield return link;
                }
            }
        }

        public static void Fill(ToolStripItemCollection target, IEnumerable<BarItemLink> links, bool inMenu, bool large)
        {
            bool first = true;
            foreach (BarItemLink link in Expand(links))
            {
                if (!link.Item.IsShown || !link.Visible)
                    continue;
                if (link.BeginGroup && !first)
                    target.Add(new ToolStripSeparator());
                target.Add(CreateView(link, inMenu, large));
                first = false;
            }
        }

        public static ToolStripItem CreateView(BarItemLink link, bool inMenu, bool large)
        {
            BarItem item = link.Item;
            ToolStripItem view = item.CreateToolStripItem(link, inMenu);
            link.View = view;
            item.UpdateToolStripItem(view, link, inMenu, large);
            EventHandler changed = (s, e) =>
            {
                if (!view.IsDisposed)
                    item.UpdateToolStripItem(view, link, inMenu, large);
            };
            item.Changed += changed;
            view.Disposed += (s, e) => item.Changed -= changed;
            return view;
        }

        public static void Clear(ToolStripItemCollection items)
        {
            foreach (ToolStripItem item in items.Cast<ToolStripItem>().ToList())
                item.Dispose();
            items.Clear();
        }
    }

    public class BarButtonItem : BarItem
    {
        private bool down;

        public BarButtonItem()
        {
        }

        public BarButtonItem(BarManager manager, string caption)
        {
            Manager = manager;
            Caption = caption;
            manager?.Items.Add(this);
        }

        public BarButtonItem(BarManager manager, string caption, int imageIndex)
            : this(manager, caption)
        {
            ImageIndex = imageIndex;
        }

        public BarButtonStyle ButtonStyle { get; set; }

        public bool AllowRightClickInMenu { get; set; } = true;

        /// <summary>
        /// Stored only: this stub never shows this image, whereas DevExpress draws it for a large
        /// button that is disabled.
        /// </summary>
        public int LargeImageIndexDisabled { get; set; } = -1;

        /// <summary>
        /// Ignored here: a WinForms menu entry closes its menu on a click whatever this says, while
        /// DevExpress keeps the sub-menu open when it is false.
        /// </summary>
        public bool CloseSubMenuOnClick { get; set; } = true;

        internal override BarItemLink CreateLink()
        {
            return new BarButtonItemLink(this);
        }

        /// <summary>The PopupMenu or PopupControlContainer opened by the item's arrow.</summary>
        public object DropDownControl { get; set; }

        public bool ActAsDropDown { get; set; }

        public bool Down
        {
            get { return down; }
            set
            {
                if (down == value)
                    return;
                down = value;
                OnChanged();
            }
        }

        protected override void OnClick(BarItemLink link)
        {
            if (ButtonStyle == BarButtonStyle.Check || ButtonStyle == BarButtonStyle.CheckDropDown)
                Down = !Down;
        }

        internal override ToolStripItem CreateToolStripItem(BarItemLink link, bool inMenu)
        {
            bool dropDown = DropDownControl != null && (ButtonStyle == BarButtonStyle.DropDown || ButtonStyle == BarButtonStyle.CheckDropDown || ActAsDropDown);
            if (!dropDown)
                return base.CreateToolStripItem(link, inMenu);
            if (inMenu)
            {
                ToolStripMenuItem menuItem = new ToolStripMenuItem();
                if (DropDownControl is PopupMenu popup)
                {
                    menuItem.DropDownOpening += (s, e) =>
                    {
                        LinkViews.Clear(menuItem.DropDownItems);
                        LinkViews.Fill(menuItem.DropDownItems, popup.ItemLinks, true, false);
                    };
                    menuItem.DropDownItems.Add(new ToolStripMenuItem());
                }
                if (!ActAsDropDown)
                    menuItem.Click += (s, e) => PerformClick(link);
                return menuItem;
            }
            ToolStripSplitButton button = new ToolStripSplitButton();
            button.DropDownOpening += (s, e) =>
            {
                if (DropDownControl is PopupMenu menu)
                {
                    LinkViews.Clear(button.DropDownItems);
                    menu.RaiseBeforePopup();
                    LinkViews.Fill(button.DropDownItems, menu.ItemLinks, true, false);
                }
            };
            button.DropDownItems.Add(new ToolStripMenuItem());
            button.ButtonClick += (s, e) =>
            {
                if (ActAsDropDown)
                    button.ShowDropDown();
                else
                    PerformClick(link);
            };
            if (DropDownControl is PopupControlContainer container)
                button.DropDownOpening += (s, e) => { button.HideDropDown(); container.ShowPopup(button.Owner.PointToScreen(new Point(button.Bounds.Left, button.Bounds.Bottom))); };
            return button;
        }

        internal override void UpdateToolStripItem(ToolStripItem view, BarItemLink link, bool inMenu, bool large)
        {
            base.UpdateToolStripItem(view, link, inMenu, large);
            if (view is ToolStripButton button)
                button.Checked = down;
            else if (view is ToolStripMenuItem menuItem && (ButtonStyle == BarButtonStyle.Check || ButtonStyle == BarButtonStyle.CheckDropDown))
                menuItem.Checked = down;
        }
    }

    public class BarButtonItemLink : BarItemLink
    {
        public BarButtonItemLink(BarButtonItem item)
            : base(item)
        {
        }
    }

    /// <summary>A button shown large, its image above its caption.</summary>
    public class BarLargeButtonItem : BarButtonItem
    {
        internal override void UpdateToolStripItem(ToolStripItem view, BarItemLink link, bool inMenu, bool large)
        {
            base.UpdateToolStripItem(view, link, inMenu, true);
        }
    }

    public class BarCheckItem : BarItem
    {
        private bool isChecked;

        public event ItemClickEventHandler CheckedChanged;

        /// <summary>
        /// Ignored in this stub, which shows the state only through the tool strip entry's Checked.
        /// DevExpress draws a check box before or after the caption as this asks.
        /// </summary>
        public CheckBoxVisibility CheckBoxVisibility { get; set; }

        public bool Checked
        {
            get { return isChecked; }
            set
            {
                if (isChecked == value)
                    return;
                isChecked = value;
                OnChanged();
                CheckedChanged?.Invoke(this, new ItemClickEventArgs(this, Links.FirstOrDefault()));
            }
        }

        public bool BindableChecked
        {
            get { return Checked; }
            set { Checked = value; }
        }

        protected override void OnClick(BarItemLink link)
        {
            Checked = !Checked;
        }

        internal override void UpdateToolStripItem(ToolStripItem view, BarItemLink link, bool inMenu, bool large)
        {
            base.UpdateToolStripItem(view, link, inMenu, large);
            if (view is ToolStripButton button)
                button.Checked = isChecked;
            else if (view is ToolStripMenuItem menuItem)
                menuItem.Checked = isChecked;
        }
    }

    /// <summary>An item that shows text only.</summary>
    public class BarStaticItem : BarItem
    {
        public StringAlignment TextAlignment { get; set; } = StringAlignment.Near;

        internal override ToolStripItem CreateToolStripItem(BarItemLink link, bool inMenu)
        {
            ToolStripItem view = inMenu ? (ToolStripItem)new ToolStripMenuItem() : new ToolStripStatusLabel();
            view.Click += (s, e) => PerformClick(link);
            return view;
        }

        internal override void UpdateToolStripItem(ToolStripItem view, BarItemLink link, bool inMenu, bool large)
        {
            base.UpdateToolStripItem(view, link, inMenu, false);
            if (view is ToolStripStatusLabel label)
            {
                label.TextAlign = TextAlignment == StringAlignment.Center ? ContentAlignment.MiddleCenter
                    : TextAlignment == StringAlignment.Far ? ContentAlignment.MiddleRight : ContentAlignment.MiddleLeft;
                if (Width > 0)
                {
                    label.AutoSize = false;
                    label.Width = Width;
                }
            }
        }
    }

    /// <summary>An item that opens a sub-menu of its own links.</summary>
    public class BarSubItem : BarItem
    {
        public BarSubItem()
        {
            LinksPersistInfo = new LinksInfo(ItemLinks);
        }

        public event EventHandler Popup;

        public BarItemLinkCollection ItemLinks { get; } = new BarItemLinkCollection();

        public LinksInfo LinksPersistInfo { get; }

        public BarItemLink AddItem(BarItem item)
        {
            return ItemLinks.Add(item);
        }


        internal override BarItemLink CreateLink()
        {
            return new BarSubItemLink(this);
        }

        internal override ToolStripItem CreateToolStripItem(BarItemLink link, bool inMenu)
        {
            ToolStripDropDownItem view = inMenu ? (ToolStripDropDownItem)new ToolStripMenuItem() : new ToolStripDropDownButton();
            view.DropDownItems.Add(new ToolStripMenuItem());
            view.DropDownOpening += (s, e) =>
            {
                Popup?.Invoke(this, EventArgs.Empty);
                LinkViews.Clear(view.DropDownItems);
                LinkViews.Fill(view.DropDownItems, ItemLinks, true, false);
            };
            return view;
        }
    }

    public class BarSubItemLink : BarItemLink
    {
        public BarSubItemLink(BarSubItem item)
            : base(item)
        {
        }

        public new BarSubItem Item => (BarSubItem)base.Item;
    }

    /// <summary>An item whose links stand in its place in the owning bar or menu.</summary>
    public class BarLinkContainerItem : BarSubItem
    {
    }

    /// <summary>A group of buttons shown side by side.</summary>
    public class BarButtonGroup : BarSubItem
    {
    }

    /// <summary>An item that holds an editor made from its repository item.</summary>
    public class BarEditItem : BarItem
    {
        private object editValue;
        private RepositoryItem edit;

        public RepositoryItem Edit
        {
            get { return edit; }
            set { edit = value; OnChanged(); }
        }

        public object EditValue
        {
            get { return editValue; }
            set
            {
                if (Equals(editValue, value))
                    return;
                editValue = value;
                OnChanged();
            }
        }

        internal override ToolStripItem CreateToolStripItem(BarItemLink link, bool inMenu)
        {
            if (edit == null)
                return base.CreateToolStripItem(link, inMenu);
            XtraEditors.BaseEdit editor = edit.CreateEditor();
            editor.EditValue = editValue;
            editor.Width = Width > 0 ? Width : 100;
            editor.EditValueChanged += (s, e) => EditValue = editor.EditValue;
            return new ToolStripControlHost(editor) { AutoSize = false, Width = editor.Width };
        }

        internal override void UpdateToolStripItem(ToolStripItem view, BarItemLink link, bool inMenu, bool large)
        {
            if (view is ToolStripControlHost host && host.Control is XtraEditors.BaseEdit editor)
            {
                view.Enabled = Enabled;
                view.Visible = IsShown && link.Visible;
                if (!Equals(editor.EditValue, editValue))
                    editor.EditValue = editValue;
                return;
            }
            base.UpdateToolStripItem(view, link, inMenu, large);
        }
    }

    public class BarOptions
    {
        public bool UseWholeRow { get; set; }

        public bool DrawDragBorder { get; set; } = true;

        public bool AllowQuickCustomization { get; set; } = true;
    }

    /// <summary>A toolbar, main menu or status bar of a bar manager, shown as a tool strip.</summary>
    public class Bar
    {
        private BarManager manager;
        private ToolStrip strip;

        public Bar()
        {
            LinksPersistInfo = new LinksInfo(ItemLinks);
            ItemLinks.Changed += (s, e) => Rebuild();
        }

        public Bar(BarManager manager)
            : this()
        {
            Manager = manager;
        }

        public Bar(BarManager manager, string name)
            : this(manager)
        {
            BarName = name;
            Text = name;
        }

        public BarManager Manager
        {
            get { return manager; }
            set
            {
                manager = value;
                if (manager != null && !manager.Bars.Contains(this))
                    manager.Bars.Add(this);
            }
        }

        public string BarName { get; set; }

        public string Text { get; set; }

        public int DockCol { get; set; }

        public BarDockStyle DockStyle { get; set; } = BarDockStyle.Top;

        public BarCanDockStyle CanDockStyle { get; set; } = BarCanDockStyle.All;

        /// <summary>
        /// A plain value in this stub: a change shows or hides the strip only at the next Rebuild,
        /// while DevExpress shows or hides the bar as soon as it is set.
        /// </summary>
        public bool Visible { get; set; } = true;

        public BarOptions OptionsBar { get; } = new BarOptions();

        public StandaloneBarDockControl StandaloneBarDockControl { get; set; }

        public BarItemLinkCollection ItemLinks { get; } = new BarItemLinkCollection();

        public LinksInfo LinksPersistInfo { get; }

        public BarItemLink AddItem(BarItem item)
        {
            return ItemLinks.Add(item);
        }


        internal bool IsMainMenu => manager != null && manager.MainMenu == this;

        internal bool IsStatusBar => manager != null && manager.StatusBar == this;

        internal ToolStrip Strip
        {
            get
            {
                if (strip == null)
                {
                    strip = IsStatusBar ? new StatusStrip() : IsMainMenu ? new MenuStrip() : new ToolStrip();
                    strip.Dock = System.Windows.Forms.DockStyle.Fill;
                    // With the grip hidden, the user cannot drag a bar to another side or float it
                    // in this stub. DevExpress bars can be moved by the user wherever CanDockStyle
                    // allows.
                    strip.GripStyle = ToolStripGripStyle.Hidden;
                    strip.ShowItemToolTips = true;
                    Rebuild();
                }
                return strip;
            }
        }

        internal void Rebuild()
        {
            if (strip == null)
                return;
            strip.SuspendLayout();
            LinkViews.Clear(strip.Items);
            LinkViews.Fill(strip.Items, ItemLinks, IsMainMenu, false);
            strip.ResumeLayout();
            strip.Visible = Visible;
        }
    }

    public class Bars : BarCollection<Bar>
    {
        public Bar this[string name] => this.FirstOrDefault(b => b.BarName == name);
    }

    public class BarManagerItems : BarCollection<BarItem>
    {
        public BarItem this[string name] => this.FirstOrDefault(i => i.Name == name);
    }

    /// <summary>
    /// Holds the bar items of a form and its bars; places each bar as a tool strip in the bar dock
    /// control on its side of the form.
    /// </summary>
    public class BarManager : Component, ISupportInitialize, IMessageFilter
    {
        private Control form;
        private int initLock;

        public BarManager()
        {
            Items.Changed += (s, e) =>
            {
                foreach (BarItem item in Items)
                    if (item.Manager == null)
                        item.Manager = this;
            };
        }

        public BarManager(IContainer container)
            : this()
        {
            container?.Add(this);
        }

        public event ItemClickEventHandler ItemClick;

        public event HighlightedLinkChangedEventHandler HighlightedLinkChanged;

        public BarManagerItems Items { get; } = new BarManagerItems();

        public Bars Bars { get; } = new Bars();

        public List<BarDockControl> DockControls { get; } = new List<BarDockControl>();

        public Control Form
        {
            get { return form; }
            set
            {
                form = value;
                if (initLock == 0) Arrange();
                Application.RemoveMessageFilter(this);
                if (form != null)
                {
                    Application.AddMessageFilter(this);
                    form.Disposed += (s, e) => Application.RemoveMessageFilter(this);
                }
            }
        }

        /// <summary>A key pressed while the focus is in the form runs the shown, enabled item that has it as its
        /// shortcut (its ItemClick); the focused control does not get the key.</summary>
        bool IMessageFilter.PreFilterMessage(ref Message m)
        {
            const int WM_KEYDOWN = 0x100, WM_SYSKEYDOWN = 0x104;
            Control focused = m.Msg == WM_KEYDOWN || m.Msg == WM_SYSKEYDOWN ? Control.FromChildHandle(m.HWnd) : null;
            if (focused == null || form == null || focused != form && !form.Contains(focused))
                return false;
            Keys keys = ((Keys)(int)m.WParam & Keys.KeyCode) | Control.ModifierKeys;
            BarItem item = Items.FirstOrDefault(i => i.ItemShortcut != null && i.ItemShortcut.Key == keys && i.Enabled && i.IsShown);
            item?.PerformClick();
            return item != null;
        }

        public Bar MainMenu { get; set; }

        public Bar StatusBar { get; set; }

        public object Images { get; set; }

        public object LargeImages { get; set; }

        public int MaxItemId { get; set; }

        public bool AllowCustomization { get; set; } = true;

        public bool AllowQuickCustomization { get; set; } = true;

        public bool AllowShowToolbarsPopup { get; set; } = true;

        public Docking.DockManager DockManager { get; set; }

        public bool UseF10KeyForMenu { get; set; } = true;

        public bool UseAltKeyForMenu { get; set; } = true;

        public bool ShowCloseButton { get; set; }

        public bool DockingEnabled { get; set; } = true;

        public bool AllowMoveBarOnToolbar { get; set; } = true;

        /// <summary>Shows the popup menu where the control is right-clicked.</summary>
        public void SetPopupContextMenu(Control control, PopupMenu menu)
        {
            if (control == null)
                return;
            control.MouseUp += (s, e) =>
            {
                if (e.Button == MouseButtons.Right && menu != null)
                    menu.ShowPopup(control.PointToScreen(e.Location));
            };
        }

        internal void RaiseItemClick(ItemClickEventArgs e)
        {
            ItemClick?.Invoke(this, e);
        }

        internal void RaiseHighlightedLinkChanged(HighlightedLinkChangedEventArgs e)
        {
            HighlightedLinkChanged?.Invoke(this, e);
        }

        public void BeginInit()
        {
            initLock++;
        }

        public void EndInit()
        {
            if (initLock > 0 && --initLock == 0)
                Arrange();
        }

        /// <summary>Puts every visible bar's tool strip in the dock control of its side.</summary>
        internal void Arrange()
        {
            foreach (Bar bar in Bars)
            {
                Control host = bar.DockStyle == BarDockStyle.Standalone ? bar.StandaloneBarDockControl : FindDockControl(bar.DockStyle);
                ToolStrip strip = bar.Strip;
                if (host == null)
                {
                    if (form == null || bar.DockStyle == BarDockStyle.None || bar.DockStyle == BarDockStyle.Standalone)
                        continue;
                    host = form;
                    strip.Dock = bar.DockStyle == BarDockStyle.Bottom ? DockStyle.Bottom : bar.DockStyle == BarDockStyle.Left ? DockStyle.Left
                        : bar.DockStyle == BarDockStyle.Right ? DockStyle.Right : DockStyle.Top;
                }
                else
                {
                    strip.Dock = bar.DockStyle == BarDockStyle.Left || bar.DockStyle == BarDockStyle.Right ? DockStyle.Fill : DockStyle.Top;
                }
                if (bar.DockStyle == BarDockStyle.Left || bar.DockStyle == BarDockStyle.Right)
                    strip.LayoutStyle = ToolStripLayoutStyle.VerticalStackWithOverflow;
                if (strip.Parent != host)
                    host.Controls.Add(strip);
                bar.Rebuild();
            }
            foreach (BarDockControl dock in DockControls)
                dock.UpdateSize();
        }

        private BarDockControl FindDockControl(BarDockStyle style)
        {
            DockStyle dock = style == BarDockStyle.Bottom ? DockStyle.Bottom : style == BarDockStyle.Left ? DockStyle.Left
                : style == BarDockStyle.Right ? DockStyle.Right : DockStyle.Top;
            return DockControls.FirstOrDefault(d => d.Dock == dock && !(d is StandaloneBarDockControl));
        }
    }

    /// <summary>The strip along one side of a form that holds a bar manager's bars.</summary>
    public class BarDockControl : Panel
    {
        private BarManager manager;

        public BarDockControl()
        {
            CausesValidation = false;
            Size = Size.Empty;
        }

        public BarManager Manager
        {
            get { return manager; }
            set
            {
                manager = value;
                if (manager != null && !manager.DockControls.Contains(this))
                    manager.DockControls.Add(this);
            }
        }

        /// <summary>Fits the strip to the bars it holds.</summary>
        internal void UpdateSize()
        {
            int total = 0;
            foreach (Control child in Controls)
                if (child.Visible)
                    total += Dock == DockStyle.Left || Dock == DockStyle.Right ? child.PreferredSize.Width : child.PreferredSize.Height;
            if (Dock == DockStyle.Left || Dock == DockStyle.Right)
                Width = total;
            else
                Height = total;
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            UpdateSize();
        }
    }

    public class StandaloneBarDockControl : BarDockControl
    {
    }

    /// <summary>A context menu made of item links, shown as a ContextMenuStrip.</summary>
    public class PopupMenu : Component, ISupportInitialize
    {
        private ContextMenuStrip menu;

        public PopupMenu()
        {
            LinksPersistInfo = new LinksInfo(ItemLinks);
        }

        public PopupMenu(IContainer container)
            : this()
        {
            container?.Add(this);
        }

        public PopupMenu(BarManager manager)
            : this()
        {
            Manager = manager;
        }

        public event EventHandler Popup;

        public event EventHandler CloseUp;

        public event CancelEventHandler BeforePopup;

        public string Name { get; set; }

        public BarManager Manager { get; set; }

        public RibbonControl Ribbon { get; set; }

        public BarItemLinkCollection ItemLinks { get; } = new BarItemLinkCollection();

        public LinksInfo LinksPersistInfo { get; }

        public bool Visible => menu != null && menu.Visible;

        public BarItemLink AddItem(BarItem item)
        {
            return ItemLinks.Add(item);
        }


        internal bool RaiseBeforePopup()
        {
            CancelEventArgs args = new CancelEventArgs();
            BeforePopup?.Invoke(this, args);
            return !args.Cancel;
        }

        public void ShowPopup(Point screenPoint)
        {
            if (!RaiseBeforePopup())
                return;
            HidePopup();
            menu = new ContextMenuStrip();
            if (AppearanceObject.DefaultMenuFont != null)
                menu.Font = AppearanceObject.DefaultMenuFont;
            LinkViews.Fill(menu.Items, ItemLinks, true, false);
            ContextMenuStrip shown = menu;
            shown.Closed += (s, e) =>
            {
                CloseUp?.Invoke(this, EventArgs.Empty);
                shown.BeginInvoke((MethodInvoker)(() => { LinkViews.Clear(shown.Items); shown.Dispose(); }));
            };
            Popup?.Invoke(this, EventArgs.Empty);
            menu.Show(screenPoint);
        }

        public void ShowPopup(BarManager manager, Point screenPoint)
        {
            Manager = manager;
            ShowPopup(screenPoint);
        }

        public void HidePopup()
        {
            if (menu != null && !menu.IsDisposed && menu.Visible)
                menu.Close();
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    /// <summary>A panel shown as a drop-down under a button or item.</summary>
    public class PopupControlContainer : Panel, ISupportInitialize
    {
        private ToolStripDropDown dropDown;

        private XtraEditors.Controls.BorderStyles borderStyle;

        public PopupControlContainer()
        {
            Visible = false;
            base.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        }

        public new XtraEditors.Controls.BorderStyles BorderStyle
        {
            get { return borderStyle; }
            set
            {
                borderStyle = value;
                base.BorderStyle = value == XtraEditors.Controls.BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle;
            }
        }

        public PopupControlContainer(IContainer container)
            : this()
        {
            container?.Add(this);
        }

        public event EventHandler Popup;

        public event EventHandler CloseUp;

        public BarManager Manager { get; set; }

        public RibbonControl Ribbon { get; set; }

        public bool CloseOnOuterMouseClick { get; set; } = true;

        public bool CloseOnLostFocus { get; set; } = true;

        /// <summary>
        /// This flag and ShowSizeGrip are stored only: the drop-down in this stub has neither a
        /// close button nor a size grip, while DevExpress adds them to the popup when they are set.
        /// </summary>
        public bool ShowCloseButton { get; set; }

        public bool ShowSizeGrip { get; set; }

        public void ShowPopup(Point screenPoint)
        {
            HidePopup();
            Control oldParent = Parent;
            Size size = Size;
            dropDown = new ToolStripDropDown { AutoClose = CloseOnOuterMouseClick, Padding = Padding.Empty };
            Visible = true;
            ToolStripControlHost host = new ToolStripControlHost(this) { Margin = Padding.Empty, Padding = Padding.Empty, AutoSize = false, Size = size };
            dropDown.Items.Add(host);
            ToolStripDropDown shown = dropDown;
            shown.Closed += (s, e) =>
            {
                shown.Items.Clear();
                Visible = false;
                if (oldParent != null && !oldParent.IsDisposed)
                    oldParent.Controls.Add(this);
                else
                    Parent = null;
                shown.BeginInvoke((MethodInvoker)shown.Dispose);
                CloseUp?.Invoke(this, EventArgs.Empty);
            };
            Popup?.Invoke(this, EventArgs.Empty);
            dropDown.Show(screenPoint);
        }

        public void ShowPopup(BarManager manager, Point screenPoint)
        {
            Manager = manager;
            ShowPopup(screenPoint);
        }

        public void HidePopup()
        {
            if (dropDown != null && dropDown.Visible)
                dropDown.Close();
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}

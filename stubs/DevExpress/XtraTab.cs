/*
 * Stand-in for the tab control of the DevExpress WinForms suite (DevExpress.XtraTab), written over
 * the plain WinForms TabControl and TabPage. A page with PageVisible off is taken out of the tab
 * strip and put back in its place when shown again.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraTab
{
    public enum TabButtons { None = 0, Prev = 1, Next = 2, Close = 4, Default = 8 }

    public enum TabButtonShowMode { Default, Always, WhenNeeded, Never }

    public enum ClosePageButtonShowMode { Default, InActiveTabPageHeader, InAllTabPageHeaders, InActiveTabPageAndTabControlHeader, InAllTabPagesAndTabControlHeader, InActiveTabPageHeaderAndOnMouseHover, InTabControlHeader }

    public class TabPageChangedEventArgs : EventArgs
    {
        public TabPageChangedEventArgs(XtraTabPage prevPage, XtraTabPage page)
        {
            PrevPage = prevPage;
            Page = page;
        }

        public XtraTabPage PrevPage { get; }

        public XtraTabPage Page { get; }
    }

    public delegate void TabPageChangedEventHandler(object sender, TabPageChangedEventArgs e);

    public class XtraTabPage : TabPage
    {
        private bool pageVisible = true;

        public XtraTabPage()
        {
        }

        public XtraTabPage(string text)
            : base(text)
        {
        }

        /// <summary>
        /// The image is only stored; it is not shown in the tab header, where DevExpress shows a
        /// page image.
        /// </summary>
        public Image Image { get; set; }

        /// <summary>The tab control this page belongs to, also while it is hidden.</summary>
        internal XtraTabControl Owner { get; set; }

        public bool PageVisible
        {
            get { return pageVisible; }
            set
            {
                if (pageVisible == value)
                    return;
                pageVisible = value;
                Owner?.UpdatePageVisibility(this);
            }
        }
    }

    /// <summary>The pages of an XtraTabControl, hidden ones included, in their order.</summary>
    public class XtraTabPageCollection : IEnumerable<XtraTabPage>
    {
        private readonly XtraTabControl owner;
        private readonly List<XtraTabPage> pages = new List<XtraTabPage>();

        internal XtraTabPageCollection(XtraTabControl owner)
        {
            this.owner = owner;
        }

        public int Count => pages.Count;

        public XtraTabPage this[int index] => pages[index];

        public XtraTabPage Add()
        {
            return Add(string.Empty);
        }

        public XtraTabPage Add(string text)
        {
            XtraTabPage page = new XtraTabPage(text);
            Add(page);
            return page;
        }

        public void Add(XtraTabPage page)
        {
            Insert(pages.Count, page);
        }

        public void AddRange(XtraTabPage[] newPages)
        {
            foreach (XtraTabPage page in newPages)
                Add(page);
        }

        public void Insert(int index, XtraTabPage page)
        {
            if (pages.Contains(page))
                return;
            page.Owner = owner;
            pages.Insert(Math.Min(index, pages.Count), page);
            owner.UpdatePageVisibility(page);
        }

        public void Remove(XtraTabPage page)
        {
            if (!pages.Remove(page))
                return;
            owner.RemoveShownPage(page);
            page.Owner = null;
        }

        public void Clear()
        {
            foreach (XtraTabPage page in pages.ToList())
                Remove(page);
        }

        public bool Contains(XtraTabPage page) => pages.Contains(page);

        public int IndexOf(XtraTabPage page) => pages.IndexOf(page);

        public IEnumerator<XtraTabPage> GetEnumerator() => pages.GetEnumerator();

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => pages.GetEnumerator();
    }

    public class XtraTabControl : TabControl, System.ComponentModel.ISupportInitialize
    {
        private XtraTabPage lastSelected;

        public XtraTabControl()
        {
            TabPages = new XtraTabPageCollection(this);
        }

        public event TabPageChangedEventHandler SelectedPageChanged;

        public new XtraTabPageCollection TabPages { get; }

        /// <summary>
        /// HeaderButtonsShowMode is only stored; the plain tab strip shows no header buttons for
        /// it.
        /// </summary>
        public TabButtonShowMode HeaderButtonsShowMode { get; set; }

        public object Images
        {
            get { return images; }
            set
            {
                images = value;
                ImageList = value as ImageList ?? (value as ImageCollection)?.ToImageList();
            }
        }

        private object images;

        public XtraTabPage SelectedTabPage
        {
            get { return SelectedTab as XtraTabPage; }
            set
            {
                if (value != null && value.PageVisible && base.TabPages.Contains(value))
                    SelectedTab = value;
            }
        }

        /// <summary>The index of the selected page among all pages, hidden ones included.</summary>
        public int SelectedTabPageIndex
        {
            get { return SelectedTabPage == null ? -1 : TabPages.IndexOf(SelectedTabPage); }
            set
            {
                if (value >= 0 && value < TabPages.Count)
                    SelectedTabPage = TabPages[value];
            }
        }

        internal void UpdatePageVisibility(XtraTabPage page)
        {
            bool shown = base.TabPages.Contains(page);
            if (page.PageVisible && !shown)
            {
                int index = 0;
                foreach (XtraTabPage other in TabPages)
                {
                    if (other == page)
                        break;
                    if (base.TabPages.Contains(other))
                        index++;
                }
                base.TabPages.Insert(index, page);
            }
            else if (!page.PageVisible && shown)
            {
                RemoveShownPage(page);
            }
        }

        internal void RemoveShownPage(XtraTabPage page)
        {
            if (base.TabPages.Contains(page))
                base.TabPages.Remove(page);
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            XtraTabPage page = SelectedTabPage;
            if (page == lastSelected)
                return;
            XtraTabPage previous = lastSelected;
            lastSelected = page;
            SelectedPageChanged?.Invoke(this, new TabPageChangedEventArgs(previous, page));
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (e.Control is XtraTabPage page && !TabPages.Contains(page))
            {
                page.Owner = this;
                TabPages.Add(page);
            }
        }

        public void BeginUpdate()
        {
            SuspendLayout();
        }

        public void EndUpdate()
        {
            ResumeLayout();
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}

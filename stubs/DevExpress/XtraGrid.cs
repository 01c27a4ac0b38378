// Stand-in for the XtraGrid part of the DevExpress WinForms suite (grid control, levels, columns,
// registrators), written over plain WinForms controls: a GridControl shows its main view in a
// DataGridView, and the detail view of the focused master row in a second DataGridView below it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid.Registrator;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraPrinting;

namespace DevExpress.XtraGrid
{
    /// <summary>
    /// Keeps one main view attached to the upper grid and at most one active detail view attached
    /// to the lower one, and holds expanded master rows as a set of row handles. The detail comes
    /// from the first level of the level tree, adjusted by the master view's relation-name and
    /// child-list events, or from a property read off the row. Registrators map view names to new
    /// views and handlers. Printing and PDF export go through a link that renders the main rows,
    /// and also the detail rows when the print options allow it.
    /// </summary>
    public enum ColumnSortMode { Default, Value, DisplayText, Custom }

    public class ViewOperationEventArgs : EventArgs
    {
        public ViewOperationEventArgs(BaseView view)
        {
            View = view;
        }

        public BaseView View { get; }
    }

    public delegate void ViewOperationEventHandler(object sender, ViewOperationEventArgs e);

    public class GridLevelNodeCollection : List<GridLevelNode>
    {
        public void AddRange(GridLevelNode[] nodes)
        {
            base.AddRange(nodes);
        }

        public GridLevelNode Add(string relationName, BaseView levelTemplate)
        {
            var node = new GridLevelNode { RelationName = relationName, LevelTemplate = levelTemplate };
            Add(node);
            return node;
        }

        public GridLevelNode this[string relationName]
        {
            get { return this.FirstOrDefault(n => n.RelationName == relationName); }
        }
    }

    /// <summary>A detail level: the view template shown for a master row's child list of this relation.</summary>
    public class GridLevelNode
    {
        public BaseView LevelTemplate { get; set; }
        public string RelationName { get; set; }
        public GridLevelNodeCollection Nodes { get; } = new GridLevelNodeCollection();
    }

    public class GridLevelTree : GridLevelNode
    {
    }

    public class ViewCollection : List<BaseView>
    {
        readonly GridControl owner;

        internal ViewCollection(GridControl owner)
        {
            this.owner = owner;
        }

        public void AddRange(BaseView[] views)
        {
            foreach (BaseView view in views)
                if (!Contains(view))
                {
                    Add(view);
                    if (view.GridControl == null)
                        view.GridControl = owner;
                }
        }
    }

    public partial class GridControl : UserControl, ISupportInitialize, IPrintable, IPrintContent
    {
        internal readonly DataGridView MainGrid;
        internal readonly DataGridView DetailGrid;
        readonly Splitter splitter;
        readonly InfoCollection registrators = new InfoCollection();
        object dataSource;
        BaseView mainView;
        ColumnView activeDetail;
        readonly HashSet<int> expandedRows = new HashSet<int>();
        int updateCount;

        public GridControl()
        {
            MainGrid = NewGrid();
            DetailGrid = NewGrid();
            DetailGrid.Dock = DockStyle.Bottom;
            DetailGrid.Height = 200;
            DetailGrid.Visible = false;
            splitter = new Splitter { Dock = DockStyle.Bottom, Visible = false };
            Controls.Add(MainGrid);
            Controls.Add(splitter);
            Controls.Add(DetailGrid);
            foreach (DataGridView grid in new[] { MainGrid, DetailGrid })
            {
                // The grid control's own mouse events (and a tool tip controller's hints) follow the grids.
                DataGridView g = grid;
                g.MouseMove += (s, e) => OnMouseMove(Translate(g, e));
                g.MouseDown += (s, e) => OnMouseDown(Translate(g, e));
                g.MouseUp += (s, e) => OnMouseUp(Translate(g, e));
                g.MouseLeave += (s, e) => OnMouseLeave(e);
                // A click focuses the grid, as it does a DevExpress grid, so keys typed next reach its focused cell.
                g.MouseDown += (s, e) => { if (!g.ContainsFocus) g.Focus(); };
            }
            ViewCollection = new ViewCollection(this);
            LevelTree = new GridLevelTree();
            RegisterAvailableViewsCore(registrators);
        }

        static MouseEventArgs Translate(Control child, MouseEventArgs e)
        {
            return new MouseEventArgs(e.Button, e.Clicks, e.X + child.Left, e.Y + child.Top, e.Delta);
        }

        static DataGridView NewGrid()
        {
            return new DataGridView
            {
                Dock = DockStyle.Fill,
                VirtualMode = true,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                AllowUserToResizeRows = false,
                AutoGenerateColumns = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect,
                MultiSelect = false,
                RowHeadersVisible = false,
                BackgroundColor = SystemColors.Window,
                BorderStyle = BorderStyle.None,
                EditMode = DataGridViewEditMode.EditOnKeystrokeOrF2
            };
        }

        public event EventHandler DataSourceChanged;
        public event ViewOperationEventHandler ViewRegistered;
        public event ViewOperationEventHandler ViewRemoved;

        public ViewCollection ViewCollection { get; }

        public ViewCollection Views { get { return ViewCollection; } }

        public GridLevelTree LevelTree { get; }

        public DevExpress.XtraEditors.Repository.RepositoryItemCollection RepositoryItems { get; } = new DevExpress.XtraEditors.Repository.RepositoryItemCollection();

        public object MenuManager { get; set; }

        DevExpress.Utils.ToolTipController toolTipController;

        public DevExpress.Utils.ToolTipController ToolTipController
        {
            get { return toolTipController; }
            set
            {
                toolTipController = value;
                value?.AddClientControl(this);
            }
        }

        /// <summary>
        /// Only stored in this stub. In DevExpress it limits the details shown to the levels
        /// defined in the level tree.
        /// </summary>
        public bool ShowOnlyPredefinedDetails { get; set; }

        /// <summary>
        /// Only stored in this stub. In DevExpress it shows a data navigator at the bottom of the
        /// grid.
        /// </summary>
        public bool UseEmbeddedNavigator { get; set; }

        public SizeF ScaleFactor { get { return AutoScaleFactor; } }

        public string DataMember { get; set; }

        public object DataSource
        {
            get { return dataSource; }
            set
            {
                dataSource = value;
                if (MainView == null)
                    MainView = CreateDefaultView();
                HideDetail();
                expandedRows.Clear();
                (MainView as ColumnView)?.SetDataSource(value, DataMember);
                DataSourceChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public BaseView MainView
        {
            get { return mainView; }
            set
            {
                if (mainView == value)
                    return;
                mainView?.Detach();
                mainView = value;
                if (value == null)
                    return;
                value.GridControl = this;
                if (!ViewCollection.Contains(value))
                    ViewCollection.Add(value);
                value.Attach(MainGrid);
                if (dataSource != null)
                    (value as ColumnView)?.SetDataSource(dataSource, DataMember);
            }
        }

        public BaseView DefaultView { get { return MainView; } }

        /// <summary>The detail view when the detail grid has the focus, otherwise the main view.</summary>
        public BaseView FocusedView
        {
            get { return activeDetail != null && DetailGrid.ContainsFocus ? activeDetail : MainView; }
            // Setting the focused view does nothing in this stub. In DevExpress it moves focus to
            // the given view.
            set { }
        }

        public bool IsUpdateLocked { get { return updateCount > 0; } }

        protected virtual BaseView CreateDefaultView()
        {
            return CreateView("GridView");
        }

        protected virtual void RegisterAvailableViewsCore(InfoCollection collection)
        {
            collection.Add(new GridInfoRegistrator());
            collection.Add(new Registrator.BandedGridInfoRegistrator());
            collection.Add(new Registrator.AdvBandedGridInfoRegistrator());
        }

        public BaseView CreateView(string name)
        {
            BaseInfoRegistrator reg = registrators.FirstOrDefault(r => r.ViewName == name) ?? registrators.First();
            BaseView view = reg.CreateView(this);
            view.GridControl = this;
            return view;
        }

        internal Views.Base.Handler.BaseViewHandler CreateHandler(BaseView view)
        {
            return registrators.FirstOrDefault(r => r.ViewName == view.RegisteredViewName)?.CreateHandler(view);
        }

        public void BeginUpdate()
        {
            updateCount++;
        }

        public void EndUpdate()
        {
            if (updateCount > 0 && --updateCount == 0)
                RefreshDataSource();
        }

        public void RefreshDataSource()
        {
            (MainView as ColumnView)?.RefreshData();
            activeDetail?.RefreshData();
        }

        public void ForceInitialize()
        {
            if (MainView == null)
                MainView = CreateDefaultView();
        }

        public void BeginInit() { }

        public void EndInit()
        {
            if (MainView == null)
                MainView = CreateDefaultView();
        }

        /// <summary>Shows the detail level of a master row below the main view.</summary>
        internal ColumnView ShowDetail(GridView master, int rowHandle)
        {
            if (LevelTree.Nodes.Count == 0 || master != MainView)
                return null;
            object row = master.GetRow(rowHandle);
            if (row == null)
                return null;
            var nameArgs = new MasterRowGetRelationNameEventArgs(rowHandle, 0);
            nameArgs.RelationName = LevelTree.Nodes[0].RelationName;
            master.RaiseMasterRowGetRelationName(nameArgs);
            GridLevelNode level = LevelTree.Nodes[nameArgs.RelationName] ?? LevelTree.Nodes[0];
            var listArgs = new MasterRowGetChildListEventArgs(rowHandle, 0);
            master.RaiseMasterRowGetChildList(listArgs);
            object list = listArgs.ChildList ?? DevExpress.Data.FieldValueReader.GetValue(row, level.RelationName);
            var detail = level.LevelTemplate as ColumnView;
            if (detail == null)
                return null;
            if (activeDetail != null && activeDetail != detail)
                activeDetail.Detach();
            bool registered = activeDetail != detail;
            activeDetail = detail;
            detail.GridControl = this;
            detail.ParentView = master;
            detail.SourceRowHandle = rowHandle;
            detail.Attach(DetailGrid);
            detail.SetDataSource(list, null);
            DetailGrid.Visible = true;
            splitter.Visible = true;
            if (registered)
                ViewRegistered?.Invoke(this, new ViewOperationEventArgs(detail));
            return detail;
        }

        /// <summary>Marks a master row as expanded; true when it was not expanded before.</summary>
        internal bool MarkExpanded(int rowHandle)
        {
            return expandedRows.Add(rowHandle);
        }

        internal bool IsExpanded(int rowHandle)
        {
            return expandedRows.Contains(rowHandle);
        }

        /// <summary>The detail view of an expanded master row; the detail area shows one master row's
        /// detail at a time (the focused row's).</summary>
        internal ColumnView GetDetail(int rowHandle)
        {
            if (!expandedRows.Contains(rowHandle))
                return null;
            if (activeDetail == null && MainView is GridView master)
                ShowDetail(master, rowHandle);
            return activeDetail;
        }

        internal void Collapse(int rowHandle)
        {
            expandedRows.Remove(rowHandle);
            if (activeDetail != null && activeDetail.SourceRowHandle == rowHandle)
                HideDetail();
        }

        internal void CollapseAll()
        {
            expandedRows.Clear();
            HideDetail();
        }

        internal void HideDetail()
        {
            if (activeDetail == null)
                return;
            ColumnView old = activeDetail;
            activeDetail = null;
            old.Detach();
            DetailGrid.Visible = false;
            splitter.Visible = false;
            ViewRemoved?.Invoke(this, new ViewOperationEventArgs(old));
        }

        void IPrintContent.Render(PageBuilder builder)
        {
            (MainView as ColumnView)?.RenderRows(builder);
            if (activeDetail != null && (MainView as GridView)?.OptionsPrint.PrintDetails == true)
                activeDetail.RenderRows(builder);
        }

        public void ShowPrintPreview()
        {
            new PrintableComponentLink { Component = this }.ShowPreview();
        }

        public void ShowRibbonPreview()
        {
            // In DevExpress this opens a ribbon-style print preview, but this stub opens the same
            // preview as ShowPrintPreview.
            ShowPrintPreview();
        }

        public void Print()
        {
            new PrintableComponentLink { Component = this }.Print();
        }

        public void ExportToPdf(Stream stream)
        {
            new PrintableComponentLink { Component = this }.ExportToPdf(stream);
        }

        public void ExportToPdf(string filePath)
        {
            new PrintableComponentLink { Component = this }.ExportToPdf(filePath);
        }
    }
}

namespace DevExpress.XtraGrid.Registrator
{
    public class InfoCollection : List<BaseInfoRegistrator>
    {
    }

    /// <summary>Makes a view of the kind named by ViewName.</summary>
    public abstract class BaseInfoRegistrator
    {
        public abstract string ViewName { get; }

        public abstract BaseView CreateView(GridControl grid);

        public virtual Views.Base.Handler.BaseViewHandler CreateHandler(BaseView view)
        {
            return null;
        }
    }

    public class GridInfoRegistrator : BaseInfoRegistrator
    {
        public override string ViewName { get { return "GridView"; } }

        public override BaseView CreateView(GridControl grid)
        {
            return new GridView(grid);
        }

        public override Views.Base.Handler.BaseViewHandler CreateHandler(BaseView view)
        {
            return new Views.Grid.Handler.GridHandler(view as GridView);
        }
    }

    public class BandedGridInfoRegistrator : GridInfoRegistrator
    {
        public override string ViewName { get { return "BandedGridView"; } }

        public override BaseView CreateView(GridControl grid)
        {
            return new Views.BandedGrid.BandedGridView(grid);
        }
    }

    public class AdvBandedGridInfoRegistrator : BandedGridInfoRegistrator
    {
        public override string ViewName { get { return "AdvBandedGridView"; } }

        public override BaseView CreateView(GridControl grid)
        {
            return new Views.BandedGrid.AdvBandedGridView(grid);
        }
    }
}

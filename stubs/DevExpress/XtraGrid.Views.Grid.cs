// Stand-in for the XtraGrid grid and banded views of the DevExpress WinForms suite (GridView, its options,
// row and cell events, master-detail events, hit and view info, the key handler, AdvBandedGridView and
// bands), written over a plain WinForms DataGridView.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraGrid.Views.Grid.Handler;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Base.ViewInfo;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid.Views.Grid
{
    /// <summary>
    /// Imitates the XtraGrid GridView and its banded views over a plain WinForms DataGridView.
    /// ApplyGridOptions copies the view's options onto the DataGridView. GetCellAppearance and
    /// RaiseCustomDrawCell handle cell styling and custom drawing. Cell mouse clicks are turned
    /// into RowClick and RowCellClick. Master rows expand through the owning GridControl, and only
    /// when this view is the control's main view and its level tree has nodes. Row handles here are
    /// DataGridView row indexes, unlike XtraGrid, where group rows get negative handles. Bands add
    /// their columns to the view's column collection once they are attached to a view.
    /// </summary>
    public enum GridState { Normal, Editing, ColumnDragging, ColumnSizing, Selection, Scrolling, RowSizing }

    public enum DrawFocusRectStyle { None, CellFocus, RowFocus, RowFullFocus }

    public enum DetailExpandButtonMode { Default, AlwaysEnabled, CheckAllDetails, CheckDefaultDetail }

    public enum NewItemRowPosition { None, Top, Bottom }

    [Flags]
    public enum ScrollStyleFlags { None = 0, LiveVertScroll = 1, LiveHorzScroll = 2 }

    public class RowClickEventArgs : MouseEventArgs
    {
        public RowClickEventArgs(MouseEventArgs e, int rowHandle) : base(e.Button, e.Clicks, e.X, e.Y, e.Delta)
        {
            RowHandle = rowHandle;
        }

        public int RowHandle { get; }
        public bool Handled { get; set; }
        public Point Location { get { return new Point(X, Y); } }
    }

    public delegate void RowClickEventHandler(object sender, RowClickEventArgs e);

    public class RowCellClickEventArgs : RowClickEventArgs
    {
        public RowCellClickEventArgs(MouseEventArgs e, int rowHandle, GridColumn column, object cellValue) : base(e, rowHandle)
        {
            Column = column;
            CellValue = cellValue;
        }

        public GridColumn Column { get; }
        public object CellValue { get; }
    }

    public delegate void RowCellClickEventHandler(object sender, RowCellClickEventArgs e);

    public class RowStyleEventArgs : EventArgs
    {
        public RowStyleEventArgs(int rowHandle, AppearanceObject appearance)
        {
            RowHandle = rowHandle;
            Appearance = appearance;
        }

        public int RowHandle { get; }
        public AppearanceObject Appearance { get; }
        public bool HighPriority { get; set; }
    }

    public delegate void RowStyleEventHandler(object sender, RowStyleEventArgs e);

    public class RowCellStyleEventArgs : RowStyleEventArgs
    {
        public RowCellStyleEventArgs(int rowHandle, GridColumn column, AppearanceObject appearance, object cellValue) : base(rowHandle, appearance)
        {
            Column = column;
            CellValue = cellValue;
        }

        public GridColumn Column { get; }
        public object CellValue { get; }
    }

    public delegate void RowCellStyleEventHandler(object sender, RowCellStyleEventArgs e);

    public class RowHeightEventArgs : EventArgs
    {
        public RowHeightEventArgs(int rowHandle, int rowHeight)
        {
            RowHandle = rowHandle;
            RowHeight = rowHeight;
        }

        public int RowHandle { get; }
        public int RowHeight { get; set; }
    }

    public delegate void RowHeightEventHandler(object sender, RowHeightEventArgs e);

    public class CustomMasterRowEventArgs : EventArgs
    {
        public CustomMasterRowEventArgs(int rowHandle, int relationIndex)
        {
            RowHandle = rowHandle;
            RelationIndex = relationIndex;
        }

        public int RowHandle { get; }
        public int RelationIndex { get; }
    }

    public delegate void CustomMasterRowEventHandler(object sender, CustomMasterRowEventArgs e);

    public class MasterRowGetChildListEventArgs : CustomMasterRowEventArgs
    {
        public MasterRowGetChildListEventArgs(int rowHandle, int relationIndex) : base(rowHandle, relationIndex) { }

        public IList ChildList { get; set; }
    }

    public delegate void MasterRowGetChildListEventHandler(object sender, MasterRowGetChildListEventArgs e);

    public class MasterRowGetRelationNameEventArgs : CustomMasterRowEventArgs
    {
        public MasterRowGetRelationNameEventArgs(int rowHandle, int relationIndex) : base(rowHandle, relationIndex) { }

        public string RelationName { get; set; }
    }

    public delegate void MasterRowGetRelationNameEventHandler(object sender, MasterRowGetRelationNameEventArgs e);

    public class MasterRowGetRelationCountEventArgs : CustomMasterRowEventArgs
    {
        public MasterRowGetRelationCountEventArgs(int rowHandle) : base(rowHandle, 0) { }

        public int RelationCount { get; set; }
    }

    public delegate void MasterRowGetRelationCountEventHandler(object sender, MasterRowGetRelationCountEventArgs e);

    public class FooterCellCustomDrawEventArgs : EventArgs
    {
        public FooterCellCustomDrawEventArgs(GraphicsCache cache, Rectangle bounds, GridColumn column, AppearanceObject appearance)
        {
            Cache = cache;
            Bounds = bounds;
            Column = column;
            Appearance = appearance;
        }

        public GraphicsCache Cache { get; }
        public Graphics Graphics { get { return Cache.Graphics; } }
        public Rectangle Bounds { get; }
        public GridColumn Column { get; }
        public AppearanceObject Appearance { get; }
        public bool Handled { get; set; }
    }

    public delegate void FooterCellCustomDrawEventHandler(object sender, FooterCellCustomDrawEventArgs e);

    public class GridOptionsBehavior
    {
        public DefaultBoolean AllowAddRows { get; set; }
        public DefaultBoolean AllowDeleteRows { get; set; }
        public DefaultBoolean AllowFixedGroups { get; set; }
        public DefaultBoolean AllowPixelScrolling { get; set; }
        public bool AllowCopyToClipboard { get; set; } = true;
        public bool AllowIncrementalSearch { get; set; }
        public bool AutoExpandAllGroups { get; set; }
        public bool AutoPopulateColumns { get; set; } = true;
        public bool AutoSelectAllInEditor { get; set; } = true;
        public bool CopyToClipboardWithRowHeaders { get; set; } = true;
        public bool Editable { get; set; } = true;
        public bool ReadOnly { get; set; }
        public bool ImmediateUpdateRowPosition { get; set; } = true;
        public bool KeepFocusedRowOnUpdate { get; set; } = true;
        public bool SmartVertScrollBar { get; set; } = true;
        public CacheRowValuesMode CacheValuesOnRowUpdating { get; set; }
        public EditorShowMode EditorShowMode { get; set; }
    }

    public class GridOptionsView
    {
        public bool AllowCellMerge { get; set; }
        public bool AllowHtmlDrawGroups { get; set; } = true;
        public bool AutoCalcPreviewLineCount { get; set; }
        public bool ColumnAutoWidth { get; set; } = true;
        public bool EnableAppearanceEvenRow { get; set; }
        public bool EnableAppearanceOddRow { get; set; }
        public bool RowAutoHeight { get; set; }
        public bool ShowBands { get; set; } = true;
        public bool ShowColumnHeaders { get; set; } = true;
        public bool ShowDetailButtons { get; set; } = true;
        public bool ShowFooter { get; set; }
        public bool ShowGroupExpandCollapseButtons { get; set; } = true;
        public bool ShowGroupPanel { get; set; } = true;
        public bool ShowGroupedColumns { get; set; }
        public bool ShowHorzLines { get; set; } = true;
        public bool ShowVertLines { get; set; } = true;
        public bool ShowIndicator { get; set; } = true;
        public bool ShowPreview { get; set; }
        public bool ShowAutoFilterRow { get; set; }
        public DefaultBoolean ShowHorizontalLines { get; set; }
        public DefaultBoolean ShowVerticalLines { get; set; }
        public DefaultBoolean ShowPreviewRowLines { get; set; }
        public ShowFilterPanelMode ShowFilterPanelMode { get; set; }
        public ShowButtonModeEnum ShowButtonMode { get; set; }
        public NewItemRowPosition NewItemRowPosition { get; set; }
    }

    public class GridOptionsSelection
    {
        public bool EnableAppearanceFocusedCell { get; set; } = true;
        public bool EnableAppearanceFocusedRow { get; set; } = true;
        public bool EnableAppearanceHideSelection { get; set; } = true;
        public bool MultiSelect { get; set; }
        public GridMultiSelectMode MultiSelectMode { get; set; }
    }

    public enum GridMultiSelectMode { RowSelect, CellSelect, CheckBoxRowSelect }

    public class GridOptionsFilter
    {
        public bool AllowColumnMRUFilterList { get; set; } = true;
        public bool AllowFilterEditor { get; set; } = true;
        public bool AllowFilterIncrementalSearch { get; set; } = true;
        public bool AllowMRUFilterList { get; set; } = true;
        public bool FilterEditorUseMenuForOperandsAndOperators { get; set; } = true;
        public bool ShowAllTableValuesInCheckedFilterPopup { get; set; } = true;
    }

    public class GridOptionsPrint
    {
        public bool AllowCancelPrintExport { get; set; } = true;
        public bool ExpandAllDetails { get; set; }
        public bool PrintDetails { get; set; }
        public bool PrintGroupFooter { get; set; } = true;
        public bool PrintHeader { get; set; } = true;
        public bool PrintSelectedRowsOnly { get; set; }
        public bool ShowPrintExportProgress { get; set; } = true;
        public bool UsePrintStyles { get; set; } = true;
        public bool PrintFooter { get; set; } = true;
    }

    public class GridOptionsFind
    {
        public bool AllowFindPanel { get; set; } = true;
    }

    public class GridOptionsCustomization
    {
        public bool AllowBandMoving { get; set; } = true;
        public bool AllowBandResizing { get; set; } = true;
        public bool AllowColumnMoving { get; set; } = true;
        public bool AllowColumnResizing { get; set; } = true;
        public bool AllowFilter { get; set; } = true;
        public bool AllowGroup { get; set; } = true;
        public bool AllowQuickHideColumns { get; set; } = true;
        public bool AllowRowSizing { get; set; }
        public bool AllowSort { get; set; } = true;
    }

    public class GridOptionsMenu
    {
        public bool EnableColumnMenu { get; set; } = true;
        public bool EnableFooterMenu { get; set; } = true;
        public bool EnableGroupPanelMenu { get; set; } = true;
        public bool ShowAutoFilterRowItem { get; set; } = true;
        public bool ShowDateTimeGroupIntervalItems { get; set; } = true;
        public bool ShowGroupSortSummaryItems { get; set; } = true;
        public bool ShowSplitItem { get; set; } = true;
        public DefaultBoolean ShowAddNewSummaryItem { get; set; }
    }

    public class GridOptionsDetail
    {
        public bool AllowExpandEmptyDetails { get; set; }
        public bool AllowZoomDetail { get; set; } = true;
        public bool EnableMasterViewMode { get; set; } = true;
        public bool ShowDetailTabs { get; set; } = true;
        public bool SmartDetailExpand { get; set; } = true;
        public bool SmartDetailHeight { get; set; }
        public DetailExpandButtonMode SmartDetailExpandButtonMode { get; set; }
    }

    public class GridOptionsClipboard
    {
        public DefaultBoolean AllowCopy { get; set; }
        public DefaultBoolean AllowHtmlFormat { get; set; }
        public DefaultBoolean AllowRtfFormat { get; set; }
    }

    public class OptionsColumnLayout
    {
        public bool AddNewColumns { get; set; } = true;
        public bool RemoveOldColumns { get; set; } = true;
    }

    public class GridOptionsLayout
    {
        public OptionsColumnLayout Columns { get; } = new OptionsColumnLayout();
        public bool StoreAllOptions { get; set; }
    }

    /// <summary>The appearances of the parts of a grid view.</summary>
    public class GridViewAppearances
    {
        public AppearanceObject Row { get; } = new AppearanceObject();
        public AppearanceObject EvenRow { get; } = new AppearanceObject();
        public AppearanceObject OddRow { get; } = new AppearanceObject();
        public AppearanceObject FocusedRow { get; } = new AppearanceObject();
        public AppearanceObject FocusedCell { get; } = new AppearanceObject();
        public AppearanceObject SelectedRow { get; } = new AppearanceObject();
        public AppearanceObject GroupRow { get; } = new AppearanceObject();
        public AppearanceObject HeaderPanel { get; } = new AppearanceObject();
        public AppearanceObject FooterPanel { get; } = new AppearanceObject();
        public AppearanceObject Empty { get; } = new AppearanceObject();
        public AppearanceObject Preview { get; } = new AppearanceObject();
        public AppearanceObject BandPanel { get; } = new AppearanceObject();
    }

    public class GridView : ColumnView
    {
        GridHandler handler;

        public GridView()
        {
        }

        public GridView(GridControl ownerGrid) : this()
        {
            GridControl = ownerGrid;
        }

        public GridOptionsBehavior OptionsBehavior { get; } = new GridOptionsBehavior();
        public GridOptionsView OptionsView { get; } = new GridOptionsView();
        public GridOptionsSelection OptionsSelection { get; } = new GridOptionsSelection();
        public GridOptionsFilter OptionsFilter { get; } = new GridOptionsFilter();
        public GridOptionsPrint OptionsPrint { get; } = new GridOptionsPrint();
        public GridOptionsFind OptionsFind { get; } = new GridOptionsFind();
        public GridOptionsCustomization OptionsCustomization { get; } = new GridOptionsCustomization();
        public GridOptionsMenu OptionsMenu { get; } = new GridOptionsMenu();
        public GridOptionsDetail OptionsDetail { get; } = new GridOptionsDetail();
        public GridOptionsClipboard OptionsClipboard { get; } = new GridOptionsClipboard();
        public GridOptionsLayout OptionsLayout { get; } = new GridOptionsLayout();
        public GridViewAppearances Appearance { get; } = new GridViewAppearances();
        public GridViewAppearances AppearancePrint { get; } = new GridViewAppearances();

        public DrawFocusRectStyle FocusRectStyle { get; set; }
        public ScrollVisibility HorzScrollVisibility { get; set; } = ScrollVisibility.Auto;
        public ScrollVisibility VertScrollVisibility { get; set; } = ScrollVisibility.Auto;
        public ScrollStyleFlags ScrollStyle { get; set; }
        public int HorzScrollStep { get; set; }
        public int DetailHeight { get; set; } = 350;
        public int PreviewIndent { get; set; }
        public int BestFitMaxRowCount { get; set; } = -1;
        public int RowHeight { get; set; } = -1;
        public int GroupCount { get; set; }
        public string PreviewFieldName { get; set; }
        public string GroupFormat { get; set; }
        /// <summary>
        /// State gives only Editing or Normal in this stub, while XtraGrid also reports states such
        /// as column dragging, column sizing and selection.
        /// </summary>
        public GridState State { get { return IsEditing ? GridState.Editing : GridState.Normal; } }

        public event RowClickEventHandler RowClick;
        public event RowCellClickEventHandler RowCellClick;
        public event RowStyleEventHandler RowStyle;
        public event RowCellStyleEventHandler RowCellStyle;
        public event RowCellCustomDrawEventHandler CustomDrawCell;
        public event FooterCellCustomDrawEventHandler CustomDrawFooterCell;
        public event RowHeightEventHandler CalcRowHeight;
        public event CustomMasterRowEventHandler MasterRowExpanded;
        public event CustomMasterRowEventHandler MasterRowCollapsed;
        public event MasterRowGetChildListEventHandler MasterRowGetChildList;
        public event MasterRowGetRelationNameEventHandler MasterRowGetRelationName;
        public event MasterRowGetRelationCountEventHandler MasterRowGetRelationCount;
        public event EventHandler SelectionChanged;

        internal override bool IsEditable { get { return OptionsBehavior.Editable && !OptionsBehavior.ReadOnly; } }
        internal override bool EditOnFirstClick
        {
            get { return OptionsBehavior.EditorShowMode == EditorShowMode.Click || OptionsBehavior.EditorShowMode == EditorShowMode.MouseDown || OptionsBehavior.EditorShowMode == EditorShowMode.MouseUp; }
        }

        internal override bool ShowsNewItemRow { get { return OptionsView.NewItemRowPosition != NewItemRowPosition.None && OptionsBehavior.AllowAddRows != DefaultBoolean.False; } }
        internal override bool IsMultiSelect { get { return OptionsSelection.MultiSelect; } }
        internal override bool AutoPopulate { get { return OptionsBehavior.AutoPopulateColumns; } }
        internal override bool PrintSelectedOnly { get { return OptionsPrint.PrintSelectedRowsOnly; } }
        internal override bool PrintHeader { get { return OptionsPrint.PrintHeader; } }

        internal override bool AllowSortBy(GridColumn col)
        {
            return OptionsCustomization.AllowSort && base.AllowSortBy(col);
        }

        protected override string ViewName
        {
            get { return "GridView"; }
        }

        /// <summary>The key handler made by the registrator of this kind of view.</summary>
        internal GridHandler Handler
        {
            get { return handler ?? (handler = GridControl?.CreateHandler(this) as GridHandler ?? new GridHandler(this)); }
        }

        protected internal override void OnKeyDown(KeyEventArgs e)
        {
            Handler.DoKeyDown(e);
        }

        internal void RaiseKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
        }

        internal override void Attach(DataGridView grid)
        {
            bool changed = Grid != grid;
            base.Attach(grid);
            if (changed)
                grid.SelectionChanged += OnGridSelectionChanged;
        }

        internal override void Detach()
        {
            if (Grid != null)
                Grid.SelectionChanged -= OnGridSelectionChanged;
            base.Detach();
        }

        void OnGridSelectionChanged(object sender, EventArgs e)
        {
            SelectionChanged?.Invoke(this, e);
        }

        internal override void ApplyGridOptions()
        {
            base.ApplyGridOptions();
            Grid.ColumnHeadersVisible = OptionsView.ShowColumnHeaders;
            Grid.RowHeadersVisible = OptionsView.ShowIndicator;
            Grid.AllowUserToResizeColumns = OptionsCustomization.AllowColumnResizing;
            Grid.AllowUserToOrderColumns = OptionsCustomization.AllowColumnMoving;
            Grid.AllowUserToResizeRows = OptionsCustomization.AllowRowSizing;
            Grid.AutoSizeColumnsMode = OptionsView.ColumnAutoWidth ? DataGridViewAutoSizeColumnsMode.Fill : DataGridViewAutoSizeColumnsMode.None;
            Grid.CellBorderStyle = OptionsView.ShowHorzLines && OptionsView.ShowVertLines ? DataGridViewCellBorderStyle.Single
                : OptionsView.ShowHorzLines ? DataGridViewCellBorderStyle.SingleHorizontal
                : OptionsView.ShowVertLines ? DataGridViewCellBorderStyle.SingleVertical : DataGridViewCellBorderStyle.None;
            // Columns that fill the width need no horizontal scroll bar (and one that comes and goes
            // makes the DataGridView lay itself out without end).
            bool horz = HorzScrollVisibility != ScrollVisibility.Never && !OptionsView.ColumnAutoWidth;
            bool vert = VertScrollVisibility != ScrollVisibility.Never;
            Grid.ScrollBars = horz && vert ? ScrollBars.Both : horz ? ScrollBars.Horizontal : vert ? ScrollBars.Vertical : ScrollBars.None;
            Grid.SelectionMode = FocusRectStyle == DrawFocusRectStyle.CellFocus && !OptionsSelection.MultiSelect
                ? DataGridViewSelectionMode.RowHeaderSelect : DataGridViewSelectionMode.FullRowSelect;
            if (RowHeight > 0)
                Grid.RowTemplate.Height = RowHeight;
            if (!Appearance.Row.BackColor.IsEmpty)
                Grid.RowsDefaultCellStyle.BackColor = Appearance.Row.BackColor;
            if (OptionsView.EnableAppearanceOddRow && !Appearance.OddRow.BackColor.IsEmpty)
                Grid.AlternatingRowsDefaultCellStyle.BackColor = Appearance.OddRow.BackColor;
            if (!Appearance.FocusedRow.BackColor.IsEmpty)
                Grid.DefaultCellStyle.SelectionBackColor = Appearance.FocusedRow.BackColor;
        }

        internal override AppearanceObject GetCellAppearance(int rowHandle, GridColumn col)
        {
            var app = new AppearanceObject();
            app.Assign(Appearance.Row);
            if (OptionsView.EnableAppearanceEvenRow && rowHandle % 2 == 0 && !Appearance.EvenRow.BackColor.IsEmpty)
                app.BackColor = Appearance.EvenRow.BackColor;
            if (OptionsView.EnableAppearanceOddRow && rowHandle % 2 == 1 && !Appearance.OddRow.BackColor.IsEmpty)
                app.BackColor = Appearance.OddRow.BackColor;
            if (col.AppearanceCell.Options.UseBackColor || !col.AppearanceCell.BackColor.IsEmpty)
                app.BackColor = col.AppearanceCell.BackColor;
            if (!col.AppearanceCell.ForeColor.IsEmpty)
                app.ForeColor = col.AppearanceCell.ForeColor;
            if (col.AppearanceCell.Options.UseFont)
            {
                app.Font = col.AppearanceCell.Font;
                app.Options.UseFont = true;
            }
            if (col.AppearanceCell.Options.UseTextOptions)
            {
                app.TextOptions.HAlignment = col.AppearanceCell.TextOptions.HAlignment;
                app.TextOptions.WordWrap = col.AppearanceCell.TextOptions.WordWrap;
                app.Options.UseTextOptions = true;
            }
            RowStyle?.Invoke(this, new RowStyleEventArgs(rowHandle, app));
            RowCellStyle?.Invoke(this, new RowCellStyleEventArgs(rowHandle, col, app, GetRowCellValue(rowHandle, col)));
            return app;
        }

        internal override bool RaiseCustomDrawCell(DataGridViewCellPaintingEventArgs e, GridColumn col)
        {
            if (CustomDrawCell == null)
                return false;
            // Mono's PaintBackground leaves out the selection colour the text below is drawn over
            e.Paint(e.ClipBounds, DataGridViewPaintParts.Background | DataGridViewPaintParts.SelectionBackground | DataGridViewPaintParts.Border);
            var app = GetCellAppearance(e.RowIndex, col);
            if ((e.State & DataGridViewElementStates.Selected) != 0)
            {
                app.BackColor = e.CellStyle.SelectionBackColor;
                app.ForeColor = e.CellStyle.SelectionForeColor;
            }
            if (app.Font == null || !app.Options.UseFont)
                app.Font = e.CellStyle.Font;
            using (var cache = new GraphicsCache(e.Graphics))
            {
                var args = new RowCellCustomDrawEventArgs(cache, e.CellBounds, app, e.RowIndex, col, GetRowCellValue(e.RowIndex, col), e.FormattedValue as string ?? string.Empty);
                CustomDrawCell(this, args);
                if (args.Handled)
                    return true;
                e.Paint(e.ClipBounds, DataGridViewPaintParts.Border);
                var r = e.CellBounds;
                r.Inflate(-2, 0);
                TextRenderer.DrawText(e.Graphics, args.DisplayText, app.Font ?? e.CellStyle.Font, r,
                    app.ForeColor.IsEmpty ? e.CellStyle.ForeColor : app.ForeColor,
                    TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis |
                    (app.TextOptions.HAlignment == HorzAlignment.Far ? TextFormatFlags.Right : app.TextOptions.HAlignment == HorzAlignment.Center ? TextFormatFlags.HorizontalCenter : TextFormatFlags.Left));
                return true;
            }
        }

        internal override int CalcRowHeightFor(int rowHandle, int height)
        {
            if (CalcRowHeight == null)
                return RowHeight > 0 ? RowHeight : height;
            var args = new RowHeightEventArgs(rowHandle, RowHeight > 0 ? RowHeight : height);
            CalcRowHeight(this, args);
            return args.RowHeight;
        }

        internal override void OnRowCellClick(DataGridViewCellMouseEventArgs e)
        {
            Rectangle cell = Grid.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, false);
            var me = new MouseEventArgs(e.Button, e.Clicks, cell.X + e.X, cell.Y + e.Y, 0);
            RowClick?.Invoke(this, new RowClickEventArgs(me, e.RowIndex));
            var col = Grid.Columns[e.ColumnIndex].Tag as GridColumn;
            RowCellClick?.Invoke(this, new RowCellClickEventArgs(me, e.RowIndex, col, GetRowCellValue(e.RowIndex, col)));
        }

        protected override void OnFocusedRowChanged(FocusedRowChangedEventArgs e)
        {
            base.OnFocusedRowChanged(e);
            if (GridControl != null && GridControl.MainView == this && GridControl.LevelTree.Nodes.Count > 0 && e.FocusedRowHandle >= 0 && !IsUpdateLocked)
            {
                GridControl.ShowDetail(this, e.FocusedRowHandle);
                ExpandMasterRow(e.FocusedRowHandle);
            }
        }

        internal void RaiseMasterRowGetRelationName(MasterRowGetRelationNameEventArgs e)
        {
            MasterRowGetRelationName?.Invoke(this, e);
        }

        internal void RaiseMasterRowGetChildList(MasterRowGetChildListEventArgs e)
        {
            var count = new MasterRowGetRelationCountEventArgs(e.RowHandle) { RelationCount = 1 };
            MasterRowGetRelationCount?.Invoke(this, count);
            MasterRowGetChildList?.Invoke(this, e);
        }

        /// <summary>Shows the detail rows of a master row (in the grid control's detail area).</summary>
        public void ExpandMasterRow(int rowHandle)
        {
            ExpandMasterRow(rowHandle, 0);
        }

        public void ExpandMasterRow(int rowHandle, int relationIndex)
        {
            if (GridControl == null || GridControl.MainView != this || GridControl.LevelTree.Nodes.Count == 0 || !IsValidRowHandle(rowHandle))
                return;
            bool newlyExpanded = GridControl.MarkExpanded(rowHandle);
            if (rowHandle == FocusedRowHandle || GridControl.GetDetail(rowHandle) == null)
                GridControl.ShowDetail(this, rowHandle);
            if (newlyExpanded)
                MasterRowExpanded?.Invoke(this, new CustomMasterRowEventArgs(rowHandle, relationIndex));
        }

        public void CollapseMasterRow(int rowHandle)
        {
            if (GridControl == null || !GridControl.IsExpanded(rowHandle))
                return;
            GridControl.Collapse(rowHandle);
            // The collapsed event carries relation index 0 whichever relation was expanded, while
            // XtraGrid passes the relation of the collapsed detail.
            MasterRowCollapsed?.Invoke(this, new CustomMasterRowEventArgs(rowHandle, 0));
        }

        public void CollapseAllDetails()
        {
            GridControl?.CollapseAll();
        }

        public bool GetMasterRowExpanded(int rowHandle)
        {
            return GridControl != null && GridControl.IsExpanded(rowHandle);
        }

        /// <summary>
        /// relationIndex is ignored, and null comes back whenever this view is not the control's
        /// main view, unlike XtraGrid, which returns the detail view of the given relation.
        /// </summary>
        public BaseView GetDetailView(int rowHandle, int relationIndex)
        {
            return GridControl?.MainView == this ? GridControl.GetDetail(rowHandle) : null;
        }

        /// <summary>
        /// Does nothing in this stub, unlike XtraGrid, which expands every group row.
        /// </summary>
        public void ExpandAllGroups()
        {
        }

        /// <summary>
        /// Does nothing in this stub, unlike XtraGrid, which collapses every group row.
        /// </summary>
        public void CollapseAllGroups()
        {
        }

        /// <summary>
        /// Sizes columns to the displayed cells through the DataGridView and ignores
        /// BestFitMaxRowCount, which in XtraGrid limits the rows measured for a best fit.
        /// </summary>
        public void BestFitColumns()
        {
            Grid?.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.DisplayedCells);
        }

        /// <summary>
        /// Only cells, row headers and column headers are told apart here; any other point,
        /// including the group panel, footer or filter panel, is reported as EmptyRow, while
        /// XtraGrid reports those areas by their own hit types.
        /// </summary>
        public GridHitInfo CalcHitInfo(Point pt)
        {
            var info = new GridHitInfo { HitPoint = pt };
            if (Grid == null)
                return info;
            DataGridView.HitTestInfo hit = Grid.HitTest(pt.X, pt.Y);
            if (hit.ColumnIndex >= 0)
                info.Column = Grid.Columns[hit.ColumnIndex].Tag as GridColumn;
            switch (hit.Type)
            {
                case DataGridViewHitTestType.Cell:
                    info.RowHandle = hit.RowIndex;
                    info.HitTest = GridHitTest.RowCell;
                    break;
                case DataGridViewHitTestType.RowHeader:
                    info.RowHandle = hit.RowIndex;
                    info.HitTest = GridHitTest.RowIndicator;
                    break;
                case DataGridViewHitTestType.ColumnHeader:
                    info.HitTest = GridHitTest.Column;
                    break;
                default:
                    info.HitTest = GridHitTest.EmptyRow;
                    break;
            }
            return info;
        }

        public GridHitInfo CalcHitInfo(int x, int y)
        {
            return CalcHitInfo(new Point(x, y));
        }

        public override BaseViewInfo GetViewInfo()
        {
            var info = new GridViewInfo();
            if (Grid != null)
            {
                info.Bounds = Grid.Bounds;
                info.ClientBounds = Grid.ClientRectangle;
                int used = Grid.ColumnHeadersVisible ? Grid.ColumnHeadersHeight : 0;
                foreach (DataGridViewRow r in Grid.Rows)
                    used += r.Height;
                Rectangle b = Grid.ClientRectangle;
                info.ViewRects.Bounds = b;
                info.ViewRects.Rows = new Rectangle(b.X, b.Y, b.Width, Math.Min(used, b.Height));
                info.ViewRects.EmptyRows = used < b.Height ? new Rectangle(b.X, b.Y + used, b.Width, b.Height - used) : Rectangle.Empty;
            }
            return info;
        }

        public int CalcRowHeightValue(int rowHandle)
        {
            return Grid != null && rowHandle >= 0 && rowHandle < Grid.RowCount ? Grid.Rows[rowHandle].Height : RowHeight;
        }

        /// <summary>
        /// Shows nothing in this stub, unlike XtraGrid, which opens the Customization Form;
        /// HideCustomization below likewise does nothing.
        /// </summary>
        public void ShowCustomization() { }

        public void HideCustomization() { }
    }
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    public enum GridHitTest { None, RowCell, Row, Column, RowIndicator, EmptyRow, ColumnButton, GroupPanel, FilterPanel, Footer, RowDetail }

    public class GridHitInfo
    {
        public Point HitPoint { get; internal set; }
        public GridHitTest HitTest { get; internal set; }
        public int RowHandle { get; internal set; } = GridControl.InvalidRowHandle;
        public GridColumn Column { get; internal set; }
        public bool InRowCell { get { return HitTest == GridHitTest.RowCell; } }
        public bool InRow { get { return HitTest == GridHitTest.RowCell || HitTest == GridHitTest.Row || HitTest == GridHitTest.RowIndicator; } }
        public bool InColumn { get { return HitTest == GridHitTest.Column; } }
        public bool InColumnPanel { get { return HitTest == GridHitTest.Column; } }
        public bool IsValid { get { return HitTest != GridHitTest.None; } }
    }

    public class GridViewRects
    {
        public Rectangle Bounds { get; internal set; }
        public Rectangle Rows { get; internal set; }
        public Rectangle EmptyRows { get; internal set; }
    }

    public class GridViewInfo : BaseViewInfo
    {
        public GridViewRects ViewRects { get; } = new GridViewRects();
    }
}

namespace DevExpress.XtraGrid.Views.Grid.Handler
{
    /// <summary>Handles the keyboard of a grid view.</summary>
    public class GridHandler : DevExpress.XtraGrid.Views.Base.Handler.BaseViewHandler
    {
        public GridHandler(DevExpress.XtraGrid.Views.Grid.GridView gridView) : base(gridView)
        {
            View = gridView;
        }

        public new DevExpress.XtraGrid.Views.Grid.GridView View { get; }

        internal void DoKeyDown(KeyEventArgs e)
        {
            OnKeyDown(e);
        }

        /// <summary>
        /// Does no key processing of its own and passes each key back to the view's KeyDown, while
        /// XtraGrid's handler carries out grid navigation keys itself.
        /// </summary>
        protected virtual void OnKeyDown(KeyEventArgs e)
        {
            View.RaiseKeyDown(e);
        }
    }
}

namespace DevExpress.XtraGrid.Views.Base.Handler
{
    /// <summary>Handles the mouse and keyboard of a view.</summary>
    public abstract class BaseViewHandler
    {
        protected BaseViewHandler(BaseView view)
        {
            View = view;
        }

        public BaseView View { get; }
    }
}

namespace DevExpress.XtraGrid.Views.BandedGrid
{
    public class BandedGridColumn : GridColumn
    {
        public GridBand OwnerBand { get; internal set; }
        public int RowIndex { get; set; }
        public int ColVIndex { get; set; }
        public bool AutoFillDown { get; set; }
    }

    /// <summary>The columns of a band; a column put in a band of a view becomes a column of that view.</summary>
    public class GridBandColumnCollection : List<BandedGridColumn>
    {
        readonly GridBand band;

        internal GridBandColumnCollection(GridBand band)
        {
            this.band = band;
        }

        public new void Add(BandedGridColumn column)
        {
            base.Add(column);
            column.OwnerBand = band;
            BandedGridView view = band.View;
            if (view != null && !view.Columns.Contains(column))
                view.Columns.Add(column);
        }

        public void AddRange(BandedGridColumn[] columns)
        {
            foreach (BandedGridColumn c in columns)
                Add(c);
        }
    }

    public class GridBandCollection : List<GridBand>
    {
        readonly BandedGridView view;

        public GridBandCollection() { }

        internal GridBandCollection(BandedGridView view)
        {
            this.view = view;
        }

        public new void Add(GridBand band)
        {
            base.Add(band);
            band.SetView(view);
        }

        public void AddRange(GridBand[] bands)
        {
            foreach (GridBand b in bands)
                Add(b);
        }

        public GridBand AddBand(string caption)
        {
            var band = new GridBand { Caption = caption };
            Add(band);
            return band;
        }

        internal void SetView(BandedGridView owner)
        {
            foreach (GridBand b in this)
                b.SetView(owner);
        }

        public GridBand this[string name] { get { return this.FirstOrDefault(b => b.Name == name); } }
    }

    /// <summary>A band: a captioned group of columns (and child bands) above the column headers.</summary>
    public class GridBand : Component
    {
        BandedGridView view;
        GridBandCollection children;

        public GridBand()
        {
            Columns = new GridBandColumnCollection(this);
        }

        public BandedGridView View { get { return view; } }
        public string Name { get; set; }
        public string Caption { get; set; }
        public int Width { get; set; } = 75;
        public int MinWidth { get; set; }
        public int VisibleIndex { get; set; }
        public bool Visible { get; set; } = true;
        public int RowCount { get; set; } = 1;
        public object Tag { get; set; }
        public AppearanceObject AppearanceHeader { get; } = new AppearanceObject();
        public GridBandColumnCollection Columns { get; }
        public GridBandCollection Children { get { return children ?? (children = new GridBandCollection(view)); } }
        public GridBandOptions OptionsBand { get; } = new GridBandOptions();

        internal void SetView(BandedGridView owner)
        {
            if (owner == null)
                return;
            view = owner;
            if (children == null)
                children = new GridBandCollection(owner);
            else
                children.SetView(owner);
            foreach (BandedGridColumn c in Columns)
                if (!owner.Columns.Contains(c))
                    owner.Columns.Add(c);
        }

        public override string ToString()
        {
            return Caption ?? Name ?? base.ToString();
        }
    }

    public class GridBandOptions
    {
        public bool AllowMove { get; set; } = true;
        public bool AllowSize { get; set; } = true;
        public bool AllowPress { get; set; } = true;
        public bool ShowCaption { get; set; } = true;
        public bool FixedWidth { get; set; }
    }

    public class BandedGridView : DevExpress.XtraGrid.Views.Grid.GridView
    {
        public BandedGridView() { }

        public BandedGridView(GridControl ownerGrid) : base(ownerGrid) { }

        protected override string ViewName
        {
            get { return "BandedGridView"; }
        }

        public GridBandCollection Bands { get { return bands ?? (bands = new GridBandCollection(this)); } }

        GridBandCollection bands;

        public void SetColumnPosition(BandedGridColumn column, int rowIndex, int colIndex)
        {
            column.RowIndex = rowIndex;
            column.ColVIndex = colIndex;
            column.VisibleIndex = colIndex;
        }
    }

    public class AdvBandedGridView : BandedGridView
    {
        public AdvBandedGridView() { }

        public AdvBandedGridView(GridControl ownerGrid) : base(ownerGrid) { }

        protected override string ViewName
        {
            get { return "AdvBandedGridView"; }
        }
    }
}

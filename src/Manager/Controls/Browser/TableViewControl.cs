/*
 * Shows the children of the selected tree node in a three-level DevExpress grid that sits inside a
 * scrollable panel. The top view, gridView1, is bound to the `ofs` list. Both gridView2 (relation
 * "RowDataSets") and gridView3 (relation "Values") are detail levels directly under it. The views
 * never show their own vertical scroll bars. Instead, after each refresh, expand, collapse or
 * resize, the code expands the detail rows recursively, sizes gridControl1 to fit its content, and
 * lets xtraScrollableControl2 do the scrolling; wheel events on the views are passed on to that
 * panel. gridView2 handlers format each value by its value type, draw chained child values under
 * the main value, and make the row taller to fit them. Right-click and double-click choose between
 * edit and show-details by whether the row's instrument has a GuId.
 */
using System;
using System.Linq;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Collections;
using System.Windows.Forms;
using System.Xml.Linq;
using System.Collections.Generic;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraEditors.Repository;
using DevExpress.Utils;
using DevExpress.XtraReports.UI;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraEditors;
using DevExpress.XtraCharts;
using InterLayer;
using InterLayer.Measurements.DataSets.Result;
using Manager;
using Manager.Controls;
using Manager.Controls.Browser;
using Manager.Database;
using Manager.Database.DataSets;
using Manager.Database.GUIDataHelper;
using Manager.Database.Interfaces;
using Manager.DevHelper;
using Manager.Helpers;
using ResourceDealer;
using Manager.ReportWizard;
using Manager.Util;
using Manager.WindowsComponents;



namespace Manager.Controls.Browser
{
    public partial class TableViewControl : BaseBrowser
    {
        /// <summary>
        /// Handle of the gridView1 row that was last right-clicked, or that owns the double-clicked
        /// detail row; it is read back through gridView1.GetRow.
        /// </summary>
        private int gridView1RowClickedHandle;
        /// <summary>
        /// Handle inside the detail view that raised the focus change or double-click. It is not a
        /// gridView1 handle.
        /// </summary>
        private int resultRowClickedHandle;
        /// <summary>
        /// Row object at resultRowClickedHandle in that detail view, kept for the menu actions.
        /// </summary>
        private object focuseddetailedRow;
        /// <summary>
        /// Handle of the last gridView2 row that was expanded; its parity decides which colour pair
        /// gridControl1_ViewRegistered gives to new detail views.
        /// </summary>
        private int masterRowHandle;
        /// <summary>
        /// The grid's data source and the list of top-level items. RefreshGridControl clears it,
        /// and ShowPrintPreview searches it for a measurement.
        /// </summary>
        private BindingList<IBaseObject> ofs = new BindingList<IBaseObject>();

        public TableViewControl()
        {
            // Designer components must exist before the grid can be bound or expanded below.
            this.InitializeComponent();

            this.gridControl1.DataSource = this.ofs;
            this.gridView1.ExpandAllGroups();
            // Footer drawing is wired here, not in InitializeComponent.
            gridView1.CustomDrawFooterCell += new FooterCellCustomDrawEventHandler(myGridView1_CustomDrawFooterCell);
        }

        public DevExpress.XtraGrid.GridControl GetGridControl()
        {
            return this.gridControl1;
        }



        /// <summary>
        /// Chains to the default constructor, so the grid is built and bound to ofs before the tree
        /// data source is set.
        /// </summary>
        public TableViewControl(ListTreeViewData dsTV):this()
        {
            setTreeListDataSource(dsTV);
        }

        


        /// <summary>
        /// Fills the footer cell yellow. In a square the height of the cell at its left edge, it
        /// draws a red 3-pixel diagonal and circle, then writes fixed text across the whole cell.
        /// </summary>
        void myGridView1_CustomDrawFooterCell(object sender, FooterCellCustomDrawEventArgs e)
        {
            e.Handled = false;

            //use 'e.Appearance' to obtain font, foreground and background settings of footer cells. 
            e.Appearance.BackColor = Color.Yellow;
            e.Appearance.FillRectangle(e.Cache, e.Bounds);
            Rectangle r = e.Bounds;
            // Makes the square: a 120x20 footer cell gives a 20x20 area at the cell's left edge.
            r.Width = r.Height;
             e.Appearance.FillRectangle(e.Cache, r);
             using (Pen redPen = new Pen(Brushes.Red, 3))
             {
                 e.Graphics.DrawLine(redPen, new Point(r.X, r.Y), new Point(r.Right, r.Bottom));
                 e.Graphics.DrawEllipse(redPen, r);
             }
             e.Graphics.DrawString("Custom Draw", AppearanceObject.DefaultFont, Brushes.Black, e.Bounds);
        }


        /// <summary>
        /// Can only hide columns. A column that is already hidden stays hidden even if it has text.
        /// </summary>
        private void HideEmptyColumns(ColumnView view)
        {
            foreach (GridColumn column in view.Columns)
            {
                if (column.Visible)
                {
                    column.Visible = !IsColumnEmpty(view, column);
                }
            }
        }

        /// <summary>
        /// Walks handles 0 to RowCount-1 and returns false at the first cell whose display text is
        /// not String.Empty. With zero rows, the column counts as empty.
        /// </summary>
        private bool IsColumnEmpty(ColumnView view, GridColumn column)
        {
            bool isEmpty = true;
            for (int i = 0; i < view.RowCount; i++)
            {
                if (view.GetRowCellDisplayText(i, column) != String.Empty)
                {
                    return false;
                }
            }
            return isEmpty;
        }

        

        /// <summary>
        /// Runs the base refresh first, then rebuilds the grid under a wait cursor. With no node,
        /// it unbinds the grid and clears the property list. Both branches call
        /// ResetScrollableControl so the grid's size matches its new content. Errors from the
        /// rebuild are logged here, not passed on to the caller.
        /// </summary>
        protected override void RefreshGridView(TreeListNode selectedNode)
        {
            base.RefreshGridView(selectedNode);
            try
            {
                using (new WaitCursor())
                {
                    try
                    {
                        if (selectedNode != null)
                        {
                            RefreshGridControl(selectedNode);
                            ResetScrollableControl();
                        }
                        else
                        {
                            gridControl1.DataSource = null;
                            ResetScrollableControl();
                            PropertyItems.Items.Clear();
                        }
                    }
                    catch (ArgumentNullException ex)
                    {
                        MLogger.WriteError("error on null linq ", ex);
                    }
                    catch (Exception ex)
                    {
                        MLogger.WriteError("error on linq ", ex);
                    }
                }
            }
            catch (Exception ex)
            {
                MLogger.WriteError(ex.InnerException.ToString());
            }
        }

        

        /// <summary>
        /// Ties grid repainting to the tree data's Modifing flag: BeginUpdate while modifying,
        /// EndUpdate when done. Each change to true must be followed by a change to false, or the
        /// grid stays frozen. The sender must be a ListTreeViewData.
        /// </summary>
        protected override void DatasourceTv_ModifingChanged(object sender, EventArgs e)
        {
            if((sender as ListTreeViewData).Modifing)
            {
                this.gridControl1.BeginUpdate();
            }
            else
            {
                this.gridControl1.EndUpdate();
            }
        }



        /// <summary>
        /// Empties ofs, visits the ITreeViewData record of each child node returned by
        /// getChildrenToList, then rebinds the grid. Updates and layout stay suspended for the
        /// whole pass.
        /// </summary>
        private void RefreshGridControl(TreeListNode selectedNode)
        {
            this.gridControl1.BeginUpdate();
            this.gridControl1.SuspendLayout();
            try
            {
                ofs.Clear();
                foreach (TreeListNode tn in getChildrenToList(selectedNode,true))
	            {
		            ITreeViewData tv = this.treeList1.GetDataRecordByNode(tn) as ITreeViewData;
	                if (tv != null)
	                {

	                }
	            }

              
                // Going through null makes the grid re-attach to the refilled ofs instead of
                // keeping the binding it already had.
                gridControl1.DataSource = null;
                gridControl1.DataSource = ofs;
            }
            catch (Exception ex)
            {
                // Wraps the failure with context; RefreshGridView catches and logs it.
                throw new Exception("Error on refresh grid",ex);
            }
            finally
            {
                // Resumes layout and ends the update in reverse order of suspension, even when an
                // exception was thrown.
                this.gridControl1.ResumeLayout();
                this.gridControl1.EndUpdate();
            }
        }


        /// <summary>
        /// Builds a slash-separated path from the root down to the node, using each node's display
        /// text in tree column 1. It walks up ParentNode and puts each ancestor in front. For root
        /// "A", child "B" and node "C" it returns "A/B/C"; a null node gives "". If the start
        /// node's text is empty, the next ancestor starts the path without a slash.
        /// </summary>
        private string getFunctionPath(TreeListNode node, string functionName)
        {
            string functionPath = "";
            while (node != null)
            {
                if (string.IsNullOrEmpty(functionPath))
                {
                    functionPath = node.GetDisplayText(1);
                }
                else //not empty
                {
                    functionPath = functionPath.Insert(0, node.GetDisplayText(1) + "/");
                }
                node = node.ParentNode;
            }
            return functionPath;
        }


        private void ComboBoxValues_EditValueChanged(object sender, EventArgs e)
        {
        }


        /// <summary>
        /// Shared by gridView2 and gridView3. Both levels hang directly under gridView1 in the
        /// level tree, so SourceRowHandle is the gridView1 row that owns the clicked detail. That
        /// owner decides the action: no instrument GuId opens edit, otherwise show-details. The
        /// right-click menu uses the same rule. Failures, such as a missing row, are only logged.
        /// </summary>
        private void gridView_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                GridView detailView = sender as GridView;
                this.resultRowClickedHandle = detailView.FocusedRowHandle;
                this.focuseddetailedRow = detailView.GetRow(resultRowClickedHandle);
                this.gridView1RowClickedHandle = detailView.SourceRowHandle;
                IBaseObject iboFromMaster = gridView1.GetRow(gridView1RowClickedHandle) as IBaseObject;
                if (string.IsNullOrEmpty(iboFromMaster.TreeVieeDataInfo.GetInstrumentInfo().GuId))
                {
                    btnEditMeasurement_ItemClick(null, null);
                }
                else
                {
                    this.btnShowDetails_ItemClick(null, null);
                }

            }
            catch (Exception ex)
            {
                MLogger.WriteError("error on double click", ex);
            }
        }

        /// <summary>
        /// Keeps the focused detail row current, so the menu actions see the last focused gridView2
        /// row even without a double-click.
        /// </summary>
        private void gridView2_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            GridView detailView = sender as GridView;
            this.resultRowClickedHandle = detailView.FocusedRowHandle;
            this.focuseddetailedRow = detailView.GetRow(resultRowClickedHandle);
        }

        
        /// <summary>
        /// Acts only on the right button. It shows exactly one of edit or show-details, using the
        /// same GuId rule as double-click, then opens the menu at the cursor's screen position. The
        /// print item stays visible in both cases.
        /// </summary>
        private void gridView1_RowClick(object sender, RowClickEventArgs e)
        {
            try
            {
                GridView gw = sender as GridView;
                if (e.Button == MouseButtons.Right)
                {
                   this.gridView1RowClickedHandle = e.RowHandle;
                   IBaseObject iboFromMaster = gw.GetRow(gridView1RowClickedHandle) as IBaseObject;
                   if (string.IsNullOrEmpty(iboFromMaster.TreeVieeDataInfo.GetInstrumentInfo().GuId))
                   {
                       this.btnEdit.Visibility = BarItemVisibility.Always;
                       this.btnShowDetails.Visibility = BarItemVisibility.Never;
                   }
                   else
                   {
                       this.btnEdit.Visibility = BarItemVisibility.Never;
                       this.btnShowDetails.Visibility = BarItemVisibility.Always;
                   }


                    this.functionContextMenu.ShowPopup(MousePosition); 
                }
            }
            catch (Exception ex)
            {
                MLogger.WriteError("error on rowclick", ex);
            }
        }

        /// <summary>
        /// Recursively expands everything under the expanded row, then sizes the grid. Width is the
        /// panel's client width. Height is the larger of the view's used height (bounds minus the
        /// empty-row area) and the panel's client height. For example, bounds of 900 with 100 empty
        /// gives 800: a 600-high panel gets an 800-high grid and scrolls, while a 1000-high panel
        /// gets a 1000-high grid.
        /// </summary>
        private void gridView1_MasterRowExpanded(object sender, CustomMasterRowEventArgs e)
        {
            GridView gw = sender as GridView;
            IBaseObject d = gw.GetRow(e.RowHandle) as IBaseObject;
            this.gridControl1.SuspendLayout();
            gw.BeginUpdate();
            try
            {
                RecursExpand(gw, e.RowHandle);

                GridViewInfo gwInfo = gw.GetViewInfo() as GridViewInfo;
                int paddinHeight = gwInfo.ViewRects.Bounds.Height - gwInfo.ViewRects.EmptyRows.Height;

                gw.GridControl.Width = this.xtraScrollableControl2.ClientRectangle.Width;
                if (paddinHeight > this.xtraScrollableControl2.ClientRectangle.Height)
                {
                    gw.GridControl.Height = paddinHeight;
                }
                else
                {
                    gw.GridControl.Height = this.xtraScrollableControl2.ClientRectangle.Height;
                }
                gw.GridControl.Width = this.xtraScrollableControl2.ClientRectangle.Width;
                gw.EndUpdate();
                // Runs another expansion and sizing pass starting from top row 0, so the final
                // height follows the whole tree, not just this row.
                ResetScrollableControl();
            }
            catch (Exception ex)
            {
                MLogger.WriteError("MasterRowExpanded error", ex);

            }
            // Runs after the catch, so layout resumes even when sizing failed.
            this.gridControl1.ResumeLayout();
        }

        /// <summary>
        /// Same sizing as on expand but without recursion, so the grid shrinks back to its content
        /// height or the panel height, whichever is larger.
        /// </summary>
        private void gridView1_MasterRowCollapsed(object sender, CustomMasterRowEventArgs e)
        {
            GridView gw = sender as GridView;
            gw.BeginUpdate();
            try
            {
                GridViewInfo gwInfo = gw.GetViewInfo() as GridViewInfo;
                int paddinHeight = gwInfo.ViewRects.Bounds.Height - gwInfo.ViewRects.EmptyRows.Height;
                if (paddinHeight > this.xtraScrollableControl2.ClientRectangle.Height)
                {
                    gw.GridControl.Height = paddinHeight;
                }
                else
                {
                    gw.GridControl.Height = this.xtraScrollableControl2.ClientRectangle.Height;
                }
                gw.GridControl.Width = this.xtraScrollableControl2.ClientRectangle.Width;
            }
            catch (Exception ex)
            {
                MLogger.WriteError("MasterRowCollapsed error", ex);
            }
            // Outside the try, so the update started above is always ended.
            gw.EndUpdate();
        }

        /// <summary>
        /// Expands the row, takes its first detail view (relation index 0), and for each data row
        /// in that view adds masterView.DetailHeight to the grid height before recursing into it.
        /// Every descendant ends up expanded. With DetailHeight 1000 and a detail of 3 rows, the
        /// grid first grows by 3000. The callers then overwrite Height with the measured value.
        /// Recursion stops at empty or missing detail views.
        /// </summary>
        public void RecursExpand(GridView masterView, int masterRowHandle)
        {
            int IDCounter = 0;
            masterView.BeginUpdate();
            try
            {
                masterView.ExpandMasterRow(masterRowHandle);
                GridViewInfo gwi = masterView.GetViewInfo() as GridViewInfo;
                
                // Only the first relation is followed; other relations of the row are not
                // expanded.
                GridView HDtasksView = masterView.GetDetailView(masterRowHandle, 0) as GridView;
                if (HDtasksView != null && HDtasksView.RowCount != 0)
                {
                    GridViewInfo MHviewInfo = HDtasksView.GetViewInfo() as GridViewInfo;
                    IDCounter += MHviewInfo.ClientBounds.Height;
                    var countChild = HDtasksView.DataRowCount;
                    for (int rowHandle = 0; rowHandle < countChild; rowHandle++)
                    {
                        this.gridControl1.Height += masterView.DetailHeight;
                        RecursExpand(HDtasksView, rowHandle);
                    }
                }
            }
            catch (Exception ex)
            {
                MLogger.WriteError("recurivelly expand errro", ex);
            }
            finally
            {
                // In finally, so each level's BeginUpdate is matched even when expansion throws.
                masterView.EndUpdate();
            }
        }


        /// <summary>
        /// Raised when the grid creates a detail view. Its rows are coloured by the parity of
        /// masterRowHandle: an even handle such as 0 takes gridView2's odd-row colours, an odd
        /// handle takes its even-row colours. Handles start at 0, so handle 0 is the first row on
        /// screen.
        /// </summary>
        private void gridControl1_ViewRegistered(object sender, ViewOperationEventArgs e)
        {
            try
            {
                System.Drawing.Color backcolor;
                System.Drawing.Color backcolor2;
                if (masterRowHandle % 2 == 0)
                {
                    backcolor = gridView2.Appearance.OddRow.BackColor;
                    backcolor2 = gridView2.Appearance.OddRow.BackColor2; 
                }
                else
                {
                    backcolor = gridView2.Appearance.EvenRow.BackColor; 
                    backcolor2 = gridView2.Appearance.EvenRow.BackColor2;
                }

                (e.View as GridView).Appearance.Row.BackColor = backcolor;
                (e.View as GridView).Appearance.Row.BackColor2 = backcolor2;
            }
            catch (Exception ex)
            {
                MLogger.WriteError("ViewRegistered error", ex);
            }
        }


        private void gridView2_MasterRowExpanded(object sender, CustomMasterRowEventArgs e)
        {
            // Saved for gridControl1_ViewRegistered, which picks detail row colours from it.
            this.masterRowHandle = e.RowHandle;
        }


        /// <summary>
        /// The views do not scroll themselves, so the wheel moves the panel. A positive Delta
        /// (wheel rolled away) lowers Value and scrolls up. Value is clamped at 0: at 50 with Delta
        /// 120 it becomes 0, not -70.
        /// </summary>
        private void gridView1_MouseWheel(object sender, MouseEventArgs e)
        {
            if (this.xtraScrollableControl2.VerticalScroll.Value - e.Delta < 0)
            {
                this.xtraScrollableControl2.VerticalScroll.Value = 0;
            }
            else
            {
                this.xtraScrollableControl2.VerticalScroll.Value -= e.Delta;
            }
        }

        /// <summary>
        /// Same forwarding for gridView2, so the wheel over detail rows scrolls the whole panel
        /// too.
        /// </summary>
        private void gridView2_MouseWheel(object sender, MouseEventArgs e)
        {
            if (this.xtraScrollableControl2.VerticalScroll.Value - e.Delta < 0)
            {
                this.xtraScrollableControl2.VerticalScroll.Value = 0;
            }
            else
            {
                this.xtraScrollableControl2.VerticalScroll.Value -= e.Delta;
            }
        }

        /// <summary>
        /// Keeps the grid as wide as the panel's client area, then redoes expansion and height so
        /// the content height fits the new width.
        /// </summary>
        private void xtraScrollableControl2_SizeChanged(object sender, EventArgs e)
        {
            try
            {
                XtraScrollableControl xsc = sender as XtraScrollableControl;
                xsc.SuspendLayout();
                this.gridControl1.Width = xsc.ClientRectangle.Width;
                ResetScrollableControl();
                xsc.ResumeLayout();
            }
            catch (Exception ex)
            {
                MLogger.WriteError("ScrollableControl2_SizeChanged error", ex);
            }
        }


        /// <summary>
        /// show pat columns if needed
        /// </summary>
        /// <param name="visible"></param>
        internal void ShowPATColumns(bool visible)
        {
            // Looks the columns up by name, so the tree must define both TestDate and RetestDate.
            this.treeList1.Columns["TestDate"].Visible = visible;
            this.treeList1.Columns["RetestDate"].Visible = visible;
        }

        /// <summary>
        /// On entering the control, reloads structure objects for the focused tree node; lookup
        /// errors are logged rather than thrown.
        /// </summary>
        private void TableViewControl_Enter(object sender, EventArgs e)
        {
            if(treeList1.FocusedNode != null)
            {
                try
                {
                    fillStructureObjects(treeList1.FocusedNode);
                }
                catch (ArgumentNullException ex)
                {
                    MLogger.WriteError("error on null linq ", ex);
                }
                catch (Exception ex)
                {
                    MLogger.WriteError("error on linq ", ex);
                }
            }

        }

        /// <summary>
        /// Switches on the designer column Name, not on FieldName, so renaming a column in the
        /// designer stops its formatting. Any exception leaves the default text and is logged.
        /// </summary>
        private void gridView2_CustomColumnDisplayText(object sender, CustomColumnDisplayTextEventArgs e)
        {
            try
            {
                string columnName = e.Column.Name;
                switch (columnName)
                {
                    case "gridColumnValue":
                        if (e.Value == null)
                        {
                            break;
                        }
                        // Display-text events give a list-source index, not a row handle, so it is
                        // converted before GetRow.
                        ITableRowData ftv = (sender as GridView).GetRow((sender as GridView).GetRowHandle(e.ListSourceRowIndex)) as ITableRowData;
                        if (ftv == null)
                        {
                            break;
                        }
                        // Value type codes 7, 9 and 18 are parsed as StoredValue and shown in the
                        // current culture. Codes 22, 25 and 26 are parsed into their boolean kinds
                        // and shown blank when parsing fails. All other codes show the raw value's
                        // text.
                        switch (ftv.ValueType)
                        {
                            case 7:
                            case 9:
                            case 18:
                                StoredValue sv = new StoredValue(e.Value.ToString());
                                e.DisplayText = sv.ToString(System.Globalization.CultureInfo.CurrentCulture);
                                break;
                            // Codes 23 and 24 fall through to the default text conversion.
                            case 23:
                            case 24:
                            default:
                                e.DisplayText = ftv.Value.ToString();
                                break;
                            case 22:
                                TrueFalseBool tfb = new TrueFalseBool();
                                if (BooleanDataTypeParsers.TryParse(ftv.Value.ToString(), out tfb))
                                {
                                    e.DisplayText = tfb.ToString();
                                }
                                else
                                {
                                    e.DisplayText = "";
                                }
                                break;
                            case 25:
                                YesNoBool yesnobool = new YesNoBool();
                                if (BooleanDataTypeParsers.TryParse(ftv.Value.ToString(), out yesnobool))
                                {
                                    e.DisplayText = yesnobool.ToString();
                                }
                                else
                                {
                                    e.DisplayText = "";
                                }
                                break;
                            case 26:
                                PassFailBool passFailBool = new PassFailBool();
                                if (BooleanDataTypeParsers.TryParse(ftv.Value.ToString(), out passFailBool))
                                {
                                    e.DisplayText = passFailBool.ToString();
                                }
                                else
                                {
                                    e.DisplayText = "";
                                }
                                break;
                        }

                        break;
                    // A status of "Nothing" shows as a blank cell; every other status keeps its
                    // default text.
                    case "gridColumnStatus":
                        if (e.Value == null)
                        {
                            break;
                        }
                        string status = e.Value.ToString();
                        switch (status)
                        {
                            case "Nothing":
                                e.DisplayText = string.Empty;
                                break;
                            case "Pass":
                            case "Fail":
                            default:
                                break;
                        }
                        break;
                    case "gridColumnName":
                        ITableRowData fvm = (sender as GridView).GetRow((sender as GridView).GetRowHandle(e.ListSourceRowIndex)) as ITableRowData;
                        if ((fvm == null) || (fvm.CategoryIndex != DataHelper.CategoryIndex.Limits)) // 3
                        {
                            break;
                        }
                        string allLimHit = "";
                        break;
                    // The cell value is the CategoryIndex, which is used as the grouping key, so
                    // only its displayed text is translated.
                    case "gridColumnCategory":
                        e.DisplayText = ResourceDealerClass.GetTranslation(e.Value);
                        break;
                }

            }
            catch (Exception ex)
            {
                MLogger.WriteError("Error on DisplayCustomText", ex);
            }

        }


        /// <summary>
        /// Maps the filter combo to a gridView2 filter. ShowAll keeps rows with Visible=true.
        /// ShowResultAndSubresults also requires CategoryIndex 1 or 2. Any other mode falls back to
        /// Visible=true. If EditValue is not a FunctionViewMode, the cast throws; the error is
        /// logged and the filter stays as it was.
        /// </summary>
        private void filtercomboBoxEdit1_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {

                gridView2.BeginUpdate();
                switch ((UIHelper.FunctionViewMode)(sender as LookUpEdit).EditValue)
                {
                    case UIHelper.FunctionViewMode.ShowAll:
                        (gridView2).ActiveFilterString =
                                                           "Visible=true";
                        break;
                    case UIHelper.FunctionViewMode.ShowResultAndSubresults:
                        (gridView2).ActiveFilterString =
                                                          "Visible=true && (CategoryIndex=1 || CategoryIndex=2)";
                        break;

                    default:
                        (gridView2).ActiveFilterString =
                                        "Visible=true";
                        break;
                }

            }
            catch (Exception ex)
            {
                MLogger.WriteError("Error OnActivated selectedindex Changed", ex);
            }
            finally
            {
                // Ends the update started at the top of the try, even on failure.
                gridView2.EndUpdate();
            }
        }

        /// <summary>
        /// Runs the base load, then fills the filter lookup with the human-readable entries of
        /// FunctionViewMode. HumanReadable is displayed and Value is stored.
        /// </summary>
        protected override void Browser_Load(object sender, EventArgs e)
        {
            try
            {
                base.Browser_Load(sender, e);
                this.comboFilter.Properties.DataSource = ResourceDealerClass.GetHumanReadablePreparedDatasource(typeof(UIHelper.FunctionViewMode));
                this.comboFilter.Properties.DisplayMember = "HumanReadable";
                this.comboFilter.Properties.ValueMember = "Value";
                this.comboFilter.Properties.ShowHeader = false;
                this.comboFilter.Properties.NullText = "";
                // A single right-aligned column, matching the editor's far alignment set in the
                // designer.
                this.comboFilter.Properties.Columns.Add(new LookUpColumnInfo("HumanReadable", 0) { Alignment = HorzAlignment.Far });
                // Setting EditValue raises the EditValueChanged handler, so the Visible=true
                // filter is in place from the first load.
                this.comboFilter.EditValue = UIHelper.FunctionViewMode.ShowAll;

            }
            catch (Exception ex)
            {
                // Unlike the other handlers, load failures are rethrown with context, not just
                // logged.
                throw new Exception("Error on Load TableView", ex);
            }



        }

        /// <summary>
        /// Recursively expands gridView1 row 0, then sizes the grid the same way as the expand
        /// handler: panel client width, and height equal to the larger of the used view height and
        /// the panel client height. Called after refreshes, expansions and resizes. Failures are
        /// only logged.
        /// </summary>
        private void ResetScrollableControl()
        {
            try
            {
                this.xtraScrollableControl2.SuspendLayout();
                GridView topMaster = gridView1;
                RecursExpand(topMaster, 0);
                GridViewInfo gwInfo = topMaster.GetViewInfo() as GridViewInfo;
                int paddinHeight = gwInfo.ViewRects.Bounds.Height - gwInfo.ViewRects.EmptyRows.Height;
                topMaster.GridControl.Width = this.xtraScrollableControl2.ClientRectangle.Width;
                if (paddinHeight > this.xtraScrollableControl2.ClientRectangle.Height)
                {
                    topMaster.GridControl.Height = paddinHeight;
                }
                else
                {
                    topMaster.GridControl.Height = this.xtraScrollableControl2.ClientRectangle.Height;
                }
                topMaster.GridControl.Width = this.xtraScrollableControl2.ClientRectangle.Width;
                this.xtraScrollableControl2.ResumeLayout();
            }
            catch (Exception ex)
            {
                MLogger.WriteError("Reset crollable control", ex);
            }
        }

        
        /// <summary>
        /// Custom painting applies only to the Value column. For a row with a ChildViewValue chain,
        /// the default text is cleared. The row's own value is drawn in 8-pt text 2 px down, then
        /// each child is drawn as "Caption: Value" in 7-pt text, 15 px lower each time. With two
        /// children the lines start at +2, +17 and +32 px. A row whose Value is null is drawn empty
        /// and marked handled. A missing row object throws, and the error is logged.
        /// </summary>
        private void gridView2_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            try
            {
                if (e.Column.Name.Equals("gridColumnValue"))
                {
                    Rectangle rect = e.Bounds;
                    ITableRowData ftv = (sender as GridView).GetRow(e.RowHandle) as ITableRowData;
                    if (ftv == null)
                    {
                        throw new ArgumentNullException("FunctionViewValue");
                    }
                    ITableRowData tempftv = ftv;
                    bool firstRow = true;
                    if (ftv.ChildViewValue != null)
                    {
                        while (tempftv.ChildViewValue != null)
                        {
                            e.DisplayText = "";
                            if (firstRow)
                            {
                                rect.Offset(0, 2);
                                using (Font valueFont = new Font("Helvetica", 8, FontStyle.Regular))
                                {
                                    e.Appearance.DrawString(e.Cache, tempftv.Value.ToString(), rect,valueFont, new StringFormat());
                                }
                            }
                            // The 15 px step is kept below the 18 px per child that
                            // gridView2_CalcRowHeight adds, so every child line fits inside the
                            // row.
                            rect.Offset(0, 15);
                            using (Font childFont = new Font("Helvetica", 7, FontStyle.Regular))
                            {
                                e.Appearance.DrawString(e.Cache, tempftv.ChildViewValue.Caption + ": " + tempftv.ChildViewValue.Value, rect,childFont, new StringFormat());
                            }
                            tempftv = tempftv.ChildViewValue;
                            firstRow = false;
                        }
                    }
                    if (ftv.Value == null)
                    {
                        e.Appearance.DrawString(e.Cache, "", e.Bounds);
                        e.Handled = true;
                    }
                }
            }
            catch (Exception ex)
            {
                MLogger.WriteError("Error on custom draw cell on grid", ex);
            }
        }


        /// <summary>
        /// Adds 18 px to the row height for each link in the ChildViewValue chain. A row with two
        /// chained children gets 36 px extra.
        /// </summary>
        private void gridView2_CalcRowHeight(object sender, RowHeightEventArgs e)
        {
            try
            {
                ITableRowData ftv = (sender as GridView).GetRow(e.RowHandle) as ITableRowData;
                if (ftv == null) //because of some reason change on sqlite wants to resize some row which is not exists on cpp generated code after init.
                {
                    return;
                }
                while (ftv.ChildViewValue != null)
                {
                    e.RowHeight += 18;
                    ftv = ftv.ChildViewValue;
                }
            }
            catch (Exception ex)
            {
                MLogger.WriteError("Error on calculate row height", ex);
            }
        }

        /// <summary>
        /// Builds the preview for all rows, not only the selected ones, under a wait cursor.
        /// </summary>
        private void btnPrintToPDF_ItemClick(object sender, ItemClickEventArgs e)
        {
            using (new WaitCursor())
            {
                ShowPrintPreview(false);
            }

        }

        /// <summary>
        /// Builds the report from gridControl1 and turns off its parameter prompt. It passes
        /// Operator and Location from the settings, split at "\n" with empty lines kept ("A\n\nB"
        /// gives "A", "", "B"). It also passes the first item in ofs that is a TVDMeasurement whose
        /// instrument GuId is not null, if there is one. The printing command is set up before the
        /// ribbon preview opens.
        /// </summary>
        public void ShowPrintPreview(bool printOnlySelectedRows)
        {
            ResultsPrintPreviewHeaderXtraReport resultPrintPreviewXtraReport = new ResultsPrintPreviewHeaderXtraReport(gridControl1, printOnlySelectedRows);
            resultPrintPreviewXtraReport.RequestParameters = false; // dont popup parameters window
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add("Operator", AppUtility.ApplicationSettings.Operator.Split(new string[]{"\n"}, StringSplitOptions.None));
            dic.Add("Location", AppUtility.ApplicationSettings.Location.Split(new string[] { "\n" }, StringSplitOptions.None));
            var measurement = ofs.FirstOrDefault(x => x.TreeVieeDataInfo is TVDMeasurement && (x.TreeVieeDataInfo as TVDMeasurement).Instrument.GuId != null);
            if (measurement != null) dic.Add("Measurement", measurement.TreeVieeDataInfo);
            resultPrintPreviewXtraReport.FillParameters(dic);
            ReportPrintTool printToolResultPrintPreview = new ReportPrintTool(resultPrintPreviewXtraReport);

            PrintHelper.SetPrintingCommand(printToolResultPrintPreview.PrintingSystem);
            
            printToolResultPrintPreview.ShowRibbonPreview();
        }

        /// <summary>
        /// Marks mouse-downs on data cells as handled, so the view skips its default handling for
        /// them. Clicks on group rows and other areas are processed normally.
        /// </summary>
        private void gridView2_MouseDown(object sender, MouseEventArgs e)
        {
            GridHitInfo info = (sender as GridView).CalcHitInfo(e.X, e.Y);
            if (info.HitTest == GridHitTest.RowCell)
            {
                DXMouseEventArgs.GetMouseArgs(e).Handled = true;
            }
        }

        private void btnShowDetails_ItemClick(object sender, ItemClickEventArgs e)
        {
        }

        private void btnEditMeasurement_ItemClick(object sender, ItemClickEventArgs e)
        {
        }



        private void gridView1_MasterRowGetRelationCount(object sender,DevExpress.XtraGrid.Views.Grid.MasterRowGetRelationCountEventArgs e)
        {
        }

        private void gridView1_MasterRowGetChildList(object sender,DevExpress.XtraGrid.Views.Grid.MasterRowGetChildListEventArgs e)
        {
            object row = gridView1.GetRow(e.RowHandle);
        }

        private void gridView1_MasterRowGetRelationName(object sender,DevExpress.XtraGrid.Views.Grid.MasterRowGetRelationNameEventArgs e)
        {
            object row = gridView1.GetRow(e.RowHandle);
        }

        /// <summary>
        /// The status column's text comes from the row's Value, not from its bound Status field; a
        /// null Value shows blank. The row is read through its list-source index, converted to a
        /// handle as in the gridView2 handler.
        /// </summary>
        private void gridView3_CustomColumnDisplayText(object sender, CustomColumnDisplayTextEventArgs e)
        {
            IBaseObject ibo = (sender as GridView).GetRow((sender as GridView).GetRowHandle(e.ListSourceRowIndex)) as IBaseObject;
            try
            {
                string columnName = e.Column.Name;
                switch (columnName)
                {
                    case "ValuesColStatus": //status column 
                        if (ibo.Value == null)
                        {
                            e.DisplayText = "";
                        }
                        else
                        {
                            e.DisplayText = ibo.Value.ToString();
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                MLogger.WriteError("Error custom display text on view 3", ex);
            }
        }

        private delegate void UpdateDataSourceDelegate();
    }
}

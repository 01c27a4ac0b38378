/*
 * Lists the reports stored in the open data file's zip archive in a DevExpress grid and acts on
 * clicks in three icon columns: delete, open and recreate. The grid is bound to a
 * ReportInfoCollection, either from the constructor or from BaseBrowser.GetReportInfoList on
 * refresh. Delete removes the archive entry and flags the datasource as modified. Open first
 * reuses a wizard window already showing the same report; otherwise it checks the report's CRC and
 * rebuilds its data tree from the report's own stored structure. Recreate merges the stored report
 * with wizard data that a plugin builds from the current data. Open and recreate close this window
 * and leave the wizard in FormToShow rather than showing it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using Ionic.Zip;
using Manager.AppUtility;
using Manager.ReportWizard;
using Manager.Util;
using Manager.Util.Exceptions;
using Manager.WindowsComponents;
using Reports.Interfaces;
using ResourceDealer;
using WData;
using System.Xml.Linq;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.Skins;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using Manager.Controls.Browser;
using Manager.Database.StructureHelper;
using Manager.Database.GUIDataHelper;
using Manager.Database.Parser;
using DevExpress.XtraTreeList;
using Manager.Database;
using ResourceDealer.Properties;
using XData = WData.WizardData;

namespace Manager
{
    public class ReportsView : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Supplies the archive, the tree list and the report list. Every click action and the
        /// refresh read it, but it is null when either of the first two constructors is used.
        /// </summary>
        private BaseBrowser BaseBrowser;
        /// <summary>
        /// Set by open and recreate; it stays null when the window closes for any other reason or
        /// when recreating fails.
        /// </summary>
        public Form FormToShow { get; set; }
        /// <summary>
        /// Handed to the report plugin when recreating. It is only set by the four-argument
        /// constructor and is separate from gridControl1, the grid shown here.
        /// </summary>
        private GridControl gridControl;
        private Manager.ReportWizard.ReportWizardForm ReportWizardForm;

        public ReportsView()
        {
            InitializeComponent();
            Icon = ResourceDealer.ResourceDealerClass.GetIcon();
        }

        public ReportsView(ReportInfoCollection reports)
            : this()
        {
            // The rows are expected to be ReportHeaderInformation, because the cell, click and
            // tooltip handlers all cast rows to that type.
            gridControl1.DataSource = reports;
        }

        public ReportsView(ReportInfoCollection reports, BaseBrowser datasource)
            : this(reports)
        {
            BaseBrowser = datasource;
        }

        public ReportsView(ReportInfoCollection reports, BaseBrowser datasource, GridControl gridcontrol,
                           ReportWizardForm reportWizardForm)
            : this(reports)
        {
            BaseBrowser = datasource;
            gridControl = gridcontrol;
            ReportWizardForm = reportWizardForm;
        }

        /// <summary>
        /// Fills the three unbound icon columns. The recreate icon is only given to rows with a
        /// StructureObjectId, the same test the click and tooltip handlers use, so those rows show
        /// an empty cell with no action.
        /// </summary>
        private void gridView1_CustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
        {
            if (e.IsGetData)
            {
                if (e.Column == colDelete)
                    e.Value = Properties.Resources.trash_can_16;
                else if (e.Column == colOpen)
                    e.Value = Properties.Resources.book_16;
                else if (e.Column == colRecreate)
                    if (!string.IsNullOrEmpty((e.Row as ReportHeaderInformation).StructureObjectId))
                        e.Value = Properties.Resources.reload_16;
            }
        }

        /// <summary>
        /// Acts on the focused row rather than e.RowHandle. A MessageBoxException shows its own
        /// text; any other exception is logged and replaced by a generic error message.
        /// </summary>
        private void gridView1_RowCellClick(object sender, RowCellClickEventArgs e)
        {
            try
            {
                GridView view = sender as GridView;
                // Negative handles are not data rows, so clicks on them are ignored.
                if (gridView1.FocusedRowHandle >= 0)
                {
                    ReportHeaderInformation row =
                        gridView1.GetRow(gridView1.FocusedRowHandle) as ReportHeaderInformation;

                    if (e.Column == colDelete)
                    {
                        if (
                            XtraMessageBox.Show(Messages.WantToDeleteReport, "", MessageBoxButtons.OKCancel,
                                                MessageBoxIcon.Question) == DialogResult.OK)
                        {
                            if (row.TvData != null)
                                row.TvData.Reports = new BindingList<string>(row.TvData.Reports.Where(x => x != row.Name).ToList());


                            // The archive indexer gives null when no entry has that name. Only a
                            // real removal marks the datasource modified, but the grid row is
                            // deleted in either case.
                            if (BaseBrowser.DatasourceTv.FileArchiveInfo.ZipArchive[row.Name] != null)
                            {
                                BaseBrowser.DatasourceTv.FileArchiveInfo.ZipArchive.RemoveEntry(row.Name);
                                BaseBrowser.DatasourceTv.Modified = true;
                            }
                            view.DeleteRow(gridView1.FocusedRowHandle);
                        }
                    }
                    else if (e.Column == colOpen)
                    {
                        XData xmlData = null;
                        ListTreeViewData tvData = new ListTreeViewData();

                        using (new WaitCursor())
                        {
                            #region Datenabgabe an Report Wizard

                            // If a wizard already shows this report (same archive file path and
                            // same report name), it is brought forward, this window closes, and
                            // FormToShow stays null.
                            for (int i = Application.OpenForms.Count - 1; i >= 0; i--)
                            {
                                Form form = Application.OpenForms[i];
                                if (form is ReportWizardForm)
                                {
                                    if (((ReportWizardForm)form).DatasourceTV.FileArchiveInfo.FileInfo.FullName.Equals(BaseBrowser.DatasourceTv.FileArchiveInfo.FileInfo.FullName) && ((ReportWizardForm)form).WizardData.FileName.Equals(row.Name))
                                    {
                                        form.Activate();
                                        Close();
                                        return;
                                    }
                                }
                            }

                            XDocument xmlReportFileContent = BaseBrowser.DatasourceTv.FileArchiveInfo.GetXMLReportFile(row.Name);

                            CRCheck cr = new CRCheck();
                            // The CRC content comes from the document text and is compared with
                            // the root element's Id attribute. When Constants.Nadstandard is true,
                            // the check is skipped. A missing attribute throws and ends up in the
                            // generic error handler.
                            string content = cr.getContentForElsalixReportCrcChecking(xmlReportFileContent.ToString());
                            if (!Constants.Nadstandard)
                            {
                                if (!cr.CheckReportContentWithCrc((xmlReportFileContent.Root.Attribute(MStructure.Id.StringValue)).Value, content))
                                {
                                    MLogger.WriteError("crc error on report");
                                    // Caught below, which shows the corrupted-report message to
                                    // the user.
                                    throw new MessageBoxException(Messages.CorruptedReport);
                                }
                            }

                            // The report is read from the archive again here, so XData is built
                            // from a freshly loaded document.
                            xmlData = new XData(BaseBrowser.DatasourceTv.FileArchiveInfo.GetXMLReportFile(row.Name));
                            xmlData.FileName = row.Name;
                           
                            // The tree data is built from the Database element stored inside the
                            // report, not from the browser's live datasource. Instruments are
                            // parsed first, then the structure objects.
                            tvData.XDataSource.XDoc = new XDocument(new XElement[] {xmlData.StructureXML.Element(MStructure.Database.StringValue)});
                            tvData.Instruments.AddRange(StructureParser.ParseInstruments(tvData));
                            tvData.AddRange(StructureParser.LightStructureParser(tvData));
                            tvData.FileArchiveInfo = BaseBrowser.DatasourceTv.FileArchiveInfo;
                            // Focuses the browser's tree node for the report's first structure
                            // object. An empty object list throws and gives the generic error.
                            BaseBrowser.GetTreeList().FocusedNode = BaseBrowser.GetTreeList().FindNodeByKeyID(xmlData.WizardStructureObjectList[0].Id);
                            // Reset after setup so that loading the report does not count as an
                            // edit.
                            xmlData.Modified = false;

                            #endregion
                        }

                        // Closing does not stop this handler, so FormToShow is still assigned for
                        // whoever opened this window to show.
                        Close();
                        FormToShow = new ReportWizardForm(row.CertificateId, xmlData, BaseBrowser.GetTreeList(), tvData);
                    }
                    else if (e.Column == colRecreate)
                    {
                        if (!string.IsNullOrEmpty(row.StructureObjectId))
                        {

                            // A false result (the user declined) leaves everything unchanged.
                            if (!Prompt.ShowMessageBoxCheck("DataLoss", Messages.DataLoss,
                                                            ResourceDealer.Properties.Resources.WarningCaption,
                                                            true))
                                return;

                            // Null when RecreateReport failed; it has already shown its own error
                            // in that case.
                            FormToShow = RecreateReport(row);

                            Close();
                        }
                    }
                }
            }
            catch (MessageBoxException mex)
            {
                Invoke((Action)(() => Prompt.ShowMessageBoxError(mex.Message)));
            }
            catch (Exception mex)
            {
                MLogger.WriteError("open report error", mex);

                Invoke((Action)(() => Prompt.ShowMessageBoxError(Messages.ErrorOccured)));
            }
        }

        /// <summary>
        /// Loads the stored report, finds the plugin whose CertificateName matches the report
        /// header, and builds a wizard form on the loaded data. It then refreshes the datasource
        /// and has the plugin create new wizard data from the current tree. That new data takes the
        /// full current datasource XML as its structure plus header values from both sources. The
        /// two are merged and the result becomes the form's WizardData. Returns null after showing
        /// an error on any failure.
        /// </summary>
        private Form RecreateReport(ReportHeaderInformation row)
        {

            XData loadedWizardData = null;
            XData createdWizardData = null;
            IReportPlugin xmlReportPlugin = null;
            XData mergedData = null;

            ReportWizardForm wizardForm = null;

            try
            {
                // A missing entry gives null here, so OpenReader throws and the outer handler
                // reports a corrupted report.
                ZipEntry reportEntity = BaseBrowser.DatasourceTv.FileArchiveInfo.ZipArchive[row.Name];
                using (new WaitCursor())
                {
                    XDocument xml;
                    using (Stream reportStream = reportEntity.OpenReader())
                        xml = XDocument.Load(reportStream);

                    loadedWizardData = new XData(xml);

                    // Null when no plugin matches; CreateWizardData then throws inside the inner
                    // try.
                    xmlReportPlugin =
                        new Reports.ReportPluginManager().ReportPlugins.FirstOrDefault(
                            r => r.CertificateName != null &&
                                 r.CertificateName.Equals(loadedWizardData.Header.CertificateName));
                    wizardForm = new ReportWizardForm(row.CertificateId, loadedWizardData, BaseBrowser.GetTreeList(),
                                                      BaseBrowser.DatasourceTv, xmlReportPlugin);
                    if (createdWizardData == null)
                    {
                        try
                        {
                            // Refreshed before focusing the creator's node, so the plugin reads
                            // current data from the tree.
                            BaseBrowser.UpdateDatasource();
                            BaseBrowser.GetTreeList().FocusedNode =
                                    BaseBrowser.GetTreeList().FindNodeByKeyID(
                                    loadedWizardData.Header.CertificateCreatorId);
                            createdWizardData = xmlReportPlugin.CreateWizardData(BaseBrowser.GetTreeList(), gridControl,
                                                                                 wizardForm.GetTreeListHelper());

                            // The plugin's own structure is dropped and replaced by the whole
                            // current datasource serialized to XML.
                            createdWizardData.StructureXML.RemoveNodes();

                            createdWizardData.FileName = row.Name;

                            createdWizardData.StructureXML.Add(new XElement(BaseBrowser.DatasourceTv.ToXML()));
                            createdWizardData.Header.CertificateName = xmlReportPlugin.CertificateName;
                            createdWizardData.Header.CreationDate = DateTime.Now;
                            
                            // The creator id is kept from the stored report, while the certificate
                            // id comes from the plugin's certificate definition.
                            createdWizardData.Header.CertificateCreatorId = loadedWizardData.Header.CertificateCreatorId;
                            createdWizardData.Header.CertificateId = xmlReportPlugin.CertificateDefinition.Id;
                        }
                        catch (Exception innerEx)
                        {
                            // Unlike the outer handler, this shows the generic error and closes
                            // this window itself before returning null.
                            MLogger.WriteError(innerEx.Message);
                            Prompt.ShowMessageBoxError(Messages.ErrorOccured);
                            Close();
                            return null;
                        }
                    }

                    // Merging is driven by the plugin's certificate name, using the stored report
                    // and the newly created data.
                    mergedData = WizardDataHelper.MergeWizardData(xmlReportPlugin.CertificateName, loadedWizardData,
                                                                  createdWizardData);

                    if (wizardForm != null) wizardForm.WizardData = mergedData;
                    return wizardForm;
                }
            }
            catch (Exception ex)
            {
                // Covers unreadable XML, a missing entry and any other failure before the merge
                // result is returned.
                Prompt.ShowMessageBoxError(Messages.CorruptedReport);
                MLogger.WriteError(Messages.CorruptedReport, ex);
            }

            return null;
        }

        private void gridView1_MouseMove(object sender, MouseEventArgs e)
        {
        }

        private void gridView1_CustomColumnDisplayText(object sender, CustomColumnDisplayTextEventArgs e)
        {
            if (e.Column == colName)
            {
                // Only the display text changes, for example "reports/a.xml" shows as "a.xml".
                // Delete and open still use the full entry name from the row.
                e.DisplayText = ((string)e.Value).Replace("reports/", "");
            }
        }

        /// <summary>
        /// Reloads the list from the browser; clearing DataSource first makes the grid rebind to
        /// the new collection.
        /// </summary>
        private void btnRefresh_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            using (new WaitCursor())
            {
                ReportInfoCollection list = BaseBrowser.GetReportInfoList();
                gridControl1.SuspendLayout();
                gridControl1.DataSource = null;
                gridControl1.DataSource = list;
                gridControl1.ResumeLayout();
            }
        }

        private void btnClose_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Fills tooltips only when none is set yet. The key combines row handle and column, so
        /// each icon cell counts as a separate tooltip object. The recreate tooltip uses the same
        /// StructureObjectId test as its icon.
        /// </summary>
        private void toolTipController1_GetActiveObjectInfo(object sender, DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            if (e.Info == null)
            {
                if (e.SelectedControl == gridControl1)
                {
                    GridHitInfo hitInfo = (gridControl1.FocusedView as GridView).CalcHitInfo(e.ControlMousePosition);
                    if (hitInfo.InRowCell)
                    {
                        string text = "";
                        string key = "";
                        if (hitInfo.Column == colDelete)
                        {
                            text = ResourceDealer.Properties.Resources.Delete;
                            key = hitInfo.RowHandle.ToString() + " - " + hitInfo.Column;
                            e.Info = new DevExpress.Utils.ToolTipControlInfo(key, text);
                        }
                        else if (hitInfo.Column == colOpen)
                        {
                            text = ResourceDealer.Properties.Resources.Open;
                            key = hitInfo.RowHandle.ToString() + " - " + hitInfo.Column;
                            e.Info = new DevExpress.Utils.ToolTipControlInfo(key, text);
                        }
                        else if (hitInfo.Column == colRecreate)
                            if (!string.IsNullOrEmpty((gridView1.GetRow(hitInfo.RowHandle) as ReportHeaderInformation).StructureObjectId))
                            {
                                text = ResourceDealer.Properties.Resources.Recreate;
                                key = hitInfo.RowHandle.ToString() + " - " + hitInfo.Column;
                                e.Info = new DevExpress.Utils.ToolTipControlInfo(key, text);
                            }
                        
                    }
                }
            }
        }

        /// <summary>
        /// Marshals itself onto the UI thread with BeginInvoke. It then closes this window, waits
        /// one second, and shows the given form minimized before restoring it to normal.
        /// </summary>
        private void SetControl(Form form)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action<Form>(SetControl), new object[] {form});
            }
            else
            {
                Close();
                System.Threading.Thread.Sleep(1000);

                form.WindowState = FormWindowState.Minimized;
                form.Show();
                form.WindowState = FormWindowState.Normal;
            }

        }

        private void ribbonControl1_ShowCustomizationMenu(object sender, RibbonCustomizationMenuEventArgs e)
        {
            // Suppresses the ribbon's right-click customization menu.
            e.ShowCustomizationMenu = false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Only colDelete, colOpen and colRecreate are unbound object columns fed by
        /// gridView1_CustomUnboundColumnData. colName, CreationDate and StructurePath bind to row
        /// properties of the same names.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ReportsView));
            gridControl1 = new GridControl();
            gridView1 = new GridView();
            colDelete = new GridColumn();
            repositoryItemPictureEdit1 = new RepositoryItemPictureEdit();
            colOpen = new GridColumn();
            colRecreate = new GridColumn();
            colName = new GridColumn();
            CreationDate = new GridColumn();
            StructurePath = new GridColumn();
            toolTipController1 = new DevExpress.Utils.ToolTipController(components);
            gridColumn1 = new GridColumn();
            ribbonControl1 = new RibbonControl();
            btnRefresh = new DevExpress.XtraBars.BarButtonItem();
            btnClose = new DevExpress.XtraBars.BarButtonItem();
            ribbonPage1 = new RibbonPage();
            ribbonPageGroup1 = new RibbonPageGroup();
            ((ISupportInitialize)gridControl1).BeginInit();
            ((ISupportInitialize)gridView1).BeginInit();
            ((ISupportInitialize)repositoryItemPictureEdit1).BeginInit();
            ((ISupportInitialize)ribbonControl1).BeginInit();
            SuspendLayout();
            // 
            // gridControl1
            // 
            gridControl1.Cursor = Cursors.Default;
            resources.ApplyResources(gridControl1, "gridControl1");
            gridControl1.MainView = gridView1;
            gridControl1.Name = "gridControl1";
            gridControl1.RepositoryItems.AddRange(new RepositoryItem[] { repositoryItemPictureEdit1 });
            gridControl1.ToolTipController = toolTipController1;
            gridControl1.ViewCollection.AddRange(new BaseView[] { gridView1 });
            // 
            // gridView1
            // 
            gridView1.Columns.AddRange(new GridColumn[] { colDelete, colOpen, colRecreate, colName, CreationDate, StructurePath });
            gridView1.GridControl = gridControl1;
            gridView1.Name = "gridView1";
            gridView1.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            gridView1.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.True;
            gridView1.OptionsBehavior.Editable = false;
            gridView1.OptionsCustomization.AllowColumnMoving = false;
            gridView1.OptionsCustomization.AllowFilter = false;
            gridView1.OptionsCustomization.AllowGroup = false;
            gridView1.OptionsCustomization.AllowQuickHideColumns = false;
            gridView1.OptionsDetail.AllowZoomDetail = false;
            gridView1.OptionsDetail.ShowDetailTabs = false;
            gridView1.OptionsDetail.SmartDetailExpand = false;
            gridView1.OptionsMenu.EnableColumnMenu = false;
            gridView1.OptionsMenu.EnableFooterMenu = false;
            gridView1.OptionsMenu.EnableGroupPanelMenu = false;
            gridView1.OptionsMenu.ShowAddNewSummaryItem = DevExpress.Utils.DefaultBoolean.False;
            gridView1.OptionsMenu.ShowAutoFilterRowItem = false;
            gridView1.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
            gridView1.OptionsMenu.ShowGroupSortSummaryItems = false;
            gridView1.OptionsMenu.ShowSplitItem = false;
            gridView1.OptionsView.ShowFilterPanelMode = ShowFilterPanelMode.Never;
            gridView1.OptionsView.ShowGroupPanel = false;
            gridView1.RowCellClick += new RowCellClickEventHandler(gridView1_RowCellClick);
            gridView1.CustomUnboundColumnData += new CustomColumnDataEventHandler(gridView1_CustomUnboundColumnData);
            gridView1.CustomColumnDisplayText += new CustomColumnDisplayTextEventHandler(gridView1_CustomColumnDisplayText);
            gridView1.MouseMove += new MouseEventHandler(gridView1_MouseMove);
            // 
            // colDelete
            // 
            colDelete.ColumnEdit = repositoryItemPictureEdit1;
            colDelete.FieldName = "colDelete";
            colDelete.Name = "colDelete";
            colDelete.OptionsColumn.AllowEdit = false;
            colDelete.OptionsColumn.AllowMove = false;
            colDelete.OptionsColumn.AllowSize = false;
            colDelete.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            colDelete.OptionsColumn.FixedWidth = true;
            colDelete.OptionsColumn.Printable = DevExpress.Utils.DefaultBoolean.False;
            colDelete.OptionsColumn.ReadOnly = true;
            colDelete.OptionsColumn.ShowCaption = false;
            resources.ApplyResources(colDelete, "colDelete");
            colDelete.UnboundType = DevExpress.Data.UnboundColumnType.Object;
            // 
            // repositoryItemPictureEdit1
            // 
            repositoryItemPictureEdit1.InitialImage = (Image)resources.GetObject("repositoryItemPictureEdit1.InitialImage");
            repositoryItemPictureEdit1.Name = "repositoryItemPictureEdit1";
            resources.ApplyResources(repositoryItemPictureEdit1, "repositoryItemPictureEdit1");
            // 
            // colOpen
            // 
            colOpen.ColumnEdit = repositoryItemPictureEdit1;
            colOpen.FieldName = "colOpen";
            colOpen.Name = "colOpen";
            colOpen.OptionsColumn.AllowEdit = false;
            colOpen.OptionsColumn.AllowMove = false;
            colOpen.OptionsColumn.AllowSize = false;
            colOpen.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            colOpen.OptionsColumn.ReadOnly = true;
            colOpen.OptionsColumn.ShowCaption = false;
            resources.ApplyResources(colOpen, "colOpen");
            colOpen.UnboundType = DevExpress.Data.UnboundColumnType.Object;
            // 
            // colRecreate
            // 
            colRecreate.ColumnEdit = repositoryItemPictureEdit1;
            colRecreate.FieldName = "colRecreate";
            colRecreate.Name = "colRecreate";
            colRecreate.OptionsColumn.AllowEdit = false;
            colRecreate.OptionsColumn.ShowCaption = false;
            resources.ApplyResources(colRecreate, "colRecreate");
            colRecreate.UnboundType = DevExpress.Data.UnboundColumnType.Object;
            // 
            // colName
            // 
            resources.ApplyResources(colName, "colName");
            colName.FieldName = "Name";
            colName.Name = "colName";
            colName.OptionsColumn.AllowEdit = false;
            colName.OptionsColumn.AllowFocus = false;
            // 
            // CreationDate
            // 
            resources.ApplyResources(CreationDate, "CreationDate");
            CreationDate.FieldName = "CreationDate";
            CreationDate.Name = "CreationDate";
            CreationDate.OptionsColumn.AllowEdit = false;
            // 
            // StructurePath
            // 
            resources.ApplyResources(StructurePath, "StructurePath");
            StructurePath.FieldName = "StructurePath";
            StructurePath.Name = "StructurePath";
            StructurePath.OptionsColumn.AllowEdit = false;
            // 
            // toolTipController1
            // 
            toolTipController1.AutoPopDelay = 2000;
            toolTipController1.ReshowDelay = 500;
            toolTipController1.ToolTipType = DevExpress.Utils.ToolTipType.SuperTip;
            toolTipController1.GetActiveObjectInfo += new DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventHandler(toolTipController1_GetActiveObjectInfo);
            // 
            // gridColumn1
            // 
            gridColumn1.ColumnEdit = repositoryItemPictureEdit1;
            gridColumn1.FieldName = "colOpen";
            gridColumn1.Name = "gridColumn1";
            gridColumn1.OptionsColumn.AllowEdit = false;
            gridColumn1.OptionsColumn.AllowMove = false;
            gridColumn1.OptionsColumn.AllowSize = false;
            gridColumn1.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            gridColumn1.OptionsColumn.ReadOnly = true;
            gridColumn1.OptionsColumn.ShowCaption = false;
            gridColumn1.UnboundType = DevExpress.Data.UnboundColumnType.Object;
            resources.ApplyResources(gridColumn1, "gridColumn1");
            // 
            // ribbonControl1
            // 
            ribbonControl1.ExpandCollapseItem.Id = 0;
            ribbonControl1.Items.AddRange(new DevExpress.XtraBars.BarItem[] { ribbonControl1.ExpandCollapseItem, btnRefresh, btnClose });
            resources.ApplyResources(ribbonControl1, "ribbonControl1");
            ribbonControl1.MaxItemId = 3;
            ribbonControl1.Name = "ribbonControl1";
            ribbonControl1.Pages.AddRange(new RibbonPage[] { ribbonPage1 });
            ribbonControl1.ShowApplicationButton = DevExpress.Utils.DefaultBoolean.False;
            ribbonControl1.ShowExpandCollapseButton = DevExpress.Utils.DefaultBoolean.False;
            ribbonControl1.ShowPageHeadersMode = ShowPageHeadersMode.Show;
            ribbonControl1.ShowToolbarCustomizeItem = false;
            ribbonControl1.Toolbar.ShowCustomizeItem = false;
            ribbonControl1.ShowCustomizationMenu += new RibbonCustomizationMenuEventHandler(ribbonControl1_ShowCustomizationMenu);
            // 
            // btnRefresh
            // 
            resources.ApplyResources(btnRefresh, "btnRefresh");
            btnRefresh.Glyph = (Image)resources.GetObject("btnRefresh.Glyph");
            btnRefresh.Id = 1;
            btnRefresh.LargeGlyph = (Image)resources.GetObject("btnRefresh.LargeGlyph");
            btnRefresh.Name = "btnRefresh";
            btnRefresh.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(btnRefresh_ItemClick);
            // 
            // btnClose
            // 
            resources.ApplyResources(btnClose, "btnClose");
            btnClose.Id = 2;
            btnClose.LargeGlyph = (Image)resources.GetObject("btnClose.LargeGlyph");
            btnClose.Name = "btnClose";
            btnClose.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(btnClose_ItemClick);
            // 
            // ribbonPage1
            // 
            ribbonPage1.Groups.AddRange(new RibbonPageGroup[] { ribbonPageGroup1 });
            ribbonPage1.Name = "ribbonPage1";
            resources.ApplyResources(ribbonPage1, "ribbonPage1");
            // 
            // ribbonPageGroup1
            // 
            ribbonPageGroup1.AllowMinimize = false;
            ribbonPageGroup1.AllowTextClipping = false;
            ribbonPageGroup1.ItemLinks.Add(btnRefresh);
            ribbonPageGroup1.ItemLinks.Add(btnClose);
            ribbonPageGroup1.Name = "ribbonPageGroup1";
            ribbonPageGroup1.ShowCaptionButton = false;
            resources.ApplyResources(ribbonPageGroup1, "ribbonPageGroup1");
            // 
            // ReportsView
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(gridControl1);
            Controls.Add(ribbonControl1);
            Name = "ReportsView";
            ((ISupportInitialize)gridControl1).EndInit();
            ((ISupportInitialize)gridView1).EndInit();
            ((ISupportInitialize)repositoryItemPictureEdit1).EndInit();
            ((ISupportInitialize)ribbonControl1).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// The grid shown in this window; the constructors set its DataSource.
        /// </summary>
        private GridControl gridControl1;
        private GridView gridView1;
        private GridColumn colDelete;
        private RepositoryItemPictureEdit repositoryItemPictureEdit1;
        private GridColumn colOpen;
        private GridColumn colName;
        private GridColumn CreationDate;
        private GridColumn StructurePath;
        private GridColumn colRecreate;
        private GridColumn gridColumn1;
        private DevExpress.Utils.ToolTipController toolTipController1;
        private RibbonControl ribbonControl1;
        private DevExpress.XtraBars.BarButtonItem btnRefresh;
        private RibbonPage ribbonPage1;
        private RibbonPageGroup ribbonPageGroup1;
        private DevExpress.XtraBars.BarButtonItem btnClose;
    }
}

/*
 * Lists the report plugins of the configured wizard category in a grouped grid, and starts a
 * report wizard either from the chosen plugin or from a saved wizard file. The tree-list
 * constructors fill the grid and focus its first row. They then move the focused tree node up to
 * its wizard folder and build a license table from the measurement nodes below that folder. The
 * cell-draw handler reads this table to mark unlicensed rows. Generate, double-click and the
 * preview menu item pass the focused plugin, with the caller's tree, grid and item list, to
 * DialogCertificate. The open-file menu item first merges a saved wizard with fresh data.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using AppUtility.Licenses;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTreeList.Nodes;
using Reports;
using Reports.Interfaces;
using WData;
using WData.Exceptions;
using Manager.Database.Interfaces;
using Manager.DevHelper;
using Manager.Util;
using Manager.WindowsComponents;
using System.Reflection;
using Manager.Database;
using Manager.Database.GUIDataHelper;
using DevExpress.XtraEditors;
using RDC = ResourceDealer.Properties.Messages;


namespace Manager.ReportWizard
{
    /// <summary>
    /// This form lets the user pick a report type and starts the report wizard for it.
    /// </summary>
    public class ReportSelection : DevExpress.XtraEditors.XtraForm
    {
        #region Constructors
        /// <summary>
        /// Creates an instance of a ReportSelection.
        /// </summary>
        public ReportSelection()
        {
            // The parameterless constructor only builds the controls, so without a tree list the
            // grid never gets a data source.
            InitializeComponent();
        }

        /// <summary>
        /// Creates an instance of a ReportSelection.
        /// </summary>
        /// <param name="treeList"> TreeList containing the nodes to generate the wizard on. </param>
        public ReportSelection(MyTreeList treeList) : this()
        {
            _treeList = treeList;
            // The report list is filled here. The two- and three-argument constructors chain to
            // this one and set _listTreeViewData and _gridControl only after the grid is
            // populated, which works because filling the grid does not read them.
            InitializeReportCollection();
        }

        /// <summary>
        /// Creates an instance of a ReportSelection.
        /// </summary>
        /// <param name="treeList"> Tree list containing the nodes wizard data will be generated on. </param>
        /// <param name="listTreeViewData"> ListTreeViewData containing the list of data to be added to the wizard. </param>
        public ReportSelection(MyTreeList treeList, ListTreeViewData listTreeViewData) : this(treeList)
        {
            _listTreeViewData = listTreeViewData;
        }

        /// <summary>
        /// Creates an instance of a ReportSelection.
        /// </summary>
        /// <param name="treeList"> TreeList containing the nodes to generate the wizard on. </param>
        /// <param name="gridControl"> GridControl containing rows that the wizard will generate. </param>
        /// <param name="listTreeViewData"> ListTreeViewData containing the list of data to be added to the wizard. </param>
        public ReportSelection(MyTreeList treeList, GridControl gridControl, ListTreeViewData listTreeViewData) : this(treeList)
        {
            // This grid is passed on to DialogCertificate and CreateWizardData; the other
            // constructors leave it null.
            _gridControl = gridControl;
            _listTreeViewData = listTreeViewData;
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Defines the form the dialog will show over.
        /// </summary>
        public Form FormToShow { get; set; }

        /// <summary>
        /// Returns true if the report list has no data source.
        /// </summary>
        public bool IsCertificateCollectionEmpty
        {
            // True when the grid was never given data, either because the parameterless
            // constructor was used or because the category had no plugins.
            get { return _checkedReportsGrid.DataSource == null; }
        }
        #endregion Public Methods

        #region Private Methods
        /// <summary>
        /// Fills the grid with the configured category's plugins, finds the wizard parent node, and
        /// collects the report codes to check for licenses below it.
        /// </summary>
        private void InitializeReportCollection()
        {
            ReportPluginManager reportPluginManager = Utility.ReportUtility.ReportPluginManager;

            List<IReportPlugin> dataHeaderReports = new List<IReportPlugin>();
            IEnumerable<IReportPlugin> availablePlugins = reportPluginManager.ReportPlugins.GetByRegion(
                AppUtility.Constants.CurrentChildRegion, !AppUtility.Constants.Nadstandard);

            // With no plugins this returns before focusing a row or building the license table. An
            // empty grid draws no description cells, so the table is not queried.
            if (availablePlugins.Count() == 0) { return; }
            foreach (IReportPlugin reportPlugin in availablePlugins)
            {
                // Plugins that are null or have a null name are left out of the list.
                if (reportPlugin != null && reportPlugin.CertificateName != null)
                {
                    dataHeaderReports.Add(reportPlugin);
                }
            }
            _checkedReportsGrid.DataSource = dataHeaderReports;

            if (_reportsGridView.RowCount > 0)
            {
                // Row handle 0 is the first data row. Group rows carry negative handles, so this
                // focuses a report rather than a group header.
                _reportsGridView.FocusedRowHandle = 0;
            }

            // FindWizardsParentNode starts its walk from this field and moves it upward, so the
            // field must be set first.
            _wizardsParentNode = _treeList.FocusedNode;
            FindWizardsParentNode();

            // Build all licensable reports list
            List<Tuple<string, string>> licensableReports = MyTreeListUtil
                .GetAllNodesOnTreeList(_wizardsParentNode, _treeList).Where(td =>
                    td is TVDMeasurement).Select(data =>
                        new Tuple<string, string>(
                            data.GetInstrumentInfo().Serial,
                            data.GetInstrumentInfo().ProfilCode
                            )).Distinct().ToList();

            // Each pair is the instrument serial followed by its profile code, deduplicated; two
            // measurements of one instrument give one entry. Only TVDMeasurement records below
            // the wizard parent node count.
            _plugInLicenseForWizardTable = new LicenseTable(licensableReports, FeatureName.Reporting);
        }

        /// <summary>
        /// Moves _wizardsParentNode up from the focused node until it reaches a wizard folder or
        /// wizard node. If the focused node is itself a wizard folder, a wizard or the root, the
        /// field stays on the focused node.
        /// </summary>
        private void FindWizardsParentNode()
        {
            TreeViewData treeViewData = _treeList.GetDataRecordByNode(_treeList.FocusedNode) as TreeViewData;

            if (treeViewData.NodeType == TreeNodeType.WizardFolder || treeViewData.NodeType == TreeNodeType.Wizard)
            {
                return;
            }
            if (treeViewData.NodeType == TreeNodeType.Root)
            {
                return;
            }

            // Walk up the tree until the wizards node is reached
            while (!(treeViewData.NodeType == TreeNodeType.WizardFolder || treeViewData.NodeType == TreeNodeType.Wizard))
            {
                if (_treeList.InvokeRequired)
                {
                    // Off the UI thread, each parent step and its record lookup are marshalled to
                    // the tree list's thread.
                    _treeList.Invoke(new MethodInvoker(() =>
                    {
                        _wizardsParentNode = _wizardsParentNode.ParentNode;
                        treeViewData = _treeList.GetDataRecordByNode(_wizardsParentNode) as TreeViewData;
                    }));
                }
                else
                {
                    _wizardsParentNode = _wizardsParentNode.ParentNode;
                    treeViewData = _treeList.GetDataRecordByNode(_wizardsParentNode) as TreeViewData;
                }
            }
        }

        private void EnableOrDisableGenerateReportsButton(bool isButtonEnabled)
        {
            // The plain button and the drop-down button are switched together, so they never show
            // different states.
            _generateReportDropDownButton.Enabled = _generateReportsButton.Enabled = isButtonEnabled;
        }

        /// <summary>
        /// Used by both generate buttons and, with null arguments, by the preview menu item; the
        /// arguments are not read.
        /// </summary>
        private void generateReportButton_Click(object sender, EventArgs e)
        {
            // A negative handle means a group row or no focus, so nothing happens.
            if (_reportsGridView.FocusedRowHandle >= 0)
            {
                try
                {
                    IReportPlugin plugin = _reportsGridView.GetRow(_reportsGridView.FocusedRowHandle) as IReportPlugin;
                    if (plugin != null)
                    {
                        this.Close();
                        // The wizard receives the tree, the optional grid, the item list and the
                        // chosen plugin.
                        FormToShow = new ReportWizardForm(_treeList, _gridControl, _listTreeViewData, plugin);
                    }
                }
                catch (Exception ex)
                {
                    // Failures are only logged as warnings; no message is shown to the user.
                    MLogger.WriteError(MyConstant.Message.ERR_WIZARD_CREATION, ex);
                }
            }
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void ShowNextForm(Form nextForm)
        {
            // Always call ShowNextForm on the UI thread
            if (this.InvokeRequired == true)
            {
                // BeginInvoke queues this same method, with its argument, on the UI thread and
                // returns at once.
                this.BeginInvoke(new Action<Form>(ShowNextForm), nextForm);
                return;
            }

            this.Close();
            nextForm.Show();
        }

        private void viewRow_DoubleClick(object sender, EventArgs e)
        {
            // Double-click starts a wizard the same way as the generate button, but logs failures
            // under the report-creation message.
            if (_reportsGridView.FocusedRowHandle >= 0)
            {
                try
                {
                    IReportPlugin plugin = _reportsGridView.GetRow(_reportsGridView.FocusedRowHandle) as IReportPlugin;
                    if (plugin != null)
                    {
                        this.Close();
                        FormToShow = new ReportWizardForm(_treeList, _gridControl, _listTreeViewData, plugin);
                    }
                }
                catch (Exception ex)
                {
                    MLogger.WriteError(MyConstant.Message.ERR_REPORT_CREATION, ex);
                }
            }
        }

        private void checkedReportsGrid_Load(object sender, EventArgs e)
        {
            // ForceInitialize makes the grid build its view now, so BestFitColumns can size the
            // columns to the loaded rows.
            _checkedReportsGrid.ForceInitialize();
            _reportsGridView.BestFitColumns();
        }

        private void viewRow_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            // Group rows have negative handles, so the buttons are enabled only while a report row
            // has focus.
            if ((sender as GridView).FocusedRowHandle >= 0)
            {
                EnableOrDisableGenerateReportsButton(true);
                return;
            }

            EnableOrDisableGenerateReportsButton(false);
        }

        private void printPreview1BarButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            generateReportButton_Click(null, null);
        }

        /// <summary>
        /// Opens a saved wizard file and finds the plugin that matches it. It then merges the saved
        /// data with wizard data newly built from the current tree and items.
        /// </summary>
        private void printBarButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            string fileName = "";
            using (OpenFileDialog openFileDialog = new OpenFileDialog())
            {
                openFileDialog.Filter = MyConstant.UI.WIZARD_FILE_FILTER;
                openFileDialog.Title = MyConstant.UI.OPEN_WIZARD_TITLE;
                openFileDialog.Multiselect = false;
                // Cancelling the file dialog leaves this dialog open and does nothing.
                if (openFileDialog.ShowDialog() == DialogResult.Cancel)
                {
                    return;
                }

                fileName = openFileDialog.FileName;
            }

            try
            {
                WizardData wizardData = null;
                IReportPlugin plugin = null;
                using (new WaitCursor())
                {
                    // The file is verified before it is read and deserialized; any failure here
                    // goes to one of the catch blocks below.
                    AppUtility.Checker.ReportChecking(fileName);
                    WizardData savedWizardData = new WizardData(new System.IO.FileInfo(fileName));

                    // A plugin matches on an equal certificate name or an equal certificate id, and
                    // the first match in plugin order wins. A saved file whose certificate name no
                    // longer matches can still be found through its id.
                    plugin = Utility.ReportUtility.ReportPluginManager.ReportPlugins.FirstOrDefault(reportPlugin =>
                        string.Equals(reportPlugin.CertificateName, savedWizardData.Header.CertificateName)
                        || reportPlugin.CertificateDefinition.Id == savedWizardData.Header.CertificateId);
                    if (plugin == null)
                    {
                        throw new WizardDataException(RDC.NoMatchingReportPlugin);
                    }

                    WizardData newWizardData = plugin.CreateWizardData(_treeList, _gridControl, _linkedTreeList);
                    // The plugin's structure is replaced by the caller's tree data. The header is
                    // then stamped with the matched plugin's name, its certificate id and the current time
                    // before merging with the saved data.
                    newWizardData.StructureXML.RemoveNodes();
                    newWizardData.StructureXML.Add(_listTreeViewData.ToXML());
                    newWizardData.Header.CertificateName = plugin.CertificateName;
                    newWizardData.Header.CertificateId = plugin.CertificateDefinition.Id;
                    newWizardData.Header.CreationDate = DateTime.Now;
                    wizardData = WizardDataHelper.MergeWizardData(fileName, savedWizardData, newWizardData);
                }

                // Reached only if loading and merging succeeded; on any exception the dialog stays
                // open.
                this.Close();
                FormToShow = new ReportWizardForm(wizardData, _treeList, _listTreeViewData, plugin);
            }
            catch (WizardDataException wizardException)
            {
                // Wizard data errors carry a message meant for the user, shown as is. Other
                // exceptions show a generic text and are logged.
                this.Invoke(new Action(() => XtraMessageBox.Show(wizardException.Message)));
            }
            catch (Exception ex)
            {
                this.Invoke(new Action(() => XtraMessageBox.Show(RDC.WizardLoadFailed)));
                MLogger.WriteError(MyConstant.Message.ERR_WIZARD_LOAD, ex);
            }
        }

        private void viewRow_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            // Only the description column is redrawn; other cells keep their default text.
            if (e.Column.Name == "descColumn")
            {
                IReportPlugin plugin = null;
                try
                {
                    plugin = (sender as GridView).GetRow(e.RowHandle) as IReportPlugin;
                }
                catch (Exception ex)
                {
                    MLogger.WriteError(MyConstant.Message.ERR_REPORT_DRAW, ex);
                    // If the row cannot be read, the cell keeps its default text.
                    return;
                }

                try
                {
                    // The license is checked with the plugin's question type code and name. An
                    // unlicensed row shows its description followed by the not-licensed text,
                    // wrapped in the prefix and suffix.
                    if (!_plugInLicenseForWizardTable.PreveriNaborDovoljenjZaReport(plugin.CertificateDefinition.Id, plugin.CertificateName))
                    {
                        e.DisplayText = string.Concat(plugin.CertificateCaption, MyConstant.UI.UNLICENSED_PREFIX, RDC.NotLicensed, MyConstant.UI.UNLICENSED_SUFFIX);
                    }
                    else
                    {
                        e.DisplayText = plugin.CertificateCaption;
                    }
                }
                catch
                {
                    // Any failure in the license lookup falls back to the plain description, so
                    // the row text is still drawn.
                    e.DisplayText = plugin.CertificateCaption;
                }
            }
        }
        #endregion Private Methods

        #region Protected Methods

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing"> true if managed resources should be disposed. </param>
        protected override void Dispose(bool disposing)
        {
            // Only the components container is disposed here; base.Dispose disposes the child
            // controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion Protected Methods

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReportSelection));
            this._generateReportsButton = new DevExpress.XtraEditors.SimpleButton();
            this.cancelButton = new DevExpress.XtraEditors.SimpleButton();
            this._checkedReportsGrid = new DevExpress.XtraGrid.GridControl();
            this._reportsGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.selRptColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.descColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this._generateReportDropDownButton = new DevExpress.XtraEditors.DropDownButton();
            this._exportsReportPopupMenu = new DevExpress.XtraBars.PopupMenu();
            this.printPreview1BarButton = new DevExpress.XtraBars.BarButtonItem();
            this.printBarButton = new DevExpress.XtraBars.BarButtonItem();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControl5 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl6 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl7 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl8 = new DevExpress.XtraBars.BarDockControl();
            ((System.ComponentModel.ISupportInitialize)(this._checkedReportsGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._reportsGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._exportsReportPopupMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            this.SuspendLayout();
            // 
            // _generateReportsButton
            // 
            resources.ApplyResources(this._generateReportsButton, "_generateReportsButton");
            this._generateReportsButton.Name = "_generateReportsButton";
            this._generateReportsButton.Click += new System.EventHandler(this.generateReportButton_Click);
            // 
            // cancelButton
            // 
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // _checkedReportsGrid
            // 
            this._checkedReportsGrid.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this._checkedReportsGrid, "_checkedReportsGrid");
            this._checkedReportsGrid.MainView = this._reportsGridView;
            this._checkedReportsGrid.Name = "_checkedReportsGrid";
            this._checkedReportsGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this._reportsGridView});
            this._checkedReportsGrid.Load += new System.EventHandler(this.checkedReportsGrid_Load);
            // 
            // _reportsGridView
            // 
            this._reportsGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.selRptColumn,
            this.descColumn});
            this._reportsGridView.GridControl = this._checkedReportsGrid;
            this._reportsGridView.GroupCount = 1;
            resources.ApplyResources(this._reportsGridView, "_reportsGridView");
            this._reportsGridView.Name = "_reportsGridView";
            this._reportsGridView.OptionsBehavior.Editable = false;
            this._reportsGridView.OptionsCustomization.AllowColumnMoving = false;
            this._reportsGridView.OptionsCustomization.AllowColumnResizing = false;
            this._reportsGridView.OptionsCustomization.AllowFilter = false;
            this._reportsGridView.OptionsCustomization.AllowGroup = false;
            this._reportsGridView.OptionsCustomization.AllowQuickHideColumns = false;
            this._reportsGridView.OptionsCustomization.AllowSort = false;
            this._reportsGridView.OptionsClipboard.AllowCopy = DevExpress.Utils.DefaultBoolean.False;
            this._reportsGridView.OptionsClipboard.AllowHtmlFormat = DevExpress.Utils.DefaultBoolean.False;
            this._reportsGridView.OptionsClipboard.AllowRtfFormat = DevExpress.Utils.DefaultBoolean.False;
            this._reportsGridView.OptionsFilter.AllowFilterEditor = false;
            this._reportsGridView.OptionsMenu.EnableColumnMenu = false;
            this._reportsGridView.OptionsMenu.EnableFooterMenu = false;
            this._reportsGridView.OptionsMenu.EnableGroupPanelMenu = false;
            this._reportsGridView.OptionsMenu.ShowAddNewSummaryItem = DevExpress.Utils.DefaultBoolean.False;
            this._reportsGridView.OptionsMenu.ShowAutoFilterRowItem = false;
            this._reportsGridView.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
            this._reportsGridView.OptionsMenu.ShowGroupSortSummaryItems = false;
            this._reportsGridView.OptionsMenu.ShowSplitItem = false;
            this._reportsGridView.OptionsSelection.MultiSelect = false;
            this._reportsGridView.OptionsView.ShowDetailButtons = false;
            this._reportsGridView.OptionsView.ShowGroupExpandCollapseButtons = false;
            this._reportsGridView.OptionsView.ShowGroupPanel = false;
            this._reportsGridView.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this._reportsGridView.OptionsView.ShowIndicator = false;
            this._reportsGridView.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            this._reportsGridView.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.selRptColumn, DevExpress.Data.ColumnSortOrder.Ascending)});
            this._reportsGridView.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.viewRow_CustomDrawCell);
            this._reportsGridView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.viewRow_FocusedRowChanged);
            this._reportsGridView.DoubleClick += new System.EventHandler(this.viewRow_DoubleClick);
            // 
            // selRptColumn
            // 
            resources.ApplyResources(this.selRptColumn, "selRptColumn");
            this.selRptColumn.FieldName = "IsSelected";
            this.selRptColumn.Name = "selRptColumn";
            this.selRptColumn.OptionsColumn.AllowEdit = false;
            this.selRptColumn.OptionsColumn.ReadOnly = true;
            // 
            // descColumn
            // 
            resources.ApplyResources(this.descColumn, "descColumn");
            this.descColumn.FieldName = "CertificateCaption";
            this.descColumn.Name = "descColumn";
            this.descColumn.OptionsColumn.AllowEdit = false;
            this.descColumn.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.descColumn.OptionsColumn.AllowIncrementalSearch = false;
            this.descColumn.OptionsColumn.AllowMove = false;
            this.descColumn.OptionsColumn.ReadOnly = true;
            this.descColumn.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this._generateReportDropDownButton);
            this.panelControl1.Controls.Add(this._generateReportsButton);
            this.panelControl1.Controls.Add(this.cancelButton);
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.Name = "panelControl1";
            // 
            // barDropDownButton1
            // 
            resources.ApplyResources(this._generateReportDropDownButton, "barDropDownButton1");
            this._generateReportDropDownButton.DropDownControl = this._exportsReportPopupMenu;
            this._generateReportDropDownButton.MenuManager = this.barManager1;
            this._generateReportDropDownButton.Name = "barDropDownButton1";
            this._generateReportDropDownButton.Click += new System.EventHandler(this.generateReportButton_Click);
            // 
            // _exportsReportPopupMenu
            // 
            this._exportsReportPopupMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.printPreview1BarButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.printBarButton)});
            this._exportsReportPopupMenu.Manager = this.barManager1;
            this._exportsReportPopupMenu.Name = "_exportsReportPopupMenu";
            // 
            // printPreview1BarButton
            // 
            resources.ApplyResources(this.printPreview1BarButton, "printPreview1BarButton");
            this.printPreview1BarButton.Id = 0;
            this.printPreview1BarButton.Name = "printPreview1BarButton";
            this.printPreview1BarButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.printPreview1BarButton_ItemClick);
            // 
            // printBarButton
            // 
            resources.ApplyResources(this.printBarButton, "printBarButton");
            this.printBarButton.Id = 1;
            this.printBarButton.Name = "printBarButton";
            this.printBarButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.printBarButton_ItemClick);
            // 
            // barManager1
            // 
            this.barManager1.DockControls.Add(this.barDockControl5);
            this.barManager1.DockControls.Add(this.barDockControl6);
            this.barManager1.DockControls.Add(this.barDockControl7);
            this.barManager1.DockControls.Add(this.barDockControl8);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.printPreview1BarButton,
            this.printBarButton});
            this.barManager1.MaxItemId = 2;
            // 
            // barDockControl5
            // 
            this.barDockControl5.CausesValidation = false;
            resources.ApplyResources(this.barDockControl5, "barDockControl5");
            // 
            // barDockControl6
            // 
            this.barDockControl6.CausesValidation = false;
            resources.ApplyResources(this.barDockControl6, "barDockControl6");
            // 
            // barDockControl7
            // 
            this.barDockControl7.CausesValidation = false;
            resources.ApplyResources(this.barDockControl7, "barDockControl7");
            // 
            // barDockControl8
            // 
            this.barDockControl8.CausesValidation = false;
            resources.ApplyResources(this.barDockControl8, "barDockControl8");
            // 
            // ReportSelection
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this._checkedReportsGrid);
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.barDockControl7);
            this.Controls.Add(this.barDockControl8);
            this.Controls.Add(this.barDockControl6);
            this.Controls.Add(this.barDockControl5);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ReportSelection";
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this._checkedReportsGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._reportsGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._exportsReportPopupMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #region Fields
        private MyTreeList _treeList;
        private DevExpress.XtraGrid.GridControl _gridControl;
        private ListTreeViewData _listTreeViewData;
        /// <summary>
        /// Built from the codes of measurement nodes below _wizardsParentNode. It stays null until
        /// InitializeReportCollection gets past its empty-plugin check.
        /// </summary>
        private LicenseTable _plugInLicenseForWizardTable;
        private MyTreeList _linkedTreeList;
        /// <summary>
        /// Starts as the focused tree node and is moved up to the nearest wizard folder or wizard
        /// node by FindWizardsParentNode.
        /// </summary>
        private TreeListNode _wizardsParentNode;
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.SimpleButton _generateReportsButton;
        private DevExpress.XtraEditors.SimpleButton cancelButton;
        private DevExpress.XtraGrid.GridControl _checkedReportsGrid;
        /// <summary>
        /// The view is grouped on IsSelected (GroupCount 1, sorted ascending), so group rows appear
        /// between data rows and focused handles can be negative.
        /// </summary>
        private DevExpress.XtraGrid.Views.Grid.GridView _reportsGridView;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraGrid.Columns.GridColumn selRptColumn;
        private DevExpress.XtraGrid.Columns.GridColumn descColumn;
        /// <summary>
        /// Clicking the main part of this button runs generateReportButton_Click. Its arrow opens
        /// the menu holding the preview and open-file items.
        /// </summary>
        private DevExpress.XtraEditors.DropDownButton _generateReportDropDownButton;
        private DevExpress.XtraBars.PopupMenu _exportsReportPopupMenu;
        private DevExpress.XtraBars.BarButtonItem printPreview1BarButton;
        private DevExpress.XtraBars.BarButtonItem printBarButton;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.BarDockControl barDockControl5;
        private DevExpress.XtraBars.BarDockControl barDockControl6;
        private DevExpress.XtraBars.BarDockControl barDockControl7;
        private DevExpress.XtraBars.BarDockControl barDockControl8;
        #endregion
    }
}

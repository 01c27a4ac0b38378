namespace Manager.Controls.Browser
{
    partial class TableViewControl
    {
        internal DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView2;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnCategory;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnName;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnValue;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.Columns.GridColumn colFunctionPath;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit StoredValueRepositoryItem;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox ComboBoxValues;
        private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit repositoryItemDateEdit;
        private DevExpress.XtraEditors.XtraScrollableControl xtraScrollableControl2;
        private DevExpress.XtraBars.PopupMenu functionContextMenu;
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.BarDockControl barDockControl1;
        private DevExpress.XtraBars.BarDockControl barDockControl2;
        private DevExpress.XtraBars.BarDockControl barDockControl3;
        private DevExpress.XtraBars.BarDockControl barDockControl4;
        private DevExpress.XtraBars.BarButtonItem btnShowDetails;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnStatus;
        private DevExpress.XtraEditors.LookUpEdit comboFilter;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnVisible;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraGrid.Columns.GridColumn colOverallStatus;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnSubCategory;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraBars.BarButtonItem btnPrintToPDF;
        private DevExpress.XtraBars.BarButtonItem btnEdit;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView3;
        private DevExpress.XtraGrid.Columns.GridColumn ValuesColName;
        private DevExpress.XtraGrid.Columns.GridColumn ValuesColStatus;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TableViewControl));
            DevExpress.XtraGrid.GridLevelNode gridLevelNode1 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode2 = new DevExpress.XtraGrid.GridLevelNode();
            this.gridView2 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumnCategory = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnSubCategory = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.gridColumnValue = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnStatus = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnVisible = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridView3 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.ValuesColName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ValuesColStatus = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colFunctionPath = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOverallStatus = new DevExpress.XtraGrid.Columns.GridColumn();
            this.StoredValueRepositoryItem = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.ComboBoxValues = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.repositoryItemDateEdit = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.xtraScrollableControl2 = new DevExpress.XtraEditors.XtraScrollableControl();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.comboFilter = new DevExpress.XtraEditors.LookUpEdit();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControl1 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl2 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl3 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl4 = new DevExpress.XtraBars.BarDockControl();
            this.btnShowDetails = new DevExpress.XtraBars.BarButtonItem();
            this.btnPrintToPDF = new DevExpress.XtraBars.BarButtonItem();
            this.btnEdit = new DevExpress.XtraBars.BarButtonItem();
            this.functionContextMenu = new DevExpress.XtraBars.PopupMenu(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.StoredValueRepositoryItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ComboBoxValues)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            this.xtraScrollableControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboFilter.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.functionContextMenu)).BeginInit();
            this.SuspendLayout();
            // 
            // gridView2
            // 
            this.gridView2.Appearance.GroupRow.Font = ((System.Drawing.Font)(resources.GetObject("gridView2.Appearance.GroupRow.Font")));
            this.gridView2.Appearance.GroupRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridView2.Appearance.GroupRow.ForeColor")));
            this.gridView2.Appearance.GroupRow.Options.UseFont = true;
            this.gridView2.Appearance.GroupRow.Options.UseForeColor = true;
            this.gridView2.Appearance.OddRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView2.Appearance.OddRow.BackColor")));
            this.gridView2.Appearance.OddRow.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gridView2.Appearance.OddRow.BackColor2")));
            this.gridView2.Appearance.OddRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridView2.Appearance.OddRow.ForeColor")));
            this.gridView2.Appearance.OddRow.Options.UseBackColor = true;
            this.gridView2.Appearance.OddRow.Options.UseForeColor = true;
            this.gridView2.AppearancePrint.GroupRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView2.AppearancePrint.GroupRow.BackColor")));
            this.gridView2.AppearancePrint.GroupRow.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gridView2.AppearancePrint.GroupRow.BackColor2")));
            this.gridView2.AppearancePrint.GroupRow.Options.UseBackColor = true;
            this.gridView2.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumnCategory,
            this.gridColumnSubCategory,
            this.gridColumnName,
            this.gridColumnValue,
            this.gridColumnStatus,
            this.gridColumnVisible});
            this.gridView2.DetailHeight = 1000;
            this.gridView2.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.CellFocus;
            this.gridView2.GridControl = this.gridControl1;
            this.gridView2.GroupCount = 2;
            resources.ApplyResources(this.gridView2, "gridView2");
            this.gridView2.HorzScrollVisibility = DevExpress.XtraGrid.Views.Base.ScrollVisibility.Never;
            this.gridView2.Name = "gridView2";
            this.gridView2.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridView2.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridView2.OptionsBehavior.AllowFixedGroups = DevExpress.Utils.DefaultBoolean.False;
            this.gridView2.OptionsBehavior.AllowPixelScrolling = DevExpress.Utils.DefaultBoolean.False;
            this.gridView2.OptionsBehavior.AutoExpandAllGroups = true;
            this.gridView2.OptionsBehavior.AutoPopulateColumns = false;
            this.gridView2.OptionsBehavior.Editable = false;
            this.gridView2.OptionsBehavior.ReadOnly = true;
            this.gridView2.OptionsDetail.AllowZoomDetail = false;
            this.gridView2.OptionsDetail.EnableMasterViewMode = false;
            this.gridView2.OptionsDetail.ShowDetailTabs = false;
            this.gridView2.OptionsDetail.SmartDetailExpandButtonMode = DevExpress.XtraGrid.Views.Grid.DetailExpandButtonMode.AlwaysEnabled;
            this.gridView2.OptionsFilter.AllowColumnMRUFilterList = false;
            this.gridView2.OptionsFilter.AllowFilterEditor = false;
            this.gridView2.OptionsFilter.AllowFilterIncrementalSearch = false;
            this.gridView2.OptionsFilter.FilterEditorUseMenuForOperandsAndOperators = false;
            this.gridView2.OptionsFilter.ShowAllTableValuesInCheckedFilterPopup = false;
            this.gridView2.OptionsPrint.PrintGroupFooter = false;
            this.gridView2.OptionsPrint.PrintHeader = false;
            this.gridView2.OptionsView.AllowHtmlDrawGroups = false;
            this.gridView2.OptionsView.AutoCalcPreviewLineCount = true;
            this.gridView2.OptionsView.EnableAppearanceEvenRow = true;
            this.gridView2.OptionsView.EnableAppearanceOddRow = true;
            this.gridView2.OptionsView.ShowColumnHeaders = false;
            this.gridView2.OptionsView.ShowDetailButtons = false;
            this.gridView2.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.gridView2.OptionsView.ShowGroupExpandCollapseButtons = false;
            this.gridView2.OptionsView.ShowGroupPanel = false;
            this.gridView2.OptionsView.ShowIndicator = false;
            this.gridView2.PreviewIndent = 5;
            this.gridView2.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.gridColumnCategory, DevExpress.Data.ColumnSortOrder.Ascending),
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.gridColumnSubCategory, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.gridView2.VertScrollVisibility = DevExpress.XtraGrid.Views.Base.ScrollVisibility.Never;
            this.gridView2.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.gridView2_CustomDrawCell);
            this.gridView2.MasterRowExpanded += new DevExpress.XtraGrid.Views.Grid.CustomMasterRowEventHandler(this.gridView2_MasterRowExpanded);
            this.gridView2.CalcRowHeight += new DevExpress.XtraGrid.Views.Grid.RowHeightEventHandler(this.gridView2_CalcRowHeight);
            this.gridView2.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridView2_FocusedRowChanged);
            this.gridView2.CustomColumnDisplayText += new DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventHandler(this.gridView2_CustomColumnDisplayText);
            this.gridView2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.gridView2_MouseDown);
            this.gridView2.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.gridView2_MouseWheel);
            this.gridView2.DoubleClick += new System.EventHandler(this.gridView_DoubleClick);
            // 
            // gridColumnCategory
            // 
            resources.ApplyResources(this.gridColumnCategory, "gridColumnCategory");
            this.gridColumnCategory.FieldName = "CategoryIndex";
            this.gridColumnCategory.FieldNameSortGroup = "CategoryIndex";
            this.gridColumnCategory.MinWidth = 150;
            this.gridColumnCategory.Name = "gridColumnCategory";
            this.gridColumnCategory.OptionsColumn.AllowEdit = false;
            this.gridColumnCategory.OptionsColumn.AllowFocus = false;
            this.gridColumnCategory.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumnCategory.OptionsColumn.AllowMove = false;
            this.gridColumnCategory.OptionsColumn.AllowShowHide = false;
            this.gridColumnCategory.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumnCategory.OptionsColumn.FixedWidth = true;
            this.gridColumnCategory.OptionsColumn.ReadOnly = true;
            this.gridColumnCategory.OptionsColumn.ShowCaption = false;
            this.gridColumnCategory.OptionsColumn.ShowInCustomizationForm = false;
            this.gridColumnCategory.OptionsFilter.FilterBySortField = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumnCategory.SortMode = DevExpress.XtraGrid.ColumnSortMode.Value;
            // 
            // gridColumnSubCategory
            // 
            resources.ApplyResources(this.gridColumnSubCategory, "gridColumnSubCategory");
            this.gridColumnSubCategory.MinWidth = 150;
            this.gridColumnSubCategory.Name = "gridColumnSubCategory";
            this.gridColumnSubCategory.OptionsColumn.AllowEdit = false;
            this.gridColumnSubCategory.OptionsColumn.AllowFocus = false;
            this.gridColumnSubCategory.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumnSubCategory.OptionsColumn.AllowMove = false;
            this.gridColumnSubCategory.OptionsColumn.AllowShowHide = false;
            this.gridColumnSubCategory.OptionsColumn.ReadOnly = true;
            this.gridColumnSubCategory.OptionsColumn.ShowCaption = false;
            // 
            // gridColumnName
            // 
            resources.ApplyResources(this.gridColumnName, "gridColumnName");
            this.gridColumnName.ColumnEdit = this.repositoryItemTextEdit1;
            this.gridColumnName.FieldName = "Caption";
            this.gridColumnName.MinWidth = 150;
            this.gridColumnName.Name = "gridColumnName";
            this.gridColumnName.OptionsColumn.AllowEdit = false;
            this.gridColumnName.OptionsColumn.AllowFocus = false;
            this.gridColumnName.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumnName.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumnName.OptionsColumn.AllowMove = false;
            this.gridColumnName.OptionsColumn.AllowShowHide = false;
            this.gridColumnName.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumnName.OptionsColumn.ReadOnly = true;
            // 
            // repositoryItemTextEdit1
            // 
            this.repositoryItemTextEdit1.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.True;
            this.repositoryItemTextEdit1.Appearance.Options.UseTextOptions = true;
            this.repositoryItemTextEdit1.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            resources.ApplyResources(this.repositoryItemTextEdit1, "repositoryItemTextEdit1");
            this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            // 
            // gridColumnValue
            // 
            resources.ApplyResources(this.gridColumnValue, "gridColumnValue");
            this.gridColumnValue.FieldName = "Value";
            this.gridColumnValue.MinWidth = 150;
            this.gridColumnValue.Name = "gridColumnValue";
            this.gridColumnValue.OptionsColumn.AllowEdit = false;
            this.gridColumnValue.OptionsColumn.AllowFocus = false;
            this.gridColumnValue.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumnValue.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumnValue.OptionsColumn.AllowMove = false;
            this.gridColumnValue.OptionsColumn.AllowShowHide = false;
            this.gridColumnValue.OptionsColumn.AllowSize = false;
            this.gridColumnValue.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumnValue.OptionsColumn.FixedWidth = true;
            this.gridColumnValue.OptionsColumn.ReadOnly = true;
            // 
            // gridColumnStatus
            // 
            this.gridColumnStatus.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumnStatus.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            resources.ApplyResources(this.gridColumnStatus, "gridColumnStatus");
            this.gridColumnStatus.FieldName = "Status.Caption";
            this.gridColumnStatus.MinWidth = 75;
            this.gridColumnStatus.Name = "gridColumnStatus";
            this.gridColumnStatus.OptionsColumn.AllowEdit = false;
            this.gridColumnStatus.OptionsColumn.AllowFocus = false;
            this.gridColumnStatus.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumnStatus.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumnStatus.OptionsColumn.AllowMove = false;
            this.gridColumnStatus.OptionsColumn.AllowShowHide = false;
            this.gridColumnStatus.OptionsColumn.AllowSize = false;
            this.gridColumnStatus.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumnStatus.OptionsColumn.FixedWidth = true;
            this.gridColumnStatus.OptionsColumn.ReadOnly = true;
            // 
            // gridColumnVisible
            // 
            resources.ApplyResources(this.gridColumnVisible, "gridColumnVisible");
            this.gridColumnVisible.FieldName = "Visible";
            this.gridColumnVisible.Name = "gridColumnVisible";
            // 
            // gridControl1
            // 
            resources.ApplyResources(this.gridControl1, "gridControl1");
            this.gridControl1.Cursor = System.Windows.Forms.Cursors.Default;
            gridLevelNode1.LevelTemplate = this.gridView2;
            gridLevelNode1.RelationName = "RowDataSets";
            gridLevelNode2.LevelTemplate = this.gridView3;
            gridLevelNode2.RelationName = "Values";
            this.gridControl1.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode1,
            gridLevelNode2});
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.StoredValueRepositoryItem,
            this.ComboBoxValues,
            this.repositoryItemDateEdit,
            this.repositoryItemTextEdit1,
            this.repositoryItemCheckEdit1});
            this.gridControl1.ShowOnlyPredefinedDetails = true;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView3,
            this.gridView1,
            this.gridView2});
            this.gridControl1.ViewRegistered += new DevExpress.XtraGrid.ViewOperationEventHandler(this.gridControl1_ViewRegistered);
            // 
            // gridView3
            // 
            this.gridView3.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.ValuesColName,
            this.ValuesColStatus});
            this.gridView3.DetailHeight = 1000;
            this.gridView3.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.CellFocus;
            this.gridView3.GridControl = this.gridControl1;
            resources.ApplyResources(this.gridView3, "gridView3");
            this.gridView3.HorzScrollVisibility = DevExpress.XtraGrid.Views.Base.ScrollVisibility.Never;
            this.gridView3.Name = "gridView3";
            this.gridView3.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridView3.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridView3.OptionsBehavior.AllowFixedGroups = DevExpress.Utils.DefaultBoolean.False;
            this.gridView3.OptionsBehavior.AllowPixelScrolling = DevExpress.Utils.DefaultBoolean.True;
            this.gridView3.OptionsBehavior.Editable = false;
            this.gridView3.OptionsDetail.AllowZoomDetail = false;
            this.gridView3.OptionsDetail.EnableMasterViewMode = false;
            this.gridView3.OptionsDetail.ShowDetailTabs = false;
            this.gridView3.OptionsDetail.SmartDetailExpandButtonMode = DevExpress.XtraGrid.Views.Grid.DetailExpandButtonMode.AlwaysEnabled;
            this.gridView3.OptionsPrint.PrintGroupFooter = false;
            this.gridView3.OptionsPrint.PrintHeader = false;
            this.gridView3.OptionsView.AutoCalcPreviewLineCount = true;
            this.gridView3.OptionsView.ShowColumnHeaders = false;
            this.gridView3.OptionsView.ShowDetailButtons = false;
            this.gridView3.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.gridView3.OptionsView.ShowGroupExpandCollapseButtons = false;
            this.gridView3.OptionsView.ShowGroupPanel = false;
            this.gridView3.OptionsView.ShowIndicator = false;
            this.gridView3.CustomColumnDisplayText += new DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventHandler(this.gridView3_CustomColumnDisplayText);
            this.gridView3.DoubleClick += new System.EventHandler(this.gridView_DoubleClick);
            // 
            // ValuesColName
            // 
            resources.ApplyResources(this.ValuesColName, "ValuesColName");
            this.ValuesColName.FieldName = "Name";
            this.ValuesColName.Name = "ValuesColName";
            // 
            // ValuesColStatus
            // 
            resources.ApplyResources(this.ValuesColStatus, "ValuesColStatus");
            this.ValuesColStatus.FieldName = "Status";
            this.ValuesColStatus.Name = "ValuesColStatus";
            // 
            // gridView1
            // 
            this.gridView1.Appearance.Row.Font = ((System.Drawing.Font)(resources.GetObject("gridView1.Appearance.Row.Font")));
            this.gridView1.Appearance.Row.Options.UseFont = true;
            this.gridView1.AppearancePrint.Row.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView1.AppearancePrint.Row.BackColor")));
            this.gridView1.AppearancePrint.Row.Options.UseBackColor = true;
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colFunctionPath,
            this.colOverallStatus});
            this.gridView1.DetailHeight = 1000;
            this.gridView1.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.CellFocus;
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.HorzScrollStep = 1;
            this.gridView1.HorzScrollVisibility = DevExpress.XtraGrid.Views.Base.ScrollVisibility.Never;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.AllowFixedGroups = DevExpress.Utils.DefaultBoolean.False;
            this.gridView1.OptionsBehavior.AllowPixelScrolling = DevExpress.Utils.DefaultBoolean.False;
            this.gridView1.OptionsBehavior.AutoExpandAllGroups = true;
            this.gridView1.OptionsBehavior.CacheValuesOnRowUpdating = DevExpress.Data.CacheRowValuesMode.Disabled;
            this.gridView1.OptionsDetail.AllowExpandEmptyDetails = true;
            this.gridView1.OptionsDetail.AllowZoomDetail = false;
            this.gridView1.OptionsDetail.ShowDetailTabs = false;
            this.gridView1.OptionsDetail.SmartDetailExpand = false;
            this.gridView1.OptionsDetail.SmartDetailExpandButtonMode = DevExpress.XtraGrid.Views.Grid.DetailExpandButtonMode.AlwaysEnabled;
            this.gridView1.OptionsDetail.SmartDetailHeight = true;
            this.gridView1.OptionsFind.AllowFindPanel = false;
            this.gridView1.OptionsLayout.Columns.AddNewColumns = false;
            this.gridView1.OptionsMenu.EnableColumnMenu = false;
            this.gridView1.OptionsMenu.EnableFooterMenu = false;
            this.gridView1.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridView1.OptionsMenu.ShowAddNewSummaryItem = DevExpress.Utils.DefaultBoolean.False;
            this.gridView1.OptionsMenu.ShowAutoFilterRowItem = false;
            this.gridView1.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
            this.gridView1.OptionsMenu.ShowGroupSortSummaryItems = false;
            this.gridView1.OptionsMenu.ShowSplitItem = false;
            this.gridView1.OptionsPrint.ExpandAllDetails = true;
            this.gridView1.OptionsPrint.PrintDetails = true;
            this.gridView1.OptionsPrint.PrintHeader = false;
            this.gridView1.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridView1.OptionsView.AutoCalcPreviewLineCount = true;
            this.gridView1.OptionsView.EnableAppearanceEvenRow = true;
            this.gridView1.OptionsView.EnableAppearanceOddRow = true;
            this.gridView1.OptionsView.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            this.gridView1.OptionsView.ShowGroupedColumns = true;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            this.gridView1.OptionsView.ShowPreviewRowLines = DevExpress.Utils.DefaultBoolean.False;
            this.gridView1.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            this.gridView1.VertScrollVisibility = DevExpress.XtraGrid.Views.Base.ScrollVisibility.Never;
            this.gridView1.RowClick += new DevExpress.XtraGrid.Views.Grid.RowClickEventHandler(this.gridView1_RowClick);
            this.gridView1.MasterRowExpanded += new DevExpress.XtraGrid.Views.Grid.CustomMasterRowEventHandler(this.gridView1_MasterRowExpanded);
            this.gridView1.MasterRowCollapsed += new DevExpress.XtraGrid.Views.Grid.CustomMasterRowEventHandler(this.gridView1_MasterRowCollapsed);
            this.gridView1.MasterRowGetChildList += new DevExpress.XtraGrid.Views.Grid.MasterRowGetChildListEventHandler(this.gridView1_MasterRowGetChildList);
            this.gridView1.MasterRowGetRelationName += new DevExpress.XtraGrid.Views.Grid.MasterRowGetRelationNameEventHandler(this.gridView1_MasterRowGetRelationName);
            this.gridView1.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.gridView1_MouseWheel);
            // 
            // colFunctionPath
            // 
            this.colFunctionPath.AppearanceCell.Options.UseTextOptions = true;
            this.colFunctionPath.AppearanceCell.TextOptions.Trimming = DevExpress.Utils.Trimming.EllipsisPath;
            resources.ApplyResources(this.colFunctionPath, "colFunctionPath");
            this.colFunctionPath.FieldName = "FunctionPath";
            this.colFunctionPath.Name = "colFunctionPath";
            this.colFunctionPath.OptionsColumn.AllowEdit = false;
            this.colFunctionPath.OptionsColumn.AllowFocus = false;
            this.colFunctionPath.OptionsColumn.AllowShowHide = false;
            this.colFunctionPath.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colFunctionPath.OptionsColumn.ReadOnly = true;
            this.colFunctionPath.OptionsColumn.ShowInCustomizationForm = false;
            this.colFunctionPath.OptionsColumn.ShowInExpressionEditor = false;
            this.colFunctionPath.OptionsFilter.AllowFilter = false;
            // 
            // colOverallStatus
            // 
            this.colOverallStatus.FieldName = "Status";
            this.colOverallStatus.MinWidth = 90;
            this.colOverallStatus.Name = "colOverallStatus";
            this.colOverallStatus.OptionsColumn.AllowEdit = false;
            this.colOverallStatus.OptionsColumn.AllowFocus = false;
            this.colOverallStatus.OptionsColumn.AllowMove = false;
            this.colOverallStatus.OptionsColumn.AllowShowHide = false;
            this.colOverallStatus.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colOverallStatus.OptionsColumn.ShowCaption = false;
            this.colOverallStatus.OptionsColumn.ShowInCustomizationForm = false;
            this.colOverallStatus.OptionsColumn.ShowInExpressionEditor = false;
            this.colOverallStatus.OptionsFilter.AllowFilter = false;
            resources.ApplyResources(this.colOverallStatus, "colOverallStatus");
            // 
            // StoredValueRepositoryItem
            // 
            resources.ApplyResources(this.StoredValueRepositoryItem, "StoredValueRepositoryItem");
            this.StoredValueRepositoryItem.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("StoredValueRepositoryItem.Mask.AutoComplete")));
            this.StoredValueRepositoryItem.Mask.EditMask = resources.GetString("StoredValueRepositoryItem.Mask.EditMask");
            this.StoredValueRepositoryItem.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("StoredValueRepositoryItem.Mask.MaskType")));
            this.StoredValueRepositoryItem.Name = "StoredValueRepositoryItem";
            // 
            // ComboBoxValues
            // 
            this.ComboBoxValues.AllowDropDownWhenReadOnly = DevExpress.Utils.DefaultBoolean.False;
            resources.ApplyResources(this.ComboBoxValues, "ComboBoxValues");
            this.ComboBoxValues.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("ComboBoxValues.Buttons"))))});
            this.ComboBoxValues.Name = "ComboBoxValues";
            this.ComboBoxValues.EditValueChanged += new System.EventHandler(this.ComboBoxValues_EditValueChanged);
            // 
            // repositoryItemDateEdit
            // 
            this.repositoryItemDateEdit.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            resources.ApplyResources(this.repositoryItemDateEdit, "repositoryItemDateEdit");
            this.repositoryItemDateEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemDateEdit.Buttons"))))});
            this.repositoryItemDateEdit.CalendarTimeEditing = DevExpress.Utils.DefaultBoolean.True;
            this.repositoryItemDateEdit.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repositoryItemDateEdit.CalendarView = DevExpress.XtraEditors.Repository.CalendarView.Classic;
            this.repositoryItemDateEdit.DisplayFormat.FormatString = "g";
            this.repositoryItemDateEdit.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.repositoryItemDateEdit.Mask.EditMask = resources.GetString("repositoryItemDateEdit.Mask.EditMask");
            this.repositoryItemDateEdit.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("repositoryItemDateEdit.Mask.MaskType")));
            this.repositoryItemDateEdit.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("repositoryItemDateEdit.Mask.UseMaskAsDisplayFormat")));
            this.repositoryItemDateEdit.Name = "repositoryItemDateEdit";
            this.repositoryItemDateEdit.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.repositoryItemDateEdit.VistaDisplayMode = DevExpress.Utils.DefaultBoolean.True;
            // 
            // repositoryItemCheckEdit1
            // 
            this.repositoryItemCheckEdit1.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.True;
            this.repositoryItemCheckEdit1.Appearance.Options.UseTextOptions = true;
            resources.ApplyResources(this.repositoryItemCheckEdit1, "repositoryItemCheckEdit1");
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            // 
            // xtraScrollableControl2
            // 
            this.xtraScrollableControl2.Controls.Add(this.gridControl1);
            resources.ApplyResources(this.xtraScrollableControl2, "xtraScrollableControl2");
            this.xtraScrollableControl2.Name = "xtraScrollableControl2";
            this.xtraScrollableControl2.SizeChanged += new System.EventHandler(this.xtraScrollableControl2_SizeChanged);
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.comboFilter);
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.Name = "panelControl1";
            // 
            // comboFilter
            // 
            resources.ApplyResources(this.comboFilter, "comboFilter");
            this.comboFilter.MenuManager = this.barManager1;
            this.comboFilter.Name = "comboFilter";
            this.comboFilter.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("comboFilter.Properties.Appearance.BackColor")));
            this.comboFilter.Properties.Appearance.Options.UseBackColor = true;
            this.comboFilter.Properties.Appearance.Options.UseTextOptions = true;
            this.comboFilter.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.comboFilter.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.comboFilter.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboFilter.Properties.Buttons"))))});
            this.comboFilter.Properties.ShowFooter = false;
            this.comboFilter.Properties.ShowHeader = false;
            this.comboFilter.Properties.EditValueChanged += new System.EventHandler(this.filtercomboBoxEdit1_SelectedIndexChanged);
            // 
            // barManager1
            // 
            this.barManager1.DockControls.Add(this.barDockControl1);
            this.barManager1.DockControls.Add(this.barDockControl2);
            this.barManager1.DockControls.Add(this.barDockControl3);
            this.barManager1.DockControls.Add(this.barDockControl4);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.btnShowDetails,
            this.btnPrintToPDF,
            this.btnEdit});
            this.barManager1.MaxItemId = 3;
            // 
            // barDockControl1
            // 
            this.barDockControl1.CausesValidation = false;
            resources.ApplyResources(this.barDockControl1, "barDockControl1");
            // 
            // barDockControl2
            // 
            this.barDockControl2.CausesValidation = false;
            resources.ApplyResources(this.barDockControl2, "barDockControl2");
            // 
            // barDockControl3
            // 
            this.barDockControl3.CausesValidation = false;
            resources.ApplyResources(this.barDockControl3, "barDockControl3");
            // 
            // barDockControl4
            // 
            this.barDockControl4.CausesValidation = false;
            resources.ApplyResources(this.barDockControl4, "barDockControl4");
            // 
            // btnShowDetails
            // 
            resources.ApplyResources(this.btnShowDetails, "btnShowDetails");
            this.btnShowDetails.Id = 0;
            this.btnShowDetails.Name = "btnShowDetails";
            this.btnShowDetails.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnShowDetails_ItemClick);
            // 
            // btnPrintToPDF
            // 
            resources.ApplyResources(this.btnPrintToPDF, "btnPrintToPDF");
            this.btnPrintToPDF.Id = 1;
            this.btnPrintToPDF.Name = "btnPrintToPDF";
            this.btnPrintToPDF.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnPrintToPDF_ItemClick);
            // 
            // btnEdit
            // 
            resources.ApplyResources(this.btnEdit, "btnEdit");
            this.btnEdit.Id = 2;
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnEditMeasurement_ItemClick);
            // 
            // functionContextMenu
            // 
            this.functionContextMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.btnShowDetails),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnEdit),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnPrintToPDF, true)});
            this.functionContextMenu.Manager = this.barManager1;
            this.functionContextMenu.Name = "functionContextMenu";
            // 
            // TableViewControl
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.xtraScrollableControl2);
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.barDockControl3);
            this.Controls.Add(this.barDockControl4);
            this.Controls.Add(this.barDockControl2);
            this.Controls.Add(this.barDockControl1);
            this.Name = "TableViewControl";
            this.Load += new System.EventHandler(this.Browser_Load);
            this.Enter += new System.EventHandler(this.TableViewControl_Enter);
            this.Controls.SetChildIndex(this.barDockControl1, 0);
            this.Controls.SetChildIndex(this.barDockControl2, 0);
            this.Controls.SetChildIndex(this.barDockControl4, 0);
            this.Controls.SetChildIndex(this.barDockControl3, 0);
            this.Controls.SetChildIndex(this.panelControl1, 0);
            this.Controls.SetChildIndex(this.xtraScrollableControl2, 0);
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.StoredValueRepositoryItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ComboBoxValues)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            this.xtraScrollableControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.comboFilter.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.functionContextMenu)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

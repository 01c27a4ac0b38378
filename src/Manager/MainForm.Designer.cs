using System;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;

namespace Manager
{
    public partial class MainForm : RibbonForm
    {
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            new DevExpress.XtraSplashScreen.SplashScreenManager(this, null, true, true);
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.appMenu = new DevExpress.XtraBars.Ribbon.ApplicationMenu(this.components);
            this.iNew = new DevExpress.XtraBars.BarButtonItem();
            this.iOpen = new DevExpress.XtraBars.BarButtonItem();
            this.iSave = new DevExpress.XtraBars.BarButtonItem();
            this.pmSave = new DevExpress.XtraBars.PopupMenu(this.components);
            this.btnSave = new DevExpress.XtraBars.BarButtonItem();
            this.btnSaveAs = new DevExpress.XtraBars.BarButtonItem();
            this.ribbonControl = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.sharedImageCollection16 = new DevExpress.Utils.SharedImageCollection(this.components);
            this.iExit = new DevExpress.XtraBars.BarButtonItem();
            this.abStatus = new DevExpress.XtraBars.BarStaticItem();
            this.rgbiItems = new DevExpress.XtraBars.RibbonGalleryBarItem();
            this.reportWizardBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.pmReportActions = new DevExpress.XtraBars.PopupMenu(this.components);
            this.btnCreateReport = new DevExpress.XtraBars.BarButtonItem();
            this.bbiCreateReportFromTemplate = new DevExpress.XtraBars.BarButtonItem();
            this.bbiDelete = new DevExpress.XtraBars.BarButtonItem();
            this.bbiCurrentInstrument = new DevExpress.XtraBars.BarButtonItem();
            this.bbiLicenses = new DevExpress.XtraBars.BarButtonItem();
            this.bbiDatabase = new DevExpress.XtraBars.BarButtonItem();
            this.bbtniSection = new DevExpress.XtraBars.BarButtonItem();
            this.bbiGUI = new DevExpress.XtraBars.BarButtonItem();
            this.bbiAddFunction = new DevExpress.XtraBars.BarButtonItem();
            this.pmFunctions = new DevExpress.XtraBars.PopupMenu(this.components);
            this.btnNewAutotest = new DevExpress.XtraBars.BarButtonItem();
            this.btnSaveAutotest = new DevExpress.XtraBars.BarButtonItem();
            this.bbiCut = new DevExpress.XtraBars.BarButtonItem();
            this.bbiCopy = new DevExpress.XtraBars.BarButtonItem();
            this.bbiPaste = new DevExpress.XtraBars.BarButtonItem();
            this.iWelcome = new DevExpress.XtraBars.BarButtonItem();
            this.iAbout = new DevExpress.XtraBars.BarButtonItem();
            this.bbtnErase = new DevExpress.XtraBars.BarButtonItem();
            this.bbiSettings = new DevExpress.XtraBars.BarButtonItem();
            this.GatFromFileBtn = new DevExpress.XtraBars.BarButtonItem();
            this.downloadBtn = new DevExpress.XtraBars.BarButtonItem();
            this.uploadBtn = new DevExpress.XtraBars.BarButtonItem();
            this.btnOpenReport = new DevExpress.XtraBars.BarButtonItem();
            this.btnOpenReportFromDisk = new DevExpress.XtraBars.BarButtonItem();
            this.btnLinkOpenReport = new DevExpress.XtraBars.BarLinkContainerItem();
            this.btnReportView = new DevExpress.XtraBars.BarButtonItem();
            this.bbiExport = new DevExpress.XtraBars.BarButtonItem();
            this.pmExport = new DevExpress.XtraBars.PopupMenu(this.components);
            this.bbiExportToExcel = new DevExpress.XtraBars.BarButtonItem();
            this.bbiExportToXML = new DevExpress.XtraBars.BarButtonItem();
            this.barScopeStaticName = new DevExpress.XtraBars.BarStaticItem();
            this.iHelp = new DevExpress.XtraBars.BarButtonItem();
            this.bbiTemplateEditor = new DevExpress.XtraBars.BarButtonItem();
            this.btnDeleteItem = new DevExpress.XtraBars.BarButtonItem();
            this.bbiAutotests = new DevExpress.XtraBars.BarButtonItem();
            this.btnGetSerializedData = new DevExpress.XtraBars.BarButtonItem();
            this.btnConnect = new DevExpress.XtraBars.BarButtonItem();
            this.btnUpdate = new DevExpress.XtraBars.BarButtonItem();
            this.btnDeafultScope = new DevExpress.XtraBars.BarButtonItem();
            this.pmScopeWork = new DevExpress.XtraBars.PopupMenu(this.components);
            this.btnPasteAsSame = new DevExpress.XtraBars.BarButtonItem();
            this.btnPrintResults = new DevExpress.XtraBars.BarButtonItem();
            this.btnMerge = new DevExpress.XtraBars.BarButtonItem();
            this.btnGetInstrumentInfo = new DevExpress.XtraBars.BarButtonItem();
            this.bbiAddInspections = new DevExpress.XtraBars.BarButtonItem();
            this.pmInspections = new DevExpress.XtraBars.PopupMenu(this.components);
            this.btnPickAutotest = new DevExpress.XtraBars.BarButtonItem();
            this.autotestDropDownControl = new DevExpress.XtraBars.PopupControlContainer(this.components);
            this.groupOfAutotestsTreeList = new DevExpress.XtraTreeList.TreeList();
            this.colName = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.btnChooseAutotests = new DevExpress.XtraBars.BarButtonItem();
            this.iImport = new DevExpress.XtraBars.BarButtonItem();
            this.ribbonLargeImgCollection = new DevExpress.Utils.ImageCollection(this.components);
            this.ribbonMiniToolbar1 = new DevExpress.XtraBars.Ribbon.RibbonMiniToolbar(this.components);
            this.homeRibbonPage = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.fileRibbonPageGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.CommunicationGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.reportsRibbonPageGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.pageGroupTools = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.groupSetting = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageStructure = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.editGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.editRibbonPgStructure = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.FunctionPageGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ListOrganizerPage = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.pageGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.AutotestsPage = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageGroupFile = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.customRibbonPage = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageGroup1 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.textEditAddProjectsNr = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.textEditAddBuildingsNr = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.textEditAddRoomsNr = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.textEditAddAppliancesNr = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.repositoryItemComboBox1 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.repositoryItemTreeListLookUpEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTreeListLookUpEdit();
            this.repositoryItemTreeListLookUpEdit1TreeList = new DevExpress.XtraTreeList.TreeList();
            this.repositoryItemTreeListLookUpEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemTreeListLookUpEdit();
            this.repositoryItemTreeListLookUpEdit2TreeList = new DevExpress.XtraTreeList.TreeList();
            this.repositoryItemTreeListLookUpEdit3 = new DevExpress.XtraEditors.Repository.RepositoryItemTreeListLookUpEdit();
            this.repositoryItemTreeListLookUpEdit3TreeList = new DevExpress.XtraTreeList.TreeList();
            this.ribbonStatusBar = new DevExpress.XtraBars.Ribbon.RibbonStatusBar();
            this.toolTipController1 = new DevExpress.Utils.ToolTipController(this.components);
            this.structureImageCollection = new DevExpress.Utils.ImageCollection(this.components);
            this.navbarImageListLarge = new System.Windows.Forms.ImageList(this.components);
            this.navbarImageList = new System.Windows.Forms.ImageList(this.components);
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.skinsRibbonPageGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.colStatus = new DevExpress.XtraGrid.Columns.GridColumn();
            this.dockManager1 = new DevExpress.XtraBars.Docking.DockManager(this.components);
            this.dockExplorer = new DevExpress.XtraBars.Docking.DockPanel();
            this.controlContainer1 = new DevExpress.XtraBars.Docking.ControlContainer();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.backgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.bar3 = new DevExpress.XtraBars.Bar();
            this.treeViewPanelControl = new DevExpress.XtraEditors.PanelControl();
            this.listsOrganizerPnlControl = new DevExpress.XtraEditors.PanelControl();
            this.listOrganizer1 = new Manager.Controls.ListOrganizer();
            this.autotestsPanelControl = new DevExpress.XtraEditors.PanelControl();
            this.mainPanelControl = new DevExpress.XtraEditors.PanelControl();
            this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            this.documentManager1 = new DevExpress.XtraBars.Docking2010.DocumentManager(this.components);
            this.tabbedView1 = new DevExpress.XtraBars.Docking2010.Views.Tabbed.TabbedView(this.components);
            this.alertControl = new DevExpress.XtraBars.Alerter.AlertControl(this.components);
            this.groupOfAutotestaPopup = new DevExpress.XtraBars.PopupMenu(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.appMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pmSave)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sharedImageCollection16)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sharedImageCollection16.ImageSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pmReportActions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pmFunctions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pmExport)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pmScopeWork)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pmInspections)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.autotestDropDownControl)).BeginInit();
            this.autotestDropDownControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupOfAutotestsTreeList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ribbonLargeImgCollection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditAddProjectsNr)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditAddBuildingsNr)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditAddRoomsNr)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditAddAppliancesNr)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTreeListLookUpEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTreeListLookUpEdit1TreeList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTreeListLookUpEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTreeListLookUpEdit2TreeList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTreeListLookUpEdit3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTreeListLookUpEdit3TreeList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.structureImageCollection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dockManager1)).BeginInit();
            this.dockExplorer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeViewPanelControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.listsOrganizerPnlControl)).BeginInit();
            this.listsOrganizerPnlControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.autotestsPanelControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainPanelControl)).BeginInit();
            this.mainPanelControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.documentManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabbedView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupOfAutotestaPopup)).BeginInit();
            this.SuspendLayout();
            // 
            // appMenu
            // 
            this.appMenu.ItemLinks.Add(this.iNew);
            this.appMenu.ItemLinks.Add(this.iOpen);
            this.appMenu.ItemLinks.Add(this.iSave);
            this.appMenu.ItemLinks.Add(this.btnMerge);
            this.appMenu.ItemLinks.Add(this.reportWizardBarButtonItem, true);
            this.appMenu.ItemLinks.Add(this.iImport);
            this.appMenu.ItemLinks.Add(this.bbiExport);
            this.appMenu.ItemLinks.Add(this.bbiSettings, true);
            this.appMenu.ItemLinks.Add(this.btnUpdate);
            this.appMenu.ItemLinks.Add(this.iHelp);
            this.appMenu.ItemLinks.Add(this.iAbout);
            this.appMenu.ItemLinks.Add(this.iExit, true);
            this.appMenu.Name = "appMenu";
            this.appMenu.Ribbon = this.ribbonControl;
            this.appMenu.ShowRightPane = true;
            // 
            // iNew
            // 
            resources.ApplyResources(this.iNew, "iNew");
            this.iNew.Id = 1;
            this.iNew.ImageIndex = 2;
            this.iNew.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N));
            this.iNew.LargeImageIndex = 0;
            this.iNew.Name = "iNew";
            this.iNew.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            this.iNew.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iNew_ItemClick);
            // 
            // iOpen
            // 
            resources.ApplyResources(this.iOpen, "iOpen");
            this.iOpen.Id = 2;
            this.iOpen.ImageIndex = 3;
            this.iOpen.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O));
            this.iOpen.LargeImageIndex = 8;
            this.iOpen.Name = "iOpen";
            this.iOpen.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            this.iOpen.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iOpen_ItemClick);
            // 
            // iSave
            // 
            this.iSave.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            resources.ApplyResources(this.iSave, "iSave");
            this.iSave.DropDownControl = this.pmSave;
            this.iSave.Id = 16;
            this.iSave.ImageIndex = 1;
            this.iSave.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S));
            this.iSave.LargeImageIndex = 7;
            this.iSave.Name = "iSave";
            this.iSave.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iSave_ItemClick);
            // 
            // pmSave
            // 
            this.pmSave.ItemLinks.Add(this.btnSave);
            this.pmSave.ItemLinks.Add(this.btnSaveAs);
            this.pmSave.Name = "pmSave";
            this.pmSave.Ribbon = this.ribbonControl;
            // 
            // btnSave
            // 
            resources.ApplyResources(this.btnSave, "btnSave");
            this.btnSave.Id = 213;
            this.btnSave.Name = "btnSave";
            this.btnSave.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iSave_ItemClick);
            // 
            // btnSaveAs
            // 
            resources.ApplyResources(this.btnSaveAs, "btnSaveAs");
            this.btnSaveAs.Id = 83;
            this.btnSaveAs.Name = "btnSaveAs";
            this.btnSaveAs.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iSaveAs_ItemClick);
            // 
            // ribbonControl
            // 
            this.ribbonControl.AllowMinimizeRibbon = false;
            this.ribbonControl.ApplicationButtonDropDownControl = this.appMenu;
            resources.ApplyResources(this.ribbonControl, "ribbonControl");
            this.ribbonControl.ExpandCollapseItem.Id = 0;
            this.ribbonControl.GroupAnimationLength = 100;
            this.ribbonControl.Images = this.sharedImageCollection16;
            this.ribbonControl.ItemAnimationLength = 100;
            this.ribbonControl.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.ribbonControl.ExpandCollapseItem,
            this.btnSaveAs,
            this.iNew,
            this.iOpen,
            this.iSave,
            this.iExit,
            this.abStatus,
            this.rgbiItems,
            this.reportWizardBarButtonItem,
            this.bbiDelete,
            this.bbiCurrentInstrument,
            this.bbiLicenses,
            this.bbiDatabase,
            this.bbtniSection,
            this.bbiGUI,
            this.bbiAddFunction,
            this.btnNewAutotest,
            this.btnSaveAutotest,
            this.bbiCut,
            this.bbiCopy,
            this.bbiPaste,
            this.iWelcome,
            this.iAbout,
            this.bbtnErase,
            this.bbiSettings,
            this.btnSave,
            this.GatFromFileBtn,
            this.downloadBtn,
            this.uploadBtn,
            this.btnCreateReport,
            this.btnOpenReport,
            this.btnOpenReportFromDisk,
            this.btnLinkOpenReport,
            this.btnReportView,
            this.bbiExport,
            this.bbiExportToExcel,
            this.bbiExportToXML,
            this.barScopeStaticName,
            this.iHelp,
            this.bbiTemplateEditor,
            this.bbiCreateReportFromTemplate,
            this.btnDeleteItem,
            this.bbiAutotests,
            this.btnGetSerializedData,
            this.btnConnect,
            this.btnUpdate,
            this.btnDeafultScope,
            this.btnPasteAsSame,
            this.btnPrintResults,
            this.btnMerge,
            this.btnGetInstrumentInfo,
            this.bbiAddInspections,
            this.btnPickAutotest,
            this.btnChooseAutotests,
            this.iImport});
            this.ribbonControl.LargeImages = this.ribbonLargeImgCollection;
            this.ribbonControl.MaxItemId = 19;
            this.ribbonControl.MiniToolbars.Add(this.ribbonMiniToolbar1);
            this.ribbonControl.Name = "ribbonControl";
            this.ribbonControl.PageAnimationLength = 200;
            this.ribbonControl.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.homeRibbonPage,
            this.ribbonPageStructure,
            this.ListOrganizerPage,
            this.AutotestsPage,
            this.customRibbonPage});
            this.ribbonControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemTextEdit1,
            this.textEditAddProjectsNr,
            this.textEditAddBuildingsNr,
            this.textEditAddRoomsNr,
            this.textEditAddAppliancesNr,
            this.repositoryItemComboBox1,
            this.repositoryItemTreeListLookUpEdit1,
            this.repositoryItemTreeListLookUpEdit2,
            this.repositoryItemTreeListLookUpEdit3});
            this.ribbonControl.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonControlStyle.MacOffice;
            this.ribbonControl.ShowApplicationButton = DevExpress.Utils.DefaultBoolean.True;
            this.ribbonControl.ShowExpandCollapseButton = DevExpress.Utils.DefaultBoolean.False;
            this.ribbonControl.ShowToolbarCustomizeItem = false;
            this.ribbonControl.StatusBar = this.ribbonStatusBar;
            this.ribbonControl.Toolbar.ItemLinks.Add(this.iNew);
            this.ribbonControl.Toolbar.ItemLinks.Add(this.iOpen);
            this.ribbonControl.Toolbar.ItemLinks.Add(this.iSave);
            this.ribbonControl.Toolbar.ItemLinks.Add(this.reportWizardBarButtonItem);
            this.ribbonControl.Toolbar.ShowCustomizeItem = false;
            this.ribbonControl.ToolTipController = this.toolTipController1;
            this.ribbonControl.TransparentEditors = true;
            this.ribbonControl.ShowCustomizationMenu += new DevExpress.XtraBars.Ribbon.RibbonCustomizationMenuEventHandler(this.ribbonControl_ShowCustomizationMenu);
            this.ribbonControl.SelectedPageChanged += new System.EventHandler(this.RibbonCntrl_SelectedPageChanged);
            // 
            // sharedImageCollection16
            // 
            this.sharedImageCollection16.ImageSource.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("sharedImageCollection16.ImageSource.ImageStream")));
            this.sharedImageCollection16.ImageSource.Images.SetKeyName(0, "book_16.png");
            this.sharedImageCollection16.ImageSource.Images.SetKeyName(1, "diskette_16.png");
            this.sharedImageCollection16.ImageSource.Images.SetKeyName(2, "document_16.png");
            this.sharedImageCollection16.ImageSource.Images.SetKeyName(3, "folder_16.png");
            this.sharedImageCollection16.ImageSource.Images.SetKeyName(4, "autotests16.png");
            this.sharedImageCollection16.ImageSource.Images.SetKeyName(5, "folder_16_add.png");
            this.sharedImageCollection16.ParentControl = this;
            // 
            // iExit
            // 
            resources.ApplyResources(this.iExit, "iExit");
            this.iExit.Id = 20;
            this.iExit.LargeImageIndex = 2;
            this.iExit.Name = "iExit";
            this.iExit.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iExit_ItemClick);
            // 
            // abStatus
            // 
            resources.ApplyResources(this.abStatus, "abStatus");
            this.abStatus.Id = 31;
            this.abStatus.Name = "abStatus";
            this.abStatus.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // rgbiItems
            // 
            resources.ApplyResources(this.rgbiItems, "rgbiItems");
            this.rgbiItems.Gallery.AllowHoverImages = true;
            this.rgbiItems.Gallery.Appearance.ItemCaptionAppearance.Normal.Options.UseFont = true;
            this.rgbiItems.Gallery.Appearance.ItemCaptionAppearance.Normal.Options.UseTextOptions = true;
            this.rgbiItems.Gallery.Appearance.ItemCaptionAppearance.Normal.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.rgbiItems.Gallery.ColumnCount = 4;
            this.rgbiItems.Gallery.FixedHoverImageSize = false;
            this.rgbiItems.Gallery.ImageSize = new System.Drawing.Size(32, 17);
            this.rgbiItems.Gallery.ItemImageLocation = DevExpress.Utils.Locations.Right;
            this.rgbiItems.Gallery.RowCount = 4;
            this.rgbiItems.Id = 60;
            this.rgbiItems.Name = "rgbiItems";
            // 
            // reportWizardBarButtonItem
            // 
            this.reportWizardBarButtonItem.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            resources.ApplyResources(this.reportWizardBarButtonItem, "reportWizardBarButtonItem");
            this.reportWizardBarButtonItem.DropDownControl = this.pmReportActions;
            this.reportWizardBarButtonItem.Id = 65;
            this.reportWizardBarButtonItem.ImageIndex = 0;
            this.reportWizardBarButtonItem.LargeImageIndex = 5;
            this.reportWizardBarButtonItem.Name = "reportWizardBarButtonItem";
            this.reportWizardBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.reportWizardBarButtonItem_ItemClick);
            // 
            // pmReportActions
            // 
            this.pmReportActions.ItemLinks.Add(this.btnCreateReport);
            this.pmReportActions.ItemLinks.Add(this.bbiCreateReportFromTemplate);
            this.pmReportActions.Name = "pmReportActions";
            this.pmReportActions.Ribbon = this.ribbonControl;
            // 
            // btnCreateReport
            // 
            resources.ApplyResources(this.btnCreateReport, "btnCreateReport");
            this.btnCreateReport.Id = 260;
            this.btnCreateReport.Name = "btnCreateReport";
            this.btnCreateReport.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.reportWizardBarButtonItem_ItemClick);
            // 
            // bbiCreateReportFromTemplate
            // 
            resources.ApplyResources(this.bbiCreateReportFromTemplate, "bbiCreateReportFromTemplate");
            this.bbiCreateReportFromTemplate.Id = 41;
            this.bbiCreateReportFromTemplate.Name = "bbiCreateReportFromTemplate";
            this.bbiCreateReportFromTemplate.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiCreateReportFromTemplate_ItemClick);
            // 
            // bbiDelete
            // 
            resources.ApplyResources(this.bbiDelete, "bbiDelete");
            this.bbiDelete.Id = 75;
            this.bbiDelete.LargeImageIndex = 3;
            this.bbiDelete.Name = "bbiDelete";
            this.bbiDelete.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.deleteBarButtonItem1_ItemClick);
            // 
            // bbiCurrentInstrument
            // 
            this.bbiCurrentInstrument.Id = 108;
            this.bbiCurrentInstrument.LargeImageIndex = 15;
            this.bbiCurrentInstrument.Name = "bbiCurrentInstrument";
            resources.ApplyResources(this.bbiCurrentInstrument, "bbiCurrentInstrument");
            this.bbiCurrentInstrument.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // bbiLicenses
            // 
            this.bbiLicenses.Id = 109;
            this.bbiLicenses.LargeImageIndex = 9;
            this.bbiLicenses.LargeImageIndexDisabled = 0;
            this.bbiLicenses.Name = "bbiLicenses";
            resources.ApplyResources(this.bbiLicenses, "bbiLicenses");
            // 
            // bbiDatabase
            // 
            this.bbiDatabase.Id = 110;
            this.bbiDatabase.LargeImageIndex = 13;
            this.bbiDatabase.Name = "bbiDatabase";
            resources.ApplyResources(this.bbiDatabase, "bbiDatabase");
            // 
            // bbtniSection
            // 
            this.bbtniSection.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            resources.ApplyResources(this.bbtniSection, "bbtniSection");
            this.bbtniSection.Id = 116;
            this.bbtniSection.LargeImageIndex = 7;
            this.bbtniSection.Name = "bbtniSection";
            // 
            // bbiGUI
            // 
            this.bbiGUI.Id = 135;
            this.bbiGUI.LargeImageIndex = 14;
            this.bbiGUI.Name = "bbiGUI";
            resources.ApplyResources(this.bbiGUI, "bbiGUI");
            // 
            // bbiAddFunction
            // 
            this.bbiAddFunction.ActAsDropDown = true;
            this.bbiAddFunction.AllowRightClickInMenu = false;
            this.bbiAddFunction.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            this.bbiAddFunction.DropDownControl = this.pmFunctions;
            resources.ApplyResources(this.bbiAddFunction, "bbiAddFunction");
            this.bbiAddFunction.Id = 162;
            this.bbiAddFunction.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.M));
            this.bbiAddFunction.LargeImageIndex = 1;
            this.bbiAddFunction.Name = "bbiAddFunction";
            // 
            // pmFunctions
            // 
            this.pmFunctions.Name = "pmFunctions";
            this.pmFunctions.Ribbon = this.ribbonControl;
            // 
            // btnNewAutotest
            // 
            resources.ApplyResources(this.btnNewAutotest, "btnNewAutotest");
            this.btnNewAutotest.Id = 177;
            this.btnNewAutotest.LargeImageIndex = 0;
            this.btnNewAutotest.Name = "btnNewAutotest";
            // 
            // btnSaveAutotest
            // 
            resources.ApplyResources(this.btnSaveAutotest, "btnSaveAutotest");
            this.btnSaveAutotest.Id = 178;
            this.btnSaveAutotest.LargeImageIndex = 11;
            this.btnSaveAutotest.Name = "btnSaveAutotest";
            // 
            // bbiCut
            // 
            resources.ApplyResources(this.bbiCut, "bbiCut");
            this.bbiCut.Id = 179;
            this.bbiCut.LargeImageIndex = 11;
            this.bbiCut.Name = "bbiCut";
            this.bbiCut.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.bbiCut.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiCut_ItemClick);
            // 
            // bbiCopy
            // 
            resources.ApplyResources(this.bbiCopy, "bbiCopy");
            this.bbiCopy.Id = 180;
            this.bbiCopy.LargeImageIndex = 6;
            this.bbiCopy.Name = "bbiCopy";
            this.bbiCopy.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiCopy_ItemClick);
            // 
            // bbiPaste
            // 
            resources.ApplyResources(this.bbiPaste, "bbiPaste");
            this.bbiPaste.Id = 181;
            this.bbiPaste.LargeImageIndex = 28;
            this.bbiPaste.Name = "bbiPaste";
            this.bbiPaste.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiPaste_ItemClick);
            // 
            // iWelcome
            // 
            resources.ApplyResources(this.iWelcome, "iWelcome");
            this.iWelcome.Id = 183;
            this.iWelcome.LargeImageIndex = 9;
            this.iWelcome.Name = "iWelcome";
            this.iWelcome.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iWelcome_ItemClick);
            // 
            // iAbout
            // 
            resources.ApplyResources(this.iAbout, "iAbout");
            this.iAbout.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.iAbout.Glyph = ((System.Drawing.Image)(resources.GetObject("iAbout.Glyph")));
            this.iAbout.Id = 184;
            this.iAbout.LargeImageIndex = 16;
            this.iAbout.Name = "iAbout";
            this.iAbout.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iAbout_ItemClick);
            // 
            // bbtnErase
            // 
            resources.ApplyResources(this.bbtnErase, "bbtnErase");
            this.bbtnErase.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.bbtnErase.Id = 186;
            this.bbtnErase.LargeImageIndex = 3;
            this.bbtnErase.Name = "bbtnErase";
            this.bbtnErase.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiErase_ItemClick);
            // 
            // bbiSettings
            // 
            resources.ApplyResources(this.bbiSettings, "bbiSettings");
            this.bbiSettings.Id = 188;
            this.bbiSettings.LargeImageIndex = 15;
            this.bbiSettings.Name = "bbiSettings";
            this.bbiSettings.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiSettings_ItemClick);
            // 
            // GatFromFileBtn
            // 
            resources.ApplyResources(this.GatFromFileBtn, "GatFromFileBtn");
            this.GatFromFileBtn.Id = 229;
            this.GatFromFileBtn.Name = "GatFromFileBtn";
            // 
            // downloadBtn
            // 
            resources.ApplyResources(this.downloadBtn, "downloadBtn");
            this.downloadBtn.Id = 239;
            this.downloadBtn.LargeImageIndex = 4;
            this.downloadBtn.Name = "downloadBtn";
            this.downloadBtn.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.downloadBtn_ItemClick);
            // 
            // uploadBtn
            // 
            resources.ApplyResources(this.uploadBtn, "uploadBtn");
            this.uploadBtn.Id = 241;
            this.uploadBtn.LargeImageIndex = 12;
            this.uploadBtn.Name = "uploadBtn";
            this.uploadBtn.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.uploadBtn_ItemClick);
            // 
            // btnOpenReport
            // 
            this.btnOpenReport.Id = 38;
            this.btnOpenReport.Name = "btnOpenReport";
            // 
            // btnOpenReportFromDisk
            // 
            this.btnOpenReportFromDisk.Id = 39;
            this.btnOpenReportFromDisk.Name = "btnOpenReportFromDisk";
            // 
            // btnLinkOpenReport
            // 
            resources.ApplyResources(this.btnLinkOpenReport, "btnLinkOpenReport");
            this.btnLinkOpenReport.Id = 266;
            this.btnLinkOpenReport.Name = "btnLinkOpenReport";
            // 
            // btnReportView
            // 
            resources.ApplyResources(this.btnReportView, "btnReportView");
            this.btnReportView.Id = 281;
            this.btnReportView.LargeImageIndex = 14;
            this.btnReportView.Name = "btnReportView";
            this.btnReportView.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnReportView_ItemClick);
            // 
            // bbiExport
            // 
            this.bbiExport.ActAsDropDown = true;
            this.bbiExport.AllowRightClickInMenu = false;
            this.bbiExport.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            resources.ApplyResources(this.bbiExport, "bbiExport");
            this.bbiExport.DropDownControl = this.pmExport;
            this.bbiExport.Id = 294;
            this.bbiExport.LargeImageIndex = 18;
            this.bbiExport.Name = "bbiExport";
            this.bbiExport.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiExport_ItemClick);
            // 
            // pmExport
            // 
            this.pmExport.ItemLinks.Add(this.bbiExportToExcel);
            this.pmExport.ItemLinks.Add(this.bbiExportToXML);
            this.pmExport.Name = "pmExport";
            this.pmExport.Ribbon = this.ribbonControl;
            // 
            // bbiExportToExcel
            // 
            resources.ApplyResources(this.bbiExportToExcel, "bbiExportToExcel");
            this.bbiExportToExcel.Id = 295;
            this.bbiExportToExcel.LargeImageIndex = 17;
            this.bbiExportToExcel.Name = "bbiExportToExcel";
            this.bbiExportToExcel.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiExportToExcel_ItemClick);
            // 
            // bbiExportToXML
            // 
            resources.ApplyResources(this.bbiExportToXML, "bbiExportToXML");
            this.bbiExportToXML.Id = 296;
            this.bbiExportToXML.LargeImageIndex = 19;
            this.bbiExportToXML.Name = "bbiExportToXML";
            this.bbiExportToXML.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiExportToXML_ItemClick);
            // 
            // barScopeStaticName
            // 
            resources.ApplyResources(this.barScopeStaticName, "barScopeStaticName");
            this.barScopeStaticName.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.barScopeStaticName.Id = 23;
            this.barScopeStaticName.Name = "barScopeStaticName";
            this.barScopeStaticName.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // iHelp
            // 
            resources.ApplyResources(this.iHelp, "iHelp");
            this.iHelp.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.iHelp.Id = 30;
            this.iHelp.LargeImageIndex = 20;
            this.iHelp.Name = "iHelp";
            this.iHelp.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iHelp_ItemClick);
            // 
            // bbiTemplateEditor
            // 
            resources.ApplyResources(this.bbiTemplateEditor, "bbiTemplateEditor");
            this.bbiTemplateEditor.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.bbiTemplateEditor.Id = 36;
            this.bbiTemplateEditor.LargeImageIndex = 21;
            this.bbiTemplateEditor.Name = "bbiTemplateEditor";
            this.bbiTemplateEditor.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiTemplateEditor_ItemClick);
            // 
            // btnDeleteItem
            // 
            resources.ApplyResources(this.btnDeleteItem, "btnDeleteItem");
            this.btnDeleteItem.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.btnDeleteItem.Id = 58;
            this.btnDeleteItem.LargeImageIndex = 22;
            this.btnDeleteItem.Name = "btnDeleteItem";
            this.btnDeleteItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // bbiAutotests
            // 
            resources.ApplyResources(this.bbiAutotests, "bbiAutotests");
            this.bbiAutotests.Id = 60;
            this.bbiAutotests.LargeImageIndex = 23;
            this.bbiAutotests.Name = "bbiAutotests";
            this.bbiAutotests.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiAutotests_ItemClick);
            // 
            // btnGetSerializedData
            // 
            resources.ApplyResources(this.btnGetSerializedData, "btnGetSerializedData");
            this.btnGetSerializedData.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.btnGetSerializedData.Id = 65;
            this.btnGetSerializedData.LargeImageIndex = 4;
            this.btnGetSerializedData.Name = "btnGetSerializedData";
            this.btnGetSerializedData.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnGetSerializedData_ItemClick);
            // 
            // btnConnect
            // 
            resources.ApplyResources(this.btnConnect, "btnConnect");
            this.btnConnect.Id = 17;
            this.btnConnect.LargeImageIndex = 24;
            this.btnConnect.Name = "btnConnect";
            this.btnConnect.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.btnConnect.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnConnect_ItemClick);
            // 
            // btnUpdate
            // 
            resources.ApplyResources(this.btnUpdate, "btnUpdate");
            this.btnUpdate.Id = 20;
            this.btnUpdate.LargeImageIndex = 25;
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.btnUpdate.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnUpdate_ItemClick);
            // 
            // btnDeafultScope
            // 
            this.btnDeafultScope.ActAsDropDown = true;
            this.btnDeafultScope.AllowRightClickInMenu = false;
            this.btnDeafultScope.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            resources.ApplyResources(this.btnDeafultScope, "btnDeafultScope");
            this.btnDeafultScope.DropDownControl = this.pmScopeWork;
            this.btnDeafultScope.Id = 25;
            this.btnDeafultScope.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.S));
            this.btnDeafultScope.LargeImageIndex = 27;
            this.btnDeafultScope.Name = "btnDeafultScope";
            this.btnDeafultScope.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnDeafultScope_ItemClick);
            // 
            // pmScopeWork
            // 
            this.pmScopeWork.Name = "pmScopeWork";
            this.pmScopeWork.Ribbon = this.ribbonControl;
            this.pmScopeWork.Popup += new System.EventHandler(this.pmScopeWork_Popup);
            // 
            // btnPasteAsSame
            // 
            resources.ApplyResources(this.btnPasteAsSame, "btnPasteAsSame");
            this.btnPasteAsSame.Id = 19;
            this.btnPasteAsSame.LargeImageIndex = 10;
            this.btnPasteAsSame.Name = "btnPasteAsSame";
            this.btnPasteAsSame.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnPasteAsSame_ItemClick);
            // 
            // btnPrintResults
            // 
            resources.ApplyResources(this.btnPrintResults, "btnPrintResults");
            this.btnPrintResults.Id = 78;
            this.btnPrintResults.LargeImageIndex = 29;
            this.btnPrintResults.Name = "btnPrintResults";
            this.btnPrintResults.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnPrintResults_ItemClick);
            // 
            // btnMerge
            // 
            resources.ApplyResources(this.btnMerge, "btnMerge");
            this.btnMerge.Id = 85;
            this.btnMerge.LargeImageIndex = 30;
            this.btnMerge.Name = "btnMerge";
            this.btnMerge.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnMerge_ItemClick);
            // 
            // btnGetInstrumentInfo
            // 
            resources.ApplyResources(this.btnGetInstrumentInfo, "btnGetInstrumentInfo");
            this.btnGetInstrumentInfo.Id = 89;
            this.btnGetInstrumentInfo.LargeImageIndex = 31;
            this.btnGetInstrumentInfo.Name = "btnGetInstrumentInfo";
            this.btnGetInstrumentInfo.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnBtnGetInstrumentInfoItemClick);
            // 
            // bbiAddInspections
            // 
            this.bbiAddInspections.ActAsDropDown = true;
            this.bbiAddInspections.AllowRightClickInMenu = false;
            this.bbiAddInspections.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            this.bbiAddInspections.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.bbiAddInspections.DropDownControl = this.pmInspections;
            resources.ApplyResources(this.bbiAddInspections, "bbiAddInspections");
            this.bbiAddInspections.Id = 95;
            this.bbiAddInspections.LargeImageIndex = 32;
            this.bbiAddInspections.Name = "bbiAddInspections";
            // 
            // pmInspections
            // 
            this.pmInspections.Name = "pmInspections";
            this.pmInspections.Ribbon = this.ribbonControl;
            // 
            // btnPickAutotest
            // 
            this.btnPickAutotest.ActAsDropDown = true;
            this.btnPickAutotest.DropDownControl = this.autotestDropDownControl;
            resources.ApplyResources(this.btnPickAutotest, "btnPickAutotest");
            this.btnPickAutotest.Id = 108;
            this.btnPickAutotest.LargeImageIndex = 23;
            this.btnPickAutotest.Name = "btnPickAutotest";
            this.btnPickAutotest.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnPickAutotest_ItemClick);
            // 
            // autotestDropDownControl
            // 
            this.autotestDropDownControl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.autotestDropDownControl.Controls.Add(this.groupOfAutotestsTreeList);
            resources.ApplyResources(this.autotestDropDownControl, "autotestDropDownControl");
            this.autotestDropDownControl.Name = "autotestDropDownControl";
            this.autotestDropDownControl.Ribbon = this.ribbonControl;
            // 
            // groupOfAutotestsTreeList
            // 
            this.groupOfAutotestsTreeList.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.colName});
            resources.ApplyResources(this.groupOfAutotestsTreeList, "groupOfAutotestsTreeList");
            this.groupOfAutotestsTreeList.KeyFieldName = "Id";
            this.groupOfAutotestsTreeList.Name = "groupOfAutotestsTreeList";
            this.groupOfAutotestsTreeList.OptionsBehavior.AllowCopyToClipboard = false;
            this.groupOfAutotestsTreeList.OptionsBehavior.AllowIncrementalSearch = true;
            this.groupOfAutotestsTreeList.OptionsBehavior.AutoChangeParent = false;
            this.groupOfAutotestsTreeList.OptionsBehavior.AutoSelectAllInEditor = false;
            this.groupOfAutotestsTreeList.OptionsBehavior.Editable = false;
            this.groupOfAutotestsTreeList.OptionsBehavior.ImmediateEditor = false;
            this.groupOfAutotestsTreeList.OptionsBehavior.ReadOnly = true;
            this.groupOfAutotestsTreeList.OptionsCustomization.AllowBandMoving = false;
            this.groupOfAutotestsTreeList.OptionsCustomization.AllowBandResizing = false;
            this.groupOfAutotestsTreeList.OptionsCustomization.AllowQuickHideColumns = false;
            this.groupOfAutotestsTreeList.OptionsView.ShowColumns = false;
            this.groupOfAutotestsTreeList.OptionsView.ShowHorzLines = false;
            this.groupOfAutotestsTreeList.OptionsView.ShowIndicator = false;
            this.groupOfAutotestsTreeList.OptionsView.ShowVertLines = false;
            this.groupOfAutotestsTreeList.ParentFieldName = "ParentId";
            this.groupOfAutotestsTreeList.SelectImageList = this.sharedImageCollection16;
            this.groupOfAutotestsTreeList.GetSelectImage += new DevExpress.XtraTreeList.GetSelectImageEventHandler(this.groupOfAutotestsTreeList_GetSelectImage);
            this.groupOfAutotestsTreeList.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.groupOfAutotestsTreeList_MouseDoubleClick);
            // 
            // colName
            // 
            resources.ApplyResources(this.colName, "colName");
            this.colName.FieldName = "Name";
            this.colName.Name = "colName";
            // 
            // btnChooseAutotests
            // 
            resources.ApplyResources(this.btnChooseAutotests, "btnChooseAutotests");
            this.btnChooseAutotests.Id = 111;
            this.btnChooseAutotests.Name = "btnChooseAutotests";
            this.btnChooseAutotests.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnChooseAutotests_ItemClick);
            // 
            // iImport
            // 
            this.iImport.AllowRightClickInMenu = false;
            resources.ApplyResources(this.iImport, "iImport");
            this.iImport.Id = 1;
            this.iImport.LargeImageIndex = 33;
            this.iImport.Name = "iImport";
            this.iImport.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iImport_ItemClick);
            // 
            // ribbonLargeImgCollection
            // 
            resources.ApplyResources(this.ribbonLargeImgCollection, "ribbonLargeImgCollection");
            this.ribbonLargeImgCollection.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("ribbonLargeImgCollection.ImageStream")));
            this.ribbonLargeImgCollection.Images.SetKeyName(0, "document_32.png");
            this.ribbonLargeImgCollection.Images.SetKeyName(1, "ruler_square_32.png");
            this.ribbonLargeImgCollection.Images.SetKeyName(2, "close_32.png");
            this.ribbonLargeImgCollection.Images.SetKeyName(3, "trash_can_32.png");
            this.ribbonLargeImgCollection.Images.SetKeyName(4, "download_32.png");
            this.ribbonLargeImgCollection.Images.SetKeyName(5, "book_32.png");
            this.ribbonLargeImgCollection.Images.SetKeyName(6, "copy2_32.png");
            this.ribbonLargeImgCollection.Images.SetKeyName(7, "diskette_32.png");
            this.ribbonLargeImgCollection.Images.SetKeyName(8, "folder_32.png");
            this.ribbonLargeImgCollection.Images.SetKeyName(9, "home_32.png");
            this.ribbonLargeImgCollection.Images.SetKeyName(10, "paste2_32.png");
            this.ribbonLargeImgCollection.Images.SetKeyName(11, "scissors_32.png");
            this.ribbonLargeImgCollection.Images.SetKeyName(12, "upload_32.png");
            this.ribbonLargeImgCollection.Images.SetKeyName(13, "history2_32.png");
            this.ribbonLargeImgCollection.Images.SetKeyName(14, "library_32.png");
            this.ribbonLargeImgCollection.Images.SetKeyName(15, "gear.png");
            this.ribbonLargeImgCollection.Images.SetKeyName(16, "card_design_32.png");
            this.ribbonLargeImgCollection.Images.SetKeyName(17, "excel.png");
            this.ribbonLargeImgCollection.Images.SetKeyName(18, "export.png");
            this.ribbonLargeImgCollection.Images.SetKeyName(19, "file_format_xml.png");
            this.ribbonLargeImgCollection.Images.SetKeyName(20, "help_32.png");
            this.ribbonLargeImgCollection.Images.SetKeyName(21, "contract_32.png");
            this.ribbonLargeImgCollection.Images.SetKeyName(22, "delete_row.png");
            this.ribbonLargeImgCollection.Images.SetKeyName(23, "autotests.png");
            this.ribbonLargeImgCollection.Images.SetKeyName(24, "connect_32.png");
            this.ribbonLargeImgCollection.Images.SetKeyName(25, "update_version_32.png");
            this.ribbonLargeImgCollection.Images.SetKeyName(26, "autoresponse_32.png");
            this.ribbonLargeImgCollection.Images.SetKeyName(27, "web_development_32.png");
            this.ribbonLargeImgCollection.Images.SetKeyName(28, "paste3.png");
            this.ribbonLargeImgCollection.Images.SetKeyName(29, "grades_report_32.png");
            this.ribbonLargeImgCollection.Images.SetKeyName(30, "merge_object.png");
            this.ribbonLargeImgCollection.Images.SetKeyName(31, "info_32.png");
            this.ribbonLargeImgCollection.Images.SetKeyName(32, "aim_32.png");
            this.ribbonLargeImgCollection.Images.SetKeyName(33, "import.png");
            // 
            // homeRibbonPage
            // 
            this.homeRibbonPage.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.fileRibbonPageGroup,
            this.CommunicationGroup,
            this.reportsRibbonPageGroup,
            this.pageGroupTools,
            this.groupSetting});
            this.homeRibbonPage.Name = "homeRibbonPage";
            this.homeRibbonPage.Tag = "Home";
            resources.ApplyResources(this.homeRibbonPage, "homeRibbonPage");
            // 
            // fileRibbonPageGroup
            // 
            this.fileRibbonPageGroup.ItemLinks.Add(this.iWelcome);
            this.fileRibbonPageGroup.ItemLinks.Add(this.iNew);
            this.fileRibbonPageGroup.ItemLinks.Add(this.iOpen);
            this.fileRibbonPageGroup.ItemLinks.Add(this.iSave);
            this.fileRibbonPageGroup.Name = "fileRibbonPageGroup";
            this.fileRibbonPageGroup.ShowCaptionButton = false;
            resources.ApplyResources(this.fileRibbonPageGroup, "fileRibbonPageGroup");
            // 
            // CommunicationGroup
            // 
            this.CommunicationGroup.ItemLinks.Add(this.downloadBtn);
            this.CommunicationGroup.ItemLinks.Add(this.uploadBtn);
            this.CommunicationGroup.ItemLinks.Add(this.btnConnect);
            this.CommunicationGroup.ItemLinks.Add(this.btnGetInstrumentInfo);
            this.CommunicationGroup.Name = "CommunicationGroup";
            this.CommunicationGroup.ShowCaptionButton = false;
            resources.ApplyResources(this.CommunicationGroup, "CommunicationGroup");
            // 
            // reportsRibbonPageGroup
            // 
            this.reportsRibbonPageGroup.ItemLinks.Add(this.reportWizardBarButtonItem);
            this.reportsRibbonPageGroup.ItemLinks.Add(this.btnReportView);
            this.reportsRibbonPageGroup.Name = "reportsRibbonPageGroup";
            this.reportsRibbonPageGroup.ShowCaptionButton = false;
            resources.ApplyResources(this.reportsRibbonPageGroup, "reportsRibbonPageGroup");
            // 
            // pageGroupTools
            // 
            this.pageGroupTools.ItemLinks.Add(this.bbiTemplateEditor);
            this.pageGroupTools.ItemLinks.Add(this.bbiAutotests);
            this.pageGroupTools.ItemLinks.Add(this.btnPrintResults);
            this.pageGroupTools.Name = "pageGroupTools";
            this.pageGroupTools.ShowCaptionButton = false;
            resources.ApplyResources(this.pageGroupTools, "pageGroupTools");
            // 
            // groupSetting
            // 
            this.groupSetting.ItemLinks.Add(this.btnDeafultScope);
            this.groupSetting.Name = "groupSetting";
            this.groupSetting.ShowCaptionButton = false;
            resources.ApplyResources(this.groupSetting, "groupSetting");
            // 
            // ribbonPageStructure
            // 
            this.ribbonPageStructure.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.editGroup,
            this.editRibbonPgStructure,
            this.FunctionPageGroup});
            this.ribbonPageStructure.Name = "ribbonPageStructure";
            this.ribbonPageStructure.Tag = "Structure";
            resources.ApplyResources(this.ribbonPageStructure, "ribbonPageStructure");
            // 
            // editGroup
            // 
            this.editGroup.ItemLinks.Add(this.bbiCopy);
            this.editGroup.ItemLinks.Add(this.bbiCut);
            this.editGroup.ItemLinks.Add(this.bbiPaste);
            this.editGroup.ItemLinks.Add(this.btnPasteAsSame);
            this.editGroup.ItemLinks.Add(this.bbiDelete);
            this.editGroup.Name = "editGroup";
            this.editGroup.ShowCaptionButton = false;
            resources.ApplyResources(this.editGroup, "editGroup");
            // 
            // editRibbonPgStructure
            // 
            this.editRibbonPgStructure.AllowMinimize = false;
            this.editRibbonPgStructure.Name = "editRibbonPgStructure";
            this.editRibbonPgStructure.ShowCaptionButton = false;
            resources.ApplyResources(this.editRibbonPgStructure, "editRibbonPgStructure");
            // 
            // FunctionPageGroup
            // 
            this.FunctionPageGroup.ItemLinks.Add(this.bbiAddFunction);
            this.FunctionPageGroup.ItemLinks.Add(this.bbiAddInspections);
            this.FunctionPageGroup.ItemLinks.Add(this.btnPickAutotest);
            this.FunctionPageGroup.Name = "FunctionPageGroup";
            this.FunctionPageGroup.ShowCaptionButton = false;
            resources.ApplyResources(this.FunctionPageGroup, "FunctionPageGroup");
            // 
            // ListOrganizerPage
            // 
            this.ListOrganizerPage.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.pageGroup});
            this.ListOrganizerPage.Name = "ListOrganizerPage";
            this.ListOrganizerPage.Tag = "Lists Organizer";
            resources.ApplyResources(this.ListOrganizerPage, "ListOrganizerPage");
            // 
            // pageGroup
            // 
            this.pageGroup.AllowMinimize = false;
            this.pageGroup.ItemLinks.Add(this.bbtnErase);
            this.pageGroup.ItemLinks.Add(this.btnDeleteItem);
            this.pageGroup.Name = "pageGroup";
            this.pageGroup.ShowCaptionButton = false;
            resources.ApplyResources(this.pageGroup, "pageGroup");
            // 
            // AutotestsPage
            // 
            this.AutotestsPage.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.ribbonPageGroupFile});
            this.AutotestsPage.Name = "AutotestsPage";
            this.AutotestsPage.Tag = "Autotests";
            resources.ApplyResources(this.AutotestsPage, "AutotestsPage");
            this.AutotestsPage.Visible = false;
            // 
            // ribbonPageGroupFile
            // 
            this.ribbonPageGroupFile.ItemLinks.Add(this.btnNewAutotest);
            this.ribbonPageGroupFile.ItemLinks.Add(this.btnSaveAutotest);
            this.ribbonPageGroupFile.Name = "ribbonPageGroupFile";
            this.ribbonPageGroupFile.ShowCaptionButton = false;
            resources.ApplyResources(this.ribbonPageGroupFile, "ribbonPageGroupFile");
            // 
            // customRibbonPage
            // 
            this.customRibbonPage.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.ribbonPageGroup1});
            this.customRibbonPage.Name = "customRibbonPage";
            this.customRibbonPage.Tag = "Custom";
            resources.ApplyResources(this.customRibbonPage, "customRibbonPage");
            this.customRibbonPage.Visible = false;
            // 
            // ribbonPageGroup1
            // 
            this.ribbonPageGroup1.ItemLinks.Add(this.btnGetSerializedData);
            this.ribbonPageGroup1.Name = "ribbonPageGroup1";
            resources.ApplyResources(this.ribbonPageGroup1, "ribbonPageGroup1");
            // 
            // repositoryItemTextEdit1
            // 
            resources.ApplyResources(this.repositoryItemTextEdit1, "repositoryItemTextEdit1");
            this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            // 
            // textEditAddProjectsNr
            // 
            resources.ApplyResources(this.textEditAddProjectsNr, "textEditAddProjectsNr");
            this.textEditAddProjectsNr.Mask.EditMask = resources.GetString("textEditAddProjectsNr.Mask.EditMask");
            this.textEditAddProjectsNr.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("textEditAddProjectsNr.Mask.MaskType")));
            this.textEditAddProjectsNr.MaxLength = 3;
            this.textEditAddProjectsNr.Name = "textEditAddProjectsNr";
            // 
            // textEditAddBuildingsNr
            // 
            resources.ApplyResources(this.textEditAddBuildingsNr, "textEditAddBuildingsNr");
            this.textEditAddBuildingsNr.Mask.EditMask = resources.GetString("textEditAddBuildingsNr.Mask.EditMask");
            this.textEditAddBuildingsNr.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("textEditAddBuildingsNr.Mask.MaskType")));
            this.textEditAddBuildingsNr.MaxLength = 3;
            this.textEditAddBuildingsNr.Name = "textEditAddBuildingsNr";
            // 
            // textEditAddRoomsNr
            // 
            resources.ApplyResources(this.textEditAddRoomsNr, "textEditAddRoomsNr");
            this.textEditAddRoomsNr.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.textEditAddRoomsNr.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.textEditAddRoomsNr.Mask.EditMask = resources.GetString("textEditAddRoomsNr.Mask.EditMask");
            this.textEditAddRoomsNr.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("textEditAddRoomsNr.Mask.MaskType")));
            this.textEditAddRoomsNr.MaxLength = 3;
            this.textEditAddRoomsNr.Name = "textEditAddRoomsNr";
            // 
            // textEditAddAppliancesNr
            // 
            resources.ApplyResources(this.textEditAddAppliancesNr, "textEditAddAppliancesNr");
            this.textEditAddAppliancesNr.Mask.EditMask = resources.GetString("textEditAddAppliancesNr.Mask.EditMask");
            this.textEditAddAppliancesNr.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("textEditAddAppliancesNr.Mask.MaskType")));
            this.textEditAddAppliancesNr.MaxLength = 3;
            this.textEditAddAppliancesNr.Name = "textEditAddAppliancesNr";
            // 
            // repositoryItemComboBox1
            // 
            resources.ApplyResources(this.repositoryItemComboBox1, "repositoryItemComboBox1");
            this.repositoryItemComboBox1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemComboBox1.Buttons"))))});
            this.repositoryItemComboBox1.Name = "repositoryItemComboBox1";
            // 
            // repositoryItemTreeListLookUpEdit1
            // 
            resources.ApplyResources(this.repositoryItemTreeListLookUpEdit1, "repositoryItemTreeListLookUpEdit1");
            this.repositoryItemTreeListLookUpEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemTreeListLookUpEdit1.Buttons"))))});
            this.repositoryItemTreeListLookUpEdit1.Name = "repositoryItemTreeListLookUpEdit1";
            this.repositoryItemTreeListLookUpEdit1.TreeList = this.repositoryItemTreeListLookUpEdit1TreeList;
            // 
            // repositoryItemTreeListLookUpEdit1TreeList
            // 
            resources.ApplyResources(this.repositoryItemTreeListLookUpEdit1TreeList, "repositoryItemTreeListLookUpEdit1TreeList");
            this.repositoryItemTreeListLookUpEdit1TreeList.Name = "repositoryItemTreeListLookUpEdit1TreeList";
            this.repositoryItemTreeListLookUpEdit1TreeList.OptionsBehavior.EnableFiltering = true;
            this.repositoryItemTreeListLookUpEdit1TreeList.OptionsView.ShowIndentAsRowStyle = true;
            // 
            // repositoryItemTreeListLookUpEdit2
            // 
            resources.ApplyResources(this.repositoryItemTreeListLookUpEdit2, "repositoryItemTreeListLookUpEdit2");
            this.repositoryItemTreeListLookUpEdit2.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemTreeListLookUpEdit2.Buttons"))))});
            this.repositoryItemTreeListLookUpEdit2.Name = "repositoryItemTreeListLookUpEdit2";
            this.repositoryItemTreeListLookUpEdit2.TreeList = this.repositoryItemTreeListLookUpEdit2TreeList;
            // 
            // repositoryItemTreeListLookUpEdit2TreeList
            // 
            resources.ApplyResources(this.repositoryItemTreeListLookUpEdit2TreeList, "repositoryItemTreeListLookUpEdit2TreeList");
            this.repositoryItemTreeListLookUpEdit2TreeList.Name = "repositoryItemTreeListLookUpEdit2TreeList";
            this.repositoryItemTreeListLookUpEdit2TreeList.OptionsBehavior.EnableFiltering = true;
            this.repositoryItemTreeListLookUpEdit2TreeList.OptionsView.ShowIndentAsRowStyle = true;
            // 
            // repositoryItemTreeListLookUpEdit3
            // 
            resources.ApplyResources(this.repositoryItemTreeListLookUpEdit3, "repositoryItemTreeListLookUpEdit3");
            this.repositoryItemTreeListLookUpEdit3.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemTreeListLookUpEdit3.Buttons"))))});
            this.repositoryItemTreeListLookUpEdit3.ImmediatePopup = true;
            this.repositoryItemTreeListLookUpEdit3.Name = "repositoryItemTreeListLookUpEdit3";
            this.repositoryItemTreeListLookUpEdit3.ReadOnly = true;
            this.repositoryItemTreeListLookUpEdit3.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.repositoryItemTreeListLookUpEdit3.TreeList = this.repositoryItemTreeListLookUpEdit3TreeList;
            // 
            // repositoryItemTreeListLookUpEdit3TreeList
            // 
            resources.ApplyResources(this.repositoryItemTreeListLookUpEdit3TreeList, "repositoryItemTreeListLookUpEdit3TreeList");
            this.repositoryItemTreeListLookUpEdit3TreeList.Name = "repositoryItemTreeListLookUpEdit3TreeList";
            this.repositoryItemTreeListLookUpEdit3TreeList.OptionsBehavior.EnableFiltering = true;
            this.repositoryItemTreeListLookUpEdit3TreeList.OptionsView.ShowIndentAsRowStyle = true;
            // 
            // ribbonStatusBar
            // 
            this.ribbonStatusBar.ItemLinks.Add(this.barScopeStaticName);
            resources.ApplyResources(this.ribbonStatusBar, "ribbonStatusBar");
            this.ribbonStatusBar.Name = "ribbonStatusBar";
            this.ribbonStatusBar.Ribbon = this.ribbonControl;
            // 
            // structureImageCollection
            // 
            this.structureImageCollection.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("structureImageCollection.ImageStream")));
            this.structureImageCollection.Images.SetKeyName(0, "diskette_16.png");
            this.structureImageCollection.Images.SetKeyName(1, "folder_16.png");
            this.structureImageCollection.Images.SetKeyName(2, "document_16.png");
            this.structureImageCollection.Images.SetKeyName(3, "book_16.png");
            // 
            // navbarImageListLarge
            // 
            this.navbarImageListLarge.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("navbarImageListLarge.ImageStream")));
            this.navbarImageListLarge.TransparentColor = System.Drawing.Color.Transparent;
            this.navbarImageListLarge.Images.SetKeyName(0, "Mail_32x32.png");
            this.navbarImageListLarge.Images.SetKeyName(1, "Organizer_32x32.png");
            this.navbarImageListLarge.Images.SetKeyName(2, "Hard_Drive_32x32.png");
            this.navbarImageListLarge.Images.SetKeyName(3, "listsOrganizer_32x32.png");
            // 
            // navbarImageList
            // 
            this.navbarImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("navbarImageList.ImageStream")));
            this.navbarImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.navbarImageList.Images.SetKeyName(0, "Inbox_16x16.png");
            this.navbarImageList.Images.SetKeyName(1, "Outbox_16x16.png");
            this.navbarImageList.Images.SetKeyName(2, "Drafts_16x16.png");
            this.navbarImageList.Images.SetKeyName(3, "Trash_16x16.png");
            this.navbarImageList.Images.SetKeyName(4, "Calendar_16x16.png");
            this.navbarImageList.Images.SetKeyName(5, "Tasks_16x16.png");
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Magenta;
            this.imageList1.Images.SetKeyName(0, "");
            this.imageList1.Images.SetKeyName(1, "");
            this.imageList1.Images.SetKeyName(2, "");
            // 
            // skinsRibbonPageGroup
            // 
            this.skinsRibbonPageGroup.Name = "skinsRibbonPageGroup";
            this.skinsRibbonPageGroup.ShowCaptionButton = false;
            resources.ApplyResources(this.skinsRibbonPageGroup, "skinsRibbonPageGroup");
            // 
            // colStatus
            // 
            this.colStatus.FieldName = "Status";
            this.colStatus.Name = "colStatus";
            resources.ApplyResources(this.colStatus, "colStatus");
            // 
            // dockManager1
            // 
            this.dockManager1.DockingOptions.CloseActiveTabOnly = false;
            this.dockManager1.DockingOptions.FloatOnDblClick = false;
            this.dockManager1.DockingOptions.ShowAutoHideButton = false;
            this.dockManager1.DockingOptions.ShowCloseButton = false;
            this.dockManager1.DockingOptions.ShowMaximizeButton = false;
            this.dockManager1.DockMode = DevExpress.XtraBars.Docking.Helpers.DockMode.VS2005;
            this.dockManager1.Form = this;
            this.dockManager1.HiddenPanels.AddRange(new DevExpress.XtraBars.Docking.DockPanel[] {
            this.dockExplorer});
            this.dockManager1.MenuManager = this.barManager1;
            this.dockManager1.TopZIndexControls.AddRange(new string[] {
            "DevExpress.XtraBars.BarDockControl",
            "DevExpress.XtraBars.StandaloneBarDockControl",
            "System.Windows.Forms.StatusBar",
            "DevExpress.XtraBars.Ribbon.RibbonStatusBar",
            "DevExpress.XtraBars.Ribbon.RibbonControl"});
            this.dockManager1.ValidateFloatFormChildrenOnDeactivate = false;
            // 
            // dockExplorer
            // 
            this.dockExplorer.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("dockExplorer.Appearance.BackColor")));
            this.dockExplorer.Appearance.Options.UseBackColor = true;
            this.dockExplorer.Controls.Add(this.controlContainer1);
            this.dockExplorer.Dock = DevExpress.XtraBars.Docking.DockingStyle.Left;
            this.dockExplorer.FloatSize = new System.Drawing.Size(268, 506);
            this.dockExplorer.ID = new System.Guid("23cbfc92-a020-4ef5-b353-85c25b894ec2");
            resources.ApplyResources(this.dockExplorer, "dockExplorer");
            this.dockExplorer.Name = "dockExplorer";
            this.dockExplorer.OriginalSize = new System.Drawing.Size(200, 200);
            this.dockExplorer.SavedDock = DevExpress.XtraBars.Docking.DockingStyle.Left;
            this.dockExplorer.SavedIndex = 0;
            this.dockExplorer.Visibility = DevExpress.XtraBars.Docking.DockVisibility.Hidden;
            // 
            // controlContainer1
            // 
            resources.ApplyResources(this.controlContainer1, "controlContainer1");
            this.controlContainer1.Name = "controlContainer1";
            // 
            // barManager1
            // 
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.DockManager = this.dockManager1;
            this.barManager1.Form = this;
            this.barManager1.MaxItemId = 0;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            resources.ApplyResources(this.barDockControlTop, "barDockControlTop");
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            resources.ApplyResources(this.barDockControlBottom, "barDockControlBottom");
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            resources.ApplyResources(this.barDockControlLeft, "barDockControlLeft");
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            resources.ApplyResources(this.barDockControlRight, "barDockControlRight");
            // 
            // bar3
            // 
            this.bar3.BarName = "Status bar";
            this.bar3.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
            this.bar3.DockCol = 0;
            this.bar3.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
            this.bar3.OptionsBar.AllowQuickCustomization = false;
            this.bar3.OptionsBar.DrawDragBorder = false;
            this.bar3.OptionsBar.UseWholeRow = true;
            resources.ApplyResources(this.bar3, "bar3");
            // 
            // treeViewPanelControl
            // 
            this.treeViewPanelControl.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("treeViewPanelControl.Appearance.Image")));
            this.treeViewPanelControl.Appearance.Options.UseImage = true;
            resources.ApplyResources(this.treeViewPanelControl, "treeViewPanelControl");
            this.treeViewPanelControl.Name = "treeViewPanelControl";
            this.treeViewPanelControl.Tag = "Explorer";
            // 
            // listsOrganizerPnlControl
            // 
            this.listsOrganizerPnlControl.Controls.Add(this.listOrganizer1);
            resources.ApplyResources(this.listsOrganizerPnlControl, "listsOrganizerPnlControl");
            this.listsOrganizerPnlControl.Name = "listsOrganizerPnlControl";
            this.listsOrganizerPnlControl.Tag = "Lists Organizer";
            // 
            // listOrganizer1
            // 
            resources.ApplyResources(this.listOrganizer1, "listOrganizer1");
            this.listOrganizer1.Name = "listOrganizer1";
            // 
            // autotestsPanelControl
            // 
            resources.ApplyResources(this.autotestsPanelControl, "autotestsPanelControl");
            this.autotestsPanelControl.Name = "autotestsPanelControl";
            this.autotestsPanelControl.Tag = "Autotests";
            // 
            // mainPanelControl
            // 
            this.mainPanelControl.Controls.Add(this.autotestDropDownControl);
            this.mainPanelControl.Controls.Add(this.autotestsPanelControl);
            this.mainPanelControl.Controls.Add(this.listsOrganizerPnlControl);
            this.mainPanelControl.Controls.Add(this.treeViewPanelControl);
            resources.ApplyResources(this.mainPanelControl, "mainPanelControl");
            this.mainPanelControl.Name = "mainPanelControl";
            // 
            // barButtonItem1
            // 
            resources.ApplyResources(this.barButtonItem1, "barButtonItem1");
            this.barButtonItem1.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.barButtonItem1.Id = 186;
            this.barButtonItem1.LargeImageIndex = 3;
            this.barButtonItem1.Name = "barButtonItem1";
            // 
            // documentManager1
            // 
            this.documentManager1.MdiParent = this;
            this.documentManager1.MenuManager = this.ribbonControl;
            this.documentManager1.View = this.tabbedView1;
            this.documentManager1.ViewCollection.AddRange(new DevExpress.XtraBars.Docking2010.Views.BaseView[] {
            this.tabbedView1});
            // 
            // tabbedView1
            // 
            this.tabbedView1.DocumentGroupProperties.ClosePageButtonShowMode = DevExpress.XtraTab.ClosePageButtonShowMode.InActiveTabPageHeader;
            this.tabbedView1.DocumentGroupProperties.HeaderButtons = DevExpress.XtraTab.TabButtons.Close;
            this.tabbedView1.DocumentProperties.AllowDock = false;
            this.tabbedView1.DocumentProperties.AllowDockFill = false;
            this.tabbedView1.DocumentProperties.AllowFloat = false;
            this.tabbedView1.DocumentProperties.AllowFloatOnDoubleClick = false;
            this.tabbedView1.DocumentProperties.ShowPinButton = false;
            this.tabbedView1.LoadingIndicatorProperties.Caption = resources.GetString("tabbedView1.LoadingIndicatorProperties.Caption");
            this.tabbedView1.PopupMenuShowing += new DevExpress.XtraBars.Docking2010.Views.PopupMenuShowingEventHandler(this.tabbedView1_PopupMenuShowing);
            // 
            // alertControl
            // 
            this.alertControl.AllowHtmlText = true;
            this.alertControl.AutoFormDelay = 5000;
            this.alertControl.AlertClick += new DevExpress.XtraBars.Alerter.AlertClickEventHandler(this.OnAlertControlAlertClick);
            // 
            // groupOfAutotestaPopup
            // 
            this.groupOfAutotestaPopup.ItemLinks.Add(this.btnChooseAutotests);
            this.groupOfAutotestaPopup.Name = "groupOfAutotestaPopup";
            this.groupOfAutotestaPopup.Ribbon = this.ribbonControl;
            // 
            // MainForm
            // 
            this.ActiveGlowColor = System.Drawing.SystemColors.HotTrack;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.Controls.Add(this.mainPanelControl);
            this.Controls.Add(this.ribbonStatusBar);
            this.Controls.Add(this.ribbonControl);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.FormBorderEffect = DevExpress.XtraEditors.FormBorderEffect.Shadow;
            this.IsMdiContainer = true;
            this.Name = "MainForm";
            this.Ribbon = this.ribbonControl;
            this.StatusBar = this.ribbonStatusBar;
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MainForm_close);
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.MdiChildActivate += new System.EventHandler(this.MainForm_MdiChildActivate);
            ((System.ComponentModel.ISupportInitialize)(this.appMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pmSave)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sharedImageCollection16.ImageSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sharedImageCollection16)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pmReportActions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pmFunctions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pmExport)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pmScopeWork)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pmInspections)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.autotestDropDownControl)).EndInit();
            this.autotestDropDownControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupOfAutotestsTreeList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ribbonLargeImgCollection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditAddProjectsNr)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditAddBuildingsNr)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditAddRoomsNr)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditAddAppliancesNr)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTreeListLookUpEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTreeListLookUpEdit1TreeList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTreeListLookUpEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTreeListLookUpEdit2TreeList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTreeListLookUpEdit3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTreeListLookUpEdit3TreeList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.structureImageCollection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dockManager1)).EndInit();
            this.dockExplorer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeViewPanelControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.listsOrganizerPnlControl)).EndInit();
            this.listsOrganizerPnlControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.autotestsPanelControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainPanelControl)).EndInit();
            this.mainPanelControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.documentManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabbedView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupOfAutotestaPopup)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}

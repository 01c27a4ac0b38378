namespace Manager.Controls.Browser 
{
    partial class BaseBrowser
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BaseBrowser));
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject3 = new DevExpress.Utils.SerializableAppearanceObject();
            this.repositoryItemButtonPicture = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.AddPictureButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.bbiAddAttachment = new DevExpress.XtraBars.BarButtonItem();
            this.bbiAddTextDocument = new DevExpress.XtraBars.BarButtonItem();
            this.addResultbtn = new DevExpress.XtraBars.BarButtonItem();
            this.OpenWithItem = new DevExpress.XtraBars.BarButtonItem();
            this.SendToItem = new DevExpress.XtraBars.BarButtonItem();
            this.DeleteItem = new DevExpress.XtraBars.BarButtonItem();
            this.AddAutotestMenuItem = new DevExpress.XtraBars.BarSubItem();
            this.btnAddComment = new DevExpress.XtraBars.BarButtonItem();
            this.bbiInstrumentData = new DevExpress.XtraBars.BarButtonItem();
            this.bbiCut = new DevExpress.XtraBars.BarButtonItem();
            this.bbiCopy = new DevExpress.XtraBars.BarButtonItem();
            this.bbiPaste = new DevExpress.XtraBars.BarButtonItem();
            this.bbiDelete = new DevExpress.XtraBars.BarButtonItem();
            this.bbiEdit = new DevExpress.XtraBars.BarButtonItem();
            this.btnPrintAllNodes = new DevExpress.XtraBars.BarButtonItem();
            this.btnPrintTreeView = new DevExpress.XtraBars.BarButtonItem();
            this.btnPasteAsSame = new DevExpress.XtraBars.BarButtonItem();
            this.docsListBoxControl = new DevExpress.XtraEditors.ImageListBoxControl();
            this.attachmentRightClickpopupMenu = new DevExpress.XtraBars.PopupMenu(this.components);
            this.statusImageCollection = new DevExpress.Utils.ImageCollection(this.components);
            this.toolTipController1 = new DevExpress.Utils.ToolTipController(this.components);
            this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.TreeViewImages = new DevExpress.Utils.ImageCollection(this.components);
            this.imagesAttachment = new DevExpress.Utils.ImageCollection(this.components);
            this.popupControlContainerDocs = new DevExpress.XtraBars.PopupControlContainer(this.components);
            this.dockManager1 = new DevExpress.XtraBars.Docking.DockManager(this.components);
            this.dockTreeList = new DevExpress.XtraBars.Docking.DockPanel();
            this.dockPanel1_Container = new DevExpress.XtraBars.Docking.ControlContainer();
            this.treeList1 = new Manager.DevHelper.MyTreeList();
            this.colId = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcName = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.repositoryItemTextEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.tlcInfo = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colAttachments = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.repositoryItemButtonDocument = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.tlcTestDate = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcRetestDate = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colIndex = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colObjectType = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.repositoryItemCheckEditDocument = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.repositoryItemDateEdit = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
            this.repositoryItemButtonEditFalse = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.repositoryItemImageComboBox1 = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.dockProperties1 = new DevExpress.XtraBars.Docking.DockPanel();
            this.controlContainer1 = new DevExpress.XtraBars.Docking.ControlContainer();
            this.dockProperties2 = new DevExpress.XtraEditors.PanelControl();
            this.treeListPopupMenu = new DevExpress.XtraBars.PopupMenu(this.components);
            this.popupControlContainer = new DevExpress.XtraBars.PopupControlContainer(this.components);
            this.memoEdit1 = new DevExpress.XtraEditors.MemoEdit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonPicture)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.docsListBoxControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.attachmentRightClickpopupMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusImageCollection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TreeViewImages)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imagesAttachment)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupControlContainerDocs)).BeginInit();
            this.popupControlContainerDocs.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dockManager1)).BeginInit();
            this.dockTreeList.SuspendLayout();
            this.dockPanel1_Container.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treeList1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonDocument)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditDocument)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEditFalse)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.dockProperties1.SuspendLayout();
            this.controlContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dockProperties2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeListPopupMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupControlContainer)).BeginInit();
            this.popupControlContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.memoEdit1.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // repositoryItemButtonPicture
            // 
            this.repositoryItemButtonPicture.AllowFocused = false;
            resources.ApplyResources(this.repositoryItemButtonPicture, "repositoryItemButtonPicture");
            this.repositoryItemButtonPicture.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemButtonPicture.Buttons"))), resources.GetString("repositoryItemButtonPicture.Buttons1"), ((int)(resources.GetObject("repositoryItemButtonPicture.Buttons2"))), ((bool)(resources.GetObject("repositoryItemButtonPicture.Buttons3"))), ((bool)(resources.GetObject("repositoryItemButtonPicture.Buttons4"))), ((bool)(resources.GetObject("repositoryItemButtonPicture.Buttons5"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("repositoryItemButtonPicture.Buttons6"))), ((System.Drawing.Image)(resources.GetObject("repositoryItemButtonPicture.Buttons7"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, resources.GetString("repositoryItemButtonPicture.Buttons8"), resources.GetObject("repositoryItemButtonPicture.Buttons9"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("repositoryItemButtonPicture.Buttons10"))), ((bool)(resources.GetObject("repositoryItemButtonPicture.Buttons11"))))});
            this.repositoryItemButtonPicture.Name = "repositoryItemButtonPicture";
            this.repositoryItemButtonPicture.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            // 
            // barManager1
            // 
            this.barManager1.AllowCustomization = false;
            this.barManager1.AllowMoveBarOnToolbar = false;
            this.barManager1.AllowQuickCustomization = false;
            this.barManager1.AllowShowToolbarsPopup = false;
            this.barManager1.DockingEnabled = false;
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.AddPictureButtonItem,
            this.bbiAddAttachment,
            this.bbiAddTextDocument,
            this.addResultbtn,
            this.OpenWithItem,
            this.SendToItem,
            this.DeleteItem,
            this.AddAutotestMenuItem,
            this.btnAddComment,
            this.bbiInstrumentData,
            this.bbiCut,
            this.bbiCopy,
            this.bbiPaste,
            this.bbiDelete,
            this.bbiEdit,
            this.btnPrintAllNodes,
            this.btnPrintTreeView,
            this.btnPasteAsSame});
            this.barManager1.MaxItemId = 37;
            this.barManager1.ShowCloseButton = true;
            this.barManager1.UseAltKeyForMenu = false;
            this.barManager1.UseF10KeyForMenu = false;
            this.barManager1.HighlightedLinkChanged += new DevExpress.XtraBars.HighlightedLinkChangedEventHandler(this.barManager1_HighlightedLinkChanged);
            // 
            // AddPictureButtonItem
            // 
            resources.ApplyResources(this.AddPictureButtonItem, "AddPictureButtonItem");
            this.AddPictureButtonItem.Id = 0;
            this.AddPictureButtonItem.Name = "AddPictureButtonItem";
            // 
            // bbiAddAttachment
            // 
            resources.ApplyResources(this.bbiAddAttachment, "bbiAddAttachment");
            this.bbiAddAttachment.Id = 1;
            this.bbiAddAttachment.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.T));
            this.bbiAddAttachment.Name = "bbiAddAttachment";
            this.bbiAddAttachment.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.AddAttachment_Click);
            // 
            // bbiAddTextDocument
            // 
            resources.ApplyResources(this.bbiAddTextDocument, "bbiAddTextDocument");
            this.bbiAddTextDocument.Id = 2;
            this.bbiAddTextDocument.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.D));
            this.bbiAddTextDocument.Name = "bbiAddTextDocument";
            this.bbiAddTextDocument.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.bbiAddTextDocument.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.AddNewDocument_Click);
            // 
            // addResultbtn
            // 
            resources.ApplyResources(this.addResultbtn, "addResultbtn");
            this.addResultbtn.Id = 14;
            this.addResultbtn.Name = "addResultbtn";
            // 
            // OpenWithItem
            // 
            resources.ApplyResources(this.OpenWithItem, "OpenWithItem");
            this.OpenWithItem.Id = 15;
            this.OpenWithItem.Name = "OpenWithItem";
            this.OpenWithItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenWith_Click);
            // 
            // SendToItem
            // 
            resources.ApplyResources(this.SendToItem, "SendToItem");
            this.SendToItem.Id = 16;
            this.SendToItem.Name = "SendToItem";
            this.SendToItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // DeleteItem
            // 
            resources.ApplyResources(this.DeleteItem, "DeleteItem");
            this.DeleteItem.Id = 17;
            this.DeleteItem.Name = "DeleteItem";
            this.DeleteItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.DeleteItem_ItemClick);
            // 
            // AddAutotestMenuItem
            // 
            resources.ApplyResources(this.AddAutotestMenuItem, "AddAutotestMenuItem");
            this.AddAutotestMenuItem.Id = 22;
            this.AddAutotestMenuItem.Name = "AddAutotestMenuItem";
            // 
            // btnAddComment
            // 
            resources.ApplyResources(this.btnAddComment, "btnAddComment");
            this.btnAddComment.CloseSubMenuOnClick = false;
            this.btnAddComment.Id = 27;
            this.btnAddComment.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.E));
            this.btnAddComment.Name = "btnAddComment";
            this.btnAddComment.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnAddComment_ItemClick);
            // 
            // bbiInstrumentData
            // 
            resources.ApplyResources(this.bbiInstrumentData, "bbiInstrumentData");
            this.bbiInstrumentData.Id = 28;
            this.bbiInstrumentData.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.I));
            this.bbiInstrumentData.Name = "bbiInstrumentData";
            this.bbiInstrumentData.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.getInstrumentData_Click);
            // 
            // bbiCut
            // 
            resources.ApplyResources(this.bbiCut, "bbiCut");
            this.bbiCut.Id = 29;
            this.bbiCut.ItemShortcut = new DevExpress.XtraBars.BarShortcut(((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.X))));
            this.bbiCut.Name = "bbiCut";
            this.bbiCut.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.bbiCut.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiCut_ItemClick);
            // 
            // bbiCopy
            // 
            resources.ApplyResources(this.bbiCopy, "bbiCopy");
            this.bbiCopy.Id = 30;
            this.bbiCopy.ItemShortcut = new DevExpress.XtraBars.BarShortcut(((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.C))));
            this.bbiCopy.Name = "bbiCopy";
            this.bbiCopy.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiCopy_ItemClick);
            // 
            // bbiPaste
            // 
            resources.ApplyResources(this.bbiPaste, "bbiPaste");
            this.bbiPaste.Id = 31;
            this.bbiPaste.ItemShortcut = new DevExpress.XtraBars.BarShortcut(((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.V))));
            this.bbiPaste.Name = "bbiPaste";
            this.bbiPaste.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiPaste_ItemClick);
            // 
            // bbiDelete
            // 
            resources.ApplyResources(this.bbiDelete, "bbiDelete");
            this.bbiDelete.Id = 32;
            this.bbiDelete.ItemShortcut = new DevExpress.XtraBars.BarShortcut(((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.Delete))));
            this.bbiDelete.Name = "bbiDelete";
            this.bbiDelete.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiDelete_ItemClick);
            // 
            // bbiEdit
            // 
            resources.ApplyResources(this.bbiEdit, "bbiEdit");
            this.bbiEdit.Id = 33;
            this.bbiEdit.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.R));
            this.bbiEdit.Name = "bbiEdit";
            this.bbiEdit.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiEdit_ItemClick);
            // 
            // btnPrintAllNodes
            // 
            resources.ApplyResources(this.btnPrintAllNodes, "btnPrintAllNodes");
            this.btnPrintAllNodes.Id = 34;
            this.btnPrintAllNodes.Name = "btnPrintAllNodes";
            this.btnPrintAllNodes.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnPrintAllNodes_ItemClick);
            // 
            // btnPrintTreeView
            // 
            resources.ApplyResources(this.btnPrintTreeView, "btnPrintTreeView");
            this.btnPrintTreeView.Id = 35;
            this.btnPrintTreeView.Name = "btnPrintTreeView";
            this.btnPrintTreeView.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnPrintTreeView_ItemClick);
            // 
            // btnPasteAsSame
            // 
            resources.ApplyResources(this.btnPasteAsSame, "btnPasteAsSame");
            this.btnPasteAsSame.Id = 36;
            this.btnPasteAsSame.ItemShortcut = new DevExpress.XtraBars.BarShortcut(((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.W))));
            this.btnPasteAsSame.Name = "btnPasteAsSame";
            this.btnPasteAsSame.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnPasteAsSame_ItemClick);
            // 
            // docsListBoxControl
            // 
            resources.ApplyResources(this.docsListBoxControl, "docsListBoxControl");
            this.docsListBoxControl.HorizontalScrollbar = true;
            this.docsListBoxControl.Name = "docsListBoxControl";
            this.barManager1.SetPopupContextMenu(this.docsListBoxControl, this.attachmentRightClickpopupMenu);
            this.docsListBoxControl.MouseClick += new System.Windows.Forms.MouseEventHandler(this.listBoxControl_MouseClick);
            this.docsListBoxControl.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ListBoxControl_MouseMove);
            // 
            // attachmentRightClickpopupMenu
            // 
            this.attachmentRightClickpopupMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.OpenWithItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.SendToItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.DeleteItem)});
            this.attachmentRightClickpopupMenu.Manager = this.barManager1;
            this.attachmentRightClickpopupMenu.Name = "attachmentRightClickpopupMenu";
            // 
            // statusImageCollection
            // 
            this.statusImageCollection.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("statusImageCollection.ImageStream")));
            this.statusImageCollection.Images.SetKeyName(0, "109_AllAnnotations_Help_16x16_72.png");
            this.statusImageCollection.Images.SetKeyName(1, "109_AllAnnotations_Default_16x16_72.png");
            this.statusImageCollection.Images.SetKeyName(2, "109_AllAnnotations_Error_16x16_72.png");
            this.statusImageCollection.Images.SetKeyName(3, "009_HighPriority_16x16_72.png");
            this.statusImageCollection.Images.SetKeyName(4, "109_AllAnnotations_Complete_16x16_72.png");
            this.statusImageCollection.Images.SetKeyName(5, "109_AllAnnotations_Warning_16x16_72.png");
            // 
            // toolTipController1
            // 
            this.toolTipController1.Rounded = true;
            this.toolTipController1.ShowBeak = true;
            this.toolTipController1.ToolTipType = DevExpress.Utils.ToolTipType.SuperTip;
            this.toolTipController1.GetActiveObjectInfo += new DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventHandler(this.toolTipController1_getActiveObjectInfo);
            // 
            // repositoryItemTextEdit1
            // 
            resources.ApplyResources(this.repositoryItemTextEdit1, "repositoryItemTextEdit1");
            this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            // 
            // TreeViewImages
            // 
            this.TreeViewImages.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("TreeViewImages.ImageStream")));
            // 
            // imagesAttachment
            // 
            this.imagesAttachment.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imagesAttachment.ImageStream")));
            this.imagesAttachment.Images.SetKeyName(0, "empty16.png");
            this.imagesAttachment.Images.SetKeyName(1, "att.png");
            this.imagesAttachment.Images.SetKeyName(2, "attachment.png");
            this.imagesAttachment.Images.SetKeyName(3, "attacmentplus.png");
            // 
            // popupControlContainerDocs
            // 
            resources.ApplyResources(this.popupControlContainerDocs, "popupControlContainerDocs");
            this.popupControlContainerDocs.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.popupControlContainerDocs.CausesValidation = false;
            this.popupControlContainerDocs.CloseOnLostFocus = false;
            this.popupControlContainerDocs.CloseOnOuterMouseClick = false;
            this.popupControlContainerDocs.Controls.Add(this.docsListBoxControl);
            this.popupControlContainerDocs.Manager = this.barManager1;
            this.popupControlContainerDocs.Name = "popupControlContainerDocs";
            this.popupControlContainerDocs.ShowCloseButton = true;
            this.popupControlContainerDocs.ShowSizeGrip = true;
            // 
            // dockManager1
            // 
            this.dockManager1.DockingOptions.FloatOnDblClick = false;
            this.dockManager1.DockingOptions.ShowCloseButton = false;
            this.dockManager1.DockMode = DevExpress.XtraBars.Docking.Helpers.DockMode.Standard;
            this.dockManager1.Form = this;
            this.dockManager1.MenuManager = this.barManager1;
            this.dockManager1.RootPanels.AddRange(new DevExpress.XtraBars.Docking.DockPanel[] {
            this.dockTreeList,
            this.dockProperties1});
            this.dockManager1.TopZIndexControls.AddRange(new string[] {
            "DevExpress.XtraBars.BarDockControl",
            "DevExpress.XtraBars.StandaloneBarDockControl",
            "System.Windows.Forms.StatusBar",
            "DevExpress.XtraBars.Ribbon.RibbonStatusBar",
            "DevExpress.XtraBars.Ribbon.RibbonControl"});
            this.dockManager1.ValidateDockPanelOnDeactivate = false;
            this.dockManager1.ValidateFloatFormChildrenOnDeactivate = false;
            // 
            // dockTreeList
            // 
            this.dockTreeList.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("dockTreeList.Appearance.BackColor")));
            this.dockTreeList.Appearance.Options.UseBackColor = true;
            this.dockTreeList.Controls.Add(this.dockPanel1_Container);
            this.dockTreeList.Dock = DevExpress.XtraBars.Docking.DockingStyle.Left;
            this.dockTreeList.FloatSize = new System.Drawing.Size(347, 515);
            this.dockTreeList.FloatVertical = true;
            this.dockTreeList.ID = new System.Guid("56872397-4cda-4751-a20c-4f460dea0234");
            resources.ApplyResources(this.dockTreeList, "dockTreeList");
            this.dockTreeList.Name = "dockTreeList";
            this.dockTreeList.Options.AllowDockAsTabbedDocument = false;
            this.dockTreeList.Options.AllowDockBottom = false;
            this.dockTreeList.Options.AllowDockFill = false;
            this.dockTreeList.Options.AllowDockRight = false;
            this.dockTreeList.Options.AllowDockTop = false;
            this.dockTreeList.Options.AllowFloating = false;
            this.dockTreeList.Options.FloatOnDblClick = false;
            this.dockTreeList.Options.ShowCloseButton = false;
            this.dockTreeList.OriginalSize = new System.Drawing.Size(299, 295);
            // 
            // dockPanel1_Container
            // 
            this.dockPanel1_Container.Controls.Add(this.treeList1);
            this.dockPanel1_Container.Controls.Add(this.panelControl1);
            resources.ApplyResources(this.dockPanel1_Container, "dockPanel1_Container");
            this.dockPanel1_Container.Name = "dockPanel1_Container";
            // 
            // treeList1
            // 
            this.treeList1.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.colId,
            this.tlcName,
            this.tlcInfo,
            this.colAttachments,
            this.tlcTestDate,
            this.tlcRetestDate,
            this.colIndex,
            this.colObjectType});
            this.treeList1.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.treeList1, "treeList1");
            this.treeList1.DragNodesMode = DevExpress.XtraTreeList.TreeListDragNodesMode.Multiple;
            this.treeList1.ImageIndexFieldName = "";
            this.treeList1.IsNotPrintResults = false;
            this.treeList1.KeyFieldName = "Id";
            this.treeList1.LookAndFeel.UseDefaultLookAndFeel = false;
            this.treeList1.Name = "treeList1";
            this.treeList1.OptionsBehavior.AllowExpandOnDblClick = false;
            this.treeList1.OptionsBehavior.AllowRecursiveNodeChecking = true;
            this.treeList1.OptionsBehavior.CanCloneNodesOnDrop = true;
            this.treeList1.OptionsBehavior.DragNodes = true;
            this.treeList1.OptionsBehavior.ImmediateEditor = false;
            this.treeList1.OptionsBehavior.KeepSelectedOnClick = false;
            this.treeList1.OptionsBehavior.ShowToolTips = false;
            this.treeList1.OptionsBehavior.SmartMouseHover = false;
            this.treeList1.OptionsCustomization.AllowQuickHideColumns = false;
            this.treeList1.OptionsFilter.AllowColumnMRUFilterList = false;
            this.treeList1.OptionsFilter.AllowMRUFilterList = false;
            this.treeList1.OptionsLayout.AddNewColumns = false;
            this.treeList1.OptionsMenu.EnableColumnMenu = false;
            this.treeList1.OptionsMenu.EnableFooterMenu = false;
            this.treeList1.OptionsMenu.ShowAutoFilterRowItem = false;
            this.treeList1.OptionsNavigation.MoveOnEdit = false;
            this.treeList1.OptionsPrint.PrintAllNodes = true;
            this.treeList1.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.treeList1.OptionsView.ShowHorzLines = false;
            this.treeList1.OptionsView.ShowIndentAsRowStyle = true;
            this.treeList1.OptionsView.ShowIndicator = false;
            this.treeList1.OptionsView.ShowPreview = true;
            this.treeList1.OptionsView.ShowVertLines = false;
            this.treeList1.PreviewFieldName = "Comment";
            this.treeList1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemTextEdit2,
            this.repositoryItemButtonDocument,
            this.repositoryItemCheckEditDocument,
            this.repositoryItemDateEdit,
            this.repositoryItemButtonEditFalse,
            this.repositoryItemImageComboBox1});
            this.treeList1.SelectImageList = this.TreeViewImages;
            this.treeList1.ToolTipController = this.toolTipController1;
            this.treeList1.TreeLevelWidth = 12;
            this.treeList1.CustomDrawNodeCell += new DevExpress.XtraTreeList.CustomDrawNodeCellEventHandler(this.treeList1_CustomDrawNodeCell);
            this.treeList1.CustomNodeCellEditForEditing += new DevExpress.XtraTreeList.GetCustomNodeCellEditEventHandler(this.treeList_CustomNodeCellEdit);
            this.treeList1.CustomDrawNodeImages += new DevExpress.XtraTreeList.CustomDrawNodeImagesEventHandler(this.treeList1_CustomDrawNodeImages);
            this.treeList1.BeforeDragNode += new DevExpress.XtraTreeList.BeforeDragNodeEventHandler(this.treeList1_BeforeDragNode);
            this.treeList1.EditorKeyDown += new System.Windows.Forms.KeyEventHandler(this.treeList1_EditorKeyDown);
            this.treeList1.EditorKeyUp += new System.Windows.Forms.KeyEventHandler(this.treeList1_EditorKeyUp);
            this.treeList1.AfterDragNode += new DevExpress.XtraTreeList.NodeEventHandler(this.treeList1_AfterDragNode);
            this.treeList1.DragDrop += new System.Windows.Forms.DragEventHandler(this.treeList_DragDrop);
            this.treeList1.DragOver += new System.Windows.Forms.DragEventHandler(this.treeList_DragOver);
            this.treeList1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.treeList1_KeyDown);
            this.treeList1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.treeList_MouseDoubleClick);
            this.treeList1.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.treeList1_FocusedNodeChanged);
            this.treeList1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.treeList1_MouseDown);
            this.treeList1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.TreeList1_MouseMove);
            this.treeList1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.treeList_MouseUp);
            // 
            // colId
            // 
            resources.ApplyResources(this.colId, "colId");
            this.colId.FieldName = "Id";
            this.colId.Name = "colId";
            // 
            // tlcName
            // 
            resources.ApplyResources(this.tlcName, "tlcName");
            this.tlcName.ColumnEdit = this.repositoryItemTextEdit2;
            this.tlcName.FieldName = "Name";
            this.tlcName.Name = "tlcName";
            this.tlcName.OptionsColumn.AllowEdit = false;
            this.tlcName.OptionsColumn.AllowMove = false;
            this.tlcName.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcName.OptionsColumn.AllowSize = false;
            this.tlcName.OptionsColumn.AllowSort = false;
            this.tlcName.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // repositoryItemTextEdit2
            // 
            resources.ApplyResources(this.repositoryItemTextEdit2, "repositoryItemTextEdit2");
            this.repositoryItemTextEdit2.Name = "repositoryItemTextEdit2";
            this.repositoryItemTextEdit2.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.OnEditValueChanging);
            this.repositoryItemTextEdit2.Leave += new System.EventHandler(this.repositoryItemTextEdit2_Leave);
            // 
            // tlcInfo
            // 
            resources.ApplyResources(this.tlcInfo, "tlcInfo");
            this.tlcInfo.ColumnEdit = this.repositoryItemButtonPicture;
            this.tlcInfo.FieldName = "Info";
            this.tlcInfo.Name = "tlcInfo";
            this.tlcInfo.OptionsColumn.AllowMove = false;
            this.tlcInfo.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcInfo.OptionsColumn.AllowSize = false;
            this.tlcInfo.OptionsColumn.AllowSort = false;
            this.tlcInfo.OptionsColumn.FixedWidth = true;
            this.tlcInfo.OptionsColumn.ReadOnly = true;
            this.tlcInfo.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // colAttachments
            // 
            resources.ApplyResources(this.colAttachments, "colAttachments");
            this.colAttachments.ColumnEdit = this.repositoryItemButtonDocument;
            this.colAttachments.FieldName = "Attachments";
            this.colAttachments.Name = "colAttachments";
            this.colAttachments.OptionsColumn.AllowEdit = false;
            this.colAttachments.OptionsColumn.AllowFocus = false;
            this.colAttachments.OptionsColumn.AllowMove = false;
            this.colAttachments.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.colAttachments.OptionsColumn.AllowSize = false;
            this.colAttachments.OptionsColumn.AllowSort = false;
            this.colAttachments.OptionsColumn.FixedWidth = true;
            this.colAttachments.OptionsColumn.ReadOnly = true;
            this.colAttachments.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // repositoryItemButtonDocument
            // 
            resources.ApplyResources(this.repositoryItemButtonDocument, "repositoryItemButtonDocument");
            this.repositoryItemButtonDocument.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemButtonDocument.Buttons"))), resources.GetString("repositoryItemButtonDocument.Buttons1"), ((int)(resources.GetObject("repositoryItemButtonDocument.Buttons2"))), ((bool)(resources.GetObject("repositoryItemButtonDocument.Buttons3"))), ((bool)(resources.GetObject("repositoryItemButtonDocument.Buttons4"))), ((bool)(resources.GetObject("repositoryItemButtonDocument.Buttons5"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("repositoryItemButtonDocument.Buttons6"))), ((System.Drawing.Image)(resources.GetObject("repositoryItemButtonDocument.Buttons7"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject2, resources.GetString("repositoryItemButtonDocument.Buttons8"), resources.GetObject("repositoryItemButtonDocument.Buttons9"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("repositoryItemButtonDocument.Buttons10"))), ((bool)(resources.GetObject("repositoryItemButtonDocument.Buttons11"))))});
            this.repositoryItemButtonDocument.Name = "repositoryItemButtonDocument";
            this.repositoryItemButtonDocument.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.repositoryItemButtonDocument.Click += new System.EventHandler(this.repositoryDocument_Click);
            // 
            // tlcTestDate
            // 
            resources.ApplyResources(this.tlcTestDate, "tlcTestDate");
            this.tlcTestDate.FieldName = "TestDate";
            this.tlcTestDate.Name = "tlcTestDate";
            this.tlcTestDate.OptionsColumn.AllowEdit = false;
            this.tlcTestDate.OptionsColumn.AllowFocus = false;
            this.tlcTestDate.OptionsColumn.AllowMove = false;
            this.tlcTestDate.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcTestDate.OptionsColumn.AllowSort = false;
            this.tlcTestDate.UnboundType = DevExpress.XtraTreeList.Data.UnboundColumnType.DateTime;
            // 
            // tlcRetestDate
            // 
            resources.ApplyResources(this.tlcRetestDate, "tlcRetestDate");
            this.tlcRetestDate.FieldName = "RetestDate";
            this.tlcRetestDate.Name = "tlcRetestDate";
            this.tlcRetestDate.OptionsColumn.AllowEdit = false;
            this.tlcRetestDate.OptionsColumn.AllowFocus = false;
            this.tlcRetestDate.OptionsColumn.AllowMove = false;
            this.tlcRetestDate.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcRetestDate.OptionsColumn.AllowSort = false;
            // 
            // colIndex
            // 
            this.colIndex.FieldName = "Index";
            this.colIndex.Name = "colIndex";
            resources.ApplyResources(this.colIndex, "colIndex");
            // 
            // colObjectType
            // 
            this.colObjectType.FieldName = "ObjectType";
            this.colObjectType.Name = "colObjectType";
            this.colObjectType.SortMode = DevExpress.XtraGrid.ColumnSortMode.Value;
            // 
            // repositoryItemCheckEditDocument
            // 
            resources.ApplyResources(this.repositoryItemCheckEditDocument, "repositoryItemCheckEditDocument");
            this.repositoryItemCheckEditDocument.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.UserDefined;
            this.repositoryItemCheckEditDocument.Name = "repositoryItemCheckEditDocument";
            this.repositoryItemCheckEditDocument.PictureChecked = global::Manager.Properties.Resources.Paper_clip_blue_16;
            // 
            // repositoryItemDateEdit
            // 
            resources.ApplyResources(this.repositoryItemDateEdit, "repositoryItemDateEdit");
            this.repositoryItemDateEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemDateEdit.Buttons"))))});
            this.repositoryItemDateEdit.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repositoryItemDateEdit.Name = "repositoryItemDateEdit";
            // 
            // repositoryItemButtonEditFalse
            // 
            this.repositoryItemButtonEditFalse.AllowFocused = false;
            resources.ApplyResources(this.repositoryItemButtonEditFalse, "repositoryItemButtonEditFalse");
            this.repositoryItemButtonEditFalse.Name = "repositoryItemButtonEditFalse";
            this.repositoryItemButtonEditFalse.ReadOnly = true;
            this.repositoryItemButtonEditFalse.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            // 
            // repositoryItemImageComboBox1
            // 
            resources.ApplyResources(this.repositoryItemImageComboBox1, "repositoryItemImageComboBox1");
            this.repositoryItemImageComboBox1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemImageComboBox1.Buttons"))), resources.GetString("repositoryItemImageComboBox1.Buttons1"), ((int)(resources.GetObject("repositoryItemImageComboBox1.Buttons2"))), ((bool)(resources.GetObject("repositoryItemImageComboBox1.Buttons3"))), ((bool)(resources.GetObject("repositoryItemImageComboBox1.Buttons4"))), ((bool)(resources.GetObject("repositoryItemImageComboBox1.Buttons5"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("repositoryItemImageComboBox1.Buttons6"))), ((System.Drawing.Image)(resources.GetObject("repositoryItemImageComboBox1.Buttons7"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject3, resources.GetString("repositoryItemImageComboBox1.Buttons8"), resources.GetObject("repositoryItemImageComboBox1.Buttons9"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("repositoryItemImageComboBox1.Buttons10"))), ((bool)(resources.GetObject("repositoryItemImageComboBox1.Buttons11"))))});
            this.repositoryItemImageComboBox1.CycleOnDblClick = false;
            this.repositoryItemImageComboBox1.HotTrackItems = false;
            this.repositoryItemImageComboBox1.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("repositoryItemImageComboBox1.Items"), resources.GetObject("repositoryItemImageComboBox1.Items1"), ((int)(resources.GetObject("repositoryItemImageComboBox1.Items2")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("repositoryItemImageComboBox1.Items3"), resources.GetObject("repositoryItemImageComboBox1.Items4"), ((int)(resources.GetObject("repositoryItemImageComboBox1.Items5")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("repositoryItemImageComboBox1.Items6"), resources.GetObject("repositoryItemImageComboBox1.Items7"), ((int)(resources.GetObject("repositoryItemImageComboBox1.Items8")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("repositoryItemImageComboBox1.Items9"), resources.GetObject("repositoryItemImageComboBox1.Items10"), ((int)(resources.GetObject("repositoryItemImageComboBox1.Items11"))))});
            this.repositoryItemImageComboBox1.Name = "repositoryItemImageComboBox1";
            this.repositoryItemImageComboBox1.ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.Never;
            this.repositoryItemImageComboBox1.SmallImages = this.imagesAttachment;
            // 
            // panelControl1
            // 
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.Name = "panelControl1";
            // 
            // dockProperties1
            // 
            this.dockProperties1.Controls.Add(this.controlContainer1);
            this.dockProperties1.Dock = DevExpress.XtraBars.Docking.DockingStyle.Right;
            this.dockProperties1.FloatSize = new System.Drawing.Size(200, 274);
            this.dockProperties1.ID = new System.Guid("6159a04f-61d4-4279-9fd0-d1b15a1c6a39");
            resources.ApplyResources(this.dockProperties1, "dockProperties1");
            this.dockProperties1.Name = "dockProperties1";
            this.dockProperties1.Options.AllowDockAsTabbedDocument = false;
            this.dockProperties1.Options.AllowDockBottom = false;
            this.dockProperties1.Options.AllowDockFill = false;
            this.dockProperties1.Options.AllowDockLeft = false;
            this.dockProperties1.Options.AllowDockTop = false;
            this.dockProperties1.Options.AllowFloating = false;
            this.dockProperties1.Options.FloatOnDblClick = false;
            this.dockProperties1.Options.ResizeDirection = DevExpress.XtraBars.Docking.Helpers.ResizeDirection.EastWest;
            this.dockProperties1.Options.ShowCloseButton = false;
            this.dockProperties1.Options.ShowMaximizeButton = false;
            this.dockProperties1.OriginalSize = new System.Drawing.Size(295, 200);
            // 
            // controlContainer1
            // 
            this.controlContainer1.Controls.Add(this.dockProperties2);
            resources.ApplyResources(this.controlContainer1, "controlContainer1");
            this.controlContainer1.Name = "controlContainer1";
            // 
            // dockProperties2
            // 
            resources.ApplyResources(this.dockProperties2, "dockProperties2");
            this.dockProperties2.Name = "dockProperties2";
            // 
            // treeListPopupMenu
            // 
            this.treeListPopupMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiCut, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiCopy),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiPaste),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnPasteAsSame),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiDelete),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiEdit, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnAddComment, true),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.None, false, this.AddAutotestMenuItem, false),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiAddAttachment, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiAddTextDocument),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiInstrumentData),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnPrintTreeView, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnPrintAllNodes)});
            this.treeListPopupMenu.Manager = this.barManager1;
            this.treeListPopupMenu.Name = "treeListPopupMenu";
            this.treeListPopupMenu.BeforePopup += new System.ComponentModel.CancelEventHandler(this.treeListPopupMenu_BeforePopup);
            // 
            // popupControlContainer
            // 
            this.popupControlContainer.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.popupControlContainer.Controls.Add(this.memoEdit1);
            resources.ApplyResources(this.popupControlContainer, "popupControlContainer");
            this.popupControlContainer.Manager = this.barManager1;
            this.popupControlContainer.Name = "popupControlContainer";
            this.popupControlContainer.ShowCloseButton = true;
            this.popupControlContainer.CloseUp += new System.EventHandler(this.popupControlContainer_CloseUp);
            // 
            // memoEdit1
            // 
            resources.ApplyResources(this.memoEdit1, "memoEdit1");
            this.memoEdit1.MenuManager = this.barManager1;
            this.memoEdit1.Name = "memoEdit1";
            // 
            // BaseBrowser
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.popupControlContainer);
            this.Controls.Add(this.popupControlContainerDocs);
            this.Controls.Add(this.dockProperties1);
            this.Controls.Add(this.dockTreeList);
            this.Name = "BaseBrowser";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.BaseBrowser_FormClosing);
            this.Load += new System.EventHandler(this.BaseBrowser_Load);
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonPicture)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.docsListBoxControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.attachmentRightClickpopupMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusImageCollection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TreeViewImages)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imagesAttachment)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupControlContainerDocs)).EndInit();
            this.popupControlContainerDocs.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dockManager1)).EndInit();
            this.dockTreeList.ResumeLayout(false);
            this.dockPanel1_Container.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.treeList1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonDocument)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditDocument)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEditFalse)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.dockProperties1.ResumeLayout(false);
            this.controlContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dockProperties2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeListPopupMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupControlContainer)).EndInit();
            this.popupControlContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.memoEdit1.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        #region DevExpress designer variables

        private DevExpress.Utils.ToolTipController toolTipController1;
        private DevExpress.Utils.ImageCollection imagesAttachment;
        private DevExpress.Utils.ImageCollection TreeViewImages;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
        private DevExpress.XtraBars.Docking.DockManager dockManager1;
        private DevExpress.Utils.ImageCollection statusImageCollection;
        private DevExpress.XtraBars.PopupMenu treeListPopupMenu;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.BarButtonItem AddPictureButtonItem;
        private DevExpress.XtraBars.BarButtonItem bbiAddAttachment;
        private DevExpress.XtraBars.BarButtonItem bbiAddTextDocument;
        private DevExpress.XtraBars.PopupControlContainer popupControlContainerDocs;
        private DevExpress.XtraEditors.ImageListBoxControl docsListBoxControl;
        private DevExpress.XtraBars.BarButtonItem addResultbtn;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonPicture;
        private DevExpress.XtraBars.BarButtonItem OpenWithItem;
        private DevExpress.XtraBars.BarButtonItem SendToItem;
        private DevExpress.XtraBars.PopupMenu attachmentRightClickpopupMenu;
        protected Manager.DevHelper.MyTreeList treeList1;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcName;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit2;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcInfo;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colAttachments;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEditDocument;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonDocument;
        private DevExpress.XtraBars.Docking.DockPanel dockTreeList;
        private DevExpress.XtraBars.Docking.ControlContainer dockPanel1_Container;
        private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit repositoryItemDateEdit;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcTestDate;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcRetestDate;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEditFalse;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colId;
        private DevExpress.XtraBars.BarButtonItem DeleteItem;
        private DevExpress.XtraBars.BarSubItem AddAutotestMenuItem;
        private DevExpress.XtraBars.BarButtonItem btnAddComment;
        private DevExpress.XtraBars.PopupControlContainer popupControlContainer;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.MemoEdit memoEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox repositoryItemImageComboBox1;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colIndex;
        private DevExpress.XtraBars.BarButtonItem bbiInstrumentData;
        private DevExpress.XtraBars.BarButtonItem bbiCut;
        private DevExpress.XtraBars.BarButtonItem bbiCopy;
        private DevExpress.XtraBars.BarButtonItem bbiPaste;
        private DevExpress.XtraBars.BarButtonItem bbiDelete;
        private DevExpress.XtraBars.BarButtonItem bbiEdit;
        private DevExpress.XtraBars.BarButtonItem btnPrintAllNodes;
        private DevExpress.XtraBars.BarButtonItem btnPrintTreeView;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colObjectType;
        private DevExpress.XtraBars.BarButtonItem btnPasteAsSame;
        private DevExpress.XtraEditors.PanelControl dockProperties2;
        private DevExpress.XtraBars.Docking.DockPanel dockProperties1;
        private DevExpress.XtraBars.Docking.ControlContainer controlContainer1;

        #endregion
    }
}

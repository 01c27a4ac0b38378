namespace Manager
{
    partial class LicenseManager
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LicenseManager));
            DevExpress.XtraGrid.GridLevelNode gridLevelNode1 = new DevExpress.XtraGrid.GridLevelNode();
            this.licenseKeysView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colKey = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFeature = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridLicenses = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colSerialNumber = new DevExpress.XtraGrid.Columns.GridColumn();
            this.lblInstalledLicenses = new DevExpress.XtraEditors.LabelControl();
            this.gcAddLicense = new DevExpress.XtraEditors.GroupControl();
            this.btnImportLicenses = new DevExpress.XtraEditors.SimpleButton();
            this.imageCollection24 = new DevExpress.Utils.ImageCollection(this.components);
            this.btnAddNewLicense = new DevExpress.XtraEditors.SimpleButton();
            this.lblLicenseKey = new DevExpress.XtraEditors.LabelControl();
            this.lblSerial = new DevExpress.XtraEditors.LabelControl();
            this.txtKey = new DevExpress.XtraEditors.TextEdit();
            this.txtSerial = new DevExpress.XtraEditors.TextEdit();
            this.btnSyncLic = new DevExpress.XtraEditors.SimpleButton();
            this.imageCollection16 = new DevExpress.Utils.ImageCollection(this.components);
            this.popupMenu1 = new DevExpress.XtraBars.PopupMenu(this.components);
            this.btnDeleteLicense = new DevExpress.XtraBars.BarButtonItem();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.btnStatus = new DevExpress.XtraEditors.PictureEdit();
            ((System.ComponentModel.ISupportInitialize)(this.licenseKeysView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridLicenses)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcAddLicense)).BeginInit();
            this.gcAddLicense.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection24)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtKey.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSerial.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection16)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnStatus.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // licenseKeysView
            // 
            this.licenseKeysView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colKey,
            this.colFeature});
            this.licenseKeysView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.CellFocus;
            this.licenseKeysView.GridControl = this.gridLicenses;
            this.licenseKeysView.Name = "licenseKeysView";
            this.licenseKeysView.OptionsBehavior.AutoExpandAllGroups = true;
            this.licenseKeysView.OptionsBehavior.Editable = false;
            this.licenseKeysView.OptionsBehavior.ReadOnly = true;
            this.licenseKeysView.OptionsDetail.ShowDetailTabs = false;
            this.licenseKeysView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.licenseKeysView.OptionsView.ShowGroupPanel = false;
            this.licenseKeysView.OptionsView.ShowIndicator = false;
            this.licenseKeysView.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.licenseKeysView_CustomDrawCell);
            this.licenseKeysView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.licenseKeysView_MouseDown);
            // 
            // colKey
            // 
            resources.ApplyResources(this.colKey, "colKey");
            this.colKey.FieldName = "Key";
            this.colKey.Name = "colKey";
            this.colKey.OptionsColumn.AllowEdit = false;
            this.colKey.OptionsColumn.AllowFocus = false;
            this.colKey.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colKey.OptionsColumn.AllowMove = false;
            this.colKey.OptionsColumn.ReadOnly = true;
            // 
            // colFeature
            // 
            resources.ApplyResources(this.colFeature, "colFeature");
            this.colFeature.FieldName = "FeatureSet.Name";
            this.colFeature.Name = "colFeature";
            this.colFeature.OptionsColumn.AllowEdit = false;
            this.colFeature.OptionsColumn.AllowFocus = false;
            this.colFeature.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colFeature.OptionsColumn.ReadOnly = true;
            // 
            // gridLicenses
            // 
            resources.ApplyResources(this.gridLicenses, "gridLicenses");
            this.gridLicenses.Cursor = System.Windows.Forms.Cursors.Default;
            gridLevelNode1.LevelTemplate = this.licenseKeysView;
            gridLevelNode1.RelationName = "LicenseKeys";
            this.gridLicenses.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode1});
            this.gridLicenses.MainView = this.gridView1;
            this.gridLicenses.Name = "gridLicenses";
            this.gridLicenses.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1,
            this.licenseKeysView});
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colSerialNumber});
            this.gridView1.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            this.gridView1.GridControl = this.gridLicenses;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.AutoExpandAllGroups = true;
            this.gridView1.OptionsBehavior.ReadOnly = true;
            this.gridView1.OptionsDetail.ShowDetailTabs = false;
            this.gridView1.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridView1.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.gridView1.OptionsView.AllowCellMerge = true;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            this.gridView1.OptionsView.ShowIndicator = false;
            // 
            // colSerialNumber
            // 
            resources.ApplyResources(this.colSerialNumber, "colSerialNumber");
            this.colSerialNumber.FieldName = "SerialNumber";
            this.colSerialNumber.Name = "colSerialNumber";
            this.colSerialNumber.OptionsColumn.AllowEdit = false;
            this.colSerialNumber.OptionsColumn.AllowFocus = false;
            // 
            // lblInstalledLicenses
            // 
            resources.ApplyResources(this.lblInstalledLicenses, "lblInstalledLicenses");
            this.lblInstalledLicenses.Name = "lblInstalledLicenses";
            // 
            // gcAddLicense
            // 
            resources.ApplyResources(this.gcAddLicense, "gcAddLicense");
            this.gcAddLicense.Controls.Add(this.btnStatus);
            this.gcAddLicense.Controls.Add(this.btnImportLicenses);
            this.gcAddLicense.Controls.Add(this.btnAddNewLicense);
            this.gcAddLicense.Controls.Add(this.lblLicenseKey);
            this.gcAddLicense.Controls.Add(this.lblSerial);
            this.gcAddLicense.Controls.Add(this.txtKey);
            this.gcAddLicense.Controls.Add(this.txtSerial);
            this.gcAddLicense.Name = "gcAddLicense";
            // 
            // btnImportLicenses
            // 
            resources.ApplyResources(this.btnImportLicenses, "btnImportLicenses");
            this.btnImportLicenses.Name = "btnImportLicenses";
            this.btnImportLicenses.Click += new System.EventHandler(this.btnImportLicenses_Click);
            // 
            // imageCollection24
            // 
            resources.ApplyResources(this.imageCollection24, "imageCollection24");
            this.imageCollection24.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection24.ImageStream")));
            this.imageCollection24.Images.SetKeyName(0, "base_checkmark_32.png");
            this.imageCollection24.Images.SetKeyName(1, "delete.png");
            this.imageCollection24.Images.SetKeyName(2, "refresh_16.png");
            // 
            // btnAddNewLicense
            // 
            resources.ApplyResources(this.btnAddNewLicense, "btnAddNewLicense");
            this.btnAddNewLicense.Name = "btnAddNewLicense";
            this.btnAddNewLicense.Click += new System.EventHandler(this.btnAddNewLicense_Click);
            // 
            // lblLicenseKey
            // 
            resources.ApplyResources(this.lblLicenseKey, "lblLicenseKey");
            this.lblLicenseKey.Name = "lblLicenseKey";
            // 
            // lblSerial
            // 
            resources.ApplyResources(this.lblSerial, "lblSerial");
            this.lblSerial.Name = "lblSerial";
            // 
            // txtKey
            // 
            this.txtKey.CausesValidation = false;
            resources.ApplyResources(this.txtKey, "txtKey");
            this.txtKey.Name = "txtKey";
            this.txtKey.Leave += new System.EventHandler(this.txtKey_Leave);
            // 
            // txtSerial
            // 
            resources.ApplyResources(this.txtSerial, "txtSerial");
            this.txtSerial.Name = "txtSerial";
            this.txtSerial.Properties.Mask.EditMask = resources.GetString("txtSerial.Properties.Mask.EditMask");
            this.txtSerial.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("txtSerial.Properties.Mask.MaskType")));
            // 
            // btnSyncLic
            // 
            resources.ApplyResources(this.btnSyncLic, "btnSyncLic");
            this.btnSyncLic.ImageIndex = 0;
            this.btnSyncLic.ImageList = this.imageCollection16;
            this.btnSyncLic.Name = "btnSyncLic";
            this.btnSyncLic.Click += new System.EventHandler(this.btnSyncLic_Click);
            // 
            // imageCollection16
            // 
            this.imageCollection16.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection16.ImageStream")));
            this.imageCollection16.Images.SetKeyName(0, "refresh_16.png");
            // 
            // popupMenu1
            // 
            this.popupMenu1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.btnDeleteLicense)});
            this.popupMenu1.Manager = this.barManager1;
            this.popupMenu1.Name = "popupMenu1";
            // 
            // btnDeleteLicense
            // 
            resources.ApplyResources(this.btnDeleteLicense, "btnDeleteLicense");
            this.btnDeleteLicense.Id = 0;
            this.btnDeleteLicense.Name = "btnDeleteLicense";
            this.btnDeleteLicense.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnDeleteLicense_ItemClick);
            // 
            // barManager1
            // 
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.btnDeleteLicense});
            this.barManager1.MaxItemId = 1;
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
            // btnStatus
            // 
            resources.ApplyResources(this.btnStatus, "btnStatus");
            this.btnStatus.MenuManager = this.barManager1;
            this.btnStatus.Name = "btnStatus";
            this.btnStatus.Properties.AllowFocused = false;
            this.btnStatus.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("pictureEdit1.Properties.Appearance.BackColor")));
            this.btnStatus.Properties.Appearance.Options.UseBackColor = true;
            this.btnStatus.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.btnStatus.Properties.NullText = resources.GetString("pictureEdit1.Properties.NullText");
            this.btnStatus.Properties.ReadOnly = true;
            // 
            // LicenseManager
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnSyncLic);
            this.Controls.Add(this.gcAddLicense);
            this.Controls.Add(this.gridLicenses);
            this.Controls.Add(this.lblInstalledLicenses);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "LicenseManager";
            this.Load += new System.EventHandler(this.LicenseManager_Load);
            ((System.ComponentModel.ISupportInitialize)(this.licenseKeysView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridLicenses)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcAddLicense)).EndInit();
            this.gcAddLicense.ResumeLayout(false);
            this.gcAddLicense.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection24)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtKey.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSerial.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection16)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnStatus.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraEditors.LabelControl lblInstalledLicenses;
        private DevExpress.XtraGrid.GridControl gridLicenses;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraEditors.GroupControl gcAddLicense;
        private DevExpress.XtraEditors.SimpleButton btnAddNewLicense;
        private DevExpress.XtraEditors.LabelControl lblLicenseKey;
        private DevExpress.XtraEditors.LabelControl lblSerial;
        private DevExpress.XtraEditors.TextEdit txtKey;
        private DevExpress.XtraEditors.TextEdit txtSerial;
        private DevExpress.Utils.ImageCollection imageCollection24;
        private DevExpress.XtraGrid.Views.Grid.GridView licenseKeysView;
        private DevExpress.XtraGrid.Columns.GridColumn colKey;
        private DevExpress.XtraGrid.Columns.GridColumn colFeature;
        private DevExpress.XtraGrid.Columns.GridColumn colSerialNumber;
        private DevExpress.XtraEditors.SimpleButton btnImportLicenses;
        private DevExpress.XtraEditors.SimpleButton btnSyncLic;
        private DevExpress.Utils.ImageCollection imageCollection16;
        private DevExpress.XtraBars.PopupMenu popupMenu1;
        private DevExpress.XtraBars.BarButtonItem btnDeleteLicense;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraEditors.PictureEdit btnStatus;
    }
}

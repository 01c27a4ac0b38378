namespace Manager.Controls
{
    partial class StructureNameControl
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StructureNameControl));
            this.gridControlDefNames = new DevExpress.XtraGrid.GridControl();
            this.gridViewDefNames = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colPicture = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemPictureEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
            this.colCaption = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCustom = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlDefNames)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewDefNames)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit1)).BeginInit();
            this.SuspendLayout();
            // 
            // gridControlDefNames
            // 
            this.gridControlDefNames.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.gridControlDefNames, "gridControlDefNames");
            this.gridControlDefNames.MainView = this.gridViewDefNames;
            this.gridControlDefNames.Name = "gridControlDefNames";
            this.gridControlDefNames.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemPictureEdit1});
            this.gridControlDefNames.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewDefNames});
            // 
            // gridViewDefNames
            // 
            this.gridViewDefNames.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colPicture,
            this.colCaption,
            this.colCustom});
            this.gridViewDefNames.GridControl = this.gridControlDefNames;
            this.gridViewDefNames.Name = "gridViewDefNames";
            this.gridViewDefNames.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewDefNames.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewDefNames.OptionsBehavior.AllowFixedGroups = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewDefNames.OptionsBehavior.AllowIncrementalSearch = true;
            this.gridViewDefNames.OptionsCustomization.AllowColumnMoving = false;
            this.gridViewDefNames.OptionsCustomization.AllowFilter = false;
            this.gridViewDefNames.OptionsCustomization.AllowGroup = false;
            this.gridViewDefNames.OptionsCustomization.AllowQuickHideColumns = false;
            this.gridViewDefNames.OptionsCustomization.AllowSort = false;
            this.gridViewDefNames.OptionsFilter.AllowFilterEditor = false;
            this.gridViewDefNames.OptionsFind.AllowFindPanel = false;
            this.gridViewDefNames.OptionsMenu.EnableColumnMenu = false;
            this.gridViewDefNames.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridViewDefNames.OptionsMenu.ShowGroupSortSummaryItems = false;
            this.gridViewDefNames.OptionsMenu.ShowSplitItem = false;
            this.gridViewDefNames.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridViewDefNames.OptionsSelection.EnableAppearanceHideSelection = false;
            this.gridViewDefNames.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.gridViewDefNames.OptionsView.ShowGroupPanel = false;
            this.gridViewDefNames.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gridViewDefNames_CellValueChanged);
            // 
            // colPicture
            // 
            resources.ApplyResources(this.colPicture, "colPicture");
            this.colPicture.ColumnEdit = this.repositoryItemPictureEdit1;
            this.colPicture.FieldName = "Picture";
            this.colPicture.Name = "colPicture";
            this.colPicture.OptionsColumn.AllowEdit = false;
            this.colPicture.OptionsColumn.AllowFocus = false;
            this.colPicture.OptionsColumn.AllowSize = false;
            this.colPicture.OptionsFilter.AllowFilter = false;
            // 
            // repositoryItemPictureEdit1
            // 
            this.repositoryItemPictureEdit1.Name = "repositoryItemPictureEdit1";
            // 
            // colCaption
            // 
            resources.ApplyResources(this.colCaption, "colCaption");
            this.colCaption.FieldName = "Caption";
            this.colCaption.Name = "colCaption";
            this.colCaption.OptionsColumn.AllowEdit = false;
            this.colCaption.OptionsColumn.AllowFocus = false;
            this.colCaption.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colCaption.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.colCaption.OptionsColumn.AllowShowHide = false;
            this.colCaption.OptionsColumn.ReadOnly = true;
            this.colCaption.OptionsColumn.ShowInCustomizationForm = false;
            this.colCaption.OptionsColumn.ShowInExpressionEditor = false;
            this.colCaption.OptionsFilter.AllowFilter = false;
            this.colCaption.OptionsFilter.ShowBlanksFilterItems = DevExpress.Utils.DefaultBoolean.False;
            // 
            // colCustom
            // 
            resources.ApplyResources(this.colCustom, "colCustom");
            this.colCustom.FieldName = "CustomCaption";
            this.colCustom.Name = "colCustom";
            this.colCustom.OptionsColumn.AllowMove = false;
            this.colCustom.OptionsColumn.AllowShowHide = false;
            this.colCustom.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colCustom.OptionsFilter.AllowFilter = false;
            // 
            // StructureNameControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gridControlDefNames);
            this.Name = "StructureNameControl";
            ((System.ComponentModel.ISupportInitialize)(this.gridControlDefNames)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewDefNames)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit1)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private DevExpress.XtraGrid.Views.Grid.GridView gridViewDefNames;
        private DevExpress.XtraGrid.Columns.GridColumn colPicture;
        private DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit repositoryItemPictureEdit1;
        private DevExpress.XtraGrid.Columns.GridColumn colCaption;
        private DevExpress.XtraGrid.Columns.GridColumn colCustom;
        public DevExpress.XtraGrid.GridControl gridControlDefNames;
    }
}

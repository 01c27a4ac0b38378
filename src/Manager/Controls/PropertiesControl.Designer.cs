namespace Manager.Controls
{
    partial class PropertiesControl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PropertiesControl));
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            this.repositoryItemPopupContainerEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit();
            this.popupContainerControl1 = new DevExpress.XtraEditors.PopupContainerControl();
            this.repositoryItemComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.propertyGridControl1 = new DevExpress.XtraVerticalGrid.PropertyGridControl();
            this.repositoryItemDateEdit = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
            this.repositoryItemLookUpEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.repositoryItemDateTimeEdit = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
            this.repositoryItemReadOnly = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.repositoryItemButtonEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.repositoryItemValueUnit = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.repositoryItemAffiliation = new DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit();
            this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.propertyDescriptionControl1 = new DevExpress.XtraVerticalGrid.PropertyDescriptionControl();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPopupContainerEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupContainerControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.propertyGridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateTimeEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateTimeEdit.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemReadOnly)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemValueUnit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemAffiliation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
            this.SuspendLayout();
            // 
            // repositoryItemPopupContainerEdit1
            // 
            this.repositoryItemPopupContainerEdit1.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.repositoryItemPopupContainerEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemPopupContainerEdit1.Buttons"))))});
            this.repositoryItemPopupContainerEdit1.Name = "repositoryItemPopupContainerEdit1";
            this.repositoryItemPopupContainerEdit1.PopupControl = this.popupContainerControl1;
            this.repositoryItemPopupContainerEdit1.PopupFormMinSize = new System.Drawing.Size(100, 30);
            this.repositoryItemPopupContainerEdit1.PopupResizeMode = DevExpress.XtraEditors.Controls.ResizeMode.FrameResize;
            this.repositoryItemPopupContainerEdit1.ShowPopupCloseButton = false;
            this.repositoryItemPopupContainerEdit1.UsePopupControlMinSize = true;
            this.repositoryItemPopupContainerEdit1.Closed += new DevExpress.XtraEditors.Controls.ClosedEventHandler(this.popupContainer_Closed);
            this.repositoryItemPopupContainerEdit1.Popup += new System.EventHandler(this.repositoryItemPopupContainerEdit1_Popup);
            this.repositoryItemPopupContainerEdit1.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.OnEditValueChanging);
            this.repositoryItemPopupContainerEdit1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.repositoryItem_KeyDown);
            // 
            // popupContainerControl1
            // 
            this.popupContainerControl1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("popupContainerControl1.Appearance.BackColor")));
            this.popupContainerControl1.Appearance.BackColor2 = ((System.Drawing.Color)(resources.GetObject("popupContainerControl1.Appearance.BackColor2")));
            this.popupContainerControl1.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("popupContainerControl1.Appearance.GradientMode")));
            this.popupContainerControl1.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.popupContainerControl1, "popupContainerControl1");
            this.popupContainerControl1.Name = "popupContainerControl1";
            // 
            // repositoryItemComboBox
            // 
            this.repositoryItemComboBox.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.repositoryItemComboBox.AutoComplete = false;
            resources.ApplyResources(this.repositoryItemComboBox, "repositoryItemComboBox");
            this.repositoryItemComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemComboBox.Buttons"))))});
            this.repositoryItemComboBox.CycleOnDblClick = false;
            this.repositoryItemComboBox.Name = "repositoryItemComboBox";
            this.repositoryItemComboBox.Closed += new DevExpress.XtraEditors.Controls.ClosedEventHandler(this.repositoryItemComboBox_Closed);
            this.repositoryItemComboBox.Popup += new System.EventHandler(this.repositoryItemComboBox_Popup);
            this.repositoryItemComboBox.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.OnEditValueChanging);
            this.repositoryItemComboBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.repositoryItem_KeyDown);
            // 
            // propertyGridControl1
            // 
            this.propertyGridControl1.AutoGenerateRows = true;
            resources.ApplyResources(this.propertyGridControl1, "propertyGridControl1");
            this.propertyGridControl1.Name = "propertyGridControl1";
            this.propertyGridControl1.OptionsBehavior.CopyToClipboardWithRowHeaders = false;
            this.propertyGridControl1.OptionsBehavior.PropertySort = DevExpress.XtraVerticalGrid.PropertySort.NoSort;
            this.propertyGridControl1.OptionsBehavior.ResizeRowHeaders = false;
            this.propertyGridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemPopupContainerEdit1,
            this.repositoryItemComboBox,
            this.repositoryItemDateEdit,
            this.repositoryItemLookUpEdit1,
            this.repositoryItemDateTimeEdit,
            this.repositoryItemReadOnly,
            this.repositoryItemButtonEdit1,
            this.repositoryItemValueUnit,
            this.repositoryItemAffiliation,
            this.repositoryItemTextEdit1});
            this.propertyGridControl1.FocusedRowChanged += new DevExpress.XtraVerticalGrid.Events.FocusedRowChangedEventHandler(this.FocusedRowChanged);
            this.propertyGridControl1.CustomRecordCellEdit += new DevExpress.XtraVerticalGrid.Events.GetCustomRowCellEditEventHandler(this.ProeprtyGrid_customRecordCellEdit);
            this.propertyGridControl1.CustomRecordCellEditForEditing += new DevExpress.XtraVerticalGrid.Events.GetCustomRowCellEditEventHandler(this.propertyGridControl1_CustomRecordCellEditForEditing);
            this.propertyGridControl1.CellValueChanged += new DevExpress.XtraVerticalGrid.Events.CellValueChangedEventHandler(this.propertyGrid_CellValueChanged);
            // 
            // repositoryItemDateEdit
            // 
            this.repositoryItemDateEdit.AllowDropDownWhenReadOnly = DevExpress.Utils.DefaultBoolean.False;
            this.repositoryItemDateEdit.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            resources.ApplyResources(this.repositoryItemDateEdit, "repositoryItemDateEdit");
            this.repositoryItemDateEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemDateEdit.Buttons"))))});
            this.repositoryItemDateEdit.CalendarTimeEditing = DevExpress.Utils.DefaultBoolean.False;
            this.repositoryItemDateEdit.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repositoryItemDateEdit.CalendarTimeProperties.DisplayFormat.FormatString = "d";
            this.repositoryItemDateEdit.CalendarTimeProperties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.repositoryItemDateEdit.CalendarTimeProperties.EditFormat.FormatString = "d";
            this.repositoryItemDateEdit.CalendarTimeProperties.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.repositoryItemDateEdit.CalendarView = DevExpress.XtraEditors.Repository.CalendarView.Classic;
            this.repositoryItemDateEdit.Name = "repositoryItemDateEdit";
            this.repositoryItemDateEdit.VistaDisplayMode = DevExpress.Utils.DefaultBoolean.True;
            this.repositoryItemDateEdit.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.OnEditValueChanging);
            this.repositoryItemDateEdit.KeyDown += new System.Windows.Forms.KeyEventHandler(this.repositoryItem_KeyDown);
            // 
            // repositoryItemLookUpEdit1
            // 
            this.repositoryItemLookUpEdit1.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            resources.ApplyResources(this.repositoryItemLookUpEdit1, "repositoryItemLookUpEdit1");
            this.repositoryItemLookUpEdit1.BestFitMode = DevExpress.XtraEditors.Controls.BestFitMode.BestFit;
            this.repositoryItemLookUpEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEdit1.Buttons"))))});
            this.repositoryItemLookUpEdit1.ImmediatePopup = true;
            this.repositoryItemLookUpEdit1.Name = "repositoryItemLookUpEdit1";
            this.repositoryItemLookUpEdit1.SearchMode = DevExpress.XtraEditors.Controls.SearchMode.AutoComplete;
            this.repositoryItemLookUpEdit1.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.repositoryItemLookUpEdit1.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.OnEditValueChanging);
            this.repositoryItemLookUpEdit1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.repositoryItem_KeyDown);
            // 
            // repositoryItemDateTimeEdit
            // 
            this.repositoryItemDateTimeEdit.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            resources.ApplyResources(this.repositoryItemDateTimeEdit, "repositoryItemDateTimeEdit");
            this.repositoryItemDateTimeEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemDateTimeEdit.Buttons"))))});
            this.repositoryItemDateTimeEdit.CalendarTimeEditing = DevExpress.Utils.DefaultBoolean.True;
            this.repositoryItemDateTimeEdit.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repositoryItemDateTimeEdit.CalendarTimeProperties.DisplayFormat.FormatString = "f";
            this.repositoryItemDateTimeEdit.CalendarTimeProperties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.repositoryItemDateTimeEdit.CalendarTimeProperties.EditFormat.FormatString = "f";
            this.repositoryItemDateTimeEdit.CalendarTimeProperties.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.repositoryItemDateTimeEdit.CalendarTimeProperties.Mask.EditMask = resources.GetString("repositoryItemDateTimeEdit.CalendarTimeProperties.Mask.EditMask");
            this.repositoryItemDateTimeEdit.CalendarView = DevExpress.XtraEditors.Repository.CalendarView.Classic;
            this.repositoryItemDateTimeEdit.DisplayFormat.FormatString = "f";
            this.repositoryItemDateTimeEdit.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.repositoryItemDateTimeEdit.EditFormat.FormatString = "f";
            this.repositoryItemDateTimeEdit.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.repositoryItemDateTimeEdit.Mask.EditMask = resources.GetString("repositoryItemDateTimeEdit.Mask.EditMask");
            this.repositoryItemDateTimeEdit.Name = "repositoryItemDateTimeEdit";
            this.repositoryItemDateTimeEdit.VistaDisplayMode = DevExpress.Utils.DefaultBoolean.True;
            this.repositoryItemDateTimeEdit.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.OnEditValueChanging);
            this.repositoryItemDateTimeEdit.KeyDown += new System.Windows.Forms.KeyEventHandler(this.repositoryItem_KeyDown);
            // 
            // repositoryItemReadOnly
            // 
            this.repositoryItemReadOnly.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            resources.ApplyResources(this.repositoryItemReadOnly, "repositoryItemReadOnly");
            this.repositoryItemReadOnly.Name = "repositoryItemReadOnly";
            this.repositoryItemReadOnly.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.repositoryItemReadOnly.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.OnEditValueChanging);
            // 
            // repositoryItemButtonEdit1
            // 
            this.repositoryItemButtonEdit1.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            resources.ApplyResources(this.repositoryItemButtonEdit1, "repositoryItemButtonEdit1");
            this.repositoryItemButtonEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repositoryItemButtonEdit1.Name = "repositoryItemButtonEdit1";
            this.repositoryItemButtonEdit1.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.OnEditValueChanging);
            this.repositoryItemButtonEdit1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.repositoryItem_KeyDown);
            // 
            // repositoryItemValueUnit
            // 
            this.repositoryItemValueUnit.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.repositoryItemValueUnit.AutoComplete = false;
            resources.ApplyResources(this.repositoryItemValueUnit, "repositoryItemValueUnit");
            this.repositoryItemValueUnit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemValueUnit.Buttons"))), resources.GetString("repositoryItemValueUnit.Buttons1"), ((int)(resources.GetObject("repositoryItemValueUnit.Buttons2"))), ((bool)(resources.GetObject("repositoryItemValueUnit.Buttons3"))), ((bool)(resources.GetObject("repositoryItemValueUnit.Buttons4"))), ((bool)(resources.GetObject("repositoryItemValueUnit.Buttons5"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("repositoryItemValueUnit.Buttons6"))), ((System.Drawing.Image)(resources.GetObject("repositoryItemValueUnit.Buttons7"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, resources.GetString("repositoryItemValueUnit.Buttons8"), resources.GetObject("repositoryItemValueUnit.Buttons9"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("repositoryItemValueUnit.Buttons10"))), ((bool)(resources.GetObject("repositoryItemValueUnit.Buttons11"))))});
            this.repositoryItemValueUnit.CycleOnDblClick = false;
            this.repositoryItemValueUnit.Name = "repositoryItemValueUnit";
            this.repositoryItemValueUnit.Popup += new System.EventHandler(this.repositoryItemComboBox_Popup);
            this.repositoryItemValueUnit.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.OnEditValueChanging);
            this.repositoryItemValueUnit.KeyDown += new System.Windows.Forms.KeyEventHandler(this.repositoryItem_KeyDown);
            this.repositoryItemValueUnit.Validating += new System.ComponentModel.CancelEventHandler(this.repositoryItemValueUnit_Validating);
            // 
            // repositoryItemAffiliation
            // 
            resources.ApplyResources(this.repositoryItemAffiliation, "repositoryItemAffiliation");
            this.repositoryItemAffiliation.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemAffiliation.Buttons"))))});
            this.repositoryItemAffiliation.Name = "repositoryItemAffiliation";
            this.repositoryItemAffiliation.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.repositoryItemAffiliation_ButtonClick);
            this.repositoryItemAffiliation.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.OnEditValueChanging);
            this.repositoryItemAffiliation.KeyDown += new System.Windows.Forms.KeyEventHandler(this.repositoryItem_KeyDown);
            // 
            // repositoryItemTextEdit1
            // 
            resources.ApplyResources(this.repositoryItemTextEdit1, "repositoryItemTextEdit1");
            this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            this.repositoryItemTextEdit1.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.OnEditValueChanging);
            // 
            // propertyDescriptionControl1
            // 
            resources.ApplyResources(this.propertyDescriptionControl1, "propertyDescriptionControl1");
            this.propertyDescriptionControl1.Name = "propertyDescriptionControl1";
            this.propertyDescriptionControl1.PropertyGrid = this.propertyGridControl1;
            this.propertyDescriptionControl1.TabStop = false;
            // 
            // PropertiesControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.popupContainerControl1);
            this.Controls.Add(this.propertyGridControl1);
            this.Controls.Add(this.propertyDescriptionControl1);
            this.DoubleBuffered = true;
            this.Name = "PropertiesControl";
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPopupContainerEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupContainerControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.propertyGridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateTimeEdit.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateTimeEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemReadOnly)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemValueUnit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemAffiliation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit repositoryItemPopupContainerEdit1;
        private DevExpress.XtraEditors.PopupContainerControl popupContainerControl1;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox;
        private DevExpress.XtraVerticalGrid.PropertyGridControl propertyGridControl1;
        private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit repositoryItemDateEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit repositoryItemDateTimeEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemReadOnly;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemValueUnit;
        private DevExpress.XtraVerticalGrid.PropertyDescriptionControl propertyDescriptionControl1;
        private DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit repositoryItemAffiliation;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
    }
}

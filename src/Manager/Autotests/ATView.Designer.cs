namespace Manager.Autotests
{
    partial class ATView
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ATView));
            this.functionListBox = new DevExpress.XtraEditors.ListBoxControl();
            this.commandDefinitionflowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.stepsFlowControl = new System.Windows.Forms.FlowLayoutPanel();
            this.headerPanel = new DevExpress.XtraEditors.PanelControl();
            this.lblDescription = new DevExpress.XtraEditors.LabelControl();
            this.pictureEdit1 = new DevExpress.XtraEditors.PictureEdit();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.bbiDelete = new DevExpress.XtraBars.BarButtonItem();
            this.bbiCopy = new DevExpress.XtraBars.BarButtonItem();
            this.bbiPastebefore = new DevExpress.XtraBars.BarButtonItem();
            this.bbiPasteAfter = new DevExpress.XtraBars.BarButtonItem();
            this.lblAutotestName = new DevExpress.XtraEditors.LabelControl();
            this.pmRightClick = new DevExpress.XtraBars.PopupMenu(this.components);
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.xtraTabControl2 = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPage3 = new DevExpress.XtraTab.XtraTabPage();
            this.xtraTabPage4 = new DevExpress.XtraTab.XtraTabPage();
            this.inspectionsListBoxControl = new DevExpress.XtraEditors.ListBoxControl();
            this.FlowCommandsGroupControl = new DevExpress.XtraEditors.GroupControl();
            this.panelControl3 = new DevExpress.XtraEditors.PanelControl();
            this.mainPanel = new DevExpress.XtraEditors.PanelControl();
            this.flowLayoutPanel = new DevExpress.XtraEditors.PanelControl();
            this.propertyPanel = new DevExpress.XtraEditors.PanelControl();
            this.chkReadonly = new DevExpress.XtraEditors.CheckEdit();
            this.lblAutotestCode = new DevExpress.XtraEditors.LabelControl();
            this.txtAT_Code = new DevExpress.XtraEditors.TextEdit();
            this.cbLock = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.functionListBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.headerPanel)).BeginInit();
            this.headerPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pmRightClick)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl2)).BeginInit();
            this.xtraTabControl2.SuspendLayout();
            this.xtraTabPage3.SuspendLayout();
            this.xtraTabPage4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.inspectionsListBoxControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FlowCommandsGroupControl)).BeginInit();
            this.FlowCommandsGroupControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainPanel)).BeginInit();
            this.mainPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.flowLayoutPanel)).BeginInit();
            this.flowLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.propertyPanel)).BeginInit();
            this.propertyPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkReadonly.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAT_Code.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbLock.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // functionListBox
            // 
            this.functionListBox.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("functionListBox.Appearance.BackColor")));
            this.functionListBox.Appearance.Options.UseBackColor = true;
            this.functionListBox.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            resources.ApplyResources(this.functionListBox, "functionListBox");
            this.functionListBox.HotTrackSelectMode = DevExpress.XtraEditors.HotTrackSelectMode.SelectItemOnHotTrackEx;
            this.functionListBox.Name = "functionListBox";
            this.functionListBox.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.functionListBox_MouseDoubleClick);
            this.functionListBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.List_MouseDown);
            this.functionListBox.MouseMove += new System.Windows.Forms.MouseEventHandler(this.List_MouseMove);
            // 
            // commandDefinitionflowLayoutPanel
            // 
            resources.ApplyResources(this.commandDefinitionflowLayoutPanel, "commandDefinitionflowLayoutPanel");
            this.commandDefinitionflowLayoutPanel.Name = "commandDefinitionflowLayoutPanel";
            // 
            // stepsFlowControl
            // 
            this.stepsFlowControl.AllowDrop = true;
            resources.ApplyResources(this.stepsFlowControl, "stepsFlowControl");
            this.stepsFlowControl.ForeColor = System.Drawing.Color.Black;
            this.stepsFlowControl.Name = "stepsFlowControl";
            this.stepsFlowControl.Click += new System.EventHandler(this.stepsFlowControl_Click);
            this.stepsFlowControl.DragDrop += new System.Windows.Forms.DragEventHandler(this.stepsFlowControl_DragDrop);
            this.stepsFlowControl.DragOver += new System.Windows.Forms.DragEventHandler(this.stepsFlowControl_DragOver);
            // 
            // headerPanel
            // 
            this.headerPanel.Controls.Add(this.lblDescription);
            this.headerPanel.Controls.Add(this.pictureEdit1);
            this.headerPanel.Controls.Add(this.lblAutotestName);
            resources.ApplyResources(this.headerPanel, "headerPanel");
            this.headerPanel.Name = "headerPanel";
            // 
            // lblDescription
            // 
            resources.ApplyResources(this.lblDescription, "lblDescription");
            this.lblDescription.Name = "lblDescription";
            // 
            // pictureEdit1
            // 
            resources.ApplyResources(this.pictureEdit1, "pictureEdit1");
            this.pictureEdit1.MenuManager = this.barManager1;
            this.pictureEdit1.Name = "pictureEdit1";
            this.pictureEdit1.Properties.AllowFocused = false;
            this.pictureEdit1.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("pictureEdit1.Properties.Appearance.BackColor")));
            this.pictureEdit1.Properties.Appearance.Options.UseBackColor = true;
            this.pictureEdit1.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.pictureEdit1.Properties.NullText = resources.GetString("pictureEdit1.Properties.NullText");
            this.pictureEdit1.Properties.ReadOnly = true;
            this.pictureEdit1.Properties.ShowMenu = false;
            this.pictureEdit1.Properties.ShowZoomSubMenu = DevExpress.Utils.DefaultBoolean.False;
            this.pictureEdit1.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Zoom;
            this.pictureEdit1.ShowToolTips = false;
            // 
            // barManager1
            // 
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.bbiDelete,
            this.bbiCopy,
            this.bbiPastebefore,
            this.bbiPasteAfter});
            this.barManager1.MaxItemId = 4;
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
            // bbiDelete
            // 
            resources.ApplyResources(this.bbiDelete, "bbiDelete");
            this.bbiDelete.Id = 0;
            this.bbiDelete.Name = "bbiDelete";
            this.bbiDelete.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiDelete_ItemClick);
            // 
            // bbiCopy
            // 
            resources.ApplyResources(this.bbiCopy, "bbiCopy");
            this.bbiCopy.Id = 1;
            this.bbiCopy.Name = "bbiCopy";
            this.bbiCopy.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiCopy_ItemClick);
            // 
            // bbiPastebefore
            // 
            resources.ApplyResources(this.bbiPastebefore, "bbiPastebefore");
            this.bbiPastebefore.Id = 2;
            this.bbiPastebefore.Name = "bbiPastebefore";
            this.bbiPastebefore.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiPasteBefore_ItemClick);
            // 
            // bbiPasteAfter
            // 
            resources.ApplyResources(this.bbiPasteAfter, "bbiPasteAfter");
            this.bbiPasteAfter.Id = 3;
            this.bbiPasteAfter.Name = "bbiPasteAfter";
            this.bbiPasteAfter.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiPasteAfter_ItemClick);
            // 
            // lblAutotestName
            // 
            this.lblAutotestName.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lblAutotestName.Appearance.Font")));
            this.lblAutotestName.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("lblAutotestName.Appearance.ForeColor")));
            resources.ApplyResources(this.lblAutotestName, "lblAutotestName");
            this.lblAutotestName.Name = "lblAutotestName";
            // 
            // pmRightClick
            // 
            this.pmRightClick.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiCopy),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiPastebefore),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiPasteAfter),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiDelete)});
            this.pmRightClick.Manager = this.barManager1;
            this.pmRightClick.Name = "pmRightClick";
            // 
            // panelControl2
            // 
            this.panelControl2.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("panelControl2.Appearance.BackColor")));
            this.panelControl2.Appearance.Options.UseBackColor = true;
            this.panelControl2.Controls.Add(this.groupControl1);
            this.panelControl2.Controls.Add(this.FlowCommandsGroupControl);
            resources.ApplyResources(this.panelControl2, "panelControl2");
            this.panelControl2.Name = "panelControl2";
            // 
            // groupControl1
            // 
            this.groupControl1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("groupControl1.Appearance.BackColor")));
            this.groupControl1.Appearance.Options.UseBackColor = true;
            this.groupControl1.Controls.Add(this.xtraTabControl2);
            resources.ApplyResources(this.groupControl1, "groupControl1");
            this.groupControl1.Name = "groupControl1";
            // 
            // xtraTabControl2
            // 
            resources.ApplyResources(this.xtraTabControl2, "xtraTabControl2");
            this.xtraTabControl2.Name = "xtraTabControl2";
            this.xtraTabControl2.SelectedTabPage = this.xtraTabPage3;
            this.xtraTabControl2.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage3,
            this.xtraTabPage4});
            // 
            // xtraTabPage3
            // 
            this.xtraTabPage3.Controls.Add(this.functionListBox);
            this.xtraTabPage3.Name = "xtraTabPage3";
            resources.ApplyResources(this.xtraTabPage3, "xtraTabPage3");
            // 
            // xtraTabPage4
            // 
            this.xtraTabPage4.Controls.Add(this.inspectionsListBoxControl);
            this.xtraTabPage4.Name = "xtraTabPage4";
            resources.ApplyResources(this.xtraTabPage4, "xtraTabPage4");
            // 
            // inspectionsListBoxControl
            // 
            this.inspectionsListBoxControl.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("inspectionsListBoxControl.Appearance.BackColor")));
            this.inspectionsListBoxControl.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.inspectionsListBoxControl, "inspectionsListBoxControl");
            this.inspectionsListBoxControl.HotTrackSelectMode = DevExpress.XtraEditors.HotTrackSelectMode.SelectItemOnHotTrackEx;
            this.inspectionsListBoxControl.Name = "inspectionsListBoxControl";
            this.inspectionsListBoxControl.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.inspectionsListBoxControl_MouseDoubleClick);
            this.inspectionsListBoxControl.MouseDown += new System.Windows.Forms.MouseEventHandler(this.List_MouseDown);
            this.inspectionsListBoxControl.MouseMove += new System.Windows.Forms.MouseEventHandler(this.List_MouseMove);
            // 
            // FlowCommandsGroupControl
            // 
            this.FlowCommandsGroupControl.Controls.Add(this.commandDefinitionflowLayoutPanel);
            resources.ApplyResources(this.FlowCommandsGroupControl, "FlowCommandsGroupControl");
            this.FlowCommandsGroupControl.Name = "FlowCommandsGroupControl";
            // 
            // panelControl3
            // 
            this.panelControl3.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Style3D;
            resources.ApplyResources(this.panelControl3, "panelControl3");
            this.panelControl3.Name = "panelControl3";
            // 
            // mainPanel
            // 
            resources.ApplyResources(this.mainPanel, "mainPanel");
            this.mainPanel.Controls.Add(this.flowLayoutPanel);
            this.mainPanel.Controls.Add(this.propertyPanel);
            this.mainPanel.Controls.Add(this.headerPanel);
            this.mainPanel.Name = "mainPanel";
            // 
            // flowLayoutPanel
            // 
            resources.ApplyResources(this.flowLayoutPanel, "flowLayoutPanel");
            this.flowLayoutPanel.Controls.Add(this.stepsFlowControl);
            this.flowLayoutPanel.Name = "flowLayoutPanel";
            // 
            // propertyPanel
            // 
            this.propertyPanel.Controls.Add(this.chkReadonly);
            this.propertyPanel.Controls.Add(this.lblAutotestCode);
            this.propertyPanel.Controls.Add(this.txtAT_Code);
            this.propertyPanel.Controls.Add(this.cbLock);
            resources.ApplyResources(this.propertyPanel, "propertyPanel");
            this.propertyPanel.Name = "propertyPanel";
            // 
            // chkReadonly
            // 
            resources.ApplyResources(this.chkReadonly, "chkReadonly");
            this.chkReadonly.MenuManager = this.barManager1;
            this.chkReadonly.Name = "chkReadonly";
            this.chkReadonly.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("chkReadonly.Properties.Appearance.Font")));
            this.chkReadonly.Properties.Appearance.Options.UseFont = true;
            this.chkReadonly.Properties.Caption = resources.GetString("chkReadonly.Properties.Caption");
            this.chkReadonly.CheckedChanged += new System.EventHandler(this.chkReadonly_CheckedChanged);
            // 
            // lblAutotestCode
            // 
            this.lblAutotestCode.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lblAutotestCode.Appearance.Font")));
            resources.ApplyResources(this.lblAutotestCode, "lblAutotestCode");
            this.lblAutotestCode.Name = "lblAutotestCode";
            // 
            // txtAT_Code
            // 
            resources.ApplyResources(this.txtAT_Code, "txtAT_Code");
            this.txtAT_Code.MenuManager = this.barManager1;
            this.txtAT_Code.Name = "txtAT_Code";
            this.txtAT_Code.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("txtAT_Code.Properties.Appearance.BackColor")));
            this.txtAT_Code.Properties.Appearance.Options.UseBackColor = true;
            this.txtAT_Code.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.txtAT_Code.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("txtAT_Code.Properties.Mask.AutoComplete")));
            this.txtAT_Code.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("txtAT_Code.Properties.Mask.ShowPlaceHolders")));
            this.txtAT_Code.Properties.MaxLength = 4;
            this.txtAT_Code.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.txtAT_Code_EditValueChanging);
            this.txtAT_Code.Validating += new System.ComponentModel.CancelEventHandler(this.txtAT_Code_Validating);
            this.txtAT_Code.Validated += new System.EventHandler(this.txtAT_Code_Validated);
            // 
            // cbLock
            // 
            resources.ApplyResources(this.cbLock, "cbLock");
            this.cbLock.MenuManager = this.barManager1;
            this.cbLock.Name = "cbLock";
            this.cbLock.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("cbLock.Properties.Appearance.Font")));
            this.cbLock.Properties.Appearance.Options.UseFont = true;
            this.cbLock.Properties.AutoWidth = true;
            this.cbLock.Properties.Caption = resources.GetString("cbLock.Properties.Caption");
            this.cbLock.CheckedChanged += new System.EventHandler(this.cbLock_CheckedChanged);
            // 
            // ATView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mainPanel);
            this.Controls.Add(this.panelControl3);
            this.Controls.Add(this.panelControl2);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.DoubleBuffered = true;
            this.MinimumSize = new System.Drawing.Size(700, 400);
            this.Name = "ATView";
            this.Load += new System.EventHandler(this.ATView_Load);
            ((System.ComponentModel.ISupportInitialize)(this.functionListBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.headerPanel)).EndInit();
            this.headerPanel.ResumeLayout(false);
            this.headerPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pmRightClick)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl2)).EndInit();
            this.xtraTabControl2.ResumeLayout(false);
            this.xtraTabPage3.ResumeLayout(false);
            this.xtraTabPage4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.inspectionsListBoxControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FlowCommandsGroupControl)).EndInit();
            this.FlowCommandsGroupControl.ResumeLayout(false);
            this.FlowCommandsGroupControl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainPanel)).EndInit();
            this.mainPanel.ResumeLayout(false);
            this.mainPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.flowLayoutPanel)).EndInit();
            this.flowLayoutPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.propertyPanel)).EndInit();
            this.propertyPanel.ResumeLayout(false);
            this.propertyPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkReadonly.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAT_Code.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbLock.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.FlowLayoutPanel commandDefinitionflowLayoutPanel;
        private System.Windows.Forms.FlowLayoutPanel stepsFlowControl;
        private DevExpress.XtraEditors.PanelControl headerPanel;
        private DevExpress.XtraEditors.LabelControl lblAutotestName;
        private DevExpress.XtraEditors.ListBoxControl functionListBox;
        private DevExpress.XtraBars.PopupMenu pmRightClick;
        private DevExpress.XtraBars.BarButtonItem bbiDelete;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarButtonItem bbiCopy;
        private DevExpress.XtraBars.BarButtonItem bbiPastebefore;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        private DevExpress.XtraEditors.PictureEdit pictureEdit1;
        private DevExpress.XtraEditors.LabelControl lblDescription;
        private DevExpress.XtraEditors.PanelControl panelControl3;
        private DevExpress.XtraEditors.PanelControl mainPanel;
        private DevExpress.XtraBars.BarButtonItem bbiPasteAfter;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraEditors.PanelControl flowLayoutPanel;
        private DevExpress.XtraEditors.PanelControl propertyPanel;
        private DevExpress.XtraEditors.LabelControl lblAutotestCode;
        private DevExpress.XtraEditors.TextEdit txtAT_Code;
        private DevExpress.XtraEditors.CheckEdit cbLock;
        private DevExpress.XtraEditors.CheckEdit chkReadonly;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl2;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage3;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage4;
        private DevExpress.XtraEditors.ListBoxControl inspectionsListBoxControl;
        private DevExpress.XtraEditors.GroupControl FlowCommandsGroupControl;
    }
}

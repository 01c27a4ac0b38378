namespace Manager.ReportWizard
{
    partial class ReportWizardForm
    {
        /// <summary>
        /// The ribbon with the report commands, the tab control that holds the certificate pages,
        /// the status bar and the hidden tree list the plug-ins export the object tree through.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ribbonControl = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.ribbonPage = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.mainGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.fileGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.viewGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.templateGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.optionsGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonStatusBar = new DevExpress.XtraBars.Ribbon.RibbonStatusBar();
            this.finishButton = new DevExpress.XtraBars.BarButtonItem();
            this.nextButton = new DevExpress.XtraBars.BarButtonItem();
            this.helpButton = new DevExpress.XtraBars.BarButtonItem();
            this.saveButton = new DevExpress.XtraBars.BarButtonItem();
            this.printButton = new DevExpress.XtraBars.BarButtonItem();
            this.exportButton2 = new DevExpress.XtraBars.BarButtonItem();
            this.closeButton = new DevExpress.XtraBars.BarButtonItem();
            this.exportButton = new DevExpress.XtraBars.BarButtonItem();
            this.previewButton = new DevExpress.XtraBars.BarButtonItem();
            this.templateButton = new DevExpress.XtraBars.BarButtonItem();
            this.openButton = new DevExpress.XtraBars.BarButtonItem();
            this.editButton = new DevExpress.XtraBars.BarButtonItem();
            this.addButton = new DevExpress.XtraBars.BarButtonItem();
            this.removeButton = new DevExpress.XtraBars.BarButtonItem();
            this.buttonMenu = new DevExpress.XtraBars.PopupMenu(this.components);
            this.checkItem = new DevExpress.XtraBars.BarCheckItem();
            this.statusItem = new DevExpress.XtraBars.BarStaticItem();
            this.infoItem = new DevExpress.XtraBars.BarStaticItem();
            this.hintItem = new DevExpress.XtraBars.BarStaticItem();
            this.tabControl = new DevExpress.XtraTab.XtraTabControl();
            this.refreshTimer = new System.Windows.Forms.Timer(this.components);
            this.myTreeList1 = new Manager.DevHelper.MyTreeList();
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).BeginInit();
            this.SuspendLayout();
            // 
            // ribbonControl
            // 
            this.ribbonControl.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.finishButton,
            this.nextButton,
            this.helpButton,
            this.saveButton,
            this.printButton,
            this.exportButton2,
            this.closeButton,
            this.exportButton,
            this.previewButton,
            this.templateButton,
            this.openButton,
            this.editButton,
            this.addButton,
            this.removeButton,
            this.checkItem,
            this.statusItem,
            this.infoItem,
            this.hintItem});
            this.ribbonControl.Name = "ribbonControl";
            this.ribbonControl.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.ribbonPage});
            this.ribbonControl.StatusBar = this.ribbonStatusBar;
            // 
            // ribbonPage
            // 
            this.ribbonPage.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.mainGroup,
            this.fileGroup,
            this.viewGroup,
            this.optionsGroup,
            this.templateGroup});
            this.ribbonPage.Name = "ribbonPage";
            this.ribbonPage.Text = "Report";
            // 
            // mainGroup
            // 
            this.mainGroup.ItemLinks.Add(this.finishButton);
            this.mainGroup.ItemLinks.Add(this.nextButton);
            this.mainGroup.ItemLinks.Add(this.helpButton);
            this.mainGroup.Name = "mainGroup";
            this.mainGroup.Text = "Report";
            // 
            // fileGroup
            // 
            this.fileGroup.ItemLinks.Add(this.exportButton2);
            this.fileGroup.ItemLinks.Add(this.printButton);
            this.fileGroup.ItemLinks.Add(this.closeButton);
            this.fileGroup.Name = "fileGroup";
            this.fileGroup.Text = "File";
            // 
            // viewGroup
            // 
            this.viewGroup.ItemLinks.Add(this.exportButton);
            this.viewGroup.ItemLinks.Add(this.previewButton);
            this.viewGroup.ItemLinks.Add(this.openButton);
            this.viewGroup.Name = "viewGroup";
            this.viewGroup.Text = "Pages";
            // 
            // optionsGroup
            // 
            this.optionsGroup.ItemLinks.Add(this.editButton);
            this.optionsGroup.ItemLinks.Add(this.checkItem);
            this.optionsGroup.Name = "optionsGroup";
            this.optionsGroup.Text = "Logo";
            // 
            // templateGroup
            // 
            this.templateGroup.ItemLinks.Add(this.templateButton);
            this.templateGroup.Name = "templateGroup";
            this.templateGroup.Text = "Template";
            this.templateGroup.Visible = false;
            // 
            // finishButton
            // 
            this.finishButton.Caption = "Save as";
            this.finishButton.Name = "finishButton";
            this.finishButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ExportWizardDataWithSave);
            // 
            // nextButton
            // 
            this.nextButton.Caption = "Finish";
            this.nextButton.Name = "nextButton";
            this.nextButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ExportWizardDataWithSave);
            // 
            // helpButton
            // 
            this.helpButton.Caption = "Save";
            this.helpButton.Name = "helpButton";
            this.helpButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ExportWizardDataSimple);
            // 
            // exportButton2
            // 
            this.exportButton2.Caption = "Export PDF";
            this.exportButton2.Name = "exportButton2";
            this.exportButton2.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnExportClick2);
            // 
            // printButton
            // 
            this.printButton.Caption = "Print";
            this.printButton.Name = "printButton";
            this.printButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.PrintReport);
            // 
            // closeButton
            // 
            this.closeButton.Caption = "Close";
            this.closeButton.Name = "closeButton";
            this.closeButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.CloseForm);
            // 
            // exportButton
            // 
            this.exportButton.Caption = "Insert page";
            this.exportButton.Name = "exportButton";
            this.exportButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.InsertCertificatePage);
            // 
            // previewButton
            // 
            this.previewButton.Caption = "Preprinted form";
            this.previewButton.Name = "previewButton";
            // 
            // openButton
            // 
            this.openButton.Caption = "";
            this.openButton.Name = "openButton";
            this.openButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenDocument);
            // 
            // templateButton
            // 
            this.templateButton.Caption = "Export template";
            this.templateButton.Name = "templateButton";
            this.templateButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnExportClick);
            // 
            // editButton
            // 
            this.editButton.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            this.editButton.Caption = "Logo";
            this.editButton.DropDownControl = this.buttonMenu;
            this.editButton.Name = "editButton";
            this.editButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.LoadLogoImages);
            // 
            // buttonMenu
            // 
            this.buttonMenu.ItemLinks.Add(this.addButton);
            this.buttonMenu.ItemLinks.Add(this.removeButton);
            this.buttonMenu.Name = "buttonMenu";
            this.buttonMenu.Ribbon = this.ribbonControl;
            this.buttonMenu.BeforePopup += new System.ComponentModel.CancelEventHandler(this.UpdateLogoState);
            // 
            // addButton
            // 
            this.addButton.Caption = "Load logo";
            this.addButton.Name = "addButton";
            this.addButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.LoadLogoImages);
            // 
            // removeButton
            // 
            this.removeButton.Caption = "Remove logo";
            this.removeButton.Name = "removeButton";
            this.removeButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ClearLogoImages);
            // 
            // checkItem
            // 
            this.checkItem.Caption = "Show logo";
            this.checkItem.Name = "checkItem";
            this.checkItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.SaveLogoSetting);
            // 
            // ribbonStatusBar
            // 
            this.ribbonStatusBar.ItemLinks.Add(this.statusItem);
            this.ribbonStatusBar.ItemLinks.Add(this.infoItem);
            this.ribbonStatusBar.ItemLinks.Add(this.hintItem);
            this.ribbonStatusBar.Name = "ribbonStatusBar";
            this.ribbonStatusBar.Ribbon = this.ribbonControl;
            this.ribbonStatusBar.Dock = System.Windows.Forms.DockStyle.Bottom;
            // 
            // statusItem
            // 
            this.statusItem.Name = "statusItem";
            // 
            // infoItem
            // 
            this.infoItem.Name = "infoItem";
            // 
            // hintItem
            // 
            this.hintItem.Name = "hintItem";
            // 
            // tabControl
            // 
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.OnTabPageChanged);
            // 
            // refreshTimer
            // 
            this.refreshTimer.Interval = 50;
            // 
            // myTreeList1
            // 
            this.myTreeList1.Location = new System.Drawing.Point(0, 0);
            this.myTreeList1.Name = "myTreeList1";
            this.myTreeList1.Size = new System.Drawing.Size(400, 600);
            this.myTreeList1.Visible = false;
            // 
            // ReportWizardForm
            // 
            this.ClientSize = new System.Drawing.Size(1200, 900);
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.myTreeList1);
            this.Controls.Add(this.ribbonStatusBar);
            this.Controls.Add(this.ribbonControl);
            this.Name = "ReportWizardForm";
            this.Ribbon = this.ribbonControl;
            this.StatusBar = this.ribbonStatusBar;
            this.Text = "Report wizard";
            this.Load += new System.EventHandler(this.RestoreWindowLayout);
            this.Load += new System.EventHandler(this.LoadWizard);
            this.ResizeEnd += new System.EventHandler(this.SaveLayout);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.SaveWindowState);
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

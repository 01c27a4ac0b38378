/*
 * Ribbon handlers for reports, templates, help, autotests and software and firmware updates on the
 * main MDI window, plus form start-up and update notifications. Most report handlers cast
 * ActiveMdiChild to BaseBrowser or TableViewControl, so they expect a browser view to be active.
 * Start-up runs in a fixed order: the constructor builds the region menus, then MainForm_Load
 * loads configuration, sets the current child region (asking when none is stored), fills the
 * ribbon and subscribes to region changes before checking for updates. Autotest picking shares
 * ApplicationSettings.AutotestGroupPicker, a saved map from a region key to an .atmpx file.
 */
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Helpers;
using DevExpress.XtraEditors;
using DevExpress.XtraNavBar;
using InterLayer.BaseClasses.Regions;
using Manager.AppUtility;
using Manager.Autotests;
using Manager.Communication;
using Manager.Controls;
using Manager.Controls.Browser;
using Manager.Database;
using Manager.Database.Autotests;
using Manager.Database.StructureHelper;
using Manager.Helpers;
using Manager.Main.ApplicationStructureTranslator;
using Manager.Main.Communication;
using Manager.Main.Updating;
using Manager.ReportWizard;
using Manager.Util;
using Manager.WindowsComponents;
using PhyInterface.Aggregator;
using PhyInterface.StructureTranslator.BaseStructureObjectsAndInterfaces.Enteties.BaseStructureObjects;
using Reports;
using Reports.Interfaces;
using ResourceDealer;
using ResourceDealer.Properties;
using System;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using WData;
using WData.Exceptions;
using Path = System.IO.Path;

namespace Manager
{
    /// <summary>
    /// Форма за MDI контейнер
    /// </summary>
    public partial class MainForm : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        /// <summary>
        /// Opens a report template, checks it and finds the plugin whose certificate name matches
        /// the template header. It then builds fresh wizard data from the active browser's tree and
        /// grid, merges template and fresh data, and opens the wizard non-modally. Cancelling the
        /// file dialog ends the handler with no message.
        /// </summary>
        private void bbiCreateReportFromTemplate_ItemClick(object sender, ItemClickEventArgs e)
        {
            string fileName = string.Empty;
            Form formToShow = null;
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.DefaultExt = ".rtmpl";
                dialog.Filter = "Report Template files (*.rtmpl)|*.rtmpl";
                dialog.Multiselect = false;
                if (dialog.ShowDialog() == DialogResult.Cancel)
                {
                    return;
                }
                fileName = dialog.FileName;
            }
            try
            {
                using (new WaitCursor())
                {
                    Checker.ReportChecking(fileName);
                    WizardData template = new WizardData(new FileInfo(fileName));
                    IReportPlugin plugin = new ReportPluginManager().ReportPlugins.FirstOrDefault(x => x.CertificateName == template.Header.CertificateName);
                    BaseBrowser browser = (BaseBrowser)ActiveMdiChild;
                    // When no plugin matches, the user is told and no wizard is built; the using
                    // block still disposes the WaitCursor on return.
                    if (plugin == null)
                    {
                        Prompt.ShowMessageBoxError(Messages.ReportPluginNotFound);
                        return;
                    }
                    ReportWizardForm wizardForm = new ReportWizardForm(browser.GetTreeList(), browser.DatasourceTv, plugin);
                    WizardData wizardData = plugin.CreateWizardData(browser.GetTreeList(), ((TableViewControl)ActiveMdiChild).GetGridControl(), wizardForm.GetTreeListHelper());
                    // The plugin's structure XML is replaced by the browser's current data source.
                    // The header is restamped with this plugin's certificate name, id and the
                    // current time before the merge.
                    wizardData.StructureXML.RemoveNodes();
                    wizardData.StructureXML.Add(browser.DatasourceTv.ToXML());
                    wizardData.Header.CertificateName = plugin.CertificateName;
                    wizardData.Header.CertificateId = plugin.CertificateDefinition.Id;
                    wizardData.Header.CreationDate = DateTime.Now;
                    wizardData.IsTemplateEdit = true;
                    WizardData mergedData = WizardDataHelper.MergeTempalateAndWizardData(template, wizardData);
                    browser.UpdateDatasource();
                    // The wizard gets the merged result, not the template or the fresh data alone.
                    wizardForm.WizardData = mergedData;
                    formToShow = wizardForm;
                }
                // formToShow is set only after every step above succeeds, so an exception or a
                // missing plugin leaves nothing to show.
                if (formToShow != null)
                {
                    using (new WaitCursor())
                    {
                        formToShow.Show();
                    }
                }
            }
            catch (WizardDataException wex)
            {
                // A wrong structure element is reported by the object's caption, looked up from
                // its id, together with the template's certificate name. That message is shown
                // through Invoke, while other wizard errors are queued with BeginInvoke.
                if (wex.wizardDataErrorType == WizardDataErrorType.WrongStructureElement)
                {
                    Invoke(new Action(() =>
                    {
                        Prompt.ShowMessageBoxError(string.Format(Messages.WrongStructureElementInCertificate, InterLayer.InterLayer.IntLayer.DbBaseObjects.GetById(wex.StructureObjectId).Caption, wex.WizardData.Header.CertificateName));
                    }));
                }
                else
                {
                    BeginInvoke(new Action(() =>
                    {
                        Prompt.ShowMessageBoxError(Messages.ErrorOccured);
                    }));
                }
            }
            catch (Exception ex)
            {
                Prompt.ShowMessageBoxError(Messages.CreateFromTemplateError);
                MLogger.WriteError("Error on creatin reoport from template", ex);
            }
        }

        /// <summary>
        /// Lists only those reports of the active browser whose certificate name has a loaded
        /// plugin, and shows them in a modal ReportsView. After that view is disposed, any form it
        /// chose is shown non-modally.
        /// </summary>
        private void btnReportView_ItemClick(object sender, ItemClickEventArgs e)
        {
            e.Link.Focus();
            ReportInfoCollection reportInfos = ((BaseBrowser)ActiveMdiChild).GetReportInfoList();
            ReportPluginManager pluginManager = new ReportPluginManager();
            ReportInfoCollection supportedReports = new ReportInfoCollection();
            foreach (ReportHeaderInformation info in reportInfos)
            {
                // Matching is exact, case-sensitive string equality on the certificate name.
                if (pluginManager.ReportPlugins.Any(plugin => plugin.CertificateName.Equals(info.CertificateName)))
                {
                    supportedReports.Add(info);
                }
            }
            Form formToShow = null;
            using (ReportsView reportsView = new ReportsView(supportedReports, (BaseBrowser)ActiveMdiChild, (ActiveMdiChild as TableViewControl).GetGridControl(), null))
            {
                reportsView.ShowDialog();
                formToShow = reportsView.FormToShow;
            }
            if (formToShow != null)
            {
                using (new WaitCursor())
                {
                    formToShow.Show();
                }
            }
        }

        /// <summary>
        /// Opens a template for editing. The dialog starts in the Template subfolder of the
        /// database folder when UseDatabasePathFolder is on, otherwise in the Template subfolder of
        /// My Documents. The template is flagged IsTemplateEdit, and the first plugin with the same
        /// certificate name, or null from FirstOrDefault if there is none, goes to the wizard form.
        /// </summary>
        private void bbiTemplateEditor_ItemClick(object sender, ItemClickEventArgs e)
        {
            e.Link.Focus();
            string fileName = string.Empty;
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.DefaultExt = ".rtmpl";
                dialog.Filter = "Report Template files (*.rtmpl)|*.rtmpl";
                dialog.Multiselect = false;
                if (AppUtility.Settings.Default.UseDatabasePathFolder)
                {
                    dialog.InitialDirectory = Path.Combine(AppUtility.Settings.Default.DatabasePathFolder, ResourceDealer.Properties.Resources.Template);
                }
                else
                {
                    dialog.InitialDirectory = Path.Combine(CommonData.GetMyDocumentsFolder(), ResourceDealer.Properties.Resources.Template);
                }
                if (dialog.ShowDialog() == DialogResult.Cancel)
                {
                    return;
                }
                fileName = dialog.FileName;
            }
            try
            {
                WizardData template = null;
                IReportPlugin plugin = null;
                using (new WaitCursor())
                {
                    Checker.ReportChecking(fileName);
                    template = new WizardData(new FileInfo(fileName));
                    template.IsTemplateEdit = true;
                    plugin = new ReportPluginManager().ReportPlugins.FirstOrDefault(r => r.CertificateName.Equals(template.Header.CertificateName));
                }
                ReportWizardForm wizardForm = new ReportWizardForm(template, plugin, true);
                wizardForm.Show();
            }
            catch (WizardDataException wex)
            {
                // Errors are shown through BeginInvoke, so the message box appears after this
                // handler has returned.
                BeginInvoke(new Action(() =>
                {
                    Prompt.ShowMessageBoxError(wex.Message);
                }));
            }
            catch (Exception ex)
            {
                BeginInvoke(new Action(() =>
                {
                    Prompt.ShowMessageBoxError(Messages.CreateTemplateError);
                }));
                MLogger.WriteError("Error on creatin reoport from template", ex);
            }
        }

        /// <summary>
        /// Does nothing unless the active child is a table view.
        /// </summary>
        private void btnPrintResults_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (ActiveMdiChild is TableViewControl)
            {
                ((TableViewControl)ActiveMdiChild).ShowPrintPreview(false);
            }
        }

        /// <summary>
        /// Builds an upload project from the active browser's structure-object nodes, leaving out
        /// the selected nodes themselves, inside an AggregatorInterface scope. The user then picks
        /// a file, and the project is written there in binary form. Any failure while building
        /// shows the error text and ends the handler before the save dialog opens.
        /// </summary>
        private void btnGetSerializedData_ItemClick(object sender, ItemClickEventArgs e)
        {
            BaseStructureProject project = null;
            using (new AggregatorInterface())
            {
                try
                {
                    project = StructureTranslatorHelper.PrepareProjectToUploadStructure(((BaseBrowser)ActiveMdiChild).getTransitionTreeObjectChildren(typeof(TVDStructureObject)), true);
                    if (project == null)
                    {
                        throw new Exception("BaseStructureProject je null");
                    }
                }
                catch (Exception ex)
                {
                    Prompt.ShowMessageBoxError(Messages.ErrorOccured + Environment.NewLine + ex.Message);
                    return;
                }
            }
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.FileName = "c:\\temp\\serizeToBinary.bin";
                if (dialog.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                project.SerializeToBinary(dialog.FileName);
            }
        }

        /// <summary>
        /// Looks in the Help folder of the application for Help_ plus the two-letter language code,
        /// then falls back to Help_en.pdf. If neither exists, it reports the localized file name as
        /// missing. Example: under a German culture it tries Help_de.pdf first. Any exception while
        /// opening a file shows the cannot-open message instead.
        /// </summary>
        private void iHelp_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                string language = CultureInfo.CurrentCulture.TwoLetterISOLanguageName;
                string helpFile = Path.Combine(Application.StartupPath, "Help", string.Format("Help_{0}.pdf", language));
                string defaultHelpFile = Path.Combine(Application.StartupPath, "Help", "Help_en.pdf");
                if (new FileInfo(helpFile).Exists)
                {
                    Process.Start(helpFile);
                }
                else if (new FileInfo(defaultHelpFile).Exists)
                {
                    Process.Start(defaultHelpFile);
                }
                else
                {
                    Prompt.ShowMessageBoxError(string.Format(Messages.FileNotFound, string.Format("Help_{0}.pdf", language)));
                }
            }
            catch
            {
                Prompt.ShowMessageBoxError(Messages.CanNotOpenHelpFile);
            }
        }

        private void bbiExport_ItemClick(object sender, ItemClickEventArgs e)
        {
        }

        private void bbiAutotests_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Scans open forms from last to first. An existing autotest container is restored from
            // minimized to maximized and focused, and no second container is opened.
            for (int i = Application.OpenForms.Count - 1; i >= 0; i--)
            {
                AutotestFormContainer container = Application.OpenForms[i] as AutotestFormContainer;
                if (container != null)
                {
                    if (container.WindowState == FormWindowState.Minimized)
                    {
                        container.WindowState = FormWindowState.Maximized;
                    }
                    container.Focus();
                    return;
                }
            }
            // A new container is bound to the key of the current child region.
            AutotestFormContainer autotestForm = new AutotestFormContainer(InterlayerUtils.ToRegionKey(Constants.CurrentChildRegion));
            autotestForm.Show();
        }

        /// <summary>
        /// Shows the autotest group stored for the current region as a drop-down tree under the
        /// clicked ribbon link. If no file is stored for the region key, the user must pick one
        /// first, and cancelling ends the handler.
        /// </summary>
        private void btnPickAutotest_ItemClick(object sender, ItemClickEventArgs e)
        {
            string fileName = string.Empty;
            try
            {
                DataBaseRegion currentRegion = Constants.CurrentChildRegion;
                // The region key is the child region id plus its parent's id. The same sum is
                // computed for the template's own region below.
                int regionKey = Constants.CurrentChildRegion.Id + Constants.CurrentChildRegion.Parrent.Id;
                if (!ApplicationSettings.AutotestGroupPicker.ContainsKey(regionKey) && !PickAnAutotest())
                {
                    return;
                }
                fileName = ApplicationSettings.AutotestGroupPicker[regionKey];
                if (!string.IsNullOrEmpty(fileName))
                {
                    AutotestTemplate template = new AutotestTemplate(fileName);
                    int templateKey = template.Header.DatabaseRegion.Id + template.Header.DatabaseRegion.Parrent.Id;
                    // Loops until the file's region key matches the current one. Each pass asks
                    // for another file and warns when it still does not match. Cancelling restores
                    // the saved child region and stops.
                    while (templateKey != regionKey)
                    {
                        if (!PickAnAutotest())
                        {
                            Constants.CurrentChildRegion = currentRegion;
                            Ribbon.EndInit();
                            return;
                        }
                        template = new AutotestTemplate(ApplicationSettings.AutotestGroupPicker[regionKey]);
                        templateKey = template.Header.DatabaseRegion.Id + template.Header.DatabaseRegion.Parrent.Id;
                        if (templateKey != regionKey)
                        {
                            Prompt.ShowMessageBoxWarning(Messages.RegionNotCompatibleWithFile);
                        }
                    }
                    groupOfAutotestsTreeList.DataSource = null;
                    groupOfAutotestsTreeList.DataSource = template.TreeViewLinks;
                    // The popup opens at the bottom-left corner of the clicked item, converted to
                    // screen coordinates, with every link expanded.
                    groupOfAutotestsTreeList.ExpandAll();
                    autotestDropDownControl.ShowPopup(PointToScreen(new Point(e.Link.Bounds.Left, e.Link.Bounds.Bottom)));
                }
            }
            catch (Exception ex)
            {
                MLogger.WriteError("Can not open Group of Autotests file", ex);
                Prompt.ShowMessageBoxError(Messages.ErrorOccured + Environment.NewLine + ex.Message);
                // If a file name had been read, its entry is removed from the map and the settings
                // are saved. The next click then asks for a file again instead of failing on the
                // same one.
                if (!string.IsNullOrEmpty(fileName))
                {
                    ApplicationSettings.AutotestGroupPicker.Remove(Constants.CurrentChildRegion.Id + Constants.CurrentChildRegion.Parrent.Id);
                    ApplicationSettings.Serialize();
                }
            }
        }

        private void btnChooseAutotests_ItemClick(object sender, ItemClickEventArgs e)
        {
            PickAnAutotest();
        }

        /// <summary>
        /// Lets the user choose an .atmpx file, starting in the database folder or My Documents as
        /// the settings say. The choice is stored under the current region key, replacing any
        /// earlier one, and the settings are saved. Returns false only when the dialog is
        /// cancelled, which callers use to stop.
        /// </summary>
        private static bool PickAnAutotest()
        {
            string fileName = string.Empty;
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.DefaultExt = ".atmpx";
                dialog.AddExtension = true;
                dialog.Filter = string.Format("Data Files ({0})|*.{0}", "atmpx");
                if (AppUtility.Settings.Default.UseDatabasePathFolder)
                {
                    dialog.InitialDirectory = AppUtility.Settings.Default.DatabasePathFolder;
                }
                else
                {
                    dialog.InitialDirectory = CommonData.GetMyDocumentsFolder();
                }
                if (dialog.ShowDialog() == DialogResult.Cancel)
                {
                    return false;
                }
                fileName = dialog.FileName;
            }
            // Example: child region id 5 under parent id 2 gives key 7.
            int regionKey = Constants.CurrentChildRegion.Id + Constants.CurrentChildRegion.Parrent.Id;
            if (ApplicationSettings.AutotestGroupPicker.ContainsKey(regionKey))
            {
                ApplicationSettings.AutotestGroupPicker[regionKey] = fileName;
            }
            else
            {
                ApplicationSettings.AutotestGroupPicker.Add(regionKey, fileName);
            }
            ApplicationSettings.Serialize();
            return true;
        }

        /// <summary>
        /// Runs the software update sequence for the active browser's data source in a modal
        /// communication dialog. Any exception, including a failed cast when the active child is
        /// not a browser, shows a generic error.
        /// </summary>
        private void btnUpdate_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                using (CommunicationDialog dialog = new CommunicationDialog(new UpdateSWSequence(((BaseBrowser)ActiveMdiChild).DatasourceTv)))
                {
                    dialog.ShowDialog();
                }
            }
            catch
            {
                Prompt.ShowMessageBoxError(Messages.ErrorOccured);
            }
        }

        /// <summary>
        /// Same pattern for the firmware update sequence, which takes no data source.
        /// </summary>
        private void btnUpdateInstrument_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                using (CommunicationDialog dialog = new CommunicationDialog(new UpdateFWSequence()))
                {
                    dialog.ShowDialog();
                }
            }
            catch
            {
                Prompt.ShowMessageBoxError(Messages.ErrorOccured);
            }
        }

        #region Variables
        /// <summary>
        /// Datadisplay-а за тестовете
        /// </summary>
        AutotestDataDisplay datadisplay = new AutotestDataDisplay();
        #endregion
        /// <summary>
        /// Initialize form
        /// </summary>
        public MainForm()
        {
            // InitializeComponent2 uses controls created by the designer, such as pmScopeWork, so
            // it must run after InitializeComponent.
            InitializeComponent();
            InitializeComponent2();
            ShowHideButtons();

            InitSkinGallery();
            aboutBox = new XtraAbouForm();
        }

        /// <summary>
        /// Builds the scope menu: one submenu per supported region, with one button per child
        /// region beneath it. The default region, and in each region the child stored in
        /// ScopeWorkDictionary, are shown in bold. Each item's Tag holds its region object, and
        /// region and child items go to different click handlers.
        /// </summary>
        private void InitializeComponent2()
        {
            ShowPanel(string.Empty, true);
            Text = AppUtility.ApplicationInfoMask.AppInfo.AppName;
            Icon = ResourceDealerClass.GetIcon();
            // When Constants.Nadstandard is set, a trace console is allocated.
            if (Constants.Nadstandard)
            {
                TraceAndConsoleHelper.TraceAndConsoleHelper.AllocateTraceConsole();
            }
            localizeToolTips();
            foreach (var region in DealerSpecificProperties.GetSupportedRegions())
            {
                BarSubItem regionItem = new BarSubItem();
                regionItem.ItemAppearance.Normal.Font = new Font("Helvetica", 8.00F);
                regionItem.Name = region.Name;
                regionItem.Caption = region.Caption;
                regionItem.Tag = region;
                regionItem.Enabled = true;
                if (region.Id == ApplicationSettings.DefaultScope)
                {
                    // Building a Font from the existing one keeps its family and size and only
                    // adds bold.
                    regionItem.ItemAppearance.Normal.Font = new Font(regionItem.ItemAppearance.Normal.Font, System.Drawing.FontStyle.Bold);
                }
                regionItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.scopeItem_ItemClick);
                pmScopeWork.AddItem(regionItem);

                foreach (var childRegion in region.ChildRegions)
                {
                    BarButtonItem childRegionItem = new BarButtonItem();
                    childRegionItem.ItemAppearance.Normal.Font = new Font("Helvetica", 8.00F);
                    childRegionItem.Name = childRegion.Name;
                    childRegionItem.Caption = childRegion.Caption;
                    childRegionItem.Tag = childRegion;
                    childRegionItem.Enabled = true;
                    if (ApplicationSettings.ScopeWorkDictionary.GetChildRegion(region.Id) == childRegion.Id)
                    {
                        childRegionItem.ItemAppearance.Normal.Font = new Font(childRegionItem.ItemAppearance.Normal.Font, System.Drawing.FontStyle.Bold);
                    }
                    childRegionItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.childItem_ItemClick);
                    regionItem.AddItem(childRegionItem);
                }
            }
        }

        private void localizeToolTips()
        {
            ToolTipTitleItem tooltip = new ToolTipTitleItem();
        }
        /// <summary>
        /// RibbonGallery initializer
        /// </summary>
        private void InitSkinGallery()
        {
            SkinHelper.InitSkinGallery(rgbiItems, true);
        }

        private void NavBarItem_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            // Shows the panel whose Tag text equals the clicked link's caption.
            ShowPanel(e.Link.Caption, true);
        }

        private void NavBarItemListsOrganizr_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
        }

        private void ListOrginizer_ItemChanged(object sender, EventArgs e)
        {
            ShowPanel("Lists Organizer", true);
        }

        private void Mail_ItemChanged(object sender, EventArgs e)
        {
            ShowPanel("Mail", true, true);
        }

        private void Orginazer_ItemChanged(object sender, EventArgs e)
        {
            ShowPanel("Organizer", true);
        }

        private void iWelcome_ItemClick(object sender, ItemClickEventArgs e)
        {
            AddNewMDI("Welcome");
        }
        #region Methodes
        /// <summary>
        /// Включва и изключва контролите от главата форма
        /// </summary>
        /// <param name="caption">в зависимост от заглавието се включвя панела</param>
        /// <param name="showMainPanelControl">главен контейнер за панелите </param>
        private void ShowPanel(string caption, bool showMainPanelControl)
        {
            // Hides or shows the main panel container. When it is shown, each Panel or XtraPanel
            // child with a Tag fills the container and stays visible only if its Tag text equals
            // caption. Controls without a Tag are left as they are. Errors are logged, not shown.
            try
            {
                mainPanelControl.Visible = showMainPanelControl;
                if (showMainPanelControl)
                {
                    foreach (Control control in mainPanelControl.Controls)
                    {
                        if (control is Panel || control is XtraPanel)
                        {
                            if (control.Tag != null)
                            {
                                control.Dock = DockStyle.Fill;
                                control.Visible = control.Tag.ToString() == caption;
                                control.Refresh();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MLogger.WriteError("error on show panel", ex);
            }
        }

        private void ShowPanel(string caption, bool showMainPanelControl, bool PropertiesVisibility)
        {
            ShowPanel(caption, showMainPanelControl);
        }
        #endregion

        #region Events

        /// <summary>
        /// Задаване на потребителски настройки при стартиране на апликацията
        /// centrer of screen
        /// </summary>
        private void SetDefaultSettings()
        {
            // Stores a default name for new databases the first time one is missing, then sets the
            // current child region from the settings. When none is stored, a topmost modal scope
            // picker is shown centred on screen. Errors are only logged.
            try
            {
                if (string.IsNullOrEmpty(Manager.Properties.Settings.Default.NewDatabaseName))
                {
                    Manager.Properties.Settings.Default.NewDatabaseName = ResourceDealer.Properties.Resources.NewDocument;
                    Manager.Properties.Settings.Default.Save();
                }

                DataBaseRegion childScope = ApplicationSettings.GetDefaultChildRegion();
                Constants.CurrentChildRegion = childScope;

                if (childScope == null)
                {
                    System.Drawing.Rectangle bounds = this.Bounds;

                    Point p = new Point(bounds.X + bounds.Width / 2, bounds.Y + bounds.Height / 2);

                    using (PromptControlForm frm = new PromptControlForm(new TreeListScopes(), Messages.SelectScope))
                    {
                        frm.TopMost = true;
                        frm.StartPosition = FormStartPosition.CenterScreen;
                        frm.ShowDialog();
                    }
                }
                if (Constants.Nadstandard)
                {
                    customRibbonPage.Visible = true;
                }
            }
            catch (Exception ex)
            {
                MLogger.WriteError("Error on set default Settings", ex);
            }
        }

        /// <summary>
        /// При зареждане на главната форма се задават необходимите потребителски настройки
        /// </summary>
        private void MainForm_Load(object sender, EventArgs e)
        {
            // These three ribbon items are hidden on every load, before any other setup.
            btnPickAutotest.Visibility = BarItemVisibility.Never;
            bbiAutotests.Visibility = BarItemVisibility.Never;
            bbiAddInspections.Visibility = BarItemVisibility.Never;

            // Setup is skipped in the designer.
            if (!DesignMode)
            {
                this.SuspendLayout();
                // A failure anywhere in this block is logged and loading continues: the
                // region-change subscription, layout resume and update check still run.
                try
                {
                    InterLayer.InterLayer.AppConfigInstance.Load();

                    SetDefaultSettings();

                    PropertiesTabControl propertiesTabControl = new PropertiesTabControl();
                    propertiesTabControl.Dock = DockStyle.Fill;
                    propertiesTabControl.HeaderButtonsShowMode = DevExpress.XtraTab.TabButtonShowMode.Always;
                    addStructureItemsToRibbon();
                    HideShowStructureItemsBtns();
                    addFunctionsToPopupMenu();
                    HideShowFunctionsBtns();
                    addInspectionsToPopupMenu();
                    HideShowInspectionButtons();

                    AddNewMDI("Welcome");
                    ShowPanel("Explorer", false);
                }
                catch (Exception ex)
                {
                    MLogger.WriteError("error on load mainForm", ex);
                }

                // Subscribed after SetDefaultSettings has set the initial region, so that first
                // assignment cannot reach this form's handler.
                Constants.CurrentChildRegionChanged += Constants_CurrentChildRegionChanged;

                this.ResumeLayout();

                checkForUpdates();
            }
        }

        /// <summary>
        /// When an update exists, the download events are hooked first. The alert is then skipped
        /// while the about box is shown modally. Otherwise a critical update gets its own headline
        /// and other updates get the normal one.
        /// </summary>
        private void OnUpdateCheckerUpdateCheckCompleted(object sender, UpdateChecker.UpdateCheckEventArgs e)
        {
            if (!e.FoundUpdate) return;

            RenreNex.IUpdateDownload updateDwn = e.Update.Download;
            updateDwn.DownloadStarted += new EventHandler<RenreNex.StartedDownloadEventArgs>(OnUpdateDownloadDownloadStarted);
            updateDwn.DownloadProgressChange += new EventHandler<RenreNex.DownloadProgressEventArgs>(OnUpdateDownloadDownloadProgressChange);
            updateDwn.DownloadFinished += new EventHandler<RenreNex.FinishedDownloadEventArgs>(OnUpdateDownloadDownloadFinished);

            if (aboutBox.Modal) return;

            if (e.Update.Importance == RenreNex.Importance.Critical)
            {
                alertControl.Show(this, Messages.NewCriticalUpdateAvailable, Messages.ClickToDownloadNewUpdate);
                return;
            }
            alertControl.Show(this, Messages.NewUpdateAvailable, Messages.ClickToDownloadNewUpdate);
        }

        /// <summary>
        /// Logs how the download ended. When the about box is not modal and the latest update's
        /// hash checks out, an alert offers to install it.
        /// </summary>
        private void OnUpdateDownloadDownloadFinished(object sender, RenreNex.FinishedDownloadEventArgs e)
        {
            MLogger.WriteTrace("Update download finished.");
            if (e.Error != null)
            {
                MLogger.WriteTrace("There were errors downloading the update.");
            }
            if (e.WasCancelled)
            {
                MLogger.WriteTrace("Update download was canceled.");
            }

            if (!aboutBox.Modal)
            {
                if (SoftwareUpdateHelper.IsHashCorrect(SoftwareUpdateHelper.GetUpdateChecker().LatestUpdate))
                {
                    alertControl.Show(this, "The new software update was downloaded.", "Click here to install the new update.");
                }
            }
        }

        private void OnUpdateDownloadDownloadProgressChange(object sender, RenreNex.DownloadProgressEventArgs e)
        {
        }

        private void OnUpdateDownloadDownloadStarted(object sender, RenreNex.StartedDownloadEventArgs e)
        {
            MLogger.WriteTrace("Update download started.");
        }
        #endregion
    }
}

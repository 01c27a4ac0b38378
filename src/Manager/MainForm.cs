/*
 * Declares the main window's ribbon, docking and editor fields and implements its document
 * operations: opening zip databases, importing EUL files, creating empty databases and saving.
 * Each open path picks a file through a dialog (remembering its folder when configured to), turns
 * it into a ListTreeViewData and passes it to AddNewMDIAndOpen. AddNewMDI then wraps the data in a
 * TableViewControl, stores its region as the current region and shows it as an MDI child, after
 * which the explorer panel is shown. Failures are logged and reported with message boxes rather
 * than thrown to the caller. A DEBUG-only ribbon page and XML helpers for cleaning and re-keying
 * structure data round out the form.
 */
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ResourceDealer.Properties;
using Manager.Database;
using Manager.Util;
using Manager.Main.Updating;
using System.Windows.Forms.VisualStyles;
using static InterLayer.InterLayer;
using System.Xml.Linq;
using Manager.Helpers;

namespace Manager
{
    /// <summary>
    ///MainForm class for main application windows form.
    ///<p>
    ///the most of the function in this class are UI controle and shourtcuts for buttons functions.
    ///<p>
    ///<ul>
    ///<li> Open database from file menu
    ///<li> Import data from file menu
    ///<li> Create new empty table etc.
    ///<li> Panels settings etc.
    ///<li> Service time work with AUTOTEST
    ///</ul>
    ///
    /// </summary>
    ///
    public partial class MainForm : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        /// <summary>
        /// Standard about dialog
        /// </summary>
        private Controls.XtraAbouForm aboutBox;

        private System.Windows.Forms.ImageList navbarImageList;
        private DevExpress.Utils.ImageCollection ribbonLargeImgCollection;
        private System.Windows.Forms.ImageList navbarImageListLarge;
        public DevExpress.Utils.ImageCollection structureImageCollection;
        private DevExpress.XtraGrid.Columns.GridColumn colStatus;

        #region Dekleracje RibbonItem-ów i Bibbonpage-danych

        private DevExpress.XtraBars.Ribbon.RibbonPage homeRibbonPage;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup fileRibbonPageGroup;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup reportsRibbonPageGroup;

        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPageStructure;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup editGroup;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup editRibbonPgStructure;
        /// <summary>
        /// Function menu; its item links are cleared when the form closes.
        /// </summary>
        private DevExpress.XtraBars.PopupMenu pmFunctions;

        private DevExpress.XtraBars.Ribbon.RibbonPageGroup FunctionPageGroup;
        private DevExpress.XtraBars.BarButtonItem bbiAddFunction;

        private DevExpress.XtraBars.Ribbon.RibbonPage ListOrganizerPage;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup pageGroup;
        /// <summary>
        /// Its layout is saved to XML on close unless a debug page exists.
        /// </summary>
        private DevExpress.XtraBars.Ribbon.RibbonControl ribbonControl;
        private DevExpress.XtraBars.Ribbon.RibbonPage AutotestsPage;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroupFile;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup skinsRibbonPageGroup;
        private DevExpress.XtraBars.BarButtonItem btnSaveAs;
        private DevExpress.XtraBars.BarButtonItem iNew;
        private DevExpress.XtraBars.BarButtonItem iOpen;
        private DevExpress.XtraBars.BarButtonItem iSave;
        private DevExpress.XtraBars.BarButtonItem iExit;
        private DevExpress.XtraBars.BarStaticItem abStatus;
        private DevExpress.XtraBars.RibbonGalleryBarItem rgbiItems;
        private DevExpress.XtraBars.BarButtonItem reportWizardBarButtonItem;
        /// <summary>
        /// Enabled or disabled by setEditButtonsEnabled, based on the selection in the active
        /// browser.
        /// </summary>
        private DevExpress.XtraBars.BarButtonItem bbiDelete;

        #endregion Dekleracje RibbonItem-ów i Bibbonpage-danych

        #region Dekleracje Database-owych RibbonItemów

        private DevExpress.XtraBars.BarButtonItem bbiCurrentInstrument;
        private DevExpress.XtraBars.BarButtonItem bbiLicenses;
        private DevExpress.XtraBars.BarButtonItem bbiDatabase;
        private DevExpress.XtraBars.BarButtonItem bbtniSection;
        private DevExpress.XtraBars.BarButtonItem bbiGUI;
        private DevExpress.XtraBars.BarButtonItem btnNewAutotest;
        private DevExpress.XtraBars.BarButtonItem btnSaveAutotest;
        private DevExpress.XtraBars.BarButtonItem bbiCut;
        private DevExpress.XtraBars.BarButtonItem bbiCopy;
        /// <summary>
        /// Enabled only when SelectedDataHelper.AllowPaste approves the current selection and
        /// target node.
        /// </summary>
        private DevExpress.XtraBars.BarButtonItem bbiPaste;
        private DevExpress.XtraBars.BarButtonItem iWelcome;
        private DevExpress.XtraBars.BarButtonItem iAbout;
        private DevExpress.XtraBars.BarButtonItem bbtnErase;
        private DevExpress.XtraBars.BarButtonItem bbiSettings;
        private DevExpress.XtraBars.BarButtonItem btnSave;
        private DevExpress.XtraBars.BarButtonItem GatFromFileBtn;

        #endregion Dekleracje Database-owych RibbonItemów

        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit textEditAddProjectsNr;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit textEditAddBuildingsNr;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit textEditAddRoomsNr;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit textEditAddAppliancesNr;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox1;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup CommunicationGroup;

        #region Zmienne użytek w Window form interfejście

        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarManager barManager1;

        #endregion Zmienne użytek w Window form interfejście

        /// <summary>
        /// Container for designer components; Dispose(bool) disposes it when called with disposing
        /// set.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraBars.Ribbon.ApplicationMenu appMenu;
        private DevExpress.XtraBars.Ribbon.RibbonStatusBar ribbonStatusBar;
        private System.Windows.Forms.ImageList imageList1;
        private DevExpress.XtraEditors.PanelControl mainPanelControl;
        private DevExpress.XtraBars.Docking.DockManager dockManager1;
        private System.ComponentModel.BackgroundWorker backgroundWorker;
        private DevExpress.XtraBars.Docking.DockPanel dockExplorer;
        private DevExpress.XtraBars.Docking.ControlContainer controlContainer1;
        private DevExpress.XtraBars.Ribbon.RibbonMiniToolbar ribbonMiniToolbar1;
        private DevExpress.XtraEditors.PanelControl autotestsPanelControl;

        #region Deklaracje RibbonItem-ów File

        private DevExpress.XtraEditors.PanelControl listsOrganizerPnlControl;

        #endregion Deklaracje RibbonItem-ów File

        #region Deklaracje RibbonItem-ów Setting

        /// <summary>
        /// Its lists are saved when the form closes.
        /// </summary>
        private Controls.ListOrganizer listOrganizer1;

        #endregion Deklaracje RibbonItem-ów Setting

        private DevExpress.XtraEditors.PanelControl treeViewPanelControl;

        private DevExpress.XtraBars.Bar bar3;
        private DevExpress.XtraBars.BarButtonItem downloadBtn;
        private DevExpress.XtraBars.BarButtonItem uploadBtn;

        #region Deklaracje RibbonItem-ów Reports

        private DevExpress.XtraBars.PopupMenu pmSave;
        private DevExpress.XtraBars.BarButtonItem btnCreateReport;
        private DevExpress.XtraBars.BarButtonItem btnOpenReport;
        private DevExpress.XtraBars.PopupMenu pmReportActions;
        private DevExpress.XtraBars.BarButtonItem btnOpenReportFromDisk;
        private DevExpress.XtraBars.BarLinkContainerItem btnLinkOpenReport;

        #endregion Deklaracje RibbonItem-ów Reports

        #region Deklaracje RibbonItem Export

        private DevExpress.XtraBars.BarButtonItem btnReportView;
        private DevExpress.XtraBars.BarButtonItem bbiExportToExcel;
        private DevExpress.XtraBars.BarButtonItem bbiExportToXML;
        private DevExpress.XtraBars.PopupMenu pmExport;

        #endregion Deklaracje RibbonItem Export

        #region Deklaracje RibbonItem HomePage

        /// <summary>
        /// Shows the caption of the current child region; updated by setMainDesign and on region
        /// changes.
        /// </summary>
        private DevExpress.XtraBars.BarStaticItem barScopeStaticName;

        #endregion Deklaracje RibbonItem HomePage

        private DevExpress.XtraBars.BarButtonItem iHelp;
        private DevExpress.XtraBars.BarButtonItem bbiTemplateEditor;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup pageGroupTools;
        private DevExpress.XtraBars.BarButtonItem bbiCreateReportFromTemplate;
        private DevExpress.XtraBars.BarButtonItem bbiExport;
        private DevExpress.XtraBars.BarButtonItem barButtonItem1;
        private DevExpress.XtraBars.BarButtonItem btnDeleteItem;
        private DevExpress.XtraBars.BarButtonItem bbiAutotests;
        private DevExpress.XtraBars.BarButtonItem btnGetSerializedData;

        #region Deklaracje RibbonItem  Scope Download

        private DevExpress.XtraBars.Ribbon.RibbonPage customRibbonPage;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup1;
        private DevExpress.XtraBars.BarButtonItem btnConnect;
        private DevExpress.XtraBars.BarButtonItem btnUpdate;
        private DevExpress.XtraBars.BarButtonItem btnDeafultScope;

        #endregion Deklaracje RibbonItem  Scope Download

        private DevExpress.XtraEditors.Repository.RepositoryItemTreeListLookUpEdit repositoryItemTreeListLookUpEdit1;
        private DevExpress.XtraTreeList.TreeList repositoryItemTreeListLookUpEdit1TreeList;
        private DevExpress.Utils.ToolTipController toolTipController1;
        private DevExpress.XtraBars.BarButtonItem btnPasteAsSame;
        /// <summary>
        /// Scope menu; its item fonts are reset to bold or regular each time it opens.
        /// </summary>
        private DevExpress.XtraBars.PopupMenu pmScopeWork;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup groupSetting;
        private DevExpress.XtraBars.Docking2010.DocumentManager documentManager1;
        private DevExpress.XtraBars.Docking2010.Views.Tabbed.TabbedView tabbedView1;
        private DevExpress.XtraBars.BarButtonItem btnPrintResults;
        private DevExpress.XtraBars.BarButtonItem btnMerge;
        private DevExpress.XtraBars.Alerter.AlertControl alertControl;

        #region integrateDanych

        private DevExpress.XtraBars.BarButtonItem btnGetInstrumentInfo;

        #endregion integrateDanych

        #region InspectionStuff

        private DevExpress.XtraBars.BarButtonItem bbiAddInspections;
        /// <summary>
        /// Inspections menu; when it is empty under Nadstandard, the add-inspections button is
        /// hidden.
        /// </summary>
        private DevExpress.XtraBars.PopupMenu pmInspections;
        private DevExpress.XtraEditors.Repository.RepositoryItemTreeListLookUpEdit repositoryItemTreeListLookUpEdit2;
        private DevExpress.XtraTreeList.TreeList repositoryItemTreeListLookUpEdit2TreeList;
        private DevExpress.XtraEditors.Repository.RepositoryItemTreeListLookUpEdit repositoryItemTreeListLookUpEdit3;
        private DevExpress.XtraTreeList.TreeList repositoryItemTreeListLookUpEdit3TreeList;
        /// <summary>
        /// Visible only for regions whose parent Id is 3000; right-clicking it opens
        /// groupOfAutotestaPopup.
        /// </summary>
        private DevExpress.XtraBars.BarButtonItem btnPickAutotest;
        private DevExpress.XtraBars.PopupControlContainer autotestDropDownControl;
        private DevExpress.XtraTreeList.TreeList groupOfAutotestsTreeList;
        private DevExpress.XtraBars.BarButtonItem btnChooseAutotests;
        private DevExpress.XtraBars.PopupMenu groupOfAutotestaPopup;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colName;
        private DevExpress.Utils.SharedImageCollection sharedImageCollection16;
        private DevExpress.XtraBars.BarButtonItem iImport;

        #endregion InspectionStuff

        /// <summary>
        /// Shows the autotests button unconditionally; setMainDesign later sets its visibility
        /// again from the current region.
        /// </summary>
        private void ShowHideButtons()
        {
            this.bbiAutotests.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
        }

        /// <summary>
        /// Sprawdza dostępność ulepszeń wersji i wyświetla ten fakt dla użytkownika
        /// </summary>
        private void checkForUpdates()
        {
            //wywolanie asynchroniczne auto sprawdzania ulepszeń aplikacji
            Manager.Main.Updating.UpdateChecker updateChecker = Manager.Helpers.SoftwareUpdateHelper.GetUpdateChecker();
            // The handler is attached before CheckForUpdate starts, so a completion raised during
            // that call is still received.
            updateChecker.UpdateCheckCompleted += OnUpdateCheckerUpdateCheckCompleted;
            updateChecker.CheckForUpdate();
        }

        #region Debug functions

        /// <summary>
        /// Because of the Conditional attribute, calls to this method exist only in DEBUG builds,
        /// so release builds never get the Debug ribbon page or its Save Demo File button.
        /// </summary>
        [System.Diagnostics.Conditional("DEBUG")]
        private void InitializeDebugComponent()
        {
            DevExpress.XtraBars.Ribbon.RibbonPage pageDebug = new DevExpress.XtraBars.Ribbon.RibbonPage();
            pageDebug.Name = "DebugRibbonPage";
            pageDebug.Tag = "Debug";

            BarButtonItem btnSaveDemo = new BarButtonItem();
            btnSaveDemo.Description = "Save file as Demo file";
            btnSaveDemo.Hint = "";
            btnSaveDemo.Name = "SaveDemo";
            btnSaveDemo.Caption = "Save Demo File";
            btnSaveDemo.ItemClick += new ItemClickEventHandler(saveDemoFile_ItemClick);

            DevExpress.XtraBars.Ribbon.RibbonPageGroup pageGroupDemoTools = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            pageGroupDemoTools.Name = "Database";
            pageGroupDemoTools.Text = "Database";
            pageGroupDemoTools.ItemLinks.Add(btnSaveDemo);

            pageDebug.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            pageGroupDemoTools});
            pageDebug.Name = "debugRibbonPage";
            pageDebug.Tag = "Debug";
            pageDebug.Text = "Debug";

            ribbonControl.Pages.Add(pageDebug);
        }

        /// <summary>
        /// Prunes the active browser's structure XML: structure elements whose ObjectID matches no
        /// known base object are removed, and inside the kept ones, measurement elements whose
        /// MeasurementID matches no known measurement are removed; Ids are compared as strings.
        /// </summary>
        private void clearUndefined_ItemClick(object sender, ItemClickEventArgs e)
        {
            // ToList takes a snapshot of the elements, so removing one while looping does not
            // disturb the iteration.
            foreach (var structureXObject in ((ActiveMdiChild as Controls.Browser.BaseBrowser).DatasourceTv.XDataSource.XData.Elements()
                .ToList()))
            {
                var structure =
                    InterLayer.InterLayer.IntLayer.DbBaseObjects.FirstOrDefault(
                        o => o.Id.ToString().Equals((string)structureXObject.Element(Util.MStructure.ObjectID.StringValue)));
                if (structure == null)
                {
                    structureXObject.Remove();
                    continue;
                }

                structureXObject.Descendants(Util.MStructure.Measurement.StringValue).ToList().ForEach(xFunction =>
                {
                    var function = InterLayer.InterLayer.IntLayer.Measurements.FirstOrDefault(m => m.Id.ToString().Equals((string)xFunction.Element(Util.MStructure.MeasurementID.StringValue)));

                    if (function == null)
                    {
                        xFunction.Remove();
                        // This return only ends the lambda for the current measurement element,
                        // not the outer loop.
                        return;
                    }
                });
            }
        }

        private void saveDemoFile_ItemClick(object sender, ItemClickEventArgs e)
        {
            (ActiveMdiChild as Controls.Browser.BaseBrowser).DatasourceTv.SaveDemoFile();
        }

        /// <summary>
        /// Produces a re-keyed copy of each node's XML element, all using the same numeric suffix
        /// i.
        /// </summary>
        private System.Collections.Generic.List<XElement> generateNewIDs(System.Collections.Generic.List<TVDStructureObject> nodes, int i)
        {
            System.Collections.Generic.List<XElement> temp = new System.Collections.Generic.List<XElement>();
            foreach (Database.TVDStructureObject node in nodes)
            {
                temp.Add(generateNewIDs((node as Database.TreeViewData).Element, i));
            }
            return temp;
        }

        /// <summary>
        /// Works on a deep copy, so the source element is left unchanged; the root and every
        /// descendant StructureObject, Function and Autotest element that has an Id get a fresh key
        /// from GetUniqueKey.
        /// </summary>
        private XElement generateNewIDs(XElement xElement, int i)
        {
            XElement newElem = new XElement(xElement);

            if (newElem.Attribute("Id") != null)
            {
                newElem.SetAttributeValue("Id", Util.DatabaseUtils.GetUniqueKey());
            }

            // Example: a root Name of "Room" with i = 2 becomes "Room - 2"; if the root has no
            // Name, the cast gives null and the new Name is " - 2".
            newElem.SetElementValue("Name", (string)xElement.Element("Name") + " - " + i.ToString());

            foreach (XElement el in newElem.Descendants(Util.MStructure.StructureObject.StringValue))
            {
                if (el.Attribute("Id") != null)
                { el.Attribute("Id").SetValue(Util.DatabaseUtils.GetUniqueKey()); }
                // Nested structure objects take the root's name plus the suffix, not their own
                // name, so with the example above each becomes "Room - 2" as well.
                if (el.Element("Name") != null)
                { el.Element("Name").SetValue(xElement.Element("Name").Value + " - " + i.ToString()); }
            }

            foreach (XElement el in newElem.Descendants("Function"))
            {
                if (el.Attribute("Id") != null)
                { el.Attribute("Id").SetValue(Util.DatabaseUtils.GetUniqueKey()); }
            }

            foreach (XElement el in newElem.Descendants("Autotest"))
            {
                if (el.Attribute("Id") != null)
                { el.Attribute("Id").SetValue(Util.DatabaseUtils.GetUniqueKey()); }
            }
            return newElem;
        }

        #endregion Debug functions

        #region Database operations

        private void iImport_ItemClick(object sender, ItemClickEventArgs e)
        {
            ImportFromEUL();
        }

        /// <summary>
        /// The dialog is limited to the EUL extension; the chosen file goes to OpenEUL, and any
        /// exception is reported through Invoke on the form's thread and then logged.
        /// </summary>
        public void ImportFromEUL()
        {
            try
            {
                DialogResult result = DialogResult.None;
                string FileName = "";
                using (OpenFileDialog OFdialog = new OpenFileDialog())
                {
                    OFdialog.DefaultExt = AppUtility.Constants.EUL_FILE_EXTENSION;
                    OFdialog.Filter = String.Format("Data Files ({0})|*{0}", AppUtility.Constants.EUL_FILE_EXTENSION);
                    if (AppUtility.Settings.Default.UseDatabasePathFolder)
                    {
                        // Falls back to a folder named after the application's short name under
                        // the personal folder when no database folder is stored.
                        OFdialog.InitialDirectory = AppUtility.Settings.Default.DatabasePathFolder ?? Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal), Manager.AppUtility.ApplicationInfoMask.AppInfo.AppShortName);
                    }
                    else
                    {
                        OFdialog.InitialDirectory = AppUtility.CommonData.GetMyDocumentsFolder();
                    }
                    result = OFdialog.ShowDialog();
                    FileName = OFdialog.FileName;
                }
                if (result == DialogResult.OK)
                {
                    if (!AppUtility.Settings.Default.UseDatabasePathFolder)
                    {
                        // Keeps the part of the path before the last separator; for example,
                        // "C:\Data\site.eul" stores "C:\Data".
                        AppUtility.Settings.Default.DatabasePathFolder = FileName.Remove(FileName.LastIndexOf(Path.DirectorySeparatorChar));
                        Properties.Settings.Default.Save();
                    }
                    OpenEUL(FileName);
                }
            }
            catch (Exception ex)
            {
                this.Invoke(new System.Action(() =>
                {
                    WindowsComponents.Prompt.ShowMessageBoxError(ResourceDealer.Properties.Messages.ErrorOccured);
                }));
                Util.MLogger.WriteError("Can not Import EUL file", ex);
            }
        }

        /// <summary>
        /// Reads the file through the aggregator's translator; on NoError it parses the project
        /// into structure data, creates a new temporary datasource for the first child region of
        /// the first instrument, chooses the header region, filters the structure data and opens
        /// the result as a new document.
        /// </summary>
        public void OpenEUL(string path)
        {
            FileInfo fi = new FileInfo(path);
            if (fi.Exists)
            {
                Cursor c = Cursor.Current;
                Cursor.Current = Cursors.WaitCursor;
                Main.ApplicationStructureTranslator.BaseStructureTranslator ImportDataTranslator = new Main.ApplicationStructureTranslator.BaseStructureTranslator();
                // The aggregator is disposed once translation and document creation have finished.
                using (PhyInterface.Aggregator.AggregatorInterface x = new PhyInterface.Aggregator.AggregatorInterface())
                {
                    PhyInterface.StructureTranslator.BaseStructureObjectsAndInterfaces.Enteties.BaseStructureObjects.BaseStructureProject Project = null;
                    Database.GUIDataHelper.ListTreeViewData structureResult = new Database.GUIDataHelper.ListTreeViewData();
                    if (x.AggregatedTranslator.ReadAndTranslateProjectFromFile(out Project, fi, PhyInterface.StructureTranslator.BaseObjectsAndInterfaces.ObsoleteSoftware.ImportingFileTypeEnum.EUL)
                        == PhyInterface.StructureTranslator.BaseStructureObjectsAndInterfaces.Enteties.GeneralDownloadUploadErrors.NoError)
                    {
                        structureResult = ImportDataTranslator.ParseStructureObjects(Project);
                        structureResult.Modified = false;

                        string instrumentNr = "";
                        // Requires at least one instrument whose region has a child region; an
                        // empty list throws, which ImportFromEUL's catch reports as an error.
                        var dsTV = new Database.GUIDataHelper.ListTreeViewData(Database.GUIDataHelper.DatasourceHelper.createNewDatasource
                            (new Database.GUIDataHelper.ZipFileInfo(AppUtility.CommonData.GetTempDatabaseFileInfo(), true), Project.StructureInstruments[0].InstrumentRegion.ChildRegions[0]));

                        // A child region with Id 1 maps directly to the first child of region
                        // 1000; any other child region makes the user pick one under region 1000
                        // in a dialog.
                        if (Project.StructureInstruments[0].InstrumentRegion.ChildRegions[0].Id == 1)
                        {
                            dsTV.Header = new Database.GUIDataHelper.Header(IntLayer.DbRegions.GetById(1000).ChildRegions[0]);
                        }
                        else
                        {
                            using (SelectRegion selectRegion = new SelectRegion(IntLayer.DbRegions.GetById(1000)))
                            {
                                selectRegion.ShowDialog();
                                dsTV.Header = new Database.GUIDataHelper.Header(selectRegion.SelectedRegion);
                            }
                        }


                        dsTV.Name = Path.GetFileNameWithoutExtension(fi.Name);
                        // The instrument number is the Id of the new datasource's first entry, or
                        // an empty string when it has none.
                        if (dsTV.Count > 0)
                        {
                            instrumentNr = dsTV[0].Id;
                        }

                        // The original count is kept so the user can be told afterwards that
                        // objects were dropped.
                        int count = structureResult.Count;
                        //Removes all the unsupported structure objects.
                        for (int i = 0; i < structureResult.Count; i++)
                        {
                            if (structureResult[i].ObjectID == 68)
                            {
                                structureResult.RemoveAt(i);
                                // Stepping i back re-checks the element that shifted into this
                                // index; for example, ObjectIDs [68, 68, 5] become [5] after two
                                // removals at index 0.
                                i--;
                            }
                        }
                        if (count != structureResult.Count)
                        {
                            MessageBox.Show(ResourceDealer.Properties.Messages.SomeUnsupportedObjectsRmoved, ResourceDealer.Properties.Resources.InfoCaption, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }

                        dsTV.AddDownloadedData(instrumentNr, structureResult, false);
                        AddNewMDIAndOpen(dsTV);
                    }
                    else
                    {
                        Util.MLogger.WriteError("Error while Importing EUL file");
                    }
                }
                // The cursor is restored whether or not translation succeeded, as long as nothing
                // threw.
                Cursor.Current = c;
            }
            else
            {
                MessageBox.Show(String.Format(ResourceDealer.Properties.Messages.FileNotExists, fi.FullName), ResourceDealer.Properties.Resources.WarningCaption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void iOpen_ItemClick(object sender, ItemClickEventArgs e)
        {
            OpenDatabase();
        }

        /// <summary>
        /// Follows the same dialog, folder-memory and error-reporting steps as ImportFromEUL, but
        /// for zip database files.
        /// </summary>
        public void OpenDatabase()
        {
            try
            {
                DialogResult result = DialogResult.None;
                string FileName = "";
                using (OpenFileDialog OFdialog = new OpenFileDialog())
                {
                    OFdialog.DefaultExt = AppUtility.Constants.ZIP_FILE_EXTENSION;
                    OFdialog.Filter = String.Format("Data Files ({0})|*{0}", AppUtility.Constants.ZIP_FILE_EXTENSION);
                    if (AppUtility.Settings.Default.UseDatabasePathFolder)
                    {
                        OFdialog.InitialDirectory = AppUtility.Settings.Default.DatabasePathFolder ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), Manager.AppUtility.ApplicationInfoMask.AppInfo.AppShortName);
                    }
                    else
                    {
                        OFdialog.InitialDirectory = AppUtility.CommonData.GetMyDocumentsFolder();
                    }
                    result = OFdialog.ShowDialog();
                    FileName = OFdialog.FileName;
                }

                if (result == DialogResult.OK)
                {
                    if (!AppUtility.Settings.Default.UseDatabasePathFolder)
                    {
                        AppUtility.Settings.Default.DatabasePathFolder = FileName.Remove(FileName.LastIndexOf(Path.DirectorySeparatorChar));
                        Properties.Settings.Default.Save();
                    }
                    OpenDatabase(FileName);
                }
            }
            catch (Exception ex)
            {
                this.Invoke(new System.Action(() =>
                {
                    WindowsComponents.Prompt.ShowMessageBoxError(ResourceDealer.Properties.Messages.ErrorOccured);
                }));
                Util.MLogger.WriteError("Can not open file -- ", ex);
            }
        }

        /// <summary>
        /// A file that is already open in a browser is activated instead of loaded a second time;
        /// otherwise it is recorded as recently opened, loaded from the zip and shown as a new
        /// document.
        /// </summary>
        public void OpenDatabase(String path)
        {
            FileInfo fi = new FileInfo(path);
            if (fi.Exists)
            {
                Cursor c = Cursor.Current;
                Cursor.Current = Cursors.WaitCursor;
                // A child whose datasource or file info is absent throws while being compared; the
                // empty catch skips that child.
                foreach (Form frm in this.MdiChildren)
                {
                    try
                    {
                        if (frm is Controls.Browser.BaseBrowser && (frm as Controls.Browser.BaseBrowser).DatasourceTv.FileArchiveInfo.FileInfo.FullName.Equals(path))
                        {
                            frm.Activate();
                            this.ShowPanel("Explorer", false, true);
                            return;
                        }
                    }
                    catch { }
                }

                Helpers.SettingsHelper.AddFileToRecentOpened(path);
                //<---------------------------------------------------LoadDatabase------------------------------------------------------------->

                try
                {
                    var dsTV = new Database.GUIDataHelper.ListTreeViewData(new Database.GUIDataHelper.ZipFileInfo(new FileInfo(path)));

                    /*< Potencjalnie nieodzowny fragmencik ważny, i krytyczny>*/
                    dsTV.Modified = false;
                    /*</ Potencjalnie nieodzowny fragmencik ważny, i krytyczny>*/

                    AddNewMDIAndOpen(dsTV);
                    Cursor.Current = c;
                }
                catch (System.Exception ex)
                {
                    Cursor.Current = c;
                    WindowsComponents.Prompt.ShowMessageBoxError(ResourceDealer.Properties.Messages.ErrorOccured);
                    Util.MLogger.WriteError("Can not open file -- ", ex);
                }
            }
            else
            {
                MessageBox.Show(String.Format(ResourceDealer.Properties.Messages.FileNotExists, fi.FullName), ResourceDealer.Properties.Resources.WarningCaption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void iNew_ItemClick(object sender, ItemClickEventArgs e)
        {
            CreateNewDatabase();
        }

        /// <summary>
        /// Opens a new empty datasource exactly like a loaded file.
        /// </summary>
        public void CreateNewDatabase()
        {
            Database.GUIDataHelper.ListTreeViewData dsTV = Database.GUIDataHelper.DatasourceHelper.NewDatasource();
            AddNewMDIAndOpen(dsTV);
        }

        /// <summary>
        /// The explorer panel is shown only when the document was added; exceptions are logged and
        /// reported to the user instead of propagating.
        /// </summary>
        private void AddNewMDIAndOpen(Database.GUIDataHelper.ListTreeViewData dsTV)
        {
            try
            {
                if (AddNewMDI(dsTV))
                {
                    this.ShowPanel("Explorer", false, true);
                }
            }
            catch (Exception e)
            {
                Util.MLogger.WriteError("Error ocurred", e);
                Manager.WindowsComponents.Prompt.ShowMessageBoxInfo(ResourceDealer.Properties.Messages.ErrorOccured);
                return;
            }
        }

        /// <summary>
        /// Returns false, after closing and disposing the view, when construction fails, when the
        /// view has no datasource, or when showing it throws.
        /// </summary>
        private bool AddNewMDI(Database.GUIDataHelper.ListTreeViewData dsTV)
        {
            Controls.Browser.TableViewControl view = null;
            try
            {
                view = new Controls.Browser.TableViewControl(dsTV);
                if (dsTV.FileArchiveInfo.IsVirtual)
                {
                    view.Text = dsTV.Name;
                }
                else
                {
                    view.Text = dsTV.Name;
                }
            }
            catch (Exception e)
            {
                // The view may still be null here if its constructor threw; CloseView ignores
                // null.
                CloseView(view);
                Manager.Util.MLogger.WriteError("Can not add document! ", e);
                return false;
            }

            if (view.DatasourceTv == null)
            {
                CloseView(view);
                return false;
            }
            else if (view.DatasourceTv != null)
            {
                try
                {                    
                    // The region is stored before the view is shown; showing an MDI child raises
                    // MdiChildActivate, whose handler applies the browser's region to the ribbon
                    // again.
                    AppUtility.Constants.SetCurrentRegion(view.DatasourceTv.Header.DatabaseRegion);                    
                    view.MdiParent = this;                    
                    view.Show();
                    EnableRibbonButtons(0);
                }
                catch
                {
                    CloseView(view);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Closes and then disposes the view; a null view is ignored.
        /// </summary>
        private void CloseView(Controls.Browser.TableViewControl hybridView)
        {
            if (hybridView != null)
            {
                hybridView.Close();
                hybridView.Dispose();
            }
        }

        /// <summary>
        /// Only "Welcome" is handled; any other page returns false, and an existing Welcome child
        /// is reused instead of creating a second one.
        /// </summary>
        private bool AddNewMDI(string page)
        {
            try
            {
                switch (page)
                {
                    case "Welcome":

                        foreach (Form form in this.MdiChildren)
                        {
                            try
                            {
                                // A child with a null Tag throws here; the empty catch skips it
                                // and the search continues.
                                if (form.Tag.Equals("Welcome"))
                                {
                                    form.Activate();
                                    this.ShowPanel("Explorer", false, false);
                                    return true;
                                }
                            }
                            catch { }
                        }
                        mainPanelControl.Visible = true;
                        Controls.WelcomePage view = new Controls.WelcomePage()
                        {
                            Text = ResourceDealer.Properties.Resources.HomeCaption,
                            Tag = "Welcome",
                            MdiParent = this
                        };
                        view.Show();

                        view.Activate();
                        this.ShowPanel("Explorer", false, false);
                        break;
                    default:
                        return false;
                }
                return true;
            }
            catch (Exception e)
            {
                Util.MLogger.WriteError("Add new mdi error", e);
                return false;
            }
        }

        private void iSave_ItemClick(object sender, ItemClickEventArgs e)
        {
            Save();
        }

        /// <summary>
        /// Focus moves to the tree list and then back to the form, taking focus from any active
        /// editor before the active browser saves; the result is SaveDatabase's return value.
        /// </summary>
        private bool Save()
        {
            try
            {
                ((this.ActiveMdiChild as Controls.Browser.BaseBrowser).GetTreeList() as System.Windows.Forms.Control).Focus();
                this.Focus();
                return (this.ActiveMdiChild as Controls.Browser.BaseBrowser).SaveDatabase(false);
            }
            catch (Exception ex)
            {
                // With no active browser the cast gives null, and the exception lands here, where
                // it is logged, shown as a saving error and turned into a false result.
                Util.MLogger.WriteError("error on saving database -- "+ex.StackTrace);
                WindowsComponents.Prompt.ShowMessageBoxError(ResourceDealer.Properties.Messages.SavingError);
                return false;
            }
        }

        #endregion Database operations
    }
}

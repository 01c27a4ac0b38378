/*
 * Shows a connected instrument in a ribbon dialog with three tabs: its storage entries, its
 * licenses and its properties. It also lets the user pick a serial port and re-read licenses from
 * the instrument. The constructor stores the instrument and entry list, and the Load handler binds
 * them to the grids and fills the port picker. The sync button queries the instrument through a
 * short-lived AggregatorInterface, retrying once after searching for a port. It merges unseen keys
 * into the shared feature-set license collection, then rebuilds the entry list from the
 * instrument. The port list is re-read each time its dropdown opens.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using Manager.Main.ApplicationStructureTranslator;
using Manager.Main.Communication;
using Manager.Util;
using Manager.WindowsComponents;
using PhyInterface.Aggregator;
using PhyInterface.BaseStructures;
using PhyInterface.StructureTranslator.BaseObjectsAndInterfaces;
using PhyInterface.StructureTranslator.BaseStructureObjectsAndInterfaces.Enteties;
using PhyInterface.StructureTranslator.BaseObjectsAndInterfaces.Ipp;
using PhyInterface.StructureTranslator.BaseObjectsAndInterfaces.RawData;
using AppUtility;
using AppUtility.Licenses;

namespace Manager.Communication
{
	public class ConnectForm : RibbonForm
	{

		/// <summary>
		/// Set by the constructor and replaced on every sync attempt. ConnectForm_Load reads its
		/// Licences and SerialNumber with no null check, so it must be non-null before the form
		/// loads.
		/// </summary>
		private StructureInstrument instrumentData;
		/// <summary>
		/// Entries shown in the project grid, each labelled by its Text; btnReloadList replaces the
		/// whole list.
		/// </summary>
		private List<DropDownListValue<InstrumentStorageBlock>> allList;
		private System.ComponentModel.IContainer components;
		private DevExpress.XtraBars.Ribbon.RibbonControl ribbon;
		private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage1;
		private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup1;
		private DevExpress.XtraBars.Ribbon.RibbonStatusBar ribbonStatusBar;
		private DevExpress.Utils.ImageCollection imageCollection1;
		private DevExpress.XtraBars.BarButtonItem btnSyncLic;
		private DevExpress.XtraBars.BarButtonItem btnDownload;
		private DevExpress.XtraTab.XtraTabControl tabControl;
		private DevExpress.XtraTab.XtraTabPage tabProjectList;
		private DevExpress.XtraTab.XtraTabPage tabLicernses;
		private DevExpress.XtraTab.XtraTabPage tabInstrumentInfo;
		private DevExpress.XtraGrid.GridControl gridControlProjectList;
		private DevExpress.XtraGrid.Views.Grid.GridView gridProjectList;
		private DevExpress.XtraGrid.GridControl gridControlLicenses;
		private DevExpress.XtraGrid.Views.Grid.GridView gridLicenses;
		private DevExpress.XtraVerticalGrid.PropertyGridControl propertyGridControlInstrInfo;
		private DevExpress.XtraGrid.Views.Grid.GridView licenseKeysView;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnValue;
		private DevExpress.XtraBars.BarEditItem btnComPort;
		private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEdit1;
		private DevExpress.XtraGrid.Columns.GridColumn colKey;
		private DevExpress.XtraGrid.Columns.GridColumn colFeatureSetName;
		private DevExpress.XtraGrid.Columns.GridColumn colSerial;
		/// <summary>
		/// Form-local license list for the Licenses tab, filled once on Load and not touched by the
		/// sync button.
		/// </summary>
		private LicenseCollection licenses = new LicenseCollection();

		public ConnectForm()
		{
			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
			InitializeComponent();
		}

		/// <summary>
		/// Chains to this() so the designer controls exist before Text is set; the title names the
		/// instrument only when one is given.
		/// </summary>
		public ConnectForm(StructureInstrument instrumentData, List<DropDownListValue<InstrumentStorageBlock>> allList): this()
		{
			this.instrumentData = instrumentData;
			this.allList = allList;
			
			if (instrumentData != null)
			{
				this.Text = ResourceDealer.Properties.Resources.ConnectedWith + ": " + instrumentData.Name;
			}
		}

		
		void ConnectForm_Load(object sender, EventArgs e)
		{
			// Each license is passed as serial number and key joined by a semicolon, the same form
			// the sync button uses.
			foreach (StructureInstrument.InstLicense license in instrumentData.Licences)
			{ licenses.Add(instrumentData.SerialNumber + ";" + license.Value); }

			gridControlLicenses.DataSource = licenses;
			gridControlLicenses.RefreshDataSource();

			propertyGridControlInstrInfo.SelectedObject = instrumentData;
			gridControlProjectList.DataSource = allList;
			                                    
			// Ports are loaded first, then the saved port name from the aggregator settings
			// becomes the picker's current value.
			loadAvailablePorts();
			using (AggregatorInterface aggregator = new AggregatorInterface())
			{
				this.btnComPort.EditValue = aggregator.AggregatorSettings.SavedSerialPortName;
			}
		}

		private void loadAvailablePorts()
		{
			TypedBindingList<SPorts.Port> ports = new TypedBindingList<SPorts.Port>(SPorts.AvailablePorts, new string[] { "Caption" }, "SPorts.Port");

			this.repositoryItemLookUpEdit1.DataSource = ports;
		}

		/// <summary>
		/// Only the colKey column is changed: a dash follows every five characters, so "ABCDEFG"
		/// shows as "ABCDE-FG" and "ABCDEFGHIJ" as "ABCDE-FGHIJ-". Other columns keep their default
		/// text, and a formatting error is logged and leaves the default text.
		/// </summary>
		void licenseKeysView_CustomColumnDisplayText(object sender, CustomColumnDisplayTextEventArgs e)
		{
			try
			{
				string col = e.Column.Name;
				if (col == "colKey" && e.Value != null)
				{
					e.DisplayText = Regex.Replace(e.Value.ToString(), ".{5}", "$0-");
				}
			}
			catch (Exception ex)
			{
				Manager.Util.MLogger.WriteError("Error on custom display text in Connection Form", ex);
				return;
			}

		}

		void btnSyncLic_ItemClick(object sender, ItemClickEventArgs e)
		{
			using (AggregatorInterface aggregator = new AggregatorInterface())
			{
				DownloadedRawData res = aggregator.AggregatedTranslator.GetInstrumentInfo();
				instrumentData = res.StructureInstrument;
				
				// When no instrument answers, a port is searched at 115200 baud with the saved
				// Bluetooth lag and shown in the picker, and the instrument is asked exactly once
				// more.
				if (instrumentData == null) // mogoce drug port?
				{
					string newPort = CommunicationHelper.FindConnectedPort(115200, aggregator.AggregatorSettings.SavedBlueToothLag);
					btnComPort.EditValue = newPort;

					res = aggregator.AggregatedTranslator.GetInstrumentInfo();
					instrumentData = res.StructureInstrument;
				}

				// On a second failure the field stays null and the entry list is not reloaded.
				if (instrumentData== null)
				{
					Prompt.ShowMessageBoxError(GeneralDownloadUploadErrors.InstrumentNotConnected.ToFormatedString());
					return;
				}

				if (!instrumentData.IsOldGenerationInstrument)
				{
					LicenseCollection licenseCollection = Manager.AppUtility.Licenses.FeatureSetList.Instance.Licenses;
					// Keys already held in the shared collection for this serial number, across
					// all of its license entries.
					List<string> keys = licenseCollection.Where(x => x.SerialNumber.Equals(instrumentData.SerialNumber)).SelectMany(y => y.LicenseKeys.Select(yy => yy.Key)).ToList();
					if (instrumentData.Licences != null)
					{
						foreach (string instLic in instrumentData.Licences.Select(x => x.Value))
						{
							// Stored keys use the same dashed form as the display, so a raw key
							// "ABCDEFGHIJ" is compared and stored as "ABCDE-FGHIJ-".
							string keyToStore = Regex.Replace(instLic, ".{5}", "$0-");

							// Skips keys already present, so repeated syncs do not duplicate
							// entries.
							if (!keys.Contains(keyToStore))
							{
								licenseCollection.Add(string.Concat(instrumentData.SerialNumber, ";", keyToStore));
							}
						}
					}
				}
				else
				{
					// Old-generation instruments only get this notice; nothing is stored and the
					// list is not reloaded.
					Prompt.ShowMessageBoxInfo(ResourceDealer.Properties.Messages.NotAllowedOperationForInstrument);
					return;
				}
			}
			// Reached only after a successful read of a newer instrument.
			btnReloadList();
		}

		/// <summary>
		/// Both queries run even if one fails; whichever list came back non-null is still shown.
		/// </summary>
		private void btnReloadList()
		{
			List<DropDownListValue<InstrumentStorageBlock>> allItems = new List<DropDownListValue<InstrumentStorageBlock>>();

			using (AggregatorInterface aggregator = new AggregatorInterface())
			{
				List<InstrumentStorageBlock> projectsAndBackupFiles;
				List<InstrumentStorageBlock> filesAndFolders;
				IppStatusHolder projectsAndBackupFilesStatus = aggregator.AggregatorIppConnector.GetInstrumentsProjectsAndBackupFiles(out projectsAndBackupFiles);
				IppStatusHolder filesAndFoldersStatus = aggregator.AggregatorIppConnector.GetInstrumentsFoldersAndFiles(".\\__MOS__\\TEMP_PC", out filesAndFolders);
				if (projectsAndBackupFiles != null)
				{
					allItems.AddRange(projectsAndBackupFiles.Select(instrumentStorageBlock => new DropDownListValue<InstrumentStorageBlock>(instrumentStorageBlock.WholePath, instrumentStorageBlock)));
				}
				if (filesAndFolders != null)
				{
					allItems.AddRange(filesAndFolders.Select(instrumentStorageBlock => new DropDownListValue<InstrumentStorageBlock>(instrumentStorageBlock.WholePath, instrumentStorageBlock)));
				}
				string statustext = "";
				// Each non-Ok status adds a line to one log entry, and the user sees a single
				// generic error however many queries failed.
				if (projectsAndBackupFilesStatus.PackageComposerStatus != IppPackageComposerStatus.Ok)
				{
					statustext = "Project and Files: " + projectsAndBackupFilesStatus + System.Environment.NewLine;
				}
				if (filesAndFoldersStatus.PackageComposerStatus != IppPackageComposerStatus.Ok)
				{
					statustext += "Files and Folders: " + filesAndFoldersStatus + System.Environment.NewLine;
				}
				if (!string.IsNullOrEmpty(statustext))
				{
					MLogger.WriteError(statustext);
					Prompt.ShowMessageBoxError(ResourceDealer.Properties.Messages.ErrorDuringCommunicationOccured);
				}
			}
			// Rebinding the grid to the new list makes it show the fresh entries.
			allList = allItems;
			gridControlProjectList.DataSource = allList;
		}

		void btnDownload_ItemClick(object sender, ItemClickEventArgs e)
		{
		}

		void btnInstrumentInfo_ItemClick(object sender, ItemClickEventArgs e)
		{
		}

		void btnComPort_ItemClick(object sender, ItemClickEventArgs e)
		{
		}

		/// <summary>
		/// Shows the port's Caption for a selected port object; any other value keeps its default
		/// text.
		/// </summary>
		void repositoryItemLookUpEdit1_CustomDisplayText(object sender, CustomDisplayTextEventArgs e)
		{
			if (e.Value != null && e.Value is SPorts.Port)
				e.DisplayText = (e.Value as SPorts.Port).Caption;
		}

		/// <summary>
		/// Re-reading ports on every popup lets ports attached after the form opened appear.
		/// </summary>
		private void repositoryItemLookUpEdit1_QueryPopUp(object sender, CancelEventArgs e)
		{
			this.loadAvailablePorts();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The license grid shows serial numbers as master rows with a "LicenseKeys" detail level
		/// listing each key and its feature set name.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConnectForm));
            DevExpress.XtraGrid.GridLevelNode gridLevelNode1 = new DevExpress.XtraGrid.GridLevelNode();
            this.licenseKeysView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colKey = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFeatureSetName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridControlLicenses = new DevExpress.XtraGrid.GridControl();
            this.gridLicenses = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colSerial = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ribbon = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.imageCollection1 = new DevExpress.Utils.ImageCollection(this.components);
            this.btnSyncLic = new DevExpress.XtraBars.BarButtonItem();
            this.btnDownload = new DevExpress.XtraBars.BarButtonItem();
            this.btnComPort = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemLookUpEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.ribbonPage1 = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageGroup1 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonStatusBar = new DevExpress.XtraBars.Ribbon.RibbonStatusBar();
            this.tabControl = new DevExpress.XtraTab.XtraTabControl();
            this.tabProjectList = new DevExpress.XtraTab.XtraTabPage();
            this.gridControlProjectList = new DevExpress.XtraGrid.GridControl();
            this.gridProjectList = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumnValue = new DevExpress.XtraGrid.Columns.GridColumn();
            this.tabLicernses = new DevExpress.XtraTab.XtraTabPage();
            this.tabInstrumentInfo = new DevExpress.XtraTab.XtraTabPage();
            this.propertyGridControlInstrInfo = new DevExpress.XtraVerticalGrid.PropertyGridControl();
            ((System.ComponentModel.ISupportInitialize)(this.licenseKeysView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlLicenses)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridLicenses)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ribbon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).BeginInit();
            this.tabControl.SuspendLayout();
            this.tabProjectList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlProjectList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridProjectList)).BeginInit();
            this.tabLicernses.SuspendLayout();
            this.tabInstrumentInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.propertyGridControlInstrInfo)).BeginInit();
            this.SuspendLayout();
            // 
            // licenseKeysView
            // 
            this.licenseKeysView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colKey,
            this.colFeatureSetName});
            this.licenseKeysView.GridControl = this.gridControlLicenses;
            this.licenseKeysView.Name = "licenseKeysView";
            this.licenseKeysView.OptionsBehavior.AutoExpandAllGroups = true;
            this.licenseKeysView.OptionsBehavior.Editable = false;
            this.licenseKeysView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.licenseKeysView.OptionsView.ShowColumnHeaders = false;
            this.licenseKeysView.OptionsView.ShowGroupPanel = false;
            this.licenseKeysView.OptionsView.ShowIndicator = false;
            this.licenseKeysView.CustomColumnDisplayText += new DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventHandler(this.licenseKeysView_CustomColumnDisplayText);
            // 
            // colKey
            // 
            resources.ApplyResources(this.colKey, "colKey");
            this.colKey.FieldName = "Key";
            this.colKey.Name = "colKey";
            // 
            // colFeatureSetName
            // 
            resources.ApplyResources(this.colFeatureSetName, "colFeatureSetName");
            this.colFeatureSetName.FieldName = "FeatureSet.Name";
            this.colFeatureSetName.Name = "colFeatureSetName";
            this.colFeatureSetName.OptionsColumn.AllowEdit = false;
            this.colFeatureSetName.OptionsColumn.AllowSize = false;
            this.colFeatureSetName.OptionsColumn.FixedWidth = true;
            // 
            // gridControlLicenses
            // 
            this.gridControlLicenses.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.gridControlLicenses, "gridControlLicenses");
            gridLevelNode1.LevelTemplate = this.licenseKeysView;
            gridLevelNode1.RelationName = "LicenseKeys";
            this.gridControlLicenses.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode1});
            this.gridControlLicenses.MainView = this.gridLicenses;
            this.gridControlLicenses.MenuManager = this.ribbon;
            this.gridControlLicenses.Name = "gridControlLicenses";
            this.gridControlLicenses.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridLicenses,
            this.licenseKeysView});
            // 
            // gridLicenses
            // 
            this.gridLicenses.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colSerial});
            this.gridLicenses.GridControl = this.gridControlLicenses;
            this.gridLicenses.Name = "gridLicenses";
            this.gridLicenses.OptionsBehavior.AutoExpandAllGroups = true;
            this.gridLicenses.OptionsBehavior.Editable = false;
            this.gridLicenses.OptionsDetail.ShowDetailTabs = false;
            this.gridLicenses.OptionsView.ShowColumnHeaders = false;
            this.gridLicenses.OptionsView.ShowGroupPanel = false;
            this.gridLicenses.OptionsView.ShowIndicator = false;
            // 
            // colSerial
            // 
            this.colSerial.FieldName = "SerialNumber";
            this.colSerial.Name = "colSerial";
            resources.ApplyResources(this.colSerial, "colSerial");
            // 
            // ribbon
            // 
            this.ribbon.AllowMdiChildButtons = false;
            this.ribbon.ExpandCollapseItem.Id = 0;
            this.ribbon.Images = this.imageCollection1;
            this.ribbon.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.ribbon.ExpandCollapseItem,
            this.btnSyncLic,
            this.btnDownload,
            this.btnComPort});
            resources.ApplyResources(this.ribbon, "ribbon");
            this.ribbon.MaxItemId = 7;
            this.ribbon.Name = "ribbon";
            this.ribbon.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.ribbonPage1});
            this.ribbon.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemLookUpEdit1});
            this.ribbon.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonControlStyle.TabletOffice;
            this.ribbon.ShowApplicationButton = DevExpress.Utils.DefaultBoolean.False;
            this.ribbon.ShowCategoryInCaption = false;
            this.ribbon.ShowExpandCollapseButton = DevExpress.Utils.DefaultBoolean.False;
            this.ribbon.ShowFullScreenButton = DevExpress.Utils.DefaultBoolean.False;
            this.ribbon.ShowPageHeadersMode = DevExpress.XtraBars.Ribbon.ShowPageHeadersMode.Show;
            this.ribbon.ShowToolbarCustomizeItem = false;
            this.ribbon.StatusBar = this.ribbonStatusBar;
            this.ribbon.Toolbar.ShowCustomizeItem = false;
            // 
            // imageCollection1
            // 
            this.imageCollection1.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection1.ImageStream")));
            this.imageCollection1.Images.SetKeyName(0, "arrow_down_16.png");
            this.imageCollection1.Images.SetKeyName(1, "download_16.png");
            this.imageCollection1.Images.SetKeyName(2, "refresh_16.png");
            this.imageCollection1.Images.SetKeyName(3, "reload_16.png");
            this.imageCollection1.Images.SetKeyName(4, "info_16.png");
            this.imageCollection1.Images.SetKeyName(5, "protocol3_16.png");
            this.imageCollection1.Images.SetKeyName(6, "key_16.png");
            this.imageCollection1.Images.SetKeyName(7, "protocol_16.png");
            this.imageCollection1.Images.SetKeyName(8, "lan_cable_16.png");
            this.imageCollection1.Images.SetKeyName(9, "table2_16.png");
            // 
            // btnSyncLic
            // 
            resources.ApplyResources(this.btnSyncLic, "btnSyncLic");
            this.btnSyncLic.Id = 1;
            this.btnSyncLic.ImageIndex = 3;
            this.btnSyncLic.LargeImageIndex = 1;
            this.btnSyncLic.Name = "btnSyncLic";
            this.btnSyncLic.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnSyncLic_ItemClick);
            // 
            // btnDownload
            // 
            resources.ApplyResources(this.btnDownload, "btnDownload");
            this.btnDownload.Id = 3;
            this.btnDownload.ImageIndex = 1;
            this.btnDownload.Name = "btnDownload";
            this.btnDownload.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnDownload_ItemClick);
            // 
            // btnComPort
            // 
            resources.ApplyResources(this.btnComPort, "btnComPort");
            this.btnComPort.Edit = this.repositoryItemLookUpEdit1;
            this.btnComPort.Id = 6;
            this.btnComPort.ImageIndex = 8;
            this.btnComPort.Name = "btnComPort";
            this.btnComPort.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnComPort_ItemClick);
            // 
            // repositoryItemLookUpEdit1
            // 
            resources.ApplyResources(this.repositoryItemLookUpEdit1, "repositoryItemLookUpEdit1");
            this.repositoryItemLookUpEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEdit1.Buttons")))),
            });
            this.repositoryItemLookUpEdit1.Name = "repositoryItemLookUpEdit1";
            this.repositoryItemLookUpEdit1.QueryPopUp += new System.ComponentModel.CancelEventHandler(this.repositoryItemLookUpEdit1_QueryPopUp);
            this.repositoryItemLookUpEdit1.CustomDisplayText += new DevExpress.XtraEditors.Controls.CustomDisplayTextEventHandler(this.repositoryItemLookUpEdit1_CustomDisplayText);
            // 
            // ribbonPage1
            // 
            this.ribbonPage1.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.ribbonPageGroup1});
            this.ribbonPage1.Name = "ribbonPage1";
            resources.ApplyResources(this.ribbonPage1, "ribbonPage1");
            // 
            // ribbonPageGroup1
            // 
            this.ribbonPageGroup1.AllowMinimize = false;
            this.ribbonPageGroup1.AllowTextClipping = false;
            this.ribbonPageGroup1.ItemLinks.Add(this.btnSyncLic);
            this.ribbonPageGroup1.ItemLinks.Add(this.btnDownload);
            this.ribbonPageGroup1.ItemLinks.Add(this.btnComPort);
            this.ribbonPageGroup1.Name = "ribbonPageGroup1";
            this.ribbonPageGroup1.ShowCaptionButton = false;
            // 
            // ribbonStatusBar
            // 
            resources.ApplyResources(this.ribbonStatusBar, "ribbonStatusBar");
            this.ribbonStatusBar.Name = "ribbonStatusBar";
            this.ribbonStatusBar.Ribbon = this.ribbon;
            // 
            // tabControl
            // 
            resources.ApplyResources(this.tabControl, "tabControl");
            this.tabControl.Images = this.imageCollection1;
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedTabPage = this.tabProjectList;
            this.tabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabProjectList,
            this.tabLicernses,
            this.tabInstrumentInfo});
            // 
            // tabProjectList
            // 
            this.tabProjectList.Controls.Add(this.gridControlProjectList);
            this.tabProjectList.ImageIndex = 9;
            this.tabProjectList.Name = "tabProjectList";
            resources.ApplyResources(this.tabProjectList, "tabProjectList");
            // 
            // gridControlProjectList
            // 
            this.gridControlProjectList.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.gridControlProjectList, "gridControlProjectList");
            this.gridControlProjectList.MainView = this.gridProjectList;
            this.gridControlProjectList.MenuManager = this.ribbon;
            this.gridControlProjectList.Name = "gridControlProjectList";
            this.gridControlProjectList.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridProjectList});
            // 
            // gridProjectList
            // 
            this.gridProjectList.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumnValue});
            this.gridProjectList.GridControl = this.gridControlProjectList;
            this.gridProjectList.Name = "gridProjectList";
            this.gridProjectList.OptionsBehavior.Editable = false;
            this.gridProjectList.OptionsView.ShowColumnHeaders = false;
            this.gridProjectList.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.gridProjectList.OptionsView.ShowGroupPanel = false;
            this.gridProjectList.OptionsView.ShowIndicator = false;
            // 
            // gridColumnValue
            // 
            this.gridColumnValue.FieldName = "Text";
            this.gridColumnValue.Name = "gridColumnValue";
            resources.ApplyResources(this.gridColumnValue, "gridColumnValue");
            // 
            // tabLicernses
            // 
            this.tabLicernses.Controls.Add(this.gridControlLicenses);
            this.tabLicernses.ImageIndex = 6;
            this.tabLicernses.Name = "tabLicernses";
            resources.ApplyResources(this.tabLicernses, "tabLicernses");
            // 
            // tabInstrumentInfo
            // 
            this.tabInstrumentInfo.Controls.Add(this.propertyGridControlInstrInfo);
            this.tabInstrumentInfo.ImageIndex = 4;
            this.tabInstrumentInfo.Name = "tabInstrumentInfo";
            resources.ApplyResources(this.tabInstrumentInfo, "tabInstrumentInfo");
            // 
            // propertyGridControlInstrInfo
            // 
            resources.ApplyResources(this.propertyGridControlInstrInfo, "propertyGridControlInstrInfo");
            this.propertyGridControlInstrInfo.Name = "propertyGridControlInstrInfo";
            this.propertyGridControlInstrInfo.OptionsBehavior.Editable = false;
            // 
            // ConnectForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.ribbonStatusBar);
            this.Controls.Add(this.ribbon);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConnectForm";
            this.Ribbon = this.ribbon;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StatusBar = this.ribbonStatusBar;
            this.Load += new System.EventHandler(this.ConnectForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.licenseKeysView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlLicenses)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridLicenses)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ribbon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).EndInit();
            this.tabControl.ResumeLayout(false);
            this.tabProjectList.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControlProjectList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridProjectList)).EndInit();
            this.tabLicernses.ResumeLayout(false);
            this.tabInstrumentInfo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.propertyGridControlInstrInfo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
	}
}

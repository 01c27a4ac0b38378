/*
 * Builds the report wizard ribbon form. Every constructor first runs the parameterless one, which
 * reads mode flags and a grouping limit from configuration and lays out the designer controls.
 * Each constructor then stores whichever of wizard data, layout tree, data-source tree, grid and
 * report plugin the caller passes. ConfigureControls later reads the stored plugin and wizard data
 * to set the title and hide commands the plugin does not support. It then either rewires the
 * finish, next and help commands for template mode or attaches the progress handler to the refresh
 * timer. The plugin must be set before ConfigureControls runs, because its first statement calls
 * it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.IO;
using System.Globalization;
using System.Windows.Forms;
using Manager.Database;
using Manager.DevHelper;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid;
using Manager.Database.GUIDataHelper;
using Reports;
using Reports.Interfaces;
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using DevExpress.XtraBars;
using DevExpress.LookAndFeel;
using DevExpress.XtraPrinting;
using AppUtility;
using DevExpress.XtraReports;
using DevExpress.XtraReports.UI;

namespace Manager.ReportWizard
{
	/// <summary>
	/// Клас описывает форму визарда отчетов
	/// </summary>
    public partial class ReportWizardForm : DevExpress.XtraBars.Ribbon.RibbonForm, Manager.Database.Interfaces.IManagedForm
    {
        #region  поля

        /// <summary>
        /// Set by the tree-based constructors; the grid field below is set only by the constructor
        /// that takes a GridControl.
        /// </summary>
        private MyTreeList layoutTreeList;
        private GridControl gridControl;

        /// <summary>
        /// Either passed in directly or found by short name from the wizard data prefix;
        /// ConfigureControls calls it with no null check.
        /// </summary>
        private IReportPlugin reportPlugin;
        private List<Control> controls;

        private static double pageScale = 0;

        private string headerText;
        private ListTreeViewData dataSourceTreeView;
        /// <summary>
        /// Set only by the two constructors that take an id; every other path leaves it at zero.
        /// </summary>
        private int wizardId;
        /// <summary>
        /// Holds WizardData.FileName, copied when an existing wizard is opened
        /// for editing.
        /// </summary>
        private string lastSavedPath;
        /// <summary>
        /// Set only from the isTemplate constructor argument; when true, ConfigureControls applies
        /// the template command layout instead of the timer wiring.
        /// </summary>
        private bool hasUnsavedChanges;
        private bool isClosing;

        private bool isAdvancedMode;

        private WData.WizardData wizardData;
        private bool hintLightening;
        private int hintLightness;

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraBars.Ribbon.RibbonControl ribbonControl;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup mainGroup;
        private DevExpress.XtraBars.Ribbon.RibbonStatusBar ribbonStatusBar;
        private DevExpress.XtraBars.BarButtonItem newButton;
        private DevExpress.XtraBars.BarButtonItem openButton;
        private DevExpress.XtraBars.BarButtonItem finishButton;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup fileGroup;
        private DevExpress.Utils.ImageCollection imageCollection;
        private DevExpress.XtraBars.BarButtonItem saveButton;
        private DevExpress.XtraBars.BarButtonItem printButton;
        private DevExpress.XtraBars.BarButtonItem exportButton2;
        private DevExpress.XtraBars.BarButtonItem closeButton;
        private DevExpress.XtraBars.BarButtonItem refreshButton;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup viewGroup;
        private DevExpress.XtraTab.XtraTabControl tabControl;
        private DevExpress.XtraBars.BarButtonItem previewButton;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup templateGroup;
        private DevExpress.XtraBars.BarButtonItem nextButton;
        private DevExpress.XtraBars.BarButtonItem helpButton;
        private DevExpress.XtraBars.PopupMenu contextMenu;
        private DevExpress.XtraBars.BarStaticItem statusItem;
        private DevExpress.XtraBars.BarButtonItem exportButton;
        private DevExpress.XtraBars.BarButtonItem templateButton;
        private DevExpress.XtraBars.BarButtonItem editButton;
        private DevExpress.XtraBars.BarButtonGroup buttonGroup;
        private DevExpress.XtraBars.PopupMenu buttonMenu;
        private DevExpress.XtraBars.BarButtonItem addButton;
        private DevExpress.XtraBars.BarButtonItem removeButton;
        private DevExpress.XtraBars.BarCheckItem checkItem;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup optionsGroup;
        private DevExpress.XtraBars.BarStaticItem infoItem;
        private DevExpress.Utils.ToolTipController toolTipController;
        private DevExpress.XtraBars.BarStaticItem hintItem;
        private System.Windows.Forms.Timer refreshTimer;
        protected MyTreeList myTreeList1;
        private DevExpress.XtraTreeList.Columns.TreeListColumn nameColumn;
        private DevExpress.XtraTreeList.Columns.TreeListColumn descriptionColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit textEditor;
        private DevExpress.XtraTreeList.Columns.TreeListColumn dateColumn;
        private DevExpress.XtraTreeList.Columns.TreeListColumn typeColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit buttonEditor;
        private DevExpress.XtraTreeList.Columns.TreeListColumn sizeColumn;
        private DevExpress.XtraTreeList.Columns.TreeListColumn statusColumn;
        private DevExpress.XtraTreeList.Columns.TreeListColumn ownerColumn;
        private DevExpress.XtraTreeList.Columns.TreeListColumn flagColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit checkEditor;
        private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit dateEditor;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit browseEditor;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox imageComboEditor;

        #endregion

        /// <summary>
        /// Kernel32 CreateFile import; the FileAccess, FileShare and FileMode enums are marshalled
        /// as unsigned 32-bit values, and the raw handle comes back as an IntPtr.
        /// </summary>
        [DllImport("Kernel32.dll", EntryPoint = "CreateFile")]
        private static extern IntPtr CreateFile(string fileName,
            [MarshalAs(UnmanagedType.U4)] FileAccess fileAccess,
            [MarshalAs(UnmanagedType.U4)] FileShare fileShare,
            int securityAttributes,
            [MarshalAs(UnmanagedType.U4)] FileMode creationDisposition,
            int flags,
            IntPtr template);

        /// <summary>
        /// Runs first for every other constructor, so the configuration flags and the designer
        /// controls exist before any caller-specific field is assigned.
        /// </summary>
        public ReportWizardForm()
        {
            //Объявление переменных по конфигурации в текущем контексте

            isAdvancedMode = Convert.ToInt32(Cg.CConfig.ReadConfigItem("IsDebugModeWizard")) != 0;

          // Any non-zero integer in either setting turns the mode on, so a value of 2 counts the
          // same as 1.
          hintLightening = Convert.ToInt32(Cg.CConfig.ReadConfigItem("IsModeManagerPlugin")) != 0;

          // Read as an integer through the config helper rather than converted here like the two
          // flags above.
          hintLightness = Cg.CConfig.ReadConfigIntItem("N_NUMBER_OF_GROUPINGS_ALLOWED");

          InitializeComponent();

          // Runs after InitializeComponent so that the window it sizes for the current profile
          // already has its controls.
          Cg.CConfigWindow.CreateConfigWindowDefaultSize(this, Cg.CConfig.CurrentProfileName);
        }

        /// <summary>
        /// The chained default constructor finishes before these two fields are assigned.
        /// </summary>
        public ReportWizardForm(MyTreeList treelist, IReportPlugin ireportPlugin)
            : this()
        {
            layoutTreeList = treelist;
            reportPlugin = ireportPlugin;
        }

        /// <summary>
		/// Конструктор класса загрузки окна визарда для редактированния 
		/// уже созданного отчета
		/// </summary>
		/// <param name="fileName">имя файла</param>
		public ReportWizardForm(string fileName)
            : this()
		{
			// Loads the wizard definition from the given file, then finds the plugin whose
			// certificate name is the one in the wizard's header.
			wizardData = new WData.WizardData(fileName);			

			ReportPluginManager repMan = new ReportPluginManager();
			reportPlugin = repMan.ReportPlugins.FirstOrDefault(r => r.CertificateName != null && r.CertificateName.Equals(wizardData.Header.CertificateName));
		}

		public ReportWizardForm(WData.WizardData _wizardData, IReportPlugin ireportPlugin)
			: this()
		{
			wizardData = _wizardData;

			ReportPluginManager repMan = new ReportPluginManager(); 

			this.reportPlugin = ireportPlugin;
		}

		public ReportWizardForm(WData.WizardData _wizardData, IReportPlugin ireportPlugin, bool isTemplate)
			: this()
        {
			wizardData = _wizardData;

			ReportPluginManager repMan = new ReportPluginManager();

			reportPlugin = ireportPlugin;
			// The template flag is kept in hasUnsavedChanges, which ConfigureControls later tests
			// to choose template mode.
			hasUnsavedChanges = isTemplate;
		}

		/// <summary>
		/// Конструктор для класса, запускаемый при вызове отчета через DLL плагины
		/// </summary>
		public ReportWizardForm(WData.WizardData wData, MyTreeList treeList,
			ListTreeViewData datasourceTV)
			: this()
		{
			wizardData = wData;
			dataSourceTreeView = datasourceTV;
			layoutTreeList = treeList;
			
			ReportPluginManager repMan = new ReportPluginManager();

			try
			{
				// Takes the first plugin whose name equals the wizard's certificate name; if
				// none matches, reportPlugin becomes null.
				reportPlugin = repMan.ReportPlugins.FirstOrDefault(plug => plug.CertificateName == wData.Header.CertificateName);
			}
			catch (Exception ex)
			{
				throw ex;
			}
			
		}

		public ReportWizardForm(MyTreeList treeList, ListTreeViewData datasourceTV, IReportPlugin reportPlugin)
			: this(treeList,
			  reportPlugin)
		 {
			 // The chained constructor has already stored the tree list and plugin, so only the
			 // data-source tree is left to set.
			 dataSourceTreeView = datasourceTV;	
		         
		 }
		 
		 public ReportWizardForm(WData.WizardData wizardData, MyTreeList treeList, 
		 	ListTreeViewData datasourceTV, IReportPlugin reportPlugin)
		     :this(treeList, reportPlugin)
		 {
		 	dataSourceTreeView = datasourceTV;	
		 	// The explicit "this." is needed because the parameter has the same name as the field.
		 	this.wizardData = wizardData;
		 }

        /// <summary>
        /// констрyктор для запуска редактированиня
        /// </summary>
        /// <param name="wizardId"></param>
        /// <param name="wizardData"></param>
        /// <param name="treeList"></param>
        /// <param name="listTreeViewData"></param>
        public ReportWizardForm(int wizardId, WData.WizardData wizardData, MyTreeList treeList, ListTreeViewData listTreeViewData)
            : this(wizardData,treeList,listTreeViewData)
        {
            this.wizardId = wizardId;
            // The parameter here is the same object the chained constructor stored in the field.
            lastSavedPath = wizardData.FileName;
        
        }

        public ReportWizardForm(int wizardId, WData.WizardData mergedWizardData, MyTreeList treeList, ListTreeViewData listTreeViewData,IReportPlugin ireport)
          : this(mergedWizardData, treeList, listTreeViewData,ireport)
        {
            this.wizardId = wizardId;
            // No parameter has this name, so this reads the field, which the chained constructor
            // has just set to mergedWizardData.
            lastSavedPath = wizardData.FileName;

        }

		/// <summary>
		/// /конструктор для GridControl
		/// </summary>
		/// <param name="treeList"></param>
		/// <param name="gridControl"></param>
		/// <param name="datasourceTV"></param>
		/// <param name="reportPlugin"></param>
		public ReportWizardForm(MyTreeList treeList, GridControl gridControl,
			ListTreeViewData datasourceTV, IReportPlugin reportPlugin)
			: this()
		{
			// This constructor does not chain through the tree/plugin constructor, so it assigns
			// those fields itself alongside the grid.
			layoutTreeList = treeList;
			this.gridControl = gridControl;
			dataSourceTreeView = datasourceTV;
			this.reportPlugin = reportPlugin;
		}

        #region  константы
        /// <summary>
        /// Shared by all instances: PDF text uses Unicode encoding and always embeds the font, so
        /// the Arial faces below render without needing that font on the reader's machine.
        /// </summary>
        /// <summary>
        /// Set first, so that PDFsharp finds its font files before the fonts below are made.
        /// </summary>
        private static bool pdfFontsReady = PdfFontResolver.Ensure();

        private static PdfSharp.Drawing.XPdfFontOptions pdfFontOptions =
            new PdfSharp.Drawing.XPdfFontOptions(PdfFontEncoding.Unicode, PdfFontEmbedding.Always);

        /// <summary>
        /// Header text uses 10-point Arial in bold and in regular faces; body text uses 12-point
        /// bold.
        /// </summary>
        private static PdfSharp.Drawing.XFont headerFont =
            new PdfSharp.Drawing.XFont("Arial", 10, PdfSharp.Drawing.XFontStyle.Bold, pdfFontOptions);

        private static PdfSharp.Drawing.XFont headerFontRegular =
            new PdfSharp.Drawing.XFont("Arial", 10, PdfSharp.Drawing.XFontStyle.Regular, pdfFontOptions);

        private static PdfSharp.Drawing.XFont bodyFont =
            new PdfSharp.Drawing.XFont("Arial", 12, PdfSharp.Drawing.XFontStyle.Bold, pdfFontOptions);

        private static string cachedText = null;

        private static XStringFormat stringFormat = null;

        private static int leftMargin = 25;

        private static int topMargin = 0;
        #endregion
        
        /// <summary>
        /// Read-only view of the data-source tree passed to the constructor; null when the chosen
        /// constructor takes none.
        /// </summary>
        public ListTreeViewData DatasourceTV
        {
            get
            {
                return this.dataSourceTreeView;
            }
        }

        public WData.WizardData WizardData
        {
            get
            {
                return this.wizardData;
            }
            set
            {
                wizardData = value;
            }
        }

        /// <summary>
		/// Метод выводит текст в информационную строку или очищает её.
		/// </summary>
		private void UpdateStatusText(object sender, EventArgs e)
        {
            // The sender must be a boxed bool, or the cast throws InvalidCastException. For
            // example, true shows the current culture name such as "ru-RU", and false clears the
            // caption.
            if ((bool)sender)
            {
                statusItem.Caption = CultureInfo.CurrentCulture.Name;
            }
            else
            {
                statusItem.Caption = "";
            }
        }

        private void ConfigureControls()
        {
            // The title always starts with the plugin's short name, and the report name is
            // appended only when it is non-empty.
            Text = reportPlugin.CertificateName;

            if (wizardData != null)
            {
                if (!string.IsNullOrEmpty(wizardData.FileName))
                {
                    Text = Text + "" + wizardData.FileName + "";
                }
            }

            if (!reportPlugin.IsPreprintedReady)
            {
                previewButton.Visibility = BarItemVisibility.Never;
            }

            if (!reportPlugin.IsAddPageReady)
            {
                exportButton.Visibility = BarItemVisibility.Never;
            }

            // The single & evaluates both support checks. The edit button is hidden only when
            // neither editing nor filtering is supported; if only filtering is supported, the
            // button stays and only checkItem below still applies.
            if (!reportPlugin.IsAddLogoReady & !reportPlugin.IsFixedLogoReady)
            {
                editButton.Visibility = BarItemVisibility.Never;
            }

            // checkItem follows filter support alone. For example, a plugin that supports editing
            // but not filtering keeps the edit button and loses this item.
            if (!reportPlugin.IsFixedLogoReady)
            {
                checkItem.Visibility = BarItemVisibility.Never;
            }

			// Если это шаблон (запущен так же как плагин)
			if (hasUnsavedChanges)
			{
				// Removing each default handler before adding the template one means a click runs
				// only the template action, not both.
				templateGroup.Visible = true;

				templateButton.Visibility = BarItemVisibility.Never;
				finishButton.ItemClick -= new ItemClickEventHandler(ExportWizardDataWithSave);
				finishButton.ItemClick += new ItemClickEventHandler(OnExportClick);
				nextButton.ItemClick -= new ItemClickEventHandler(ExportWizardDataWithSave);
				nextButton.ItemClick += new ItemClickEventHandler(OnExportClick);
				helpButton.ItemClick -= new ItemClickEventHandler(ExportWizardDataSimple);
				helpButton.ItemClick += new ItemClickEventHandler(OnSaveAsClick);
				hintItem.Visibility = BarItemVisibility.Never;
			}
            else
            {
				// Outside template mode the timer's Tick drives AnimateProgress; each call of this
				// method adds another subscription.
				refreshTimer.Tick += new EventHandler(AnimateProgress);
			}
			// Set on both paths, so the info caption always shows the plugin's report name.
			infoItem.Caption = reportPlugin.CertificateCaption;
		}
    }
}

/*
 * Lays editors and a logo over the PDF form set in the parameterless constructor, and fills one
 * measurement table from wizard data. Every other constructor chains to that one, so
 * InitializeComponent and the PDF path are always set first. FillTable finds the wizard table by
 * id and has ReportUtils.createAndFillTable fill rows from StartIndex into the panel and grid. It
 * then adds this page to the caller's list and, while rows remain, returns a fresh page that
 * resumes at the returned index; a null return ends the chain.
 */
namespace Reports.VDE.IEC_HD_60364_6
{
    #region Using Directives

    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows.Forms;

    using global::InterLayer.Certificates;

    using WData;
    using DevExpress.XtraEditors;
    #endregion

    /// <summary>
    /// A landscape certificate page on which seven top-level editors, a logo and a table panel are
    /// placed, with twenty more combo boxes nested in the row panel. The two data-bearing
    /// constructors store the wizard object and certificate that FillTable later reads. The
    /// parameterless constructor sets neither, so it leaves FillTable with no wizard data. Each
    /// editor's position and size come from the resource file, and each carries a numeric Tag
    /// string.
    /// </summary>
    public class ELSALIX_General_2 : PageA4Landscape
    {
        /// <summary>
        /// Disposed in Dispose when not null.
        /// </summary>
        private IContainer components;
        private ComboBoxEdit comboBoxEdit0;
        private ComboBoxEdit comboBoxEdit1;
        private ComboBoxEdit comboBoxEdit2;
        private ComboBoxEdit comboBoxEdit3;
        private CheckEdit checkEdit4;
        private CheckEdit checkEdit5;
        private ComboBoxEdit comboBoxEdit26;
        /// <summary>
        /// Holds both the grid and the row panel; these, with the grid view, are what FillTable
        /// passes to ReportUtils.
        /// </summary>
        private PanelControlEx t_tablePanel;
        /// <summary>
        /// Holds comboBoxEdit6 through comboBoxEdit25 and sits inside t_tablePanel next to
        /// gridControl1.
        /// </summary>
        private PanelControl _rowPanel;
        private ComboBoxEdit comboBoxEdit6;
        private ComboBoxEdit comboBoxEdit7;
        private ComboBoxEdit comboBoxEdit8;
        private ComboBoxEdit comboBoxEdit9;
        private ComboBoxEdit comboBoxEdit10;
        private ComboBoxEdit comboBoxEdit11;
        private ComboBoxEdit comboBoxEdit12;
        private ComboBoxEdit comboBoxEdit13;
        private ComboBoxEdit comboBoxEdit14;
        private ComboBoxEdit comboBoxEdit15;
        private ComboBoxEdit comboBoxEdit16;
        private ComboBoxEdit comboBoxEdit17;
        private ComboBoxEdit comboBoxEdit18;
        private ComboBoxEdit comboBoxEdit19;
        private ComboBoxEdit comboBoxEdit20;
        private ComboBoxEdit comboBoxEdit21;
        private ComboBoxEdit comboBoxEdit22;
        private ComboBoxEdit comboBoxEdit23;
        private ComboBoxEdit comboBoxEdit24;
        private ComboBoxEdit comboBoxEdit25;
        private DevExpress.XtraGrid.GridControl gridControl1;
        /// <summary>
        /// Adding, deleting, sorting, filtering, grouping, column moving and resizing are all
        /// switched off for this view. Headers, indicator and scroll bars are hidden, so the grid
        /// shows only the rows that ReportUtils puts in.
        /// </summary>
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private PictureEdit _pictLogo;

        public ELSALIX_General_2()
        {
            InitializeComponent();
            PdfPageFilePath = "ELSALIX_General_SLO_2.pdf";
        }

        /// <summary>
        /// Used for the first page: StartIndex is not assigned here. It also sets Text to the
        /// wizard name, which the continuation constructor does not.
        /// </summary>
        public ELSALIX_General_2(WData.WizardStructureObject wizardStructureObject, Certificate CertificateDefinition) :
            this()
        {
            WizardObject = wizardStructureObject;
            Cert = CertificateDefinition;

            Text = wizardStructureObject.Name;
        }

        /// <summary>
        /// Builds a continuation page whose filling resumes at startIndex, the first row the
        /// previous page did not take.
        /// </summary>
        public ELSALIX_General_2(WData.WizardStructureObject wizardStructureObject, Certificate certificateDefinition, int startIndex)
            : this()
        {
            Cert = certificateDefinition;
            WizardObject = wizardStructureObject;
            StartIndex = startIndex;
        }
        /// <summary>
        /// FirstOrDefault means that when several tables share the same TableId, only the first one
        /// is filled.
        /// </summary>
        public override Reports.CertificatePage FillTable(int tableId, List<Control> controls)
        {
            WData.WizardTable table = WizardObject.WizardObjectData.WizardTables.FirstOrDefault(t => t.TableId == tableId);
            
            // With no table of that id, this page is not added to controls and no further page
            // follows.
            if (table == null)
                return null;
            {
                // StartIndex becomes the next unfilled row. For a 30-row table, a return of 18
                // yields a new page starting at 18; if that page then returns 30, 30 is not less
                // than 30 and the chain stops.
                StartIndex = ReportUtils.createAndFillTable(this, table, StartIndex, t_tablePanel, _rowPanel, gridControl1, gridView1, Cert);


                // Each page adds itself before checking for leftover rows, so the caller's list
                // receives the pages in the order their rows were filled.
                controls.Add(this);
                // The comparison is against the row count of the table found above, so a
                // continuation page is made only while createAndFillTable has stopped before the
                // last row.
                if (StartIndex < table.Table.Rows.Count)
                {
                    // The continuation receives the same wizard object and certificate, so it
                    // looks up the same table id and picks up from the new StartIndex.
                    return new ELSALIX_General_2((WData.WizardStructureObject)WizardObject, Cert, StartIndex);
                }
            }

            // Reached once every row has been placed.
            return null;

        }

        /// <summary>
        /// The components container is released only on an explicit dispose, when disposing is
        /// true. The base Dispose runs last in both cases.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Property changes are bracketed by BeginInit/EndInit and SuspendLayout/ResumeLayout so
        /// they apply in one pass; sizes and positions come from the resource file, and each editor
        /// carries a Tag string.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ELSALIX_General_2));
            DevExpress.XtraGrid.GridLevelNode gridLevelNode1 = new DevExpress.XtraGrid.GridLevelNode();
            comboBoxEdit0 = new ComboBoxEdit();
            comboBoxEdit1 = new ComboBoxEdit();
            comboBoxEdit2 = new ComboBoxEdit();
            comboBoxEdit3 = new ComboBoxEdit();
            checkEdit4 = new CheckEdit();
            checkEdit5 = new CheckEdit();
            comboBoxEdit26 = new ComboBoxEdit();
            t_tablePanel = new PanelControlEx();
            gridControl1 = new DevExpress.XtraGrid.GridControl();
            gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            repositoryItemTextEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            repositoryItemComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            _rowPanel = new PanelControl();
            comboBoxEdit6 = new ComboBoxEdit();
            comboBoxEdit7 = new ComboBoxEdit();
            comboBoxEdit8 = new ComboBoxEdit();
            comboBoxEdit9 = new ComboBoxEdit();
            comboBoxEdit10 = new ComboBoxEdit();
            comboBoxEdit11 = new ComboBoxEdit();
            comboBoxEdit12 = new ComboBoxEdit();
            comboBoxEdit13 = new ComboBoxEdit();
            comboBoxEdit14 = new ComboBoxEdit();
            comboBoxEdit15 = new ComboBoxEdit();
            comboBoxEdit16 = new ComboBoxEdit();
            comboBoxEdit17 = new ComboBoxEdit();
            comboBoxEdit18 = new ComboBoxEdit();
            comboBoxEdit19 = new ComboBoxEdit();
            comboBoxEdit20 = new ComboBoxEdit();
            comboBoxEdit21 = new ComboBoxEdit();
            comboBoxEdit22 = new ComboBoxEdit();
            comboBoxEdit23 = new ComboBoxEdit();
            comboBoxEdit24 = new ComboBoxEdit();
            comboBoxEdit25 = new ComboBoxEdit();
            _pictLogo = new PictureEdit();
            ((ISupportInitialize)comboBoxEdit0.Properties).BeginInit();
            ((ISupportInitialize)comboBoxEdit1.Properties).BeginInit();
            ((ISupportInitialize)comboBoxEdit2.Properties).BeginInit();
            ((ISupportInitialize)comboBoxEdit3.Properties).BeginInit();
            ((ISupportInitialize)checkEdit4.Properties).BeginInit();
            ((ISupportInitialize)checkEdit5.Properties).BeginInit();
            ((ISupportInitialize)comboBoxEdit26.Properties).BeginInit();
            ((ISupportInitialize)t_tablePanel).BeginInit();
            t_tablePanel.SuspendLayout();
            ((ISupportInitialize)gridControl1).BeginInit();
            ((ISupportInitialize)gridView1).BeginInit();
            ((ISupportInitialize)repositoryItemTextEdit).BeginInit();
            ((ISupportInitialize)repositoryItemComboBox).BeginInit();
            ((ISupportInitialize)repositoryItemCheckEdit1).BeginInit();
            ((ISupportInitialize)_rowPanel).BeginInit();
            _rowPanel.SuspendLayout();
            ((ISupportInitialize)comboBoxEdit6.Properties).BeginInit();
            ((ISupportInitialize)comboBoxEdit7.Properties).BeginInit();
            ((ISupportInitialize)comboBoxEdit8.Properties).BeginInit();
            ((ISupportInitialize)comboBoxEdit9.Properties).BeginInit();
            ((ISupportInitialize)comboBoxEdit10.Properties).BeginInit();
            ((ISupportInitialize)comboBoxEdit11.Properties).BeginInit();
            ((ISupportInitialize)comboBoxEdit12.Properties).BeginInit();
            ((ISupportInitialize)comboBoxEdit13.Properties).BeginInit();
            ((ISupportInitialize)comboBoxEdit14.Properties).BeginInit();
            ((ISupportInitialize)comboBoxEdit15.Properties).BeginInit();
            ((ISupportInitialize)comboBoxEdit16.Properties).BeginInit();
            ((ISupportInitialize)comboBoxEdit17.Properties).BeginInit();
            ((ISupportInitialize)comboBoxEdit18.Properties).BeginInit();
            ((ISupportInitialize)comboBoxEdit19.Properties).BeginInit();
            ((ISupportInitialize)comboBoxEdit20.Properties).BeginInit();
            ((ISupportInitialize)comboBoxEdit21.Properties).BeginInit();
            ((ISupportInitialize)comboBoxEdit22.Properties).BeginInit();
            ((ISupportInitialize)comboBoxEdit23.Properties).BeginInit();
            ((ISupportInitialize)comboBoxEdit24.Properties).BeginInit();
            ((ISupportInitialize)comboBoxEdit25.Properties).BeginInit();
            ((ISupportInitialize)_pictLogo.Properties).BeginInit();
            SuspendLayout();
            // 
            // comboBoxEdit0
            // 
            resources.ApplyResources(comboBoxEdit0, "comboBoxEdit0");
            comboBoxEdit0.Name = "comboBoxEdit0";
            comboBoxEdit0.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject("comboBoxEdit0.Properties.Buttons"))});
            comboBoxEdit0.Tag = "1";
            // 
            // comboBoxEdit1
            // 
            resources.ApplyResources(comboBoxEdit1, "comboBoxEdit1");
            comboBoxEdit1.Name = "comboBoxEdit1";
            comboBoxEdit1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject("comboBoxEdit1.Properties.Buttons"))});
            comboBoxEdit1.Tag = "2";
            // 
            // comboBoxEdit2
            // 
            resources.ApplyResources(comboBoxEdit2, "comboBoxEdit2");
            comboBoxEdit2.Name = "comboBoxEdit2";
            comboBoxEdit2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject("comboBoxEdit2.Properties.Buttons"))});
            comboBoxEdit2.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            comboBoxEdit2.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            comboBoxEdit2.Tag = "3";
            // 
            // comboBoxEdit3
            // 
            resources.ApplyResources(comboBoxEdit3, "comboBoxEdit3");
            comboBoxEdit3.Name = "comboBoxEdit3";
            comboBoxEdit3.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject("comboBoxEdit3.Properties.Buttons"))});
            comboBoxEdit3.Tag = "116";
            // 
            // checkEdit4
            // 
            resources.ApplyResources(checkEdit4, "checkEdit4");
            checkEdit4.Name = "checkEdit4";
            checkEdit4.Properties.Appearance.Options.UseFont = true;
            checkEdit4.Properties.AutoHeight = (bool)resources.GetObject("checkEdit4.Properties.AutoHeight");
            checkEdit4.Properties.Caption = resources.GetString("checkEdit4.Properties.Caption");
            checkEdit4.Properties.GlyphAlignment = (DevExpress.Utils.HorzAlignment)resources.GetObject("checkEdit4.Properties.GlyphAlignment");
            checkEdit4.Properties.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            checkEdit4.Tag = "117";
            // 
            // checkEdit5
            // 
            resources.ApplyResources(checkEdit5, "checkEdit5");
            checkEdit5.Name = "checkEdit5";
            checkEdit5.Properties.Appearance.Options.UseFont = true;
            checkEdit5.Properties.AutoHeight = (bool)resources.GetObject("checkEdit5.Properties.AutoHeight");
            checkEdit5.Properties.Caption = resources.GetString("checkEdit5.Properties.Caption");
            checkEdit5.Properties.GlyphAlignment = (DevExpress.Utils.HorzAlignment)resources.GetObject("checkEdit5.Properties.GlyphAlignment");
            checkEdit5.Properties.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            checkEdit5.Tag = "118";
            // 
            // comboBoxEdit26
            // 
            resources.ApplyResources(comboBoxEdit26, "comboBoxEdit26");
            comboBoxEdit26.Name = "comboBoxEdit26";
            comboBoxEdit26.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject("comboBoxEdit26.Properties.Buttons"))});
            comboBoxEdit26.Tag = "4";
            // 
            // t_tablePanel
            // 
            t_tablePanel.Appearance.BackColor = (System.Drawing.Color)resources.GetObject("t_tablePanel.Appearance.BackColor");
            t_tablePanel.Appearance.Options.UseBackColor = true;
            t_tablePanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            t_tablePanel.Controls.Add(gridControl1);
            t_tablePanel.Controls.Add(_rowPanel);
            resources.ApplyResources(t_tablePanel, "t_tablePanel");
            t_tablePanel.Name = "t_tablePanel";
            t_tablePanel.SkipAndSetFirstRow = true;
            t_tablePanel.Tag = "1;21";
            // 
            // gridControl1
            // 
            gridControl1.Cursor = Cursors.Default;
            gridLevelNode1.RelationName = "Level1";
            gridControl1.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
                gridLevelNode1});
            resources.ApplyResources(gridControl1, "gridControl1");
            gridControl1.MainView = gridView1;
            gridControl1.Name = "gridControl1";
            gridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
                repositoryItemTextEdit,
                repositoryItemComboBox,
                repositoryItemCheckEdit1});
            gridControl1.Tag = "24";
            gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
                gridView1});
            // 
            // gridView1
            // 
            gridView1.GridControl = gridControl1;
            gridView1.HorzScrollVisibility = DevExpress.XtraGrid.Views.Base.ScrollVisibility.Never;
            gridView1.Name = "gridView1";
            gridView1.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            gridView1.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            gridView1.OptionsBehavior.AllowFixedGroups = DevExpress.Utils.DefaultBoolean.True;
            gridView1.OptionsBehavior.AllowPixelScrolling = DevExpress.Utils.DefaultBoolean.False;
            gridView1.OptionsCustomization.AllowColumnMoving = false;
            gridView1.OptionsCustomization.AllowColumnResizing = false;
            gridView1.OptionsCustomization.AllowFilter = false;
            gridView1.OptionsCustomization.AllowGroup = false;
            gridView1.OptionsCustomization.AllowQuickHideColumns = false;
            gridView1.OptionsCustomization.AllowSort = false;
            gridView1.OptionsView.ColumnAutoWidth = false;
            gridView1.OptionsView.ShowColumnHeaders = false;
            gridView1.OptionsView.ShowGroupPanel = false;
            gridView1.OptionsView.ShowIndicator = false;
            gridView1.ScrollStyle = DevExpress.XtraGrid.Views.Grid.ScrollStyleFlags.None;
            gridView1.VertScrollVisibility = DevExpress.XtraGrid.Views.Base.ScrollVisibility.Never;
            // 
            // repositoryItemTextEdit
            // 
            resources.ApplyResources(repositoryItemTextEdit, "repositoryItemTextEdit");
            repositoryItemTextEdit.Name = "repositoryItemTextEdit";
            // 
            // repositoryItemComboBox
            // 
            resources.ApplyResources(repositoryItemComboBox, "repositoryItemComboBox");
            repositoryItemComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject("repositoryItemComboBox.Buttons"))});
            repositoryItemComboBox.Name = "repositoryItemComboBox";
            // 
            // repositoryItemCheckEdit1
            // 
            resources.ApplyResources(repositoryItemCheckEdit1, "repositoryItemCheckEdit1");
            repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            // 
            // _rowPanel
            // 
            _rowPanel.Appearance.BackColor = (System.Drawing.Color)resources.GetObject("_rowPanel.Appearance.BackColor");
            _rowPanel.Appearance.Options.UseBackColor = true;
            _rowPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            _rowPanel.Controls.Add(comboBoxEdit6);
            _rowPanel.Controls.Add(comboBoxEdit7);
            _rowPanel.Controls.Add(comboBoxEdit8);
            _rowPanel.Controls.Add(comboBoxEdit9);
            _rowPanel.Controls.Add(comboBoxEdit10);
            _rowPanel.Controls.Add(comboBoxEdit11);
            _rowPanel.Controls.Add(comboBoxEdit12);
            _rowPanel.Controls.Add(comboBoxEdit13);
            _rowPanel.Controls.Add(comboBoxEdit14);
            _rowPanel.Controls.Add(comboBoxEdit15);
            _rowPanel.Controls.Add(comboBoxEdit16);
            _rowPanel.Controls.Add(comboBoxEdit17);
            _rowPanel.Controls.Add(comboBoxEdit18);
            _rowPanel.Controls.Add(comboBoxEdit19);
            _rowPanel.Controls.Add(comboBoxEdit20);
            _rowPanel.Controls.Add(comboBoxEdit21);
            _rowPanel.Controls.Add(comboBoxEdit22);
            _rowPanel.Controls.Add(comboBoxEdit23);
            _rowPanel.Controls.Add(comboBoxEdit24);
            _rowPanel.Controls.Add(comboBoxEdit25);
            resources.ApplyResources(_rowPanel, "_rowPanel");
            _rowPanel.Name = "_rowPanel";
            // 
            // comboBoxEdit6
            // 
            resources.ApplyResources(comboBoxEdit6, "comboBoxEdit6");
            comboBoxEdit6.Name = "comboBoxEdit6";
            comboBoxEdit6.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject("comboBoxEdit6.Properties.Buttons"))});
            comboBoxEdit6.Tag = "161";
            // 
            // comboBoxEdit7
            // 
            resources.ApplyResources(comboBoxEdit7, "comboBoxEdit7");
            comboBoxEdit7.Name = "comboBoxEdit7";
            comboBoxEdit7.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject("comboBoxEdit7.Properties.Buttons"))});
            comboBoxEdit7.Tag = "162";
            // 
            // comboBoxEdit8
            // 
            resources.ApplyResources(comboBoxEdit8, "comboBoxEdit8");
            comboBoxEdit8.Name = "comboBoxEdit8";
            comboBoxEdit8.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject("comboBoxEdit8.Properties.Buttons"))});
            comboBoxEdit8.Tag = "163";
            // 
            // comboBoxEdit9
            // 
            resources.ApplyResources(comboBoxEdit9, "comboBoxEdit9");
            comboBoxEdit9.Name = "comboBoxEdit9";
            comboBoxEdit9.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject("comboBoxEdit9.Properties.Buttons"))});
            comboBoxEdit9.Tag = "164";
            // 
            // comboBoxEdit10
            // 
            resources.ApplyResources(comboBoxEdit10, "comboBoxEdit10");
            comboBoxEdit10.Name = "comboBoxEdit10";
            comboBoxEdit10.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject("comboBoxEdit10.Properties.Buttons"))});
            comboBoxEdit10.Tag = "165";
            // 
            // comboBoxEdit11
            // 
            resources.ApplyResources(comboBoxEdit11, "comboBoxEdit11");
            comboBoxEdit11.Name = "comboBoxEdit11";
            comboBoxEdit11.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject("comboBoxEdit11.Properties.Buttons"))});
            comboBoxEdit11.Tag = "166";
            // 
            // comboBoxEdit12
            // 
            resources.ApplyResources(comboBoxEdit12, "comboBoxEdit12");
            comboBoxEdit12.Name = "comboBoxEdit12";
            comboBoxEdit12.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject("comboBoxEdit12.Properties.Buttons"))});
            comboBoxEdit12.Tag = "167";
            // 
            // comboBoxEdit13
            // 
            resources.ApplyResources(comboBoxEdit13, "comboBoxEdit13");
            comboBoxEdit13.Name = "comboBoxEdit13";
            comboBoxEdit13.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject("comboBoxEdit13.Properties.Buttons"))});
            comboBoxEdit13.Tag = "168";
            // 
            // comboBoxEdit14
            // 
            resources.ApplyResources(comboBoxEdit14, "comboBoxEdit14");
            comboBoxEdit14.Name = "comboBoxEdit14";
            comboBoxEdit14.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject("comboBoxEdit14.Properties.Buttons"))});
            comboBoxEdit14.Tag = "169";
            // 
            // comboBoxEdit15
            // 
            resources.ApplyResources(comboBoxEdit15, "comboBoxEdit15");
            comboBoxEdit15.Name = "comboBoxEdit15";
            comboBoxEdit15.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject("comboBoxEdit15.Properties.Buttons"))});
            comboBoxEdit15.Tag = "170";
            // 
            // comboBoxEdit16
            // 
            resources.ApplyResources(comboBoxEdit16, "comboBoxEdit16");
            comboBoxEdit16.Name = "comboBoxEdit16";
            comboBoxEdit16.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject("comboBoxEdit16.Properties.Buttons"))});
            comboBoxEdit16.Tag = "171";
            // 
            // comboBoxEdit17
            // 
            resources.ApplyResources(comboBoxEdit17, "comboBoxEdit17");
            comboBoxEdit17.Name = "comboBoxEdit17";
            comboBoxEdit17.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject("comboBoxEdit17.Properties.Buttons"))});
            comboBoxEdit17.Tag = "172";
            // 
            // comboBoxEdit18
            // 
            resources.ApplyResources(comboBoxEdit18, "comboBoxEdit18");
            comboBoxEdit18.Name = "comboBoxEdit18";
            comboBoxEdit18.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject("comboBoxEdit18.Properties.Buttons"))});
            comboBoxEdit18.Tag = "173";
            // 
            // comboBoxEdit19
            // 
            resources.ApplyResources(comboBoxEdit19, "comboBoxEdit19");
            comboBoxEdit19.Name = "comboBoxEdit19";
            comboBoxEdit19.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject("comboBoxEdit19.Properties.Buttons"))});
            comboBoxEdit19.Tag = "174";
            // 
            // comboBoxEdit20
            // 
            resources.ApplyResources(comboBoxEdit20, "comboBoxEdit20");
            comboBoxEdit20.Name = "comboBoxEdit20";
            comboBoxEdit20.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject("comboBoxEdit20.Properties.Buttons"))});
            comboBoxEdit20.Tag = "175";
            // 
            // comboBoxEdit21
            // 
            resources.ApplyResources(comboBoxEdit21, "comboBoxEdit21");
            comboBoxEdit21.Name = "comboBoxEdit21";
            comboBoxEdit21.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject("comboBoxEdit21.Properties.Buttons"))});
            comboBoxEdit21.Tag = "176";
            // 
            // comboBoxEdit22
            // 
            resources.ApplyResources(comboBoxEdit22, "comboBoxEdit22");
            comboBoxEdit22.Name = "comboBoxEdit22";
            comboBoxEdit22.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject("comboBoxEdit22.Properties.Buttons"))});
            comboBoxEdit22.Tag = "177";
            // 
            // comboBoxEdit23
            // 
            resources.ApplyResources(comboBoxEdit23, "comboBoxEdit23");
            comboBoxEdit23.Name = "comboBoxEdit23";
            comboBoxEdit23.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject("comboBoxEdit23.Properties.Buttons"))});
            comboBoxEdit23.Tag = "178";
            // 
            // comboBoxEdit24
            // 
            resources.ApplyResources(comboBoxEdit24, "comboBoxEdit24");
            comboBoxEdit24.Name = "comboBoxEdit24";
            comboBoxEdit24.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject("comboBoxEdit24.Properties.Buttons"))});
            comboBoxEdit24.Tag = "179";
            // 
            // comboBoxEdit25
            // 
            resources.ApplyResources(comboBoxEdit25, "comboBoxEdit25");
            comboBoxEdit25.Name = "comboBoxEdit25";
            comboBoxEdit25.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject("comboBoxEdit25.Properties.Buttons"))});
            comboBoxEdit25.Tag = "180";
            // 
            // _pictLogo
            // 
            resources.ApplyResources(_pictLogo, "_pictLogo");
            _pictLogo.Name = "_pictLogo";
            _pictLogo.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            _pictLogo.Properties.ShowMenu = false;
            _pictLogo.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Squeeze;
            _pictLogo.Tag = "213";
            // 
            // ELSALIX_General_2
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(_pictLogo);
            Controls.Add(comboBoxEdit0);
            Controls.Add(comboBoxEdit1);
            Controls.Add(comboBoxEdit2);
            Controls.Add(comboBoxEdit3);
            Controls.Add(checkEdit4);
            Controls.Add(checkEdit5);
            Controls.Add(comboBoxEdit26);
            Controls.Add(t_tablePanel);
            DoubleBuffered = true;
            Name = "ELSALIX_General_2";
            ((ISupportInitialize)comboBoxEdit0.Properties).EndInit();
            ((ISupportInitialize)comboBoxEdit1.Properties).EndInit();
            ((ISupportInitialize)comboBoxEdit2.Properties).EndInit();
            ((ISupportInitialize)comboBoxEdit3.Properties).EndInit();
            ((ISupportInitialize)checkEdit4.Properties).EndInit();
            ((ISupportInitialize)checkEdit5.Properties).EndInit();
            ((ISupportInitialize)comboBoxEdit26.Properties).EndInit();
            ((ISupportInitialize)t_tablePanel).EndInit();
            t_tablePanel.ResumeLayout(false);
            ((ISupportInitialize)gridControl1).EndInit();
            ((ISupportInitialize)gridView1).EndInit();
            ((ISupportInitialize)repositoryItemTextEdit).EndInit();
            ((ISupportInitialize)repositoryItemComboBox).EndInit();
            ((ISupportInitialize)repositoryItemCheckEdit1).EndInit();
            ((ISupportInitialize)_rowPanel).EndInit();
            _rowPanel.ResumeLayout(false);
            ((ISupportInitialize)comboBoxEdit6.Properties).EndInit();
            ((ISupportInitialize)comboBoxEdit7.Properties).EndInit();
            ((ISupportInitialize)comboBoxEdit8.Properties).EndInit();
            ((ISupportInitialize)comboBoxEdit9.Properties).EndInit();
            ((ISupportInitialize)comboBoxEdit10.Properties).EndInit();
            ((ISupportInitialize)comboBoxEdit11.Properties).EndInit();
            ((ISupportInitialize)comboBoxEdit12.Properties).EndInit();
            ((ISupportInitialize)comboBoxEdit13.Properties).EndInit();
            ((ISupportInitialize)comboBoxEdit14.Properties).EndInit();
            ((ISupportInitialize)comboBoxEdit15.Properties).EndInit();
            ((ISupportInitialize)comboBoxEdit16.Properties).EndInit();
            ((ISupportInitialize)comboBoxEdit17.Properties).EndInit();
            ((ISupportInitialize)comboBoxEdit18.Properties).EndInit();
            ((ISupportInitialize)comboBoxEdit19.Properties).EndInit();
            ((ISupportInitialize)comboBoxEdit20.Properties).EndInit();
            ((ISupportInitialize)comboBoxEdit21.Properties).EndInit();
            ((ISupportInitialize)comboBoxEdit22.Properties).EndInit();
            ((ISupportInitialize)comboBoxEdit23.Properties).EndInit();
            ((ISupportInitialize)comboBoxEdit24.Properties).EndInit();
            ((ISupportInitialize)comboBoxEdit25.Properties).EndInit();
            ((ISupportInitialize)_pictLogo.Properties).EndInit();
            ResumeLayout(false);
        }
    }
}

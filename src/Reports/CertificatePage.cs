/*
 * A DevExpress user control that stands for one page of a certificate form. It holds the
 * certificate, the wizard object, the name of an embedded PDF and a per-page undo/redo manager.
 * Derived pages lay out MemoEdit editors with AddEditor and table panels with AddTable. Each table
 * panel is tagged "tableId;rows" and holds a hidden row panel and a grid. FillTable and
 * CreateAndFillNewTable find a panel by that tag and pass the wizard table rows from StartIndex to
 * ReportUtils.createAndFillTable. The index it returns becomes the next StartIndex.
 * OnEditValueChanging records each edit as an undoable action.
 */
using DevExpress.XtraEditors;
using InterLayer.Certificates;
using Reports.Interfaces;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using WData.Interfaces;
using System.Reflection;
using System;
using System.Linq;
using System.Windows.Forms;
using System.Collections.Generic;
using Manager.Util.UndoRedo;
using WData;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;

namespace Reports
{
    public class CertificatePage : XtraUserControl, ICertificatePage, IUserActionManageble
    {
        private IContainer components;

        public Certificate Cert
        {
            get;set;
        }
        public string PdfPageFilePath
        {
            get;set;
        }
        public string PageCaption
        {
            get;set;
        }
        public IWizardObject WizardObject
        {
            get;set;
        }
        public int StartIndex
        {
            get;set;
        }
        public int PageNumber
        {
            get;set;
        }

        public Stream pageStreamPdf
        {
            get;set;
        }

        /// <summary>
        /// There is one manager per page, so undo and redo history is kept per page.
        /// OnEditValueChanging pushes every recorded edit into it.
        /// </summary>
        UserActionManager userActionManager = new UserActionManager(2048);
        public UserActionManager UserActionManager
        {
            get { return userActionManager; }
        }

        /// <summary>
        /// FillTable creates continuation pages with Activator.CreateInstance(GetType()), so every
        /// derived page needs a public parameterless constructor.
        /// </summary>
        public CertificatePage()
        {
            InitializeComponent();
        }

        public CertificatePage(Certificate certificate)
        {
            InitializeComponent();
            this.Cert = certificate;
        }

        /// <summary>
        /// Searches the manifest resources of the assembly that defines the runtime type, so a
        /// derived page in another assembly looks in its own assembly. The returned stream is not
        /// disposed here.
        /// </summary>
        public virtual Stream GetPdfFromResource()
        {
            var assembly = Assembly.GetAssembly(this.GetType());
            Stream stream = null;
            var resources = assembly.GetManifestResourceNames();
            // The match is on the suffix ".PDF." plus the file name, and the first match wins. For
            // example, PdfPageFilePath "Page1.pdf" matches a resource named
            // "Reports.PDF.Page1.pdf".
            string res = resources.FirstOrDefault(x => x.EndsWith(".PDF." + this.PdfPageFilePath));
            if (res != null)
                stream = assembly.GetManifestResourceStream(res);
            // The method throws both when no name matches and when the runtime returns no stream
            // for the name, so callers never receive null.
            if (stream == null)
                throw new Exception("Could not locate embedded resource '" + this.PdfPageFilePath + "' in assembly '" + assembly.GetName().Name + "'");

            return stream;
        }

        /// <summary>
        /// Does nothing in the base page; it is virtual so derived pages can supply their own
        /// behaviour.
        /// </summary>
        public virtual void AcceptChanges()
        {
        }

        /// <summary>
        /// Fills the wizard table tableId into this page's table panel from StartIndex and adds the
        /// page to controls. While rows remain, returns a fresh page of the same type that resumes
        /// at the first row this page did not take; otherwise null.
        /// </summary>
        public virtual CertificatePage FillTable(int tableId, List<Control> controls)
        {
            // The page is added to the list before any check, so it is listed even when the table
            // or its panel is missing and null ends the chain.
            controls.Add(this);

            WizardTable table = WizardObject.WizardObjectData.WizardTables.FirstOrDefault(t => t.TableId == tableId);
            PanelControl tablePanel = getTablePanel(tableId);
            if (table == null || tablePanel == null)
                return null;

            // The returned value is the first row this page did not take. It is stored so that a
            // continuation page can copy it.
            StartIndex = fillTablePanel(table, tablePanel, StartIndex);
            // For example, with 25 rows and a panel that takes 10, the first page returns 10 and a
            // second page resumes at 10. That page returns 20, and a third returns 25, which ends
            // the chain with null.
            if (StartIndex < table.Table.Rows.Count)
            {
                // The runtime type is used so the continuation has the same layout. The new page
                // is not added to the controls list here; that happens only when FillTable is
                // called on it.
                CertificatePage page = (CertificatePage)Activator.CreateInstance(GetType());
                page.WizardObject = WizardObject;
                page.Cert = Cert;
                page.StartIndex = StartIndex;
                return page;
            }

            return null;
        }

        /// <summary>
        /// Fills this page's table with empty rows from startIndex on (an added continuation page).
        /// </summary>
        public int CreateAndFillNewTable(int startIndex)
        {
            // A null id picks the first table panel on the page, whatever its table id.
            PanelControl tablePanel = getTablePanel(null);
            if (tablePanel == null)
                return startIndex;

            // The table id is read from the first field of the Tag; for example, Tag "5;12" gives
            // 5. Int32.Parse throws if that field is not an integer.
            return CreateAndFillNewTable(Int32.Parse(((string)tablePanel.Tag).Split(';')[0]), null, startIndex);
        }

        /// <summary>
        /// Fills the wizard table tableId (created when the wizard object has none) into this page,
        /// with empty rows to write in (an added independent page).
        /// </summary>
        public int CreateAndFillNewTable(int tableId, WizardTable table)
        {
            return CreateAndFillNewTable(tableId, table, 0);
        }

        private int CreateAndFillNewTable(int tableId, WizardTable table, int startIndex)
        {
            // With no panel for this id, nothing is created and the start index comes back
            // unchanged.
            PanelControl tablePanel = getTablePanel(tableId);
            if (tablePanel == null)
                return startIndex;

            // Lookup order: the table passed in, then the wizard's table with this id, then a
            // newly created one.
            table = table ?? WizardObject.WizardObjectData.WizardTables.FirstOrDefault(t => t.TableId == tableId);
            if (table == null)
            {
                // The new table gets the auto-increment column and is registered in the wizard
                // data, so later lookups by this id find it.
                table = new WizardTable(tableId);
                WizardTable.addAutoIncrementColumn(table.Table);
                WizardObject.WizardObjectData.WizardTables.Add(table);
            }

            GridControl grid = tablePanel.Controls.OfType<GridControl>().FirstOrDefault();
            // Empty rows are generated only when the table has no rows at or after startIndex and
            // the panel has a grid. For example, a new table with 0 rows and startIndex 0 gets an
            // empty data source.
            if (table.Table.Rows.Count <= startIndex && grid != null)
                ReportUtils.CreateEmptyDataSource(table, tablePanel, grid.MainView as GridView);

            // StartIndex is updated as well as returned, so a later FillTable on this page resumes
            // from here.
            StartIndex = fillTablePanel(table, tablePanel, startIndex);
            return StartIndex;
        }

        /// <summary>
        /// The panel named t_tablePanel... whose Tag ("tableId;rows") names the table; any table
        /// panel when tableId is null.
        /// </summary>
        private PanelControl getTablePanel(int? tableId)
        {
            // The id is matched as text against the first field of the Tag, so Tag "05;3" does not
            // match id 5. Tag must be a string, or the cast throws.
            return Controls.OfType<PanelControl>().FirstOrDefault(p => p.Name.StartsWith("t_tablePanel") && p.Tag != null &&
                (tableId == null || ((string)p.Tag).Split(';')[0] == tableId.Value.ToString()));
        }

        private int fillTablePanel(WizardTable table, PanelControl tablePanel, int startIndex)
        {
            // The row panel may be null if none is named with the _rowPanel prefix. The panel must
            // hold a GridControl, because grid.MainView is read directly.
            PanelControl rowPanel = tablePanel.Controls.OfType<PanelControl>().FirstOrDefault(p => p.Name.StartsWith("_rowPanel"));
            GridControl grid = tablePanel.Controls.OfType<GridControl>().FirstOrDefault();

            // The return value is the index of the first row not placed on this page. Both
            // FillTable and CreateAndFillNewTable rely on it.
            return ReportUtils.createAndFillTable(this, table, startIndex, tablePanel, rowPanel, grid, grid.MainView as GridView, Cert);
        }

        /// <summary>
        /// Adds an editor bound to the wizard parameter id in its Tag.
        /// </summary>
        protected MemoEdit AddEditor(int wizardParameterId, int x, int y, int width, int height)
        {
            // The name and the string Tag both carry the wizard parameter id. Location and size
            // are relative to the page.
            MemoEdit edit = new MemoEdit();
            edit.Name = "memoEdit" + wizardParameterId;
            edit.Tag = wizardParameterId.ToString();
            edit.Location = new Point(x, y);
            edit.Size = new Size(width, height);
            Controls.Add(edit);
            return edit;
        }

        /// <summary>
        /// Adds the panel of table tableId, showing rows rows over bounds with one column for each
        /// wizard parameter id.
        /// </summary>
        protected PanelControl AddTable(int tableId, int rows, Rectangle bounds, params int[] columnIds)
        {
            // The Tag written here is the "tableId;rows" format that getTablePanel and
            // CreateAndFillNewTable parse.
            PanelControl tablePanel = new PanelControl();
            tablePanel.Name = "t_tablePanel" + tableId;
            tablePanel.Tag = tableId + ";" + rows;
            tablePanel.Bounds = bounds;

            PanelControl rowPanel = new PanelControl();
            rowPanel.Name = "_rowPanel" + tableId;
            rowPanel.Visible = false;
            // Row height is an integer share of the panel height; for example, height 200 with 3
            // rows gives 66. A rows value of 0 throws DivideByZeroException.
            rowPanel.Bounds = new Rectangle(0, 0, bounds.Width, bounds.Height / rows);
            // Columns get equal integer widths, so 500 pixels over 3 columns gives 166 each and 2
            // pixels stay unused. An empty columnIds throws.
            int width = bounds.Width / columnIds.Length;
            for (int i = 0; i < columnIds.Length; i++)
            {
                TextEdit edit = new TextEdit();
                edit.Name = "textEdit" + columnIds[i];
                edit.Tag = columnIds[i].ToString();
                edit.Bounds = new Rectangle(i * width, 0, width, rowPanel.Height);
                rowPanel.Controls.Add(edit);
            }

            GridControl grid = new GridControl();
            GridView view = new GridView();
            grid.Name = "gridControl" + tableId;
            grid.MainView = view;
            grid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { view });
            view.GridControl = grid;
            view.Name = "gridView" + tableId;

            tablePanel.Controls.Add(grid);
            tablePanel.Controls.Add(rowPanel);
            Controls.Add(tablePanel);
            return tablePanel;
        }

        public void OnEditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
            BaseEdit edit = sender as BaseEdit;

            if (edit == null)
                return; 

            // The parent is a GridControl only for an in-place grid editor. Otherwise gridView
            // stays null and the closure works on the standalone editor.
            DevExpress.XtraGrid.GridControl gc = edit.Parent as DevExpress.XtraGrid.GridControl;
            DevExpress.XtraGrid.Views.Grid.GridView gridView = null;
            int rowHandle = 0;
            DevExpress.XtraGrid.Columns.GridColumn column = null;
            if (gc != null)
            {
                gridView = gc.MainView as DevExpress.XtraGrid.Views.Grid.GridView;
                if (gridView != null)
                {
                    rowHandle = gridView.FocusedRowHandle;
                    column = gridView.FocusedColumn;
                }
            }
            
            // The same closure serves both directions. It refocuses the saved row and column
            // before writing, so undo still reaches the right cell after focus has moved.
            Func<object, bool> setEditValueOperation = (object value) =>
                {
                    if (gridView != null)
                    {
                        gridView.FocusedColumn = column;
                        gridView.FocusedRowHandle = rowHandle;
                        gridView.ShowEditor();
                        // edit is reassigned to the editor that ShowEditor just opened, so the
                        // value goes to the editor of the saved cell.
                        edit = gridView.ActiveEditor;
                    }
                    // Detaching first stops the assignment below from firing this handler and
                    // recording a new action. The handler is reattached after the write.
                    edit.EditValueChanging -= this.OnEditValueChanging;
                    edit.Focus();

                    edit.EditValue = value;
                    edit.DoValidate();

                    TextEdit tEdit = edit as TextEdit;
                    if(tEdit != null)
                    {
                        // Puts the caret after the last character and scrolls to it, so the
                        // restored text shows its end.
                        tEdit.SelectionStart = tEdit.Text.Length;
                        tEdit.SelectionLength = 0;
                        tEdit.ScrollToCaret();
                    }

                    edit.EditValueChanging += this.OnEditValueChanging; 
                    
                    return true; 
                };

            CompletedUserActionWithSavedValues<Object> action = new CompletedUserActionWithSavedValues<Object>(e.NewValue, e.OldValue, setEditValueOperation, setEditValueOperation);
            this.UserActionManager.Do(action);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackgroundImageLayout = ImageLayout.Stretch;
            this.Name = "ICR3_1";
            this.Size = new Size(796, 1124);
            this.ResumeLayout(false);
        }
    }
}

/*
 * Turns designer-built certificate pages into working editors and data grids, keyed by control Tag
 * strings whose first semicolon-separated field is a wizard parameter Id.
 * FillAndModifyPageControls styles each tagged edit, fills it from the wizard object's StoredData,
 * creating entries from defaults when missing, and hooks handlers that write edits back into those
 * entries. CreateColumns and UpdateColumn build grid columns from a template row panel, and
 * fillTable sizes rows to the panel and filters on Indexer so each page shows one slice. The Add*
 * helpers collapse many RowDataValueObject items into one cell or stored value, sharing the static
 * resultOld field.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Windows.Forms;
using WData;
using WData.Interfaces;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid;
using Manager.Database.AffiliationFromFile;
using Manager.Database.Rules;
using Manager.Util;
using Utils = Manager.AppUtility;
using InterLayer.Common.CommonSimpleNodes;
using InterLayer.Certificates;
using InterLayer.Wizard;
using InterLayer.Wizard.WizardParameters;
using WizPar = InterLayer.Wizard.WizardParameters.WizardParameter;
using InterLayer.BaseClasses;
using System.Data;
using DevExpress.XtraGrid.Views.Base;

namespace Reports
{
    /// <summary>
    /// Every member is static and there is no per-instance state. The result-picking methods reset
    /// and then overwrite the shared resultOld field, so after any of them returns, that field
    /// reflects only the most recent call.
    /// </summary>
    public static class ReportUtils
    {
        #region Fields

        /// <summary>
        /// Starts as an empty array. The ShowDropDownControl overloads write their split Tag into
        /// an out parameter of the same name, which hides this field inside those methods and
        /// leaves it as it is.
        /// </summary>
        private static string[] fields = new string[] { };

        //Inner variables of the method to transport results
        private static RowDataValueObject resultOld = null;
        #endregion

        #region Methods
        /// <summary>
        /// Prepare the bandedtable.
        /// </summary>
        public static int CreateAndFillBandedMasterDetailTable(CertificatePage page, WizardApplianceCollection appliances,
            PanelControl bt_bandedtablePanel, PanelControl masterRowPanel, PanelControl detailRowpanel, GridControl gridControl1,
            AdvBandedGridView masterGridView, AdvBandedGridView detailGridView, Certificate Cert)
        {
            //Edit GridView Options
            masterGridView.OptionsDetail.ShowDetailTabs = false;
            // The master view shows bare cells: with group panel, column headers and bands hidden,
            // the layout comes only from the widths and positions that
            // SetGridViewColumnsWidthAndPosition copies from the designer controls.
            masterGridView.OptionsView.ShowGroupPanel = false;
            masterGridView.OptionsView.ShowColumnHeaders = false;
            masterGridView.OptionsView.ShowBands = false;

            // The detail view gets the same bare layout, so master and detail rows both look like
            // the designer row panels rather than a standard grid.
            detailGridView.OptionsView.ShowGroupPanel = false;
            detailGridView.OptionsView.ShowBands = false;
            detailGridView.OptionsView.ShowColumnHeaders = false;
            detailGridView.Appearance.HeaderPanel.FontStyleDelta = System.Drawing.FontStyle.Bold;

            // Batches the band and column creation below so the grid lays itself out once, when
            // the matching EndUpdate runs after both views are built.
            gridControl1.BeginUpdate();

            // Auto width would stretch columns to the view width and override the fixed pixel
            // widths taken from the designer controls.
            masterGridView.OptionsView.ColumnAutoWidth = false;
            detailGridView.OptionsView.ColumnAutoWidth = false;

            //Create Bands and Columns
            CreateBandedColumns(page, null, masterRowPanel, gridControl1, masterGridView, Cert);
            // Must run after CreateBandedColumns for the same view, because it finds each column
            // by name in gridView.Columns; before the columns exist the lookup yields null and the
            // width assignment throws.
            SetGridViewColumnsWidthAndPosition(masterRowPanel.Controls, masterGridView);
            // The detail view is built from its own row panel in the same two steps, so its column
            // set and layout are independent of the master's.
            CreateBandedColumns(page, null, detailRowpanel, gridControl1, detailGridView, Cert);
            SetGridViewColumnsWidthAndPosition(detailRowpanel.Controls, detailGridView);
            gridControl1.EndUpdate();

            //fill BandedTable
            gridControl1.BeginUpdate();
            // Binding happens in a second update block, after both views have their columns, so
            // the detail level and the data source are attached to views whose layout is already
            // complete.
            fillBandedTable(appliances, bt_bandedtablePanel, masterRowPanel, detailRowpanel, gridControl1, masterGridView,
                detailGridView, Cert);
            gridControl1.EndUpdate();

            // Returns -1 on every call, whatever the number of rows; unlike fillTable it does not
            // report a next row offset.
            return -1;
        }

        /// <summary>
        /// Walks a panel tree recursively and mirrors it as bands: each PanelControl becomes a band
        /// named after the panel, added to gridView.Bands at the top level and to the parent band's
        /// Children below that. Non-panel controls are passed over, so no columns are created here;
        /// CreateBandedColumns builds bands and columns in one pass.
        /// </summary>
        private static void CreateBands(CertificatePage page, GridBand band, PanelControl rowPanel, GridControl gridControl1,
            AdvBandedGridView gridView, Certificate Cert)
        {
            GridBand newBand = null;

            foreach (Control c in rowPanel.Controls)
            {
                if (c is PanelControl)
                {
                    // A null band means rowPanel is the outermost panel, so the new band is a root
                    // band of the view rather than a child.
                    if (band == null)
                    {
                        newBand = gridView.Bands.AddBand(c.Name);
                        newBand.Name = c.Name;
                        CreateBands(page, newBand, c as PanelControl, gridControl1, gridView, Cert);
                    }
                    else
                    {
                        newBand = band.Children.AddBand(c.Name);
                        newBand.Name = c.Name;
                        CreateBands(page, newBand, c as PanelControl, gridControl1, gridView, Cert);
                    }
                }
            }
        }

        /// <summary>
        /// Builds the band tree like CreateBands and, in the same walk, turns each BaseControl into
        /// a BandedGridColumn configured by UpdateColumn and placed in the band of the panel that
        /// contains it. Nested panels are handled by recursive calls, each with its own try block.
        /// </summary>
        private static void CreateBandedColumns(CertificatePage page, GridBand band, PanelControl rowPanel,
            GridControl gridControl1, AdvBandedGridView gridView, Certificate Cert)
        {
            // An exception is logged and ends the walk of this panel only; because each recursive
            // call has its own catch, a failure inside a nested panel lets the outer loop carry on
            // with the next sibling control.
            try
            {
                BandedGridColumn newColumn;
                String tagAttribute;
                GridBand newBand;

                foreach (Control c in rowPanel.Controls)
                {
                    if (c is PanelControl)
                    {
                        if (band == null)
                        {
                            newBand = gridView.Bands.AddBand(c.Name);
                            newBand.Name = c.Name;
                            CreateBandedColumns(page, newBand, c as PanelControl, gridControl1, gridView, Cert);
                        }
                        else
                        {
                            newBand = band.Children.AddBand(c.Name);
                            newBand.Name = c.Name;
                            CreateBandedColumns(page, newBand, c as PanelControl, gridControl1, gridView, Cert);
                        }
                    }

                    // The Tag format here is "Id;row;column": the Id names the column and picks
                    // the wizard parameter, and the other two fields are read later by
                    // SetGridViewColumnsWidthAndPosition.
                    if (c is BaseControl)
                    {
                        // A Tag that is not a string makes this cast throw InvalidCastException,
                        // which the catch below logs.
                        tagAttribute = (string)c.Tag;
                        newColumn = new BandedGridColumn();

                        // The cell text takes the horizontal alignment the designer gave the combo
                        // box, so the grid cell matches the control it replaces.
                        if (c is ComboBoxEdit)
                        {
                            newColumn.AppearanceCell.TextOptions.HAlignment = (c as ComboBoxEdit).Properties.Appearance.TextOptions.HAlignment;
                            newColumn.AppearanceCell.Options.UseTextOptions = true;
                        }

                        // The thrown exception is caught by this method's own catch and logged,
                        // which stops column creation for the remaining controls of this panel.
                        if (string.IsNullOrEmpty(tagAttribute))
                        {
                            throw new NullReferenceException("Control.Tag must not be null");
                        }

                        var tagArray = tagAttribute.Split(';');

                        // Matches the parameter by comparing Id.ToString() with the first Tag
                        // field, e.g. Tag "42;1;0" selects the parameter whose Id is 42. With no
                        // match wPar is null and UpdateColumn adds no conversion handlers or item
                        // list.
                        var wPar = Cert.WizardParameters.FirstOrDefault(p => p.Id.ToString().Equals(tagArray[0]));

                        UpdateColumn(page, newColumn, c as BaseControl, gridControl1, wPar);

                        // A control that sits directly in the outermost panel has no band, so a
                        // band named "Unknown" is created. Assigning it to band makes later
                        // controls at this level share it, and any panel met after it at this
                        // level becomes a child band of it.
                        if (band == null)
                        {
                            band = gridView.Bands.AddBand("Unknown");
                            band.Name = "Unknown";
                        }

                        band.Columns.Add(newColumn);
                    }
                }
            }
            catch (Exception err)
            {
                MLogger.WriteError("Can not create Columns", err);
            }
        }

        /// <summary>
        /// Recursively applies designer geometry to an AdvBandedGridView: for each non-panel
        /// control, Tag "Id;row;column" selects the column by Id and places it with
        /// SetColumnPosition at that row index and column index inside its band, e.g. "42;1;3" puts
        /// column 42 in row 1 at position 3. Nested panels are walked with the same rules.
        /// </summary>
        public static void SetGridViewColumnsWidthAndPosition(Control.ControlCollection controlCollection, AdvBandedGridView gridView)
        {
            String tagAttribute;

            BandedGridColumn column = new BandedGridColumn();

            foreach (Control c in controlCollection)
            {
                // There is no catch here: every non-panel control must have a string Tag with at
                // least three fields and a matching column, otherwise the exception goes to the
                // caller.
                if (!(c is PanelControl))
                {
                    tagAttribute = (string)c.Tag;
                    string[] tagArray = tagAttribute.Split(';');
                    // Matches on the column's ToString() text; UpdateColumn sets Name, FieldName
                    // and Caption all to the Tag Id, so the Id is the text this lookup expects.
                    column = gridView.Columns.Where(x => x.ToString() == tagArray[0]).FirstOrDefault() as BandedGridColumn;
                    column.Width = c.Width;
                    gridView.SetColumnPosition(column, tagArray[1].ToInt(), tagArray[2].ToInt());
                    // The width is set again after positioning, so the control's designer width is
                    // the value that remains after SetColumnPosition.
                    column.Width = c.Width;
                }
                else
                {
                    SetGridViewColumnsWidthAndPosition((c as PanelControl).Controls, gridView);
                }
            }
        }

        /// <summary>
        /// Creates controls and prepares the ground for displaying the table.
        /// </summary>
        public static int createAndFillTable(CertificatePage page, WizardTable table, int startIndex, PanelControl tablePanel,
            PanelControl rowPanel, GridControl gridControl1, GridView gridView1, Certificate Certificate)
        {
            //Create columns and fill gridcontrols columnview
            try
            {
                // The table panel's Tag must start with this table's TableId, e.g. Tag "3;12" for
                // table 3, where the second field is the row count fillTable reads. A mismatch, a
                // missing Tag or a non-numeric first field throws, the catch rethrows, and no
                // columns are created.
                if (table.TableId != Int32.Parse(((String)tablePanel.Tag).Split(';')[0]))
                {
                    throw new Exception("Table Ids are not the same-->");
                }
            }
            catch (Exception err)
            {
                throw err;
            }
            // Columns are created first because CreateColumns also adds any missing DataTable
            // columns, so the table's schema matches the grid before fillTable binds it. The
            // returned value is fillTable's next start index.
            CreateColumns(page, table, rowPanel, gridControl1, gridView1, Certificate);

            //Fill table, returns new offset
            return fillTable(table, startIndex, tablePanel, rowPanel, gridControl1, gridView1, Certificate);
        }

        /// <summary>
        /// Fills a gridcontrol with data defined in dataTable.
        /// </summary>
        private static void fillBandedTable(WizardApplianceCollection appliances, PanelControl tablePanel, PanelControl masterRowPanel,
            PanelControl detailRowpanel, GridControl gridControl1, AdvBandedGridView masterGridView, BandedGridView detailGridView, Certificate Cert)
        {
            // Sizes the grid to fill tablePanel from its top-left corner and adds the detail view
            // as a level under the key "ApplianceMeasurments", which has to equal the name of the
            // relation in the appliances data for detail rows to appear; only appliances.Tables[0]
            // is bound as the master source.
            gridControl1.BeginUpdate();
            gridControl1.Location = new Point(0, 0);
            gridControl1.Width = tablePanel.Width;
            gridControl1.Height = tablePanel.Height;
            gridControl1.Font = masterGridView.Appearance.Row.Font;

            //create detail relation
            gridControl1.LevelTree.Nodes.Add("ApplianceMeasurments", detailGridView);

            //master detail datasource
            gridControl1.DataSource = appliances.Tables[0];

            gridControl1.EndUpdate();
        }

        /// <summary>
        /// Uses dataTable to fill the DataSource for the specified gridcontrol/gridview.
        /// </summary>
        public static int fillTable(WizardTable table, int startIndex, PanelControl tablePanel, PanelControl rowPanel, GridControl gridControl1, GridView gridView1, Certificate Certificate)
        {
            // Without a grid nothing is laid out and 1000 is returned instead of startIndex +
            // noRows.
            if (gridControl1 == null)
            {
                return 1000;
            }


            //How many rows are to be displayed
            int noRows = Convert.ToInt32(tablePanel.Tag.ToString().Split(';')[1]);

            //How high should the gridcontrol rows each be to fit the specified area
            double rowHeight = (double)tablePanel.Height / gridControl1.ScaleFactor.Height / noRows;

            // Row height is the panel height divided by the grid's vertical scale factor and by
            // the row count from the second Tag field; e.g. Tag "3;10" on a 300 px panel at scale
            // 1 gives 30. The offset is half the spare room around the first template control:
            // with a 20 px control, (int)(30 - 20) / 2 = 5. rowPanel must hold at least one
            // control.
            int offset = (int)(rowHeight - rowPanel.Controls[0].Height) / 2;

            try
            {
                // Applied before sizing so headers, indicator and scroll bars are off and the rows
                // alone fill the panel height.
                modifyGridControlOptions(gridView1);

                //Where should the grid be appearing in tablePanel
                gridControl1.Location = new Point(0, 0);

                //How big should the GridControl be to match it with the tablePanel
                gridControl1.Height = tablePanel.Height;
                gridControl1.Width = tablePanel.Width;

                gridControl1.Font = gridView1.Appearance.Row.Font;
                //Set RowHeight
                gridView1.RowHeight = (int)rowHeight;
                //Modify TopRowIndex should be set to offset (indexer)
                gridView1.TopRowIndex = startIndex;


                //Count all Rows in the fitting area
                int offsetHeight = gridView1.RowHeight * noRows;
                //Count if one more rows fit in the fitting area
                if (((tablePanel.Height / gridControl1.ScaleFactor.Height) - offsetHeight) / noRows < 0.34)
                {
                    // Trims one pixel from every row when the leftover height per row is under
                    // 0.34 px. E.g. 10 rows on 302 px: rowHeight 30.2, RowHeight 30, 300 px used,
                    // leftover 0.2 per row, so RowHeight becomes 29. On 305 px the leftover is 0.5
                    // and rows stay at 30.
                    rowHeight = rowHeight - 1;
                    gridView1.RowHeight = (int)rowHeight;
                    offsetHeight = gridView1.RowHeight * noRows;
                }

                // Best fit measures at most the rows this page shows.
                gridView1.BestFitMaxRowCount = noRows;

                //hide activefilterpanel
                gridView1.OptionsView.ShowFilterPanelMode = ShowFilterPanelMode.Never;

                // Shows only this page's slice by Indexer value: startIndex 10 and noRows 10 give
                // "[Indexer] >= 10 AND [Indexer] < 20", rows 10 to 19. The DataTable must
                // therefore carry an Indexer column numbered per row; the filter panel is hidden
                // so the user does not see this filter.
                gridView1.ActiveFilterString = "[Indexer] >= " + startIndex.ToString() + " AND [Indexer] < " + (startIndex + noRows).ToString();
                //Only bind the table if rows exist in the displayed range
                if ((from row in table.Table.AsEnumerable().Skip(startIndex).Take(noRows) select row).Count() != 0)
                {
                    // Binds only when at least one row lies at or after position startIndex; e.g.
                    // a 15-row table with startIndex 20 leaves the DataSource as it was. The
                    // position test and the Indexer filter agree only when each row's Indexer
                    // equals its position.
                    gridControl1.DataSource = table.Table;
                }

                // Handlers are attached on every call, so calling fillTable again for the same
                // view adds another subscription: RowStyle paints modified rows yellow and a data
                // source change refreshes the grid.
                gridView1.RowStyle += gridView1_RowStyle;
                gridControl1.DataSourceChanged += (sender, e) =>
                {
                    table_RowChanged(gridControl1, table.Table);
                };

            }
            catch (Exception err)
            {
                // Any layout or binding error is only logged; the method still returns startIndex
                // + noRows.
                MLogger.WriteError("Error on FillTable --> " + err.Message);
            }


            // The next page's start index, e.g. startIndex 10 with 10 rows returns 20.
            return startIndex + noRows;
        }



        /// <summary>
        /// Creates columns for the gridview specified.
        /// </summary>
        public static void CreateColumns(CertificatePage page, WizardTable table, PanelControl rowPanel, GridControl gridControl1, GridView gridView1, Certificate Certificate)
        {
            // Each control in the template row panel yields one grid column and, when absent, one
            // DataTable column of the same name. The foreach casts every child to BaseControl, so
            // any other control type throws InvalidCastException, which is logged and stops column
            // creation.
            try
            {
                GridColumn newColumn = null;
                string tagAttribute = null;

                foreach (BaseControl c in rowPanel.Controls)
                {

                    tagAttribute = (string)c.Tag;

                    newColumn = new GridColumn();

                    if (c is ComboBoxEdit)
                    {
                        //The text in combobox is aligned as it is desired
                        newColumn.AppearanceCell.TextOptions.HAlignment = (c as ComboBoxEdit).Properties.Appearance.TextOptions.HAlignment;
                        newColumn.AppearanceCell.Options.UseTextOptions = true;
                    }

                    // Here the whole Tag is compared with the parameter Id, without splitting, so
                    // a template control is expected to carry just the Id, e.g. "42". An empty Tag
                    // skips UpdateColumn, leaving the column without the name, editor or width
                    // taken from the control.
                    if (!string.IsNullOrEmpty(tagAttribute))
                    {
                        //Updates column based on the control
                        var wPar = Certificate.WizardParameters.FirstOrDefault(p => p.Id.ToString().Equals(tagAttribute));
                        UpdateColumn(page, newColumn, c, gridControl1, wPar);
                    }

                    //Create the visible column
                    gridView1.Columns.Add(newColumn);


                    //Check if data table contains columnName, if not create it
                    if (!table.Table.Columns.Contains(newColumn.Name))
                        if (c.ToString().Equals("DevExpress.XtraEditors.CheckEdit"))
                        {
                            // Only a control matched by the exact string
                            // "DevExpress.XtraEditors.CheckEdit" gets a bool column; every other
                            // control gets a string column. Existing columns are kept as they are,
                            // so rows already in the table keep their data.
                            table.Table.Columns.Add(newColumn.Name, typeof(bool));
                        }
                        else
                        {
                            table.Table.Columns.Add(newColumn.Name, typeof(String));
                        }
                }
            }
            catch (Exception err)
            {
                MLogger.WriteError("Can not create Columns", err);
            }

        }

        /// <summary>
        /// Handles a drop-down button opening: the button's Tag is split on ';' with empty parts
        /// removed and returned in fields, and the button is returned as activeDropDownButton. The
        /// first field is parsed as a parameter Id; a parameter without
        /// DataParameterAttributePointer, a non-numeric Id or any lookup error sets e.Allow to
        /// false, otherwise e.Allow is left as the caller passed it.
        /// </summary>
        public static void ShowDropDownControl(object sender, ShowDropDownControlEventArgs e,
            GridView gridView1, GridControl _gridControl1,
            Certificate Cert,
            out DropDownButton activeDropDownButton, out String[] fields)
        {
            DropDownButton dd = sender as DropDownButton;
            DataTable dt = new DataTable("Table");

            activeDropDownButton = dd;

            // The out values are assigned before the try block, so they are set even when the
            // lookup fails; a button without a Tag throws here, outside the catch.
            fields = dd.Tag.ToString().Split(new[] { ";" }, StringSplitOptions.RemoveEmptyEntries);

            try
            {
                WizPar wPar = Cert.WizardParameters.GetById(Int32.Parse(fields[0]));

                if (wPar.DataParameterAttributePointer != null)
                {
                    var refAtt = wPar.DataParameterAttributePointer;


                }
                else
                {
                    e.Allow = false;
                }
            }
            catch (Exception)
            {
                e.Allow = false;
            }
        }

        /// <summary>
        /// Same Tag parsing and out values as the drop-down button overload, for a combo box button
        /// press. It never changes e, and any lookup error is swallowed.
        /// </summary>
        public static void ShowDropDownControl(object sender, ButtonPressedEventArgs e,
            GridView gridView1, GridControl _gridControl1,
            Certificate Cert,
            out ComboBoxEdit activeComboBoxEdit, out String[] fields)
        {
            ComboBoxEdit dd = sender as ComboBoxEdit;
            DataTable dt = new DataTable("Table");

            activeComboBoxEdit = dd;

            fields = dd.Tag.ToString().Split(new[] { ";" }, StringSplitOptions.RemoveEmptyEntries);

            try
            {
                WizPar wPar = Cert.WizardParameters.GetById(Int32.Parse(fields[0]));

                if (wPar.DataParameterAttributePointer != null)
                {
                    var refAtt = wPar.DataParameterAttributePointer;


                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Prepares every top-level control of a page for editing. Pop-up containers get a fixed
        /// 600 x 155 size. Tagged controls whose names do not start with "_", "bt_" or "t_", and
        /// all controls named "_pict...", are styled by ModifyEditControls, given defaults, matched
        /// to the wizard object's StoredData (created when missing) and filled by setEditValue.
        /// Finally every BaseEdit on the page gets the page's EditValueChanging handler.
        /// </summary>
        public static void FillAndModifyPageControls(CertificatePage page, IWizardObject wizardStructureObject, Certificate certificateDefinition, Color ControlBackColor)
        {
            var Controls = page.Controls;

            WData.StoredData wizData = null;
            var tagAttributeControl = new string[] { };
            // Passed by ref to ModifyEditControls, which overwrites it with the parameter of each
            // BaseEdit it styles; this method only hands it on.
            WizPar controlWPar = null;

            //Set different asepcts which the inputs have to fulfill
            foreach (Control c in (Controls))
            {
                //offset the location of popupcontrolcontainer  to the left
                if (c is DevExpress.XtraBars.PopupControlContainer)
                {
                    ((DevExpress.XtraBars.PopupControlContainer)c).AutoSize = false;
                    ((DevExpress.XtraBars.PopupControlContainer)c).Size = new Size(600, 155);
                }

                //Skip blocked or locked controls
                if ((!c.Name.StartsWith("_") && !c.Name.StartsWith("bt_") &&
                    !c.Name.StartsWith("t_") && !string.IsNullOrEmpty((string)c.Tag)) ||
                    c.Name.StartsWith("_pict"))
                {
                    //Split the tag attribute
                    tagAttributeControl = ((string)c.Tag).Split(';');

                    //Get control WizardParameter from WizardParameter set
                    WizPar wPar = certificateDefinition.WizardParameters.FirstOrDefault(p => p.Id.ToString().Equals(tagAttributeControl[0]));

                    //Modify EditControls
                    ModifyEditControls(certificateDefinition, ref ControlBackColor, ref controlWPar, c);

                    //Fill with default values
                    try
                    {
                        // Runs after ModifyEditControls has cleared the control's text, so a
                        // memo's defaults are appended to empty text. A failure, such as no
                        // parameter matching the Tag Id, is logged and processing moves on to the
                        // stored value lookup.
                        fillDefaultValues(c, wPar);
                    }
                    catch
                    {
                        MLogger.WriteError("Error - FillDefVals");
                    }

                    //Fill with stored values
                    wizData = wizardStructureObject.WizardObjectData.WizardStoredData.FirstOrDefault(
                        delegate(StoredData o)
                        {
                            // Stored values are matched by comparing WizardParameterId as text
                            // with the first Tag field; the first match wins.
                            return (o.WizardParameterId.ToString().Equals(tagAttributeControl[0]));
                        });

                    //If no data is available for the controls(if no Default Values set as a result)
                    String dataValueString = null;
                    int i = 0;
                    // With no stored entry, one is built from the parameter's defaults and added
                    // to the wizard object, so the next call for the same object finds it and
                    // skips this branch; every path here needs a matching wPar.
                    if (wizData == null)
                    {
                        //If default value is set
                        if (wPar.DefaultValues.Count != 0)
                        {
                            if (wPar.ValueDataType.Id == 17) //If the Value data type is multiline
                            {
                                if (wPar.DefaultValues.Where(x => x.MultilineStringData != null).Count() != 0)
                                {
                                    // For multiline parameters a default with MultilineStringData
                                    // takes priority; the first such default is stored as it is.
                                    wizData = new StoredData(wPar.Id,
                                        wPar.DefaultValues.Where(x => x.MultilineStringData != null).FirstOrDefault().MultilineStringData);
                                }
                                else if (wPar.DefaultValues.Count > 1)//If multiple values are set, concat them. form: Key0\nKey1\nKey2
                                {
                                    foreach (WizardSimpleNode node in wPar.DefaultValues)
                                    {
                                        // dataValueString starts null and C# string concatenation
                                        // treats null as empty, so defaults with KeyStringName
                                        // "A", "B", "C" give "A\nB\nC"; i runs alongside the
                                        // foreach to index the same node and to leave the
                                        // separator off the last one.
                                        dataValueString += wPar.DefaultValues[i].KeyStringName;
                                        //only add if other values are still behind
                                        if (i < wPar.DefaultValues.Count - 1)
                                        {
                                            dataValueString += "\n";
                                        }
                                        i++;
                                    }
                                    wizData = new StoredData(wPar.Id, dataValueString);
                                }
                                else
                                {
                                    // A single multiline default without multiline data is stored
                                    // by its KeyStringName.
                                    wizData = new StoredData(wPar.Id, wPar.DefaultValues.FirstOrDefault().KeyStringName);
                                }
                            }
                            else
                            {
                                // Other data types keep only the first default's KeyStringName,
                                // even when several defaults are set.
                                wizData = new StoredData(wPar.Id, wPar.DefaultValues.FirstOrDefault().KeyStringName);
                            }
                        }
                        else //create new empty StoredData Object
                        {
                            // With no defaults the entry is created with a null value, so the
                            // control starts empty but still has a StoredData object for
                            // setEditValue's handlers to write into.
                            wizData = new StoredData(wPar.Id, null);
                        }

                        //Add newly created StoredData to StoredData collection of the Object specified
                        wizardStructureObject.WizardObjectData.WizardStoredData.Add(wizData);
                    }


                    // Runs for every handled control, whether its entry was loaded or just
                    // created, and attaches the handlers that copy later edits into wizData.
                    setEditValue(wizardStructureObject, wizData, c, wPar);
                }



                // Outside the tag filter, so every BaseEdit on the page, including skipped "_",
                // "bt_" and "t_" ones, reports value changes to the page. For other controls the
                // cast gives null, and the resulting exception is swallowed by the empty catch.
                try
                {
                    (c as BaseEdit).EditValueChanging += page.OnEditValueChanging;
                }
                catch { }
            }
        }

        /// <summary>
        /// Applies per-type styling to one control: every BaseEdit loses its designer text and
        /// takes ControlBackColor, and its parameter, found by the first Tag field, is handed back
        /// through controlWPar. Name prefixes then adjust combo boxes, and memo, check, date and
        /// rotated-text edits get fixed borders, lengths and alignment.
        /// </summary>
        private static void ModifyEditControls(Certificate certificateDefinition, ref Color ControlBackColor, ref WizPar controlWPar, Control c)
        {
            // Logo pictures are emptied, and a single space as NullText is what the empty editor
            // shows while no image is set.
            if (c is PictureEdit && ((c as PictureEdit)).Name.StartsWith("_pictLogo"))
            {
                (c as PictureEdit).EditValue = null;

                (c as PictureEdit).Properties.NullText = " ";
            }

            if (c is BaseEdit)
            {
                //Delete default displayed string
                c.Text = "";

                //set Background
                (c as BaseEdit).Properties.Appearance.BackColor = ControlBackColor;

                // Every combo box must carry a Tag Id that matches a parameter: the reads of
                // controlWPar below throw otherwise, and FillAndModifyPageControls does not catch
                // that.
                controlWPar = certificateDefinition.WizardParameters.FirstOrDefault(
                    delegate(WizPar p)
                    {
                        return (p.Id.ToString().Equals(c.Tag.ToString().Split(';')[0]));
                    });


                // Combo box rules by name: only "d_" names keep the drop-down button, "c_" names
                // get a centered narrow bold font with AutoHeight off, and every combo box has no
                // border and at most 200 characters. Drop-down parameters open their list on click
                // and ignore the mouse wheel.
                if (c is ComboBoxEdit)
                {
                    (c as ComboBoxEdit).BorderStyle = BorderStyles.NoBorder;
                    //Set dropdown arrow invisible when flag combobox is not set
                    if (!(c as ComboBoxEdit).Name.StartsWith("d_"))
                    {
                        (c as ComboBoxEdit).Properties.Buttons[0].Visible = false;
                    }

                    (c as ComboBoxEdit).Tag = (c as ComboBoxEdit).Tag;

                    //Set maximal length for all comboboxes
                    (c as ComboBoxEdit).Properties.MaxLength = 200;
                    //If the c.tag combo box has set the external file, link with database
                    if (controlWPar.IsObjectADropDown)
                    {
                        (c as ComboBoxEdit).Properties.ImmediatePopup = true;
                        (c as ComboBoxEdit).Properties.Click += comboBoxEdit_Properties_Click;

                        (c as ComboBoxEdit).Properties.AppearanceDropDown.TextOptions.HAlignment = (c as ComboBoxEdit).Properties.Appearance.TextOptions.HAlignment;
                        //Prevent comboBox from scrolling
                        (c as ComboBoxEdit).Properties.AllowMouseWheel = false;
                    }

                    if (!(c as ComboBoxEdit).Name.StartsWith("a_"))
                    {
                        (c as ComboBoxEdit).BorderStyle = BorderStyles.NoBorder;
                    }

                    if ((c as ComboBoxEdit).Name.StartsWith("c_"))
                    {
                        (c as ComboBoxEdit).Properties.Appearance.Font = new Font("Arial Narrow", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
                        (c as ComboBoxEdit).Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
                        (c as ComboBoxEdit).Properties.AutoHeight = false;
                    }

                    // Without custom values the text box is locked, so a value can only come from
                    // the item list.
                    if (!controlWPar.AllowCustomValues)
                    {
                        (c as ComboBoxEdit).Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
                    }
                }

                if (c is ComboFieldsEdit)
                {
                    (c as ComboFieldsEdit).BorderStyle = BorderStyles.NoBorder;
                }


                // MemoEdit derives from TextEdit, which is what lets the cast set its
                // 2000-character limit.
                if (c is MemoEdit)
                {
                    ((BaseEdit)c).BorderStyle = BorderStyles.NoBorder;
                    ((TextEdit)c).Properties.MaxLength = 2000;
                }

                if (c is CheckEdit)
                {
                    (c as CheckEdit).Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
                }

                // With the button hidden, a click opens the calendar instead. NullDate of
                // DateTime.MinValue together with empty NullText shows that date as a blank field.
                if (c is DateEdit)
                {

                    (c as DateEdit).Properties.Buttons[0].Visible = false;
                    (c as DateEdit).BorderStyle = BorderStyles.NoBorder;
                    (c as DateEdit).Properties.MaxLength = 100;
                    (c as DateEdit).Properties.NullDate = DateTime.MinValue;
                    (c as DateEdit).Properties.NullText = "";
                    (c as DateEdit).Properties.Click += dateEdit_Properties_Click;
                }

                // Rotated text edits start with empty text; setEditValue later sets NewText from
                // stored data.
                if (c is RotatedTextEdit)
                {
                    (c as RotatedTextEdit).BorderStyle = BorderStyles.NoBorder;
                    (c as RotatedTextEdit).NewText = "";
                }
            }
        }

        /// <summary>
        /// Attached to drop-down combo boxes here and in UpdateColumn so a single click opens the
        /// list; sender is expected to be a ComboBoxEdit.
        /// </summary>
        private static void comboBoxEdit_Properties_Click(object sender, EventArgs e)
        {
            (sender as ComboBoxEdit).ShowPopup();
        }

        /// <summary>
        /// Opens the calendar on click, standing in for the drop-down button hidden in
        /// ModifyEditControls.
        /// </summary>
        private static void dateEdit_Properties_Click(object sender, EventArgs e)
        {
            (sender as DateEdit).ShowPopup();
        }
        /// <summary>
        /// Puts parameter defaults into one control by exact type name: text and combo edits get
        /// the first default's KeyStringName through ConvertStoredValue, memo edits get all
        /// defaults joined by newlines, pictures are emptied, and date and check edits are left
        /// alone. Drop-down combo boxes also receive the parameter's Values captions as list items,
        /// appended to any items already present.
        /// </summary>
        private static void fillDefaultValues(Control c, WizPar wParameter)
        {
            SimpleNode defVal = null;
            if (wParameter.DefaultValues.Count != 0)
            {
                defVal = wParameter.DefaultValues[0];
            }

            switch (c.ToString())
            {
                case "DevExpress.XtraEditors.TextEdit":
                    if (defVal != null)
                    {
                        (c as TextEdit).EditValue = ConvertStoredValue(wParameter, defVal.KeyStringName);
                    }
                    break;
                case "DevExpress.XtraEditors.ComboBoxEdit":
                    if (wParameter.IsObjectADropDown)
                    {
                        (c as ComboBoxEdit).Properties.Items.BeginUpdate();
                        foreach (SimpleNode wizPar in
                        wParameter.Values)
                        {
                            (c as ComboBoxEdit).Properties.Items.Add(wizPar.Caption.ConvertToSpecialCharacter());
                        }

                        // The list height follows the item count up to eight rows: 5 items show 5
                        // rows, 12 items show 8.
                        if ((c as ComboBoxEdit).Properties.Items.Count <= 8)
                        {
                            (c as ComboBoxEdit).Properties.DropDownRows = (c as ComboBoxEdit).Properties.Items.Count;
                        }
                        else
                        {
                            (c as ComboBoxEdit).Properties.DropDownRows = 8;
                        }

                        (c as ComboBoxEdit).Properties.Items.EndUpdate();
                    }

                    if (defVal != null)
                    {
                        (c as ComboBoxEdit).EditValue = ConvertStoredValue(wParameter, defVal.KeyStringName);
                    }

                    break;
                case "DevExpress.XtraEditors.MemoEdit":
                    if (defVal != null)
                    {
                        int i = 0;
                        // Memo defaults use each node's ToString() rather than KeyStringName; with
                        // defaults "X" and "Y" the text becomes "X\nY" after whatever text the
                        // memo already holds.
                        foreach (WizardSimpleNode node in wParameter.DefaultValues)
                        {
                            (c as MemoEdit).Text = (c as MemoEdit).Text + wParameter.DefaultValues[i].ToString();
                            if (i < wParameter.DefaultValues.Count - 1)
                            {
                                (c as MemoEdit).Text = (c as MemoEdit).Text + "\n";
                            }
                            i++;
                        }
                    }
                    break;
                case "DevExpress.XtraEditors.DateEdit":
                    break;

                case "DevExpress.XtraEditors.CheckEdit":
                    break;

                case "DevExpress.XtraEditors.PictureEdit":
                    (c as PictureEdit).EditValue = null;

                    (c as PictureEdit).Properties.NullText = " ";
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Appends as many empty rows as the second field of the panel Tag, e.g. "3;10" adds 10, to
        /// whatever rows the table already holds; BestFitMaxRowCount is set to that count and
        /// doubles as the loop bound. An empty value array leaves each column at its default value.
        /// </summary>
        public static void CreateEmptyDataSource(WizardTable table, PanelControl tablePanel, GridView gridView1)
        {
            var tagAttribute = tablePanel.Tag.ToString().Split(';');

            gridView1.BestFitMaxRowCount = Convert.ToInt32(tagAttribute[1]);

            for (int i = 0; i < gridView1.BestFitMaxRowCount; i++)
                table.Table.Rows.Add(new object[] { });


        }
        /// <summary>
        /// Locks the grid into a fixed sheet: no scroll bars, no added or deleted rows, no column
        /// moving, resizing, filtering, grouping, sorting or row sizing, and no headers, indicator
        /// or group panel. RowAutoHeight off keeps the RowHeight that fillTable computes.
        /// </summary>
        private static void modifyGridControlOptions(GridView grid)
        {
            grid.HorzScrollVisibility = ScrollVisibility.Never;
            grid.VertScrollVisibility = ScrollVisibility.Never;
            grid.ScrollStyle = ScrollStyleFlags.None;

            grid.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            grid.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;

            grid.OptionsBehavior.AllowFixedGroups = DevExpress.Utils.DefaultBoolean.True;

            //columns not to be modifyed
            grid.OptionsCustomization.AllowColumnMoving = false;
            grid.OptionsCustomization.AllowColumnResizing = false;
            grid.OptionsCustomization.AllowFilter = false;
            grid.OptionsCustomization.AllowGroup = false;
            grid.OptionsCustomization.AllowQuickHideColumns = false;
            grid.OptionsCustomization.AllowRowSizing = false;
            grid.OptionsCustomization.AllowSort = false;

            grid.OptionsView.ColumnAutoWidth = false;
            grid.OptionsView.ShowColumnHeaders = false;
            grid.OptionsView.ShowGroupPanel = false;
            grid.OptionsView.ShowIndicator = false;
            grid.OptionsView.RowAutoHeight = false;
        }

        /// <summary>
        /// Paints a row yellow while its DataRow is in the Modified state; handle -1 is skipped. A
        /// row keeps that state until AcceptChanges is called on it or its table. Errors, such as a
        /// handle without a data row, are logged.
        /// </summary>
        private static void gridView1_RowStyle(object sender, RowStyleEventArgs e)
        {
            try
            {
                var grid = sender as GridView;
                if (e.RowHandle != -1)
                    grid.GetDataRow(e.RowHandle);
                if (e.RowHandle != -1 && grid.GetDataRow(e.RowHandle).RowState == DataRowState.Modified)
                {
                    e.Appearance.BackColor = Color.Yellow;
                }
            }
            catch (Exception err)
            {
                MLogger.WriteError("Error on rowstyle", err);
            }
        }

        /// <summary>
        /// Loads one stored value into a control by exact type name and attaches a handler that
        /// writes later edits back into the same StoredData object, so the wizard object's
        /// collection sees them. It returns null on every path. Exceptions, including a null
        /// dataValue, are logged and leave the control without a handler.
        /// </summary>
        private static StoredValue setEditValue(IWizardObject wizardObject, WData.StoredData dataValue, Control c, WizPar wParameter)
        {
            StoredValue editValue = null;
            try
            {
                if (c is BaseEdit)
                {
                    // An entry already flagged as modified is marked with a yellow background, the
                    // same color gridView1_RowStyle uses for modified rows.
                    if (dataValue.IsModified)
                    {
                        c.BackColor = Color.Yellow;
                    }


                    switch (c.ToString())
                    {
                        case "DevExpress.XtraEditors.TextEdit":
                            (c as TextEdit).EditValue = ConvertStoredValue(wParameter, dataValue.Value);
                            break;
                        case "DevExpress.XtraEditors.ComboBoxEdit":
                            (c as ComboBoxEdit).EditValue = ConvertStoredValue(wParameter, dataValue.Value);
                            break;
                        case "DevExpress.XtraEditors.MemoEdit":
                            if (dataValue != null && dataValue.Value != null)
                            {
                                (c as MemoEdit).Lines = dataValue.Value.Split(new[] { '\n' });
                            }
                            break;
                        case "DevExpress.XtraEditors.DateEdit":
                            {
                                DateTime dTime;
                                // Empty values leave the date blank; text that DateTime.TryParse
                                // cannot read under the current culture is ignored, so the editor
                                // keeps its value.
                                if (string.IsNullOrEmpty(dataValue.Value))
                                    break;

                                if (DateTime.TryParse(dataValue.Value, out dTime))
                                {
                                    //Set Editvalue if value is a DateTime
                                    (c as DateEdit).EditValue = dTime;
                                }
                            }
                            break;
                        case "DevExpress.XtraEditors.CheckEdit":
                            {
                                // The box is checked for any value other than the exact text
                                // "False": "True" and "1" check it, and so does lowercase "false".
                                // Nothing here unchecks it.
                                if (dataValue.Value != null)
                                {
                                    if (dataValue.Value != false.ToString())
                                    {
                                        (c as CheckEdit).Checked = true;
                                    }
                                }
                            }
                            break;
                        case "Reports.RotatedTextEdit":
                            {
                                (c as RotatedTextEdit).NewText = dataValue.Value;
                            }
                            break;
                        case "DevExpress.XtraEditors.PictureEdit":
                            {
                                // The value is Base64 image data decoded by MImage.Base64ToImage;
                                // the editor is made visible once an image is loaded.
                                if (dataValue != null && dataValue.Value != null)
                                {
                                    (c as PictureEdit).Image =
                                    MImage.Base64ToImage(dataValue.Value);
                                    (c as PictureEdit).Visible = true;
                                }
                            }
                            break;
                        default:
                            // Other BaseEdit types take the stored text only when they already
                            // hold a non-null value and the stored value is not null.
                            if ((c as BaseEdit).EditValue != null && dataValue.Value != null)
                            {
                                (c as BaseEdit).EditValue = dataValue.Value;
                            }
                            break;
                    }

                    // Every edit except a picture writes back on Leave: when focus leaves and the
                    // value has changed, it is passed through ConvertStoredValue, shown again in
                    // converted form, and its text stored in dataValue.Value; a null value leaves
                    // the stored text as it was.
                    if (c.ToString() != "DevExpress.XtraEditors.PictureEdit")
                        (c as BaseEdit).Leave += (e, sender) =>
                        {
                            if ((c as BaseEdit).EditValue != (c as BaseEdit).OldEditValue)
                            {
                                //Pref and Unit conversion
                                (c as BaseEdit).EditValue = ConvertStoredValue(wParameter, (c as BaseEdit).EditValue);

                                if ((c as BaseEdit).EditValue != null)
                                {
                                    dataValue.Value = (c as BaseEdit).EditValue.ToString();
                                }
                                try
                                {
                                    // Modified is set before the date handling so the flag
                                    // survives when the DateEdit cast fails for a control that is
                                    // not a DateEdit, which the empty catch absorbs.
                                    wizardObject.Modified = true;

                                    //If required date pattern type, set date always to date.Date to be consistent over cultures
                                    if (wParameter.ValueDataType.Id == (int)Utils.WellKnownDataType.DateTimeFormat)
                                    {
                                        dataValue.Value = (c as DateEdit).DateTime.Date.ToString();
                                    }
                                }
                                catch { }
                            }
                        };
                    else if (c.ToString() == "DevExpress.XtraEditors.PictureEdit")
                    {
                        (c as BaseEdit).EditValueChanged += (e, sender) =>
                        {
                            if ((c as BaseEdit).EditValue != (c as BaseEdit).OldEditValue)
                            {
                                try
                                {
                                    if ((c as PictureEdit).Image != null)
                                    {
                                        // The image is resized to the control's size and stored as
                                        // JPEG Base64 text; clearing the image stores an empty
                                        // string.
                                        dataValue.Value = MImage.ImageToBase64(MImage.Resize((c as PictureEdit).Image, (c).Width, (c).Height), ImageFormat.Jpeg);
                                    }
                                    else
                                    {
                                        //If image is empty empty the stored Image value
                                        dataValue.Value = "";
                                    }
                                }
                                catch { }
                            }
                        };
                    }
                }
            }
            catch (Exception err)
            {
                MLogger.WriteError("Error on setEditValue", err);
            }

            return editValue;
        }

        /// <summary>
        /// Only Integer and Double parameters are converted: the value's text is wrapped in a
        /// StoredValue, converted to the parameter's UnitAndPrefixes with ConvertToNewPrefix and
        /// returned as text from ToStringWithoutPrefUnit. Null input and every other data type are
        /// returned unchanged, so callers may get back the original object rather than a string.
        /// </summary>
        public static object ConvertStoredValue(WizPar wParameter, object dataValue)
        {
            switch ((Manager.AppUtility.Parameter.Data)wParameter.ValueDataType.Id)
            {
                case Manager.AppUtility.Parameter.Data.Integer:
                case Manager.AppUtility.Parameter.Data.Double:
                    {
                        if (dataValue != null)
                        {
                            return new Manager.Util.StoredValue(dataValue.ToString()).ConvertToNewPrefix(wParameter.UnitAndPrefixes).ToStringWithoutPrefUnit();
                        }
                        else
                        {
                            return dataValue;
                        }
                    }
                //Rest returns dataValue
                default:
                    return dataValue;
            }
        }

        /// <summary>
        /// Configures a grid column from a template control: the first Tag field becomes Name,
        /// FieldName and Caption, so the column binds to the DataTable column named by the
        /// parameter Id. TabIndex sets the order, and width is fixed to the control's width. Each
        /// call adds a new repository editor chosen by the control's exact type name; other types
        /// keep the grid's default editor.
        /// </summary>
        public static void UpdateColumn(CertificatePage page, GridColumn newColumn, BaseControl control, GridControl grid, WizPar wParameter)
        {
            var tagAttributes = control.Tag.ToString().Split(';');
            newColumn.Name = tagAttributes[0];
            newColumn.FieldName = tagAttributes[0];
            newColumn.Caption = tagAttributes[0];
            newColumn.Visible = true;
            //Position in the column
            newColumn.VisibleIndex = control.TabIndex;
            //Modify if the columns should be movable
            newColumn.OptionsColumn.AllowMove = false;

            //Appearance of the column
            newColumn.AppearanceCell.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            newColumn.AppearanceCell.FontStyleDelta = control.Font.Style;
            newColumn.AppearanceCell.Options.UseFont = true;
            newColumn.AppearanceHeader.FontStyleDelta = control.Font.Style;
            newColumn.AppearanceHeader.Options.UseFont = true;
            newColumn.OptionsColumn.FixedWidth = true;
            newColumn.OptionsColumn.FixedWidth = true;
            //Update Attributes
            newColumn.Width = control.Width;
            newColumn.MaxWidth = control.Width;
            //Fill Values
            switch (control.ToString())
            {
                case "DevExpress.XtraEditors.TextEdit":
                    RepositoryItemTextEdit objTextEdit = new RepositoryItemTextEdit();
                    // Value conversion and the page's change handler are attached only when a
                    // parameter was found.
                    if (wParameter != null)
                    {
                        objTextEdit.EditValueChanged += (sender, e) =>
                        {
                            TryConvertEditValue(wParameter, sender);
                        };
                        objTextEdit.EditValueChanging += page.OnEditValueChanging;
                    }
                    grid.RepositoryItems.Add(objTextEdit);
                    newColumn.ColumnEdit = objTextEdit;
                    break;
                case "DevExpress.XtraEditors.ComboBoxEdit":
                    RepositoryItemComboBox objRepWBE = new RepositoryItemComboBox();
                    // The list items are the parameter's Values captions; the drop-down button is
                    // hidden, so drop-down parameters rely on the click handler to open the list.
                    if (wParameter != null)
                    {
                        //Fill in the values into the column
                        foreach (SimpleNode wizPar in
                            wParameter.Values)
                        {
                            objRepWBE.Items.Add(wizPar.Caption.ConvertToSpecialCharacter());
                        }
                        //Set text alignment
                        if (control is ComboBoxEdit)
                        {
                            objRepWBE.Appearance.TextOptions.HAlignment =
                                (control as ComboBoxEdit).Properties.Appearance.TextOptions.HAlignment;
                        }
                        //Remove dropdown button
                        objRepWBE.Buttons[0].Visible = false;
                        //If popupflag is set, Quickpopup should on
                        if (wParameter.IsObjectADropDown)
                        {
                            objRepWBE.ImmediatePopup = true;
                            objRepWBE.Click += comboBoxEdit_Properties_Click;
                        }

                        //Try to convert value if Value is visible, that is unit preferences apply
                        objRepWBE.EditValueChanged += (sender, e) =>
                        {
                            TryConvertValueFromDropDown(wParameter, sender);
                        };
                    }

                    // The page's change handler is attached even when no parameter was found,
                    // unlike the text editor.
                    objRepWBE.EditValueChanging += page.OnEditValueChanging;

                    grid.RepositoryItems.Add(objRepWBE);
                    newColumn.ColumnEdit = objRepWBE;

                    break;
                case "DevExpress.XtraEditors.CheckEdit":
                    // Empty rows, such as those added by CreateEmptyDataSource, hold null values;
                    // with NullStyle Unchecked those cells draw as cleared boxes.
                    RepositoryItemCheckEdit objRCE = new RepositoryItemCheckEdit();
                    grid.RepositoryItems.Add(objRCE);
                    newColumn.ColumnEdit = objRCE;
                    //Get rid of the third checkbox selection stare
                    objRCE.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
                    //Enable Edit
                    objRCE.EditValueChanging += page.OnEditValueChanging;
                    break;
                case "DevExpress.XtraEditors.LabelControl":
                    RepositoryItemTextEdit objLabelText = new RepositoryItemTextEdit();
                    // Label columns show the label's own text as NullText in every empty cell and
                    // cannot be focused or edited, so they act as fixed captions.
                    objLabelText.ReadOnly = true;
                    objLabelText.AllowFocused = false;
                    objLabelText.NullText = control.Text;
                    grid.RepositoryItems.Add(objLabelText);
                    newColumn.ColumnEdit = objLabelText;
                    newColumn.OptionsColumn.AllowEdit = false;
                    newColumn.OptionsColumn.AllowFocus = false;
                    break;
                case "DevExpress.XtraEditors.MemoEdit":
                    // Memo cells get a memo editor with word wrap and AutoHeight.
                    RepositoryItemTextEdit objMemoEdit = new RepositoryItemMemoEdit();
                    objMemoEdit.AutoHeight = true;
                    objMemoEdit.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
                    grid.RepositoryItems.Add(objMemoEdit);
                    newColumn.ColumnEdit = objMemoEdit;
                    break;
            }
        }

        /// <summary>
        /// Commits any changed row with AcceptChanges, turning its RowState back to Unchanged;
        /// gridView1_RowStyle reads that state, so a committed row is no longer painted yellow.
        /// </summary>
        private static void table_RowChanged(object sender, DataRowChangeEventArgs e)
        {
            //If they were modified wth datastuff like adding another row
            //Removing row specifically is handled different so wont be accepted as we wont fill that
            //DataRow with any data that is Constant
            if (e.Row.RowState != DataRowState.Unchanged)
            {
                e.Row.AcceptChanges();
            }
        }

        /// <summary>
        /// Called from fillTable's DataSourceChanged handler; it re-reads the grid's data source.
        /// </summary>
        private static void table_RowChanged(GridControl grid, DataTable table)
        {
            grid.RefreshDataSource();
        }

        /// <summary>
        /// Makes a new editor of the template's type at the template's Left and width, with y =
        /// (int)(i * dy), e.g. i 3 and dy 25.5 give 76. Only the "MemoEdit" case adds offset to y;
        /// unmatched types return null.
        /// </summary>
        private static BaseControl createControl(BaseControl control, int i, double dy, int offset)
        {
            switch (control.ToString())
            {
                case "MemoEdit":
                    MemoEdit memoEdit = new MemoEdit();
                    UpdateControl(memoEdit, control, (int)(i * dy) + offset, control.Left);
                    return memoEdit;
                case "DevExpress.XtraEditors.TextEdit":
                    TextEdit txtbox = new TextEdit();
                    UpdateControl(txtbox, control, (int)(i * dy), control.Left);
                    return txtbox;
                case "DevExpress.XtraEditors.ComboBoxEdit":
                    ComboBoxEdit cmbbox = new ComboBoxEdit();
                    UpdateControl(cmbbox, control, (int)(i * dy), control.Left);
                    return cmbbox;
                case "DevExpress.XtraEditors.CheckEdit":
                    CheckEdit chbox = new CheckEdit();
                    UpdateControl(chbox, control, (int)(i * dy), control.Left);
                    return chbox;
                default:
                    break;
            }
            return null;
        }

        private static void TryConvertEditValue(WizardParameter wParameter, object sender)
        {
            // Expects a TextEdit with a non-null EditValue; the value's text is run through
            // ConvertStoredValue and written back to the editor.
            var textEdit = sender as TextEdit;

            textEdit.EditValue = ConvertStoredValue(wParameter, textEdit.EditValue.ToString());
        }

        private static void TryConvertValueFromDropDown(WizardParameter wParameter, object sender)
        {
            // Expects a ComboBoxEdit with a non-null EditValue; the chosen text is run through
            // ConvertStoredValue and written back to the combo box.
            var comboBox = sender as ComboBoxEdit;

            comboBox.EditValue = ConvertStoredValue(wParameter, comboBox.EditValue.ToString());
        }
        /// <summary>
        /// Copies position, width and font from the template; height is not copied, so the new
        /// control keeps its own default height.
        /// </summary>
        private static void UpdateControl(BaseControl newControl, BaseControl oldControl, int y, int x)
        {
            //Location and Size
            newControl.Location = new System.Drawing.Point(x, y);
            newControl.Width = oldControl.Width;

            //DevEx specific
            newControl.Font = oldControl.Font;
        }

        /// <summary>
        /// Finds controls whose Tag equals the parameter Id exactly, e.g. "42", and adds value to
        /// their text: empty text becomes "B", text "A" becomes "A, B".
        /// </summary>
        public static void AppendValueToSpecifiedControl(Control.ControlCollection controlCollection, int wParameterId, string value)
        {
            foreach (Control cntrl in controlCollection.Where(cntrl =>
                    (string)cntrl.Tag == wParameterId.ToString(), true))
            {
                // Focus goes to the control before its text changes, so when focus later moves
                // away its Leave handler from setEditValue sees the new text.
                cntrl.Focus();

                if (string.IsNullOrEmpty(cntrl.Text))
                {
                    cntrl.Text += value;
                }
                else
                {
                    cntrl.Text = cntrl.Text + ", " + value;
                }
            }
        }

        /// <summary>
        /// Empties the text of every control whose Tag equals the parameter Id; unlike
        /// AppendValueToSpecifiedControl it does not focus the control.
        /// </summary>
        public static void ClearControlValue(Control.ControlCollection controlCollection, int wParameterId)
        {
            foreach (Control cntrl in controlCollection.Where(cntrl =>
                    (string)cntrl.Tag == wParameterId.ToString(), true))
            {
                cntrl.Text = string.Empty;
            }
        }

        //Generic algorithm for adding a value to th rodatatable from a value collection with similar values for one key
        public static void AddRowParameterValue(DataRow row, WizPar wizardParameter, IEnumerable<RowDataValueObject> parameterlist)
        {
            // Writes one value for a parameter from many items: if every ParameterValue matches
            // the first, that value is used, otherwise "???"; e.g. "5", "5", "7" gives "???". The
            // text is set on the first item itself, so the caller's object changes too. An empty
            // list leaves the row untouched, and the row's table must already have a column named
            // by the parameter Id.
            if (parameterlist.Count() != 0)
            {
                RowDataValueObject goal = parameterlist.First();

                //If one of the values does not equal, replace with string "???"
                foreach (RowDataValueObject item in parameterlist)
                {
                    if (item.ParameterValue != goal.ParameterValue)
                    {
                        goal.ParameterValue = "???";
                        break;
                    }
                }
                //Convert object if prefix or storedunit applies
                row[wizardParameter.Id.ToString()] = ConvertStoredValue(wizardParameter, goal.ParameterValue);
            }
        }

        //Generic algorithm for adding a value to th rodatatable from a value collection with similar values for one key
        public static void AddRowParameterValueWithAddText(DataRow row, WizPar wizardParameter, IEnumerable<RowDataValueObject> parameterlist, string addString)
        {
            // Same agreement rule as AddRowParameterValue, with addString placed in front of the
            // converted value, e.g. "max " and "5" give "max 5".
            if (parameterlist.Count() != 0)
            {
                RowDataValueObject goal = parameterlist.First();

                //If one of the values does not equal, replace with string "???"
                foreach (RowDataValueObject item in parameterlist)
                {
                    if (item.ParameterValue != goal.ParameterValue)
                    {
                        goal.ParameterValue = "???";
                        break;
                    }
                }
                //Convert object if prefix or storedunit applies
                row[wizardParameter.Id.ToString()] = addString + ConvertStoredValue(wizardParameter, goal.ParameterValue);
            }
        }

        /// <summary>
        /// Sets a stored value from many items, but only while the wizard object's entry for WizId
        /// is empty: an entry is created if missing, empty-string items are ignored, agreeing
        /// values are stored and disagreement stores "???". E.g. "", "3", "3" stores "3"; "3", "4"
        /// stores "???"; all empty stores nothing.
        /// </summary>
        public static void AddParameterValue(WizardStructureObject objekt, int WizId, IEnumerable<RowDataValueObject> parameterlist)
        {
            //Check if wizard component has no entry yet
            var storedValue = objekt.WizardObjectData.WizardStoredData.FirstOrDefault(x => x.WizardParameterId == WizId);
            //If no entry exists, create a new entry
            if (storedValue == null)
            {
                objekt.WizardObjectData.WizardStoredData.Add(new StoredData(WizId, null));
                storedValue = objekt.WizardObjectData.WizardStoredData.FirstOrDefault(x => x.WizardParameterId == WizId);
            }

            if (string.IsNullOrEmpty(storedValue.Value) && parameterlist.Count() != 0)
            {
                // goal is the first item with a non-empty value, null when every item is empty; a
                // null ParameterValue counts as non-empty here but is not stored by the check
                // below.
                RowDataValueObject goal = parameterlist.FirstOrDefault(x => x.ParameterValue != "");
                //Only compare the non empty elements
                foreach (RowDataValueObject item in parameterlist.Where(x => x.ParameterValue != ""))
                {
                    //If one of the values does not equal, replace with string "???"

                    if (item.ParameterValue != goal.ParameterValue)
                    {
                        goal.ParameterValue = "???";
                        break;
                    }
                }

                if (goal != null && !string.IsNullOrEmpty(goal.ParameterValue))
                {
                    //Now the wizard compoenent has to be set/updated with data "Will be updated from hereon"
                    objekt.WizardObjectData.WizardStoredData.FirstOrDefault(x => x.WizardParameterId == WizId).Value =
                        goal.ParameterValue;
                }
            }
        }

        /// <summary>
        /// Writes the worst result of the items into the parameter's column, adding the column when
        /// missing. The first item with a ResultId becomes the starting candidate and sets the
        /// status rule from the first limit of its measurement function, keeping
        /// BelowLimitStatusRule when there are none. Items before it are ignored; every later item
        /// replaces the candidate when the rule reports it as worse. Nothing is written without a
        /// candidate or parameter.
        /// </summary>
        public static void AddWorstResult(DataRow row, WizPar wizardParameter, IEnumerable<RowDataValueObject> items)
        {
            resultOld = null;
            //Get first result
            int i = 0;
            IStatusRule statusRule = new BelowLimitStatusRule();
            foreach (RowDataValueObject item in items)
            {
                if(resultOld == null)
                {
                    if (item.ResultId != null)
                    {
                        resultOld = item;
                        //Extract the status rule to compare the items obtained
                        var limits = InterLayer.InterLayer.IntLayer.Measurements.GetById(item.FunctionId).GetLimitsWithResultId(item.ResultId.Value);
                        InterLayer.Measurements.DataSets.Result.MeasurementResult result = InterLayer.InterLayer.IntLayer.MeasurementResults.FirstOrDefault(r => r.Id == item.ResultId);
                        if(limits.Count != 0)
                        {
                            statusRule = StatusRules.ParseComparer(limits[0].Comparer);
                        }
                    }
                    
                }

                if (resultOld != null && statusRule.CompareResults(item.ResultValue, resultOld.ResultValue) == ResultComparison.IsWorse)
                {
                    resultOld = item;
                }
                i++;
            }
            if (resultOld != null && wizardParameter != null)
            {
                if (!row.Table.Columns.Contains(wizardParameter.Id.ToString()))
                {
                    // A column added by name alone has the DataTable default type, string.
                    row.Table.Columns.Add(wizardParameter.Id.ToString());
                }
                row[wizardParameter.Id.ToString()] = ConvertStoredValue(wizardParameter, resultOld.ResultValue);
            }
        }
        /// <summary>
        /// Same selection as AddWorstResult; when the chosen item also carries AditionResultValue
        /// and anotherWizardParameter is given, that value goes, converted, into the other
        /// parameter's column, which is added if missing.
        /// </summary>
        public static void AddWorstResultAndAnotherResult(DataRow row, WizPar wizardParameter, WizPar anotherWizardParameter, IEnumerable<RowDataValueObject> items)
        {
            resultOld = null;

            //Get first result
            int i = 0;
            IStatusRule statusRule = new BelowLimitStatusRule();
            foreach (RowDataValueObject item in items)
            {
                if (resultOld == null)
                {
                    if (item.ResultId != null)
                    {
                        resultOld = item;
                        //Extract the status rule to compare the items obtained
                        var limits = InterLayer.InterLayer.IntLayer.Measurements.GetById(item.FunctionId).GetLimitsWithResultId(item.ResultId.Value);
                        InterLayer.Measurements.DataSets.Result.MeasurementResult result = InterLayer.InterLayer.IntLayer.MeasurementResults.FirstOrDefault(r => r.Id == item.ResultId);
                        if (limits.Count != 0)
                        {
                            statusRule = StatusRules.ParseComparer(limits[0].Comparer);
                        }
                    }
                }
                if (resultOld != null && statusRule.CompareResults(item.ResultValue, resultOld.ResultValue) == ResultComparison.IsWorse)
                {
                    resultOld = item;
                }
                i++;
            }
            if (resultOld != null && wizardParameter != null)
            {
                if (!row.Table.Columns.Contains(wizardParameter.Id.ToString()))
                {
                    row.Table.Columns.Add(wizardParameter.Id.ToString());
                }
                row[wizardParameter.Id.ToString()] = ConvertStoredValue(wizardParameter, resultOld.ResultValue);

                if (resultOld.AditionResultValue != null)
                {
                    //Add measurement result to the datatable
                    if (anotherWizardParameter != null)
                    {
                        if (!row.Table.Columns.Contains(anotherWizardParameter.Id.ToString()))
                        {
                            row.Table.Columns.Add(anotherWizardParameter.Id.ToString());
                        }
                        row[anotherWizardParameter.Id.ToString()] = ConvertStoredValue(anotherWizardParameter, resultOld.AditionResultValue);
                    }
                }
            }
        }
        /// <summary>
        /// Same walk as AddWorstResult, but a later item replaces the candidate when the rule
        /// reports it as better.
        /// </summary>
        public static void AddBestResult(DataRow row, WizPar wizardParameter, IEnumerable<RowDataValueObject> items)
        {
            resultOld = null;
            //Get first result
            int i = 0;
            IStatusRule statusRule = new BelowLimitStatusRule();
            foreach (RowDataValueObject item in items)
            {
                if (resultOld == null)
                {
                    if (item.ResultId != null)
                    {
                        resultOld = item;
                        //Extract the status rule to compare the items obtained
                        var limits = InterLayer.InterLayer.IntLayer.Measurements.GetById(item.FunctionId).GetLimitsWithResultId(item.ResultId.Value);
                        InterLayer.Measurements.DataSets.Result.MeasurementResult result = InterLayer.InterLayer.IntLayer.MeasurementResults.FirstOrDefault(r => r.Id == item.ResultId);
                        if (limits.Count != 0)
                        {
                            statusRule = StatusRules.ParseComparer(limits[0].Comparer);
                        }
                    }

                }
                if (resultOld != null && statusRule.CompareResults(item.ResultValue, resultOld.ResultValue) == ResultComparison.IsBetter)
                {
                    resultOld = item;
                }
                i++;
            }
            if (resultOld != null && wizardParameter != null)
            {
                if (!row.Table.Columns.Contains(wizardParameter.Id.ToString()))
                {
                    row.Table.Columns.Add(wizardParameter.Id.ToString());
                }
                row[wizardParameter.Id.ToString()] = ConvertStoredValue(wizardParameter, resultOld.ResultValue);
            }
        }

        /// <summary>
        /// Picks the worst item as AddWorstResult does and writes addition + separator + result
        /// into wizardParameter's column, converting the result with keyWizParameter and the
        /// addition with aditionWizParameter. E.g. addition "12", separator " / " and result "3.4"
        /// give "12 / 3.4"; an addition that converts to empty text gives "-- / 3.4", and no
        /// addition value gives " / 3.4".
        /// </summary>
        public static void AddWorstResultWithAdditionResult(DataRow row, WizPar wizardParameter, IEnumerable<RowDataValueObject> items, WizPar keyWizParameter, WizPar aditionWizParameter, string separator)
        {
            resultOld = null;
            int i = 0;
            string aditionResult = "";

            //Get first result
            IStatusRule statusRule = new BelowLimitStatusRule();
            foreach (RowDataValueObject item in items)
            {
                if (resultOld == null)
                {
                    if (item.ResultId != null)
                    {
                        resultOld = item;
                        //Extract the status rule to compare the items obtained
                        var limits = InterLayer.InterLayer.IntLayer.Measurements.GetById(item.FunctionId).GetLimitsWithResultId(item.ResultId.Value);
                        InterLayer.Measurements.DataSets.Result.MeasurementResult result = InterLayer.InterLayer.IntLayer.MeasurementResults.FirstOrDefault(r => r.Id == item.ResultId);
                        if (limits.Count != 0)
                        {
                            statusRule = StatusRules.ParseComparer(limits[0].Comparer);
                        }
                    }
                }
                if (resultOld != null && statusRule.CompareResults(item.ResultValue, resultOld.ResultValue) == ResultComparison.IsWorse)
                {
                    resultOld = item;
                }
                i++;
            }

            if (resultOld != null && wizardParameter != null && keyWizParameter != null)
            {
                if (!row.Table.Columns.Contains(wizardParameter.Id.ToString()))
                {
                    row.Table.Columns.Add(wizardParameter.Id.ToString());
                }
                //Add leading result into the datarow (may be empty)
                if (resultOld.AditionResultValue != null && aditionWizParameter != null)
                {
                    aditionResult = ConvertStoredValue(aditionWizParameter, resultOld.AditionResultValue).ToString();
                    if (aditionResult.Equals(""))
                    {
                        aditionResult = "--";
                    }
                }



                row[wizardParameter.Id.ToString()] = aditionResult + separator + ConvertStoredValue(keyWizParameter, resultOld.ResultValue);
            }
        }

        /// <summary>
        /// Picks the item chosen by WizardDataHelper.CompareResults under AboveLimitStatusRule; the
        /// column written is named after that item's ParameterId rather than wizardParameter, and
        /// the value is not converted.
        /// </summary>
        public static void AddMaxResult(DataRow row, WizPar wizardParameter, IEnumerable<RowDataValueObject> items)
        {
            resultOld = null;
            compareResults(row, items, new AboveLimitStatusRule());
        }

        /// <summary>
        /// Same as AddMaxResult, with BelowLimitStatusRule choosing the item.
        /// </summary>
        public static void AddMinResult(DataRow row, WizPar wizardParameter, IEnumerable<RowDataValueObject> items)
        {
            resultOld = null;
            compareResults(row, items, new BelowLimitStatusRule());
        }

        /// <summary>
        /// Stores the helper's choice in resultOld and writes its raw ResultValue into a column
        /// named by its ParameterId, added when missing; a null choice writes nothing.
        /// </summary>
        private static void compareResults(DataRow row, IEnumerable<RowDataValueObject> items, IStatusRule statusRule)
        {
            resultOld = WizardDataHelper.CompareResults(items, statusRule);

            if (resultOld != null)
            {
                if (!row.Table.Columns.Contains(resultOld.ParameterId.ToString()))
                {
                    row.Table.Columns.Add(resultOld.ParameterId.ToString());
                }
                row[resultOld.ParameterId.ToString()] = resultOld.ResultValue;
            }
        }

        /// <summary>
        /// When the list is not empty and CompareResults under AboveLimitStatusRule reports Fail, a
        /// new "Check" entry for WizId is appended to the wizard object and returned; otherwise the
        /// passed storedData comes back unchanged. Each failing call appends another entry.
        /// </summary>
        public static StoredData AddPFStatusToWizardObject(IWizardObject objekt, StoredData storedData, List<RowDataValueObject> list, int WizId)
        {
            if (list.Count > 0 && WizardDataHelper.CompareResults(list, new AboveLimitStatusRule()).Status == Utils.Status.Fail)
            {
                storedData = new StoredData(WizId, "Check");

                objekt.WizardObjectData.WizardStoredData.Add(storedData);
            }

            return storedData;
        }

        /// <summary>
        /// Writes the table's current row count as text. Called after the row is added to its table
        /// it numbers rows from 1: adding three rows and calling after each gives "1", "2", "3".
        /// For a row from NewRow not yet added, the count is the number of rows before it.
        /// </summary>
        public static void SetTableRowNumber(DataRow row, WizPar noWId)
        {
            if (!row.Table.Columns.Contains(noWId.Id.ToString()))
            {
                row.Table.Columns.Add(noWId.Id.ToString());
            }
            row[noWId.Id.ToString()] = row.Table.Rows.Count.ToString();
        }

        /// <summary>
        /// Adds a page after the selected tab: AddPagesList maps the current page's runtime type
        /// (Item1) to the type to create (Item2), and there must be a match. The new page shares
        /// the source page's wizard object and certificate, is filled like any page and gets its
        /// table from FillTable(1, pages).
        /// </summary>
        public static void AddCertPage(DevExpress.XtraTab.XtraTabControl tabControl, List<Control> pages, WizardData wizardData, Control page, Interfaces.IReportPlugin ireport, string pageStr)
        {
            if (!ireport.AddPagesList.Equals(null))
            {
                var newPage = Activator.CreateInstance(ireport.AddPagesList.FirstOrDefault(x => x.Item1.Equals(page.GetType())).Item2) as CertificatePage;
                newPage.WizardObject = (page as CertificatePage).WizardObject;
                newPage.Cert = ireport.CertificateDefinition;
                int tabPageIndex = tabControl.SelectedTabPageIndex;

                if (!newPage.Equals(null))
                {
                    var newTabPage = new DevExpress.XtraTab.XtraTabPage();

                    newTabPage.AutoScroll = true;
                    // The tab's Tag holds its page number as an int, and its text is pageStr
                    // followed by that number.
                    newTabPage.Tag = tabPageIndex + 1;
                    newTabPage.Controls.Add(newPage);
                    newTabPage.Text = pageStr + " " + (tabPageIndex + 1);
                    tabControl.TabPages.Insert(tabPageIndex + 1, newTabPage);
                    FillAndModifyPageControls(newPage, newPage.WizardObject, ireport.CertificateDefinition, ireport.EditControlBackColor);
                    newPage.FillTable(1, pages);

                    // Moves the last entry of pages to just after the selected index, e.g. [P0,
                    // P1, P2, N] with tab 0 selected becomes [P0, N, P1, P2].
                    pages.Insert(tabPageIndex + 1, pages[pages.Count - 1]);
                    pages.RemoveAt(pages.Count - 1);

                    // Tabs from the new one up to index pages.Count - 1 have their int Tag raised
                    // by one and their text rebuilt from it; the tab control needs at least that
                    // many tabs, each with an int Tag.
                    for (int j = tabPageIndex + 1; j < pages.Count; j++)
                    {
                        tabControl.TabPages[j].Tag = (int)tabControl.TabPages[j].Tag + 1;
                        tabControl.TabPages[j].Text = pageStr + " " + (int)tabControl.TabPages[j].Tag;
                    }
                    newTabPage.Show();
                }
            }

        }

        /// <summary>
        /// Creates the mapped page type for control without adding a tab, shares its wizard object
        /// and certificate, fills its controls and builds its table from control's StartIndex.
        /// </summary>
        public static CertificatePage AddCertPage(Interfaces.IReportPlugin ireport, CertificatePage control)
        {
            var page = Activator.CreateInstance(ireport.AddPagesList.FirstOrDefault(x => x.Item1.Equals(control.GetType())).Item2) as CertificatePage;
            page.WizardObject = (control).WizardObject;
            page.Cert = ireport.CertificateDefinition;
            FillAndModifyPageControls(page, page.WizardObject, ireport.CertificateDefinition, ireport.EditControlBackColor);
            page.CreateAndFillNewTable(control.StartIndex);
            return page;
        }

        /// <summary>
        /// Creates a page of the given type, fills it against certificatePage's wizard object and
        /// builds its table from the first Tag field of the first top-level control whose name
        /// starts with "t_tablePanel", e.g. "5;12" gives 5; without such a control the start index
        /// is 0.
        /// </summary>
        public static CertificatePage AddIndependantCertPage(Interfaces.IReportPlugin ireport, Type newPagetyp, CertificatePage certificatePage)
        {
            var startIndex = 0;
            var page = Activator.CreateInstance(newPagetyp) as CertificatePage;

            foreach (Control control in page.Controls)
            {
                if (control.Name.StartsWith("t_tablePanel"))
                {
                    startIndex = Int32.Parse(((string)control.Tag).Split(';')[0]);
                    break;
                }
            }

            page.WizardObject = certificatePage.WizardObject;
            page.Cert = ireport.CertificateDefinition;

            FillAndModifyPageControls(page, page.WizardObject, ireport.CertificateDefinition, ireport.EditControlBackColor);
            page.CreateAndFillNewTable(startIndex, null);
            return page;
        }
        #endregion
    }
}

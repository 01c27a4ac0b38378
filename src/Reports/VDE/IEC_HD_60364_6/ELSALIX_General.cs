/*
 * Builds the wizard pages and the summary data for the certificate looked up by the name
 * "IEC-HD_60364-6". GetWizardPageAndData turns each wizard structure object into pages. Object 1
 * gives one form page. Object 2 gives table pages and, when it is the last object in the wizard
 * data, one PDF viewer page per page of an exported tree printout; that export is cached in the
 * wizard data so later calls reuse it. The three protected overrides work on the data side: one
 * writes a single parameter value into a DataRow, one turns measured rows into stored status
 * entries on a wizard object, and one condenses a tree node's measurements into the summary
 * columns for parameters 166 to 179. Every row column is named by a parameter id written as a
 * string, and the certificate definition set in the constructor is shared by all page builders and
 * parameter lookups.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;

using DevExpress.Pdf;
using DevExpress.XtraPdfViewer;

using WData;
using WData.Interfaces;

using ResourceDealer;

using InterLayer;
using InterLayer.Wizard.WizardParameters;
using Manager.Database.GUIDataHelper;
using Manager.Database.Interfaces;
using Manager.Database.Rules;
using Manager.DevHelper;

using Reports;
using Reports.VDE;

using Manager.Util;

namespace Reports.VDE.IEC_HD_60364_6
{
    /// <summary>
    /// Supplies the pages and result columns for one certificate; the three protected members below
    /// override members of VDEClass.
    /// </summary>
    public class ELSALIX_General : VDEClass
    {
        public ELSALIX_General()
        {
            // Every page below and every WizardParameters(...) lookup reads this definition, so it
            // has to be set before any other member runs.
            this.CertificateDefinition = InterLayer.InterLayer.IntLayer.Certificates.GetByName("IEC-HD_60364-6", false);
            // The name is taken from the assembly of the runtime type, so a subclass in another
            // assembly reports its own assembly name.
            this.CertificateName = MAssembly.GetAssemblyName(this.GetType());
            this.CertificateCaption = " IEC/HD 60364-6 - SLO";
            this.CertificateGroup = ResourceDealer.Properties.Resources.CertificateGroup;
            this.IsPreprintedReady = false;
            this.IsAddLogoReady = true;
            // Transparent is handed to every FillAndModifyPageControls call in this class as the
            // edit control back color.
            this.EditControlBackColor = Color.Transparent;
            this.IsTextPositionConsider = true;
        }

        /// <param name="wizardStructureObject"></param>
        /// <param name="wizardData"></param>
        /// <returns></returns>
        public override List<Control> GetWizardPageAndData(IWizardObject wizardStructureObject, WizardData wizardData)
        {
            // Pages are returned in display order; an ObjectID other than 1 or 2 yields an empty
            // list.
            List<Control> controls = new List<Control>();
            CertificatePage page = null;
            switch (wizardStructureObject.ObjectID)
            {
                case 1:
                    // ELSALIX_General_1 gets the structure object through its constructor and the
                    // certificate afterwards, then FillAndModifyPageControls fills its controls
                    // from the same object.
                    page = new ELSALIX_General_1(wizardStructureObject);
                    page.Cert = CertificateDefinition;
                    page.Text = wizardStructureObject.Name;
                    ReportUtils.FillAndModifyPageControls(page, wizardStructureObject, CertificateDefinition, EditControlBackColor);
                    controls.Add(page);
                    break;
                case 2:
                    // The helpers assign to their own copy of page, so the local stays null and
                    // only the shared controls list can carry their pages back: createPage2's
                    // pages come before createPage3's.
                    createPage2((WizardStructureObject)wizardStructureObject, controls, page);
                    createPage3((WizardStructureObject)wizardStructureObject, controls, page);
                    // The PDF pages are appended only while handling the final element of
                    // WizardStructureObjectList, so they follow every other page of the wizard.
                    if (wizardStructureObject.Equals(wizardData.WizardStructureObjectList.Last()))
                    {
                        createPage4((WizardStructureObject)wizardStructureObject, controls, page, wizardData);
                    }
                    break;
            }
            return controls;
        }

        /// <param name="wizardStructureObject"></param>
        /// <param name="controls"></param>
        /// <param name="page"></param>
        /// <param name="wizData"></param>
        private void createPage4(WizardStructureObject wizardStructureObject, List<Control> controls, CertificatePage page, WizardData wizData)
        {
            // Splits a PDF export of the tree into one-page documents and shows each on its own
            // ELSALIX_General_4 page; in template edit mode nothing is added. The export is made
            // once and kept in wizData.TreeStructureStream, and later calls load that same stream,
            // so a new export only happens while that property is null.
            PdfDocumentProcessor pdfDocument = new PdfDocumentProcessor();
            PdfDocumentProcessor pdfSinglePageDocument = new PdfDocumentProcessor();
            PdfDocumentProcessor[] pdfDocs;
            Stream ms = new MemoryStream();
            if (!wizData.IsTemplateEdit)
            {
                if (wizData.TreeStructureStream == null)
                {
                    ListTreeViewData data = new ListTreeViewData();
                    // The helper list is bound to data built from the focused node of the
                    // inherited treeList; it is made visible only while its data source is swapped
                    // between BeginUpdate and EndUpdate, and hidden again before the export.
                    CreateDataSource(treeList.FocusedNode, data);
                    treeListHelper.BeginUpdate();
                    treeListHelper.SendToBack();
                    treeListHelper.Visible = true;
                    treeListHelper.DataSource = null;
                    treeListHelper.DataSource = data;
                    treeListHelper.Visible = false;
                    treeListHelper.EndUpdate();
                    using (PrintHelper printHelper = new PrintHelper())
                    {
                        // PrintHelper renders the helper list to a PDF stream on A5Extra paper;
                        // the helper is disposed at the end of the using block while the stream is
                        // kept.
                        ms = printHelper.ExportToPdf(treeListHelper, PaperKind.A5Extra);
                    }
                    // The 'as' cast stores null if the export returned a stream other than a
                    // MemoryStream, in which case the next call exports again.
                    wizData.TreeStructureStream = ms as MemoryStream;
                }
                else
                {
                    ms = wizData.TreeStructureStream;
                }
                // An empty export adds no viewer pages.
                if (!ms.Length.Equals(0))
                {
                    pdfDocument.LoadDocument(ms);
                    // One slot per page of the full document; pdfDocument is otherwise only used
                    // to read the page count.
                    pdfDocs = new PdfDocumentProcessor[pdfDocument.Document.Pages.Count];
                    // The first one-page document starts as a full copy of the export.
                    pdfSinglePageDocument.LoadDocument(ms);
                    int pageNumber = 1;
                    while (pageNumber <= pdfDocument.Document.Pages.Count())
                    {
                        // Pages are deleted from the end until one remains, so the copy keeps only
                        // its first page, which is page pageNumber of the original.
                        while (pdfSinglePageDocument.Document.Pages.Count() > 1)
                        {
                            pdfSinglePageDocument.DeletePage(pdfSinglePageDocument.Document.Pages.Count);
                        }
                        pdfDocs[pageNumber - 1] = pdfSinglePageDocument;
                        // On the last page the loop exits before loading another copy, so
                        // pdfSinglePageDocument still refers to the document stored in the final
                        // slot.
                        if (pageNumber.Equals(pdfDocument.Document.Pages.Count))
                        {
                            break;
                        }
                        // Each next copy is loaded from the full stream, and its first pageNumber
                        // pages are deleted, leaving original page pageNumber + 1 in front. With 3
                        // pages: copy one is trimmed to page 1; copy two drops one leading page
                        // and is trimmed to page 2; copy three drops two and is page 3 alone, then
                        // the loop breaks.
                        pdfSinglePageDocument = new PdfDocumentProcessor();
                        pdfSinglePageDocument.LoadDocument(ms);
                        for (int i = 1; i <= pageNumber; i++)
                        {
                            pdfSinglePageDocument.DeletePage(1);
                        }
                        pageNumber++;
                    }

                    // Each one-page document gets a fresh page set up the same way as the other
                    // pages, with the structure object, the certificate and
                    // FillAndModifyPageControls.
                    for (int i = 0; i < pdfDocs.Count(); i++)
                    {
                        page = new ELSALIX_General_4(wizardStructureObject);
                        page.Cert = CertificateDefinition;
                        page.Text = wizardStructureObject.Name;
                        ReportUtils.FillAndModifyPageControls(page, wizardStructureObject, CertificateDefinition, EditControlBackColor);

                        // Only the first PdfViewer among the page's direct controls receives the
                        // document; a page without one is still added, empty.
                        foreach (Control item in page.Controls)
                        {
                            if (item is PdfViewer)
                            {
                                // The one-page document is saved into a new memory stream for the
                                // viewer, so its processor can be disposed right after.
                                Stream msPdf = new MemoryStream();
                                pdfDocs[i].SaveDocument(msPdf);
                                (item as PdfViewer).LoadDocument(msPdf);
                                break;
                            }
                        }
                        pdfDocs[i].Dispose();
                        controls.Add(page);
                    }
                }
            }
            // Both processors are disposed on every path, including template edit mode and an
            // empty export.
            pdfDocument.Dispose();
            pdfSinglePageDocument.Dispose();
        }

        /// <param name="wizardStructureObject"></param>
        /// <param name="controls"></param>
        /// <param name="page"></param>
        private void createPage2(WizardStructureObject wizardStructureObject, List<Control> controls, CertificatePage page)
        {
            // Builds table pages only when the structure object has at least one wizard table.
            // FillTable is called with 1 and the shared controls list and returns the next page to
            // fill, or null when done. Each returned page gets its caption and control filling
            // before FillTable runs on it.
            if (wizardStructureObject.WizardObjectData.WizardTables.Count > 0)
            {
                page = new ELSALIX_General_2(wizardStructureObject, this.CertificateDefinition);
                page.Text = wizardStructureObject.Name;
                while (page != null)
                {
                    page.Text = wizardStructureObject.Name;
                    ReportUtils.FillAndModifyPageControls(page, wizardStructureObject, CertificateDefinition, EditControlBackColor);
                    page = page.FillTable(1, controls);
                }
            }
        }

        /// <param name="wizardStructureObject"></param>
        /// <param name="controls"></param>
        /// <param name="page"></param>
        private void createPage3(WizardStructureObject wizardStructureObject, List<Control> controls, CertificatePage page)
        {
            // Works like createPage2 with 101 as FillTable's first argument, but without the table
            // count check; the structure object and certificate are set through properties rather
            // than the constructor.
            page = new ELSALIX_General_3();
            page.Text = wizardStructureObject.Name;
            page.WizardObject = wizardStructureObject;
            page.Cert = CertificateDefinition;
            while (page != null)
            {
                page.Text = wizardStructureObject.Name;
                ReportUtils.FillAndModifyPageControls(page, wizardStructureObject, CertificateDefinition, EditControlBackColor);
                page = page.FillTable(101, controls);
            }
        }

        /// <param name="wizardParameter"></param>
        /// <param name="row"></param>
        /// <param name="propertyValue"></param>
        /// <param name="treeViewData"></param>
        protected override void fillWizardRowDataWithAddParam(WizardParameter wizardParameter, DataRow row, 
            object propertyValue, ITreeViewData treeViewData)
        {
            // Adds the column first, because assigning to a missing DataRow column throws.
            DataColumnCollection columns = row.Table.Columns;
            if (!columns.Contains("" + wizardParameter.Id))
            {
                row.Table.Columns.Add("" + wizardParameter.Id);
            }
            // Parameter 174 is combined with parameter 113. That value is read from the Parameters
            // element of the tree node's XML: the Parameter descendant whose Id attribute is
            // "113", and the text of its Value element.
            if (wizardParameter.Id.Equals(174))
            {
                int additionPropParamId = 113;
                XElement addPropParam = treeViewData.Element.Element(MStructure.Parameters.StringValue)
                    .Descendants(MStructure.Parameter.StringValue)
                    .FirstOrDefault(p => p.Attribute(MStructure.Id.StringValue).Value.Equals(additionPropParamId.ToString()));
                // A missing parameter or a missing Value element counts as empty.
                string addProp = (addPropParam != null && addPropParam.Element(MStructure.Value.StringValue) != null)
                    ? addPropParam.Element(MStructure.Value.StringValue).Value.ToString() : string.Empty;
                // If both parts are empty, the column stays unassigned. Otherwise a missing part
                // becomes "--": a value of "0.5" with no 113 gives "0.5 / --", and an empty value
                // with 113 = "2" gives "-- / 2".
                if (string.IsNullOrEmpty(addProp) & string.IsNullOrEmpty(ReportUtils.ConvertStoredValue(wizardParameter, propertyValue).ToString()))
                {
                   return;
                }
                else if (string.IsNullOrEmpty(addProp))
                {
                    addProp = "--";
                }
                
                if (!string.IsNullOrEmpty(ReportUtils.ConvertStoredValue(wizardParameter, propertyValue).ToString()))
                {
                    row["" + wizardParameter.Id] = ReportUtils.ConvertStoredValue(wizardParameter, propertyValue) + " / " + addProp;
                }
                else
                {
                    row["" + wizardParameter.Id] = "-- / " + addProp;
                }
            }
            else
            {
                // Every other parameter is stored as the converted value alone.
                row["" + wizardParameter.Id] = ReportUtils.ConvertStoredValue(wizardParameter, propertyValue);
            }
        }

        /// <param name="objekt"></param>
        /// <param name="data"></param>
        protected override void addResultsToStoredDataCollection(IWizardObject objekt, ITreeViewData data)
        {
            // Adds stored status entries to objekt from the results under tree node data, chosen
            // by the node's ObjectID. ObjectIDs 2 to 14 and any unlisted ID add nothing.
            List<RowDataValueObject> rowList = new List<RowDataValueObject>();
            List<RowDataValueObject> voltageParam = new List<RowDataValueObject>();
            List<RowDataValueObject> pfStatus = new List<RowDataValueObject>();
            WData.StoredData storedData = null;
            int status = 0;
            switch (data.ObjectID)
            {
                case 2:
                    rowList.Clear();
                    break;

                case 15:
                case 16:
                case 17:
                case 18:
                case 19:
                case 20:
                case 21:
                case 22:
                case 23:
                case 24:
                case 25:
                case 26:
                case 27:
                case 28:
                case 29:
                    rowList.Clear();
                    // Each ObjectID from 15 to 29 maps to its own status id, 84 to 98; for example
                    // 20 gives 84 + 20 - 15 = 89. The rows fetched with (7, null, 21) are handed
                    // to AddPFStatusToWizardObject with that status.
                    status = 84 + data.ObjectID - 15;
                    rowList.AddRange(WizardDataHelper.GetRowDataValueObject(data, 7, null, 21));
                    storedData = ReportUtils.AddPFStatusToWizardObject(objekt, storedData, rowList, status);
                    break;

                case 30:
                    rowList.Clear();
                    // Six result sets are gathered. An entry with id 83, holding CompareResults'
                    // value under AboveLimitStatusRule, is added only if at least one row was
                    // found.
                    rowList.AddRange(WizardDataHelper.GetRowDataValueObject(data, 15, null, 205));
                    rowList.AddRange(WizardDataHelper.GetRowDataValueObject(data, 16, null, 205));
                    rowList.AddRange(WizardDataHelper.GetRowDataValueObject(data, 65, null, 205));
                    rowList.AddRange(WizardDataHelper.GetRowDataValueObject(data, 20, null, 43));
                    rowList.AddRange(WizardDataHelper.GetRowDataValueObject(data, 21, null, 42));
                    rowList.AddRange(WizardDataHelper.GetRowDataValueObject(data, 22, null, 43));
                    if (rowList.Count > 0)
                    {
                        storedData = new StoredData(83, WizardDataHelper.CompareResults(rowList, 
                                     new AboveLimitStatusRule()).ResultValue);
                        objekt.WizardObjectData.WizardStoredData.Add(storedData);
                    }
                    break;

                case 3:
                case 4:
                case 5:
                case 6:
                case 7:
                case 8:
                case 9:
                case 10:
                case 11:
                case 12:
                case 13:
                case 14:
                default:
                    break;
            }
        }

        /// <param name="row"></param>
        /// <param name="viewdata"></param>
        protected override void fillStructureObjectWithResults(DataRow row, ITreeViewData viewdata)
        {
            // Condenses the measurements below viewdata into the summary columns of row, one block
            // per parameter from 166 to 179. Each block rebuilds rowList or rowListRef before use,
            // and parameters are looked up by id through the certificate definition every time.
            WizardParameter wizardParameter = null;
            WizardParameter pEParameter = null;
            List<RowDataValueObject> rowList = new List<RowDataValueObject>();
            List<RowDataValueObject> rowListRef = new List<RowDataValueObject>();

            rowList.Clear();
            // Parameters 166 and 167 use the same four fetches and split them by ParameterValue.
            // Rows with "Rpe" or no value go to 166, "Local" rows go to 167, and rows with any
            // other value go to neither.
            rowList.AddRange(WizardDataHelper.GetRowDataValueObject(viewdata, 7, 152, 21));
            rowList.AddRange(WizardDataHelper.GetRowDataValueObject(viewdata, 94, 152, 253));
            rowList.AddRange(WizardDataHelper.GetRowDataValueObject(viewdata, 111, 152, 253));
            rowList.AddRange(WizardDataHelper.GetRowDataValueObject(viewdata, 112, 152, 253));
            ReportUtils.AddWorstResult(row, InterLayer.InterLayer.IntLayer.WizardParameters(CertificateDefinition).GetById(166), 
                                                                        rowList.Where(x => x.ParameterValue == "Rpe" || x.ParameterValue == null));

            rowList.Clear();
            rowList.AddRange(WizardDataHelper.GetRowDataValueObject(viewdata, 7, 152, 21));
            rowList.AddRange(WizardDataHelper.GetRowDataValueObject(viewdata, 94, 152, 253));
            rowList.AddRange(WizardDataHelper.GetRowDataValueObject(viewdata, 111, 152, 253));
            rowList.AddRange(WizardDataHelper.GetRowDataValueObject(viewdata, 112, 152, 253));
            ReportUtils.AddWorstResult(row, InterLayer.InterLayer.IntLayer.WizardParameters(CertificateDefinition).GetById(167), 
                                                                        rowList.Where(x => x.ParameterValue == "Local"));

            rowList.Clear();
            // 168 takes the worst of seven result sets from sources 4 and 5 without filtering.
            rowList.AddRange(WizardDataHelper.GetRowDataValueObject(viewdata, 4, null, 9));
            rowList.AddRange(WizardDataHelper.GetRowDataValueObject(viewdata, 5, null, 11));
            rowList.AddRange(WizardDataHelper.GetRowDataValueObject(viewdata, 5, null, 12));
            rowList.AddRange(WizardDataHelper.GetRowDataValueObject(viewdata, 5, null, 13));
            rowList.AddRange(WizardDataHelper.GetRowDataValueObject(viewdata, 5, null, 18));
            rowList.AddRange(WizardDataHelper.GetRowDataValueObject(viewdata, 5, null, 19));
            rowList.AddRange(WizardDataHelper.GetRowDataValueObject(viewdata, 5, null, 20));
            ReportUtils.AddWorstResult(row, InterLayer.InterLayer.IntLayer.WizardParameters(CertificateDefinition).GetById(168), rowList);

            rowListRef.Clear();
            // Three parameter ids over ten equipment ids give 30 fetches in one list; the three
            // blocks below each filter that list by ParameterId.
            int[] equipmentIds = { 15, 16, 65, 18, 17, 35, 110, 111, 112, 113 };
            foreach (int parameterId in new int[] { 108, 28, 29 })
            {
                foreach (int equipmentId in equipmentIds)
                {
                    rowListRef.AddRange(WizardDataHelper.GetRowDataValueObject(viewdata, equipmentId, parameterId, null));
                }
            }
            wizardParameter = InterLayer.InterLayer.IntLayer.WizardParameters(CertificateDefinition).GetById(169);
            // Reading a missing DataRow column throws, so the column is added before its value is
            // checked.
            if (!row.Table.Columns.Contains("" + wizardParameter.Id))
            {
                row.Table.Columns.Add("" + wizardParameter.Id);
            }
            // An existing value is kept; only an empty cell is filled. Rows whose ParameterValue
            // is the empty string are dropped, while null values pass this filter.
            if (string.IsNullOrEmpty(row["" + wizardParameter.Id].ToString()))
            {
                ReportUtils.AddRowParameterValue(row, wizardParameter, rowListRef.
                                Where(x => x.ParameterId == 108 &&
                                           x.ParameterValue != ""));
            }
            wizardParameter = InterLayer.InterLayer.IntLayer.WizardParameters(CertificateDefinition).GetById(170);
            if (!row.Table.Columns.Contains("" + wizardParameter.Id))
            {
                row.Table.Columns.Add("" + wizardParameter.Id);
            }
            if (string.IsNullOrEmpty(row["" + wizardParameter.Id].ToString()))
            {
                ReportUtils.AddRowParameterValue(row, wizardParameter, rowListRef.
                                Where(x => x.ParameterId == 28 &&
                                           x.ParameterValue != ""));
            }
            wizardParameter = InterLayer.InterLayer.IntLayer.WizardParameters(CertificateDefinition).GetById(171);
            if (!row.Table.Columns.Contains("" + wizardParameter.Id))
            {
                row.Table.Columns.Add("" + wizardParameter.Id);
            }
            if (string.IsNullOrEmpty(row["" + wizardParameter.Id].ToString()))
            {
                ReportUtils.AddRowParameterValue(row, wizardParameter, rowListRef.
                                Where(x => x.ParameterId == 29 &&
                                           x.ParameterValue != ""));
            }
            rowList.Clear();
            rowList.AddRange(WizardDataHelper.GetRowDataValueObject(viewdata, 15, null, 34, 205));
            rowList.AddRange(WizardDataHelper.GetRowDataValueObject(viewdata, 16, null, 34, 205));
            rowList.AddRange(WizardDataHelper.GetRowDataValueObject(viewdata, 65, null, 34, 205));
            rowList.AddRange(WizardDataHelper.GetRowDataValueObject(viewdata, 110, null, 271, 261));
            rowList.AddRange(WizardDataHelper.GetRowDataValueObject(viewdata, 111, null, 271, 261));
            rowList.AddRange(WizardDataHelper.GetRowDataValueObject(viewdata, 112, null, 271, 261));
            // 172 gets the worst result together with two companion parameters, 216 and 207,
            // joined by " / ".
            ReportUtils.AddWorstResultWithAdditionResult(row, InterLayer.InterLayer.IntLayer.WizardParameters(CertificateDefinition).GetById(172), rowList,
                                                             InterLayer.InterLayer.IntLayer.WizardParameters(CertificateDefinition).GetById(216),
                                                             InterLayer.InterLayer.IntLayer.WizardParameters(CertificateDefinition).GetById(207), " / ");
            rowList.Clear();
            rowList.AddRange(WizardDataHelper.GetRowDataValueObject(viewdata, 17, null, 34, 205));
            rowList.AddRange(WizardDataHelper.GetRowDataValueObject(viewdata, 37, null, 34, 205));
            rowList.AddRange(WizardDataHelper.GetRowDataValueObject(viewdata, 18, null, 34, 205));
            rowList.AddRange(WizardDataHelper.GetRowDataValueObject(viewdata, 110, null, 270, 269));
            rowList.AddRange(WizardDataHelper.GetRowDataValueObject(viewdata, 111, null, 270, 269));
            rowList.AddRange(WizardDataHelper.GetRowDataValueObject(viewdata, 112, null, 270, 269));
            rowList.AddRange(WizardDataHelper.GetRowDataValueObject(viewdata, 113, null, 270, 269));
            // 173 is built the same way with 217 and 208, then gets a third part appended below.
            ReportUtils.AddWorstResultWithAdditionResult(row, InterLayer.InterLayer.IntLayer.WizardParameters(CertificateDefinition).GetById(173), rowList,
                                                             InterLayer.InterLayer.IntLayer.WizardParameters(CertificateDefinition).GetById(217),
                                                             InterLayer.InterLayer.IntLayer.WizardParameters(CertificateDefinition).GetById(208), " / ");
            rowList.Clear();
            rowList.AddRange(WizardDataHelper.GetRowDataValueObject(viewdata, 18, null, 41));
            rowList.AddRange(WizardDataHelper.GetRowDataValueObject(viewdata, 110, null, 41));
            rowList.AddRange(WizardDataHelper.GetRowDataValueObject(viewdata, 111, null, 41));
            rowList.AddRange(WizardDataHelper.GetRowDataValueObject(viewdata, 112, null, 41));
            rowList.AddRange(WizardDataHelper.GetRowDataValueObject(viewdata, 113, null, 41));
            // The worst value of the result id 41 rows under BelowLimitStatusRule is converted to
            // the unit prefix of parameter 208 and written without its unit.
            string resultStatus = new StoredValue(WizardDataHelper.CompareResults(rowList, 
                                  new BelowLimitStatusRule()).ResultValue).
                    ConvertToNewPrefix(InterLayer.InterLayer.IntLayer.WizardParameters(CertificateDefinition).GetById(208).UnitAndPrefixes).
                    ToStringWithoutUnit();
            wizardParameter = InterLayer.InterLayer.IntLayer.WizardParameters(CertificateDefinition).GetById(173);
            // With a value, the cell becomes "existing / value", or "-- / -- / value" when it was
            // empty, for example "-- / -- / 0.4". Without one, a non-empty cell gets " / --"
            // appended, and an empty or missing cell is left alone.
            if (!string.IsNullOrEmpty(resultStatus))
            {
                if (!row.Table.Columns.Contains("" + wizardParameter.Id))
                {
                    row.Table.Columns.Add("" + wizardParameter.Id);
                }
                if (!string.IsNullOrEmpty(row["" + wizardParameter.Id].ToString()))
                {
                    row["" + wizardParameter.Id] = row["" + wizardParameter.Id].ToString() + " / " + resultStatus;
                }
                else
                {
                    row["" + wizardParameter.Id] = "-- / -- / " + resultStatus;
                }
            }
            else if (row.Table.Columns.Contains("" + wizardParameter.Id))
            {
                if (!string.IsNullOrEmpty(row["" + wizardParameter.Id].ToString()))
                {
                    row["" + wizardParameter.Id] = row["" + wizardParameter.Id].ToString() + " / --";
                }
            }

            rowListRef.Clear();
            rowListRef.AddRange(WizardDataHelper.GetRowDataValueObject(viewdata, 11, 20, null));
            rowListRef.AddRange(WizardDataHelper.GetRowDataValueObject(viewdata, 12, 20, null));
            rowListRef.AddRange(WizardDataHelper.GetRowDataValueObject(viewdata, 13, 20, null));
            rowListRef.AddRange(WizardDataHelper.GetRowDataValueObject(viewdata, 14, 20, null));
            rowListRef.AddRange(WizardDataHelper.GetRowDataValueObject(viewdata, 110, 20, null));
            // 174 is always written here, with text from the ParameterId 20 rows, and without the
            // empty-cell check the neighbouring blocks use.
            wizardParameter = InterLayer.InterLayer.IntLayer.WizardParameters(CertificateDefinition).GetById(174);
            if (!row.Table.Columns.Contains("" + wizardParameter.Id))
            {
                row.Table.Columns.Add("" + wizardParameter.Id);
            }

            // The prefix is parameter 215's cell followed by " / " when that column exists and is
            // non-empty; otherwise it is "-- / ".
            pEParameter = InterLayer.InterLayer.IntLayer.WizardParameters(CertificateDefinition).GetById(215);
            if (row.Table.Columns.Contains("" + pEParameter.Id) &&
                !string.IsNullOrEmpty(row["" + pEParameter.Id].ToString()))
            {
                ReportUtils.AddRowParameterValueWithAddText(row, wizardParameter, rowListRef.
                    Where(x => x.ParameterId == 20 &&
                                x.ParameterValue != ""), row["" + pEParameter.Id].ToString() + " / ");
            }
            else
            {
                ReportUtils.AddRowParameterValueWithAddText(row, wizardParameter, rowListRef.
                            Where(x => x.ParameterId == 20 &&
                                        x.ParameterValue != ""), "-- / ");
            }
            rowListRef.Clear();
            rowListRef.AddRange(WizardDataHelper.GetRowDataValueObject(viewdata, 11, 15, null));
            rowListRef.AddRange(WizardDataHelper.GetRowDataValueObject(viewdata, 12, 15, null));
            rowListRef.AddRange(WizardDataHelper.GetRowDataValueObject(viewdata, 13, 15, null));
            rowListRef.AddRange(WizardDataHelper.GetRowDataValueObject(viewdata, 14, 15, null));
            rowListRef.AddRange(WizardDataHelper.GetRowDataValueObject(viewdata, 110, 15, null));
            // 175 is filled, only when empty, from the ParameterId 15 rows of the same five
            // sources.
            wizardParameter = InterLayer.InterLayer.IntLayer.WizardParameters(CertificateDefinition).GetById(175);
            if (!row.Table.Columns.Contains("" + wizardParameter.Id))
            {
                row.Table.Columns.Add("" + wizardParameter.Id);
            }
            if (string.IsNullOrEmpty(row["" + wizardParameter.Id].ToString()))
            {
                ReportUtils.AddRowParameterValue(row, wizardParameter, rowListRef.
                            Where(x => x.ParameterId == 15 &&
                                        x.ParameterValue != ""));
            }

            rowList.Clear();
            rowList.AddRange(WizardDataHelper.GetRowDataValueObject(viewdata, 13, null, 31));
            rowList.AddRange(WizardDataHelper.GetRowDataValueObject(viewdata, 14, null, 124));
            rowList.AddRange(WizardDataHelper.GetRowDataValueObject(viewdata, 14, null, 125));
            // 176 takes the worst of three result sets from sources 13 and 14, unfiltered.
            ReportUtils.AddWorstResult(row, InterLayer.InterLayer.IntLayer.WizardParameters(CertificateDefinition).GetById(176), rowList);

            rowList.Clear();
            rowList.AddRange(WizardDataHelper.GetRowDataValueObject(viewdata, 12, 19, 28));
            rowList.AddRange(WizardDataHelper.GetRowDataValueObject(viewdata, 14, null, 116));
            rowList.AddRange(WizardDataHelper.GetRowDataValueObject(viewdata, 14, null, 117));
            // 177 keeps rows with result id 116 or 117, or any row whose ParameterValue is "1";
            // 178 below does the same with 120, 121 and "5".
            ReportUtils.AddWorstResult(row, InterLayer.InterLayer.IntLayer.WizardParameters(CertificateDefinition).GetById(177), rowList.Where(x => x.ResultId == 116 ||
                                    x.ResultId == 117 || x.ParameterValue == "1"));

            rowList.Clear();
            rowList.AddRange(WizardDataHelper.GetRowDataValueObject(viewdata, 12, 19, 28));
            rowList.AddRange(WizardDataHelper.GetRowDataValueObject(viewdata, 14, null, 120));
            rowList.AddRange(WizardDataHelper.GetRowDataValueObject(viewdata, 14, null, 121));
            ReportUtils.AddWorstResult(row, InterLayer.InterLayer.IntLayer.WizardParameters(CertificateDefinition).GetById(178), rowList.Where(x => x.ResultId == 120 ||
                                    x.ResultId == 121 || x.ParameterValue == "5"));

            rowList.Clear();
            rowList.AddRange(WizardDataHelper.GetRowDataValueObject(viewdata, 11, null, 114));
            rowList.AddRange(WizardDataHelper.GetRowDataValueObject(viewdata, 12, null, 114));
            rowList.AddRange(WizardDataHelper.GetRowDataValueObject(viewdata, 13, null, 114));
            rowList.AddRange(WizardDataHelper.GetRowDataValueObject(viewdata, 14, null, 114));
            rowList.AddRange(WizardDataHelper.GetRowDataValueObject(viewdata, 110, null, 114));
            // 179 takes the worst result id 114 over the same five sources used for 174 and 175.
            ReportUtils.AddWorstResult(row, InterLayer.InterLayer.IntLayer.WizardParameters(CertificateDefinition).GetById(179), rowList);
        }
    }
}

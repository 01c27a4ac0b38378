/*
 * Defines the OVE E 8001 certificate of the VDE group. Its pages show the object tree of the
 * report, exported to PDF once and split into one OVE_4 page per sheet.
 */
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using DevExpress.Pdf;
using DevExpress.XtraPdfViewer;

using Manager.Database.GUIDataHelper;
using Manager.Database.Interfaces;
using Manager.DevHelper;

using WData;
using WData.Interfaces;

namespace Reports.VDE.OVE_E_8001
{
    public class OVE_E_8001 : VDEClass
    {
        public OVE_E_8001()
        {
            this.CertificateDefinition = InterLayer.InterLayer.IntLayer.Certificates.GetByName("OVE-E_8001", false);
            this.CertificateName = Manager.Util.MAssembly.GetAssemblyName(this.GetType());
            this.CertificateCaption = " OVE E 8001";
            this.CertificateGroup = ResourceDealer.Properties.Resources.CertificateGroup;
            this.IsPreprintedReady = false;
            this.IsAddLogoReady = true;
            // This colour is passed to ReportUtils.FillAndModifyPageControls for every tree page
            // built below.
            this.EditControlBackColor = Color.Transparent;
            this.IsTextPositionConsider = true;
        }

        /// <summary>
        /// The last wizard object (a bay, 2) gives the tree pages; any other an empty list.
        /// </summary>
        public override List<Control> GetWizardPageAndData(IWizardObject wizardStructureObject, WizardData wizardData)
        {
            List<Control> controls = new List<Control>();
            // Tree pages come only from the bay (ObjectID 2) that is last in
            // WizardStructureObjectList. For the list project, bay A, bay B, only bay B gets them,
            // and every other object gets an empty list. The ID test runs first, so Last() is
            // never reached for any object that is not a bay.
            if (wizardStructureObject.ObjectID == 2 && wizardStructureObject.Equals(wizardData.WizardStructureObjectList.Last()))
            {
                createPage4((WizardStructureObject)wizardStructureObject, controls, wizardData);
            }
            return controls;
        }

        /// <summary>
        /// Exports the object tree once per WizardData and caches the PDF in TreeStructureStream.
        /// It then adds one OVE_4 page per sheet to controls, in sheet order. Nothing is added in
        /// template editing or when the export is empty.
        /// </summary>
        private void createPage4(WizardStructureObject wizardStructureObject, List<Control> controls, WizardData wizData)
        {
            PdfDocumentProcessor pdfDocument = new PdfDocumentProcessor();
            Stream ms = new MemoryStream();
            if (wizData.IsTemplateEdit)
                return;

            if (wizData.TreeStructureStream == null)
            {
                ListTreeViewData data = new ListTreeViewData();
                // The data source holds only the TVDStructureObject records under the focused node
                // of treeList, collected depth first with each node ahead of its children.
                CreateDataSource(treeList.FocusedNode, data);
                treeListHelper.BeginUpdate();
                treeListHelper.SendToBack();
                treeListHelper.Visible = true;
                // The helper is shown only while it is bound to the new list and is hidden again,
                // all inside BeginUpdate/EndUpdate.
                treeListHelper.DataSource = null;
                treeListHelper.DataSource = data;
                treeListHelper.Visible = false;
                treeListHelper.EndUpdate();
                using (PrintHelper printHelper = new PrintHelper())
                {
                    ms = printHelper.ExportToPdf(treeListHelper, PaperKind.A5Extra);
                }
                wizData.TreeStructureStream = ms as MemoryStream;
            }
            else
            {
                // Later calls with the same WizardData reuse the cached export instead of
                // exporting again.
                ms = wizData.TreeStructureStream;
            }
            if (ms.Length.Equals(0))
                return;

            pdfDocument.LoadDocument(ms);
            for (int pageNumber = 1; pageNumber <= pdfDocument.Document.Pages.Count; pageNumber++)
            {
                // a copy of the document trimmed to the one sheet pageNumber
                PdfDocumentProcessor pdfSinglePageDocument = new PdfDocumentProcessor();
                pdfSinglePageDocument.LoadDocument(ms);
                // For a 5-sheet export and pageNumber 3, the tail loop deletes sheets 5 and 4, and
                // the head loop then deletes sheet 1 twice, leaving the original sheet 3. Trimming
                // the tail first keeps the earlier sheets where they are; the head loop always
                // deletes sheet 1 because the remaining sheets move up.
                while (pdfSinglePageDocument.Document.Pages.Count > pageNumber)
                    pdfSinglePageDocument.DeletePage(pdfSinglePageDocument.Document.Pages.Count);
                for (int i = 1; i < pageNumber; i++)
                    pdfSinglePageDocument.DeletePage(1);

                CertificatePage page = new OVE_4(wizardStructureObject);
                page.Cert = CertificateDefinition;
                page.Text = wizardStructureObject.Name;
                ReportUtils.FillAndModifyPageControls(page, wizardStructureObject, CertificateDefinition, EditControlBackColor);
                foreach (Control item in page.Controls)
                {
                    // Only the first PdfViewer on the page gets the sheet; the break skips any
                    // others.
                    if (item is PdfViewer)
                    {
                        Stream msPdf = new MemoryStream();
                        pdfSinglePageDocument.SaveDocument(msPdf);
                        (item as PdfViewer).LoadDocument(msPdf);
                        break;
                    }
                }
                pdfSinglePageDocument.Dispose();
                controls.Add(page);
            }
            pdfDocument.Dispose();
        }

        /// <summary>
        /// The tree pages hold no reduced readings.
        /// </summary>
        protected override void addResultsToStoredDataCollection(IWizardObject objekt, ITreeViewData data)
        {
        }

        /// <summary>
        /// The tree pages hold no schedule of readings.
        /// </summary>
        protected override void fillStructureObjectWithResults(DataRow row, ITreeViewData viewdata)
        {
        }
    }
}

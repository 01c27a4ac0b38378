/*
 * Sets up the HUN variant of the NORDEVIA HD 60364-6 certificate and builds its wizard dialog pages.
 * The constructor looks up the certificate definition and sets caption, group and print flags.
 * GetWizardPageAndData turns a wizard structure object into dialog pages, and each page is bound
 * to that definition and filled by ReportUtils using the shared edit-control color. createPage5
 * exports gridControl to PDF once, caches the stream in WizardData, then splits it into
 * single-page documents and shows each one in its own HUN_5 page. AddPFStatusToWizardObject
 * records a "Check" entry when the results fail the above-limit rule.
 */
using NORDEVIA_HD_60364_6.Properties;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Pdf;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraPdfViewer;
using InterLayer;
using InterLayer.BaseClasses;
using InterLayer.Certificates;
using Manager;
using Manager.AppUtility;
using Manager.Database;
using Manager.Database.Interfaces;
using Manager.Database.Rules;
using Manager.DevHelper;
using Manager.Util;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using Reports;
using WData;
using WData.Interfaces;
using Reports.NORDEVIA;
using InterLayer.Wizard.WizardParameters;

namespace Reports.NORDEVIA.NORDEVIA_HD_60364_6
{
    public class HUN : NORDEVIAClass
    {
        /// <summary>
        /// Sets the certificate metadata once, so that every page built later reads the same
        /// CertificateDefinition and EditControlBackColor.
        /// </summary>
        public HUN()
            : base()
        {
            CertificateDefinition = InterLayer.InterLayer.IntLayer.Certificates.GetByName("NORDEVIA-HD_60364-6", false);
            // The name comes from the assembly of the runtime type, so a derived class reports its
            // own assembly name.
            CertificateName =
           Manager.Util.MAssembly.GetAssemblyName(GetType());
            CertificateCaption = " NORDEVIA HD 60364-6 - HUN";
            CertificateGroup = ResourceDealer.Properties.Resources.CertificateGroup;
            IsPreprintedReady = false;
            IsAddLogoReady = false;
            IsFixedLogoReady = false;
            // Light gray is passed to every FillAndModifyPageControls call below as the back color
            // for edit controls.
            EditControlBackColor = Color.FromArgb(240, 240, 240);
            this.IsTextPositionConsider = true;
        }
        public override List<Control> GetWizardPageAndData(WData.Interfaces.IWizardObject wizardStructureObject, WizardData wizardData)
        {
            List<Control> controls = new List<Control>();
            CertificatePage page = null;

            // ObjectID 1 gives the HUN_1 and HUN_2 pages, and ObjectID 2 gives HUN_3 and HUN_4.
            // Any other ID falls through and returns an empty list.
            switch (wizardStructureObject.ObjectID)
            {
                case 1:
            page = new HUN_1((WizardStructureObject)wizardStructureObject);
            // Cert and Text are set before FillAndModifyPageControls, so the fill step sees the
            // definition and caption already in place.
            page.Cert = CertificateDefinition;
            page.Text = wizardStructureObject.Name;
            ReportUtils.FillAndModifyPageControls(page, wizardStructureObject, CertificateDefinition, EditControlBackColor);
            controls.Add(page);

            page = new HUN_2((WizardStructureObject)wizardStructureObject);
            page.Cert = CertificateDefinition;
            page.Text = wizardStructureObject.Name;
            ReportUtils.FillAndModifyPageControls(page, wizardStructureObject, CertificateDefinition, EditControlBackColor);
            controls.Add(page);
                    break;
                case 2:
            page = new HUN_3((WizardStructureObject)wizardStructureObject);
            page.Cert = CertificateDefinition;
            page.Text = wizardStructureObject.Name;
            ReportUtils.FillAndModifyPageControls(page, wizardStructureObject, CertificateDefinition, EditControlBackColor);
            controls.Add(page);

            page = new HUN_4((WizardStructureObject)wizardStructureObject);
            page.Cert = CertificateDefinition;
            page.Text = wizardStructureObject.Name;
            ReportUtils.FillAndModifyPageControls(page, wizardStructureObject, CertificateDefinition, EditControlBackColor);
            controls.Add(page);
                    break;
            }
            return controls;
        }
        private void createPage5(WizardStructureObject wizardStructureObject, List<Control> controls, CertificatePage page, WizardData wizData)
        {
            PdfDocumentProcessor pdfDocumentProcessor = new PdfDocumentProcessor();
            PdfDocumentProcessor pdfDocumentProcessor_new = new PdfDocumentProcessor();
            PdfDocumentProcessor[] pdfDocumentProcessorArray;
            System.IO.Stream stream = new System.IO.MemoryStream();

            // In template edit mode nothing is exported and no pages are added.
            if (!wizData.IsTemplateEdit)
            {
                // The grid is exported only when WizardData has no cached stream, so later calls
                // reuse the same PDF instead of printing again.
                if (wizData.ResultTableStream == null)
                {
                    (gridControl.MainView as GridView).OptionsPrint.ShowPrintExportProgress = false;
                    (gridControl.MainView as GridView).OptionsPrint.UsePrintStyles = true;
                    (gridControl.MainView as GridView).AppearancePrint.Row.BackColor = Color.LightGray;
                    (gridControl.MainView as GridView).AppearancePrint.Row.BackColor = Color.LightGray;
                    using (PrintHelper printHelper = new PrintHelper())
                    {
                        // The grid is printed onto A5Extra paper, which sets how many rows fit on
                        // each PDF page and so how many HUN_5 pages result.
                        stream = printHelper.ExportToPdf(gridControl, PaperKind.A5Extra);
                    }
                    wizData.ResultTableStream = stream as System.IO.MemoryStream;
                }
                else
                {
                    stream = wizData.ResultTableStream;
                }


                // An empty stream adds no pages at all.
                if (!stream.Length.Equals(0))
                {
                    pdfDocumentProcessor.LoadDocument(stream);
                    pdfDocumentProcessorArray = new PdfDocumentProcessor[pdfDocumentProcessor.Document.Pages.Count];

                    // A second copy of the document is trimmed into single pages, while
                    // pdfDocumentProcessor keeps the full page count for the loop.
                    pdfDocumentProcessor_new.LoadDocument(stream);
                    // Example with 3 pages: at i=1 the copy drops pages from the end down to page
                    // 1. It is then reloaded without page 1, leaving pages 2 and 3. At i=2 the
                    // last page is dropped, leaving page 2, and a reload without pages 1 and 2
                    // leaves page 3. At i=3 that copy is stored as is.
                    for (int i = 1; i <= pdfDocumentProcessor.Document.Pages.Count; i++)
                    {
                        // Deletes from the end so that the first remaining page, which is the
                        // target page, survives.
                        while (pdfDocumentProcessor_new.Document.Pages.Count() > 1)
                        {
                            pdfDocumentProcessor_new.DeletePage(pdfDocumentProcessor_new.Document.Pages.Count);
                        }
                        pdfDocumentProcessorArray[i - 1] = pdfDocumentProcessor_new;
                        // After the last page is stored the loop stops, so no processor is
                        // reloaded and trimmed for a page that does not exist.
                        if (i.Equals(pdfDocumentProcessor.Document.Pages.Count))
                        {
                            break;
                        }
                        pdfDocumentProcessor_new = new PdfDocumentProcessor();
                        pdfDocumentProcessor_new.LoadDocument(stream);
                        // Removes the first i pages, so page i+1 becomes page 1 of the fresh copy.
                        for (int j = 1; j <= i; j++)
                        {
                            pdfDocumentProcessor_new.DeletePage(1);
                        }
                    }

                    // Adds one HUN_5 page per PDF page, in page order, all with the same caption.
                    for (int i = 0; i < pdfDocumentProcessorArray.Count(); i++)
                    {
                        page = new HUN_5(wizardStructureObject);
                        page.Cert = CertificateDefinition;
                        page.Text = wizardStructureObject.Name;
                        ReportUtils.FillAndModifyPageControls(page, wizardStructureObject, CertificateDefinition, EditControlBackColor);
                        // Only the page's direct child controls are searched, and only the first
                        // PdfViewer found receives the document.
                        foreach (System.Windows.Forms.Control item in page.Controls)
                        {
                            if (item is PdfViewer)
                            {
                                System.IO.Stream new_stream = new System.IO.MemoryStream();
                                // Each viewer gets its own serialized copy, so no viewer shares a
                                // processor's document.
                                pdfDocumentProcessorArray[i].SaveDocument(new_stream);
                                (item as PdfViewer).LoadDocument(new_stream);
                                break;
                            }
                        }
                        pdfDocumentProcessorArray[i].Dispose();
                        controls.Add(page);
                    }
                }
            }
            pdfDocumentProcessor.Dispose();
            pdfDocumentProcessor_new.Dispose();
    }
        /// <summary>
        /// Overrides the base hook with an empty body, so for this certificate the call has no
        /// effect.
        /// </summary>
        protected override void fillWizardRowDataWithAddParam(InterLayer.Wizard.WizardParameters.WizardParameter wizardParameter, System.Data.DataRow row, object propertyValue, Manager.Database.Interfaces.ITreeViewData treeViewData)
        {
        }

        /// <summary>
        /// Empty override: this certificate adds nothing to the stored data collection here.
        /// </summary>
        protected override void addResultsToStoredDataCollection(WData.WizardStructureObject objekt, Manager.Database.Interfaces.ITreeViewData data)
        {
        }


        static StoredData AddPFStatusToWizardObject(WizardStructureObject objekt, StoredData storedData, List<RowDataValueObject> list, int WizId)
        {
            // A "Check" entry is created only when the list is non-empty and the comparison
            // against AboveLimitStatusRule reports Failure. Otherwise the storedData passed in is
            // returned unchanged.
            if (list.Count > 0 && (WizardDataHelper.CompareResults(list, new Manager.Database.Rules.AboveLimitStatusRule()).Status == Manager.AppUtility.Status.Fail))
            {
                storedData = new StoredData(WizId, "Check");
                objekt.WizardObjectData.WizardStoredData.Add(storedData);
            }
            return storedData;
        }


        /// <summary>
        /// Empty override: the structure object is not filled from the row for this certificate.
        /// </summary>
        protected override void fillStructureObjectWithResults(DataRow row, ITreeViewData viewdata)
        {
        }
}
}

/*
 * Exports the report to a PDF file and opens it. The export click asks for a target path on a
 * separate STA thread and waits for the answer. It then builds the document, saves it to that path
 * and opens the saved file with the system's default viewer. BuildPages puts each control in
 * controls on its own A4 page, scaled to fit the page. DrawHeader then draws a diagonal header
 * text on top of the page when advanced mode is on. LoadLayoutDocument copies the first two pages
 * of the layoutTreeList export into a new document.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using Manager.Database.Interfaces;
using Manager.DevHelper;
using Manager.WindowsComponents;
using System.Diagnostics;
using System.IO;
using DevExpress.XtraTreeList.Columns;
using ResourceDealer;
using Manager.Utility;
using Ionic.Zip;
using PdfSharp;
using PdfSharp.Drawing;

using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;
using System.Drawing;
using PdfSharp.Drawing.Layout;
using AppUtility;

namespace Manager.ReportWizard {
    public partial class ReportWizardForm : RibbonForm, IManagedForm {
        #region 图表

        /// <summary>
        /// The UI thread blocks on Join until AskPdfFilePath returns, so filePath is always final
        /// when it is read. An empty path means nothing was chosen, and the method returns without
        /// building a PDF.
        /// </summary>
        private void OnExportClick2(object sender, ItemClickEventArgs e) {
            string filePath = "";
            var wait = new WaitCursor();
            try {
                // AskPdfFilePath runs on a thread set to STA, which Windows Forms dialogs need.
                // Exceptions are caught inside the thread because an unhandled one would end the
                // process.
                Thread t = new Thread(() => { try {
                    filePath = AskPdfFilePath();
                } catch (Exception ex) {

                    Prompt.ShowMessageBoxError(ex.ToString());
                } });
                t.SetApartmentState(ApartmentState.STA);
                t.Start();
                t.Join();
                if (string.IsNullOrEmpty(filePath)) {
                    return;
                }
                var pdfFile = _cs_init_pdf_file();
                // A failed save shows a message box and returns, so the viewer is never started
                // for a file that was not written.
                try {
                    pdfFile.Save(filePath);
                } catch {
                    this.Invoke(new Action(() => XtraMessageBox.Show(UIText.PdfFileInUse)));
                    return;
                }
                try {
                    Process.Start(filePath);
                } catch (Exception ex) {
                    Prompt.AutoCloseMessageBox(UIText.PdfFileNotOpened, 3000);
                }
            } finally {
                // The wait cursor is disposed on every exit path, including the early returns.
                wait?.Dispose();
            }
        }

        /// <summary>
        /// If the export has fewer than two pages, the indexer throws. The catch then adds a blank
        /// A4 page, which lands after any page already copied.
        /// </summary>
        private PdfDocument LoadLayoutDocument() {
            PdfPage page = null;
            PdfDocument document = new PdfDocument();
            Stream ms = new MemoryStream();
            layoutTreeList.ExportToPdf(ms);
            try {
                PdfDocument inputDocument = PdfReader.Open(ms, PdfDocumentOpenMode.Import);
                var count = inputDocument.PageCount;
                page = inputDocument.Pages[0];
                page = document.AddPage(page);
                page = inputDocument.Pages[1];
                page = document.AddPage(page);
            } catch (Exception ex) {
                page = document.AddPage();
                page.Size = PageSize.A4;
                Prompt.ShowMessageBoxError(ex.ToString());
            }
            return document;
        }

        /// <summary>
        /// Only draws in advanced mode. An empty headerText is replaced in the field itself, so
        /// later pages reuse the default text.
        /// </summary>
        private void DrawHeader(PdfPage p, XGraphics g) {
            if (isAdvancedMode) {
                if (string.IsNullOrEmpty(headerText)) {
                    headerText = UIText.TestPrintHeader;
                }

                XSize size = g.MeasureString(headerText, headerFontRegular);
                
                // Rotates about the point (W/5, H/5) by minus atan(H/W) degrees, so the text runs
                // along the page diagonal. For A4 portrait (595 by 842), atan(842/595) is about
                // 54.8, so the rotation is about -54.8 degrees.
                if (p.Orientation == PageOrientation.Portrait) {
                    g.TranslateTransform(p.Width / (double)5, p.Height / (double)5);
                    g.RotateTransform(-Math.Atan(p.Height / (double)p.Width) * 180 / Math.PI);
                    g.TranslateTransform(-p.Width / (double)5, -p.Height / (double)5);
                } else {
                    g.TranslateTransform(p.Height / (double)5, p.Width / (double)5);
                    g.RotateTransform(-Math.Atan(p.Width / (double)p.Height) * 180 / Math.PI);
                    g.TranslateTransform(-p.Height / (double)5, -p.Width / (double)5);
                }
                // The text is added as a path with its origin at a quarter of the free space on
                // each axis. It is then outlined with a 1-point black pen and filled black.
                XGraphicsPath gp=new XGraphicsPath();
                if (p.Orientation == PageOrientation.Portrait) {
                    gp.AddString(headerText, headerFontRegular.FontFamily, XFontStyle.Regular, headerFontRegular.Size, new XPoint((p.Width - size.Width) / (double)4, (p.Height - size.Height) / (double)4), XStringFormats.Default);
                } else {
                    gp.AddString(headerText, headerFontRegular.FontFamily, XFontStyle.Regular, headerFontRegular.Size, new XPoint((p.Height - size.Width) / (double)4, (p.Width - size.Height) / (double)4), XStringFormats.Default);
                }

                XPen pen = new XPen(XColor.FromArgb(255, 0, 0, 0), 1);
                XBrush brush = new XSolidBrush(XColor.FromArgb(255, 0, 0, 0));
                g.DrawPath(pen, brush, gp);
            }
        }

        private PdfDocument BuildPages() {
            PdfPage page = null;
            XGraphics gfx = null;
            double width, height;
            int margin = 50;
            PdfDocument document = new PdfDocument();
            foreach (Control c in controls) {

                try {
                    page = document.AddPage();
                    page.Size = PageSize.A4;
                } catch (Exception ex) {
                    page = document.AddPage();
                    page.Size = PageSize.A4;
                    Prompt.ShowMessageBoxError(ex.ToString());
                }
                bool isLandscape = false;
                if (c.Height > c.Width) {
                    if (page.Width > page.Height) {
                        page.Orientation = PageOrientation.Landscape;
                        page.Width = new XUnit(842);
                        isLandscape = true;
                    }
                }
                // These are points per control pixel. A 1190-pixel-wide control on a 595-point
                // page gives a width factor of 0.5. DrawPageImage receives the height factor before the
                // width factor.
                width = page.Width / c.Width;
                height = page.Height / c.Height;
                if (isLandscape) {
                    page.Orientation = PageOrientation.Portrait;
                }
                // Append mode draws over the page's existing content. Controls that are not
                // XtraUserControl still get a page, which carries only the header.
                gfx = XGraphics.FromPdfPage(page, XGraphicsPdfPageOptions.Append);

                if (c is XtraUserControl) {
                    DrawPageImage(ConvertXtraUserControl(c), gfx, height, width,20,35, margin);
                }
                // The header is drawn last because its rotation stays on gfx and would otherwise
                // skew the content drawn after it.
                DrawHeader(page, gfx);
                gfx.Dispose();
            }

            return document;
        }
        /// <summary>
        /// 用于获取左侧列表
        /// </summary>
        /// <returns></returns>
        public MyTreeList GetTreeListHelper() {
            return myTreeList1;
        }

        #endregion
    }
}

// A stand-in for PdfiumViewer (a PDF renderer over the native pdfium library): loads a PDF, counts
// its pages and prints the chosen page range through the print spooler instead of rendering it.
using System;
using System.Drawing.Printing;
using System.IO;
using Manager.Util;
using PdfSharp.Pdf.IO;

namespace PdfiumViewer
{
    public enum PdfPrintMode
    {
        CutMargin,
        ShrinkToMargin
    }

    public class PdfDocument : IDisposable
    {
        private readonly MemoryStream pdf = new MemoryStream();

        private PdfDocument(Stream stream)
        {
            stream.Position = 0;
            stream.CopyTo(pdf);
            pdf.Position = 0;
            PageCount = PdfReader.Open(pdf, PdfDocumentOpenMode.InformationOnly).PageCount;
        }

        public int PageCount { get; private set; }

        public static PdfDocument Load(Stream stream)
        {
            return new PdfDocument(stream);
        }

        public PrintDocument CreatePrintDocument(PdfPrintMode printMode)
        {
            return new PdfPrintDocument(this);
        }

        public void Dispose()
        {
            pdf.Dispose();
        }

        /// <summary>
        /// Prints the document's PDF on the chosen printer, the chosen page range only.
        /// </summary>
        private class PdfPrintDocument : PrintDocument
        {
            private readonly PdfDocument document;

            public PdfPrintDocument(PdfDocument document)
            {
                this.document = document;
            }

            /// <summary>
            /// Hands the PDF to the spooler and cancels the page-by-page drawing.
            /// </summary>
            protected override void OnBeginPrint(PrintEventArgs e)
            {
                base.OnBeginPrint(e);
                string pageRanges = null;
                if (PrinterSettings.FromPage > 1 || (PrinterSettings.ToPage > 0 && PrinterSettings.ToPage < document.PageCount))
                    pageRanges = Math.Max(1, PrinterSettings.FromPage) + "-" + (PrinterSettings.ToPage > 0 ? PrinterSettings.ToPage : document.PageCount);
                PrintPdfStream.Print(PrinterSettings.PrinterName, document.pdf, pageRanges);
                e.Cancel = true;
            }
        }
    }
}

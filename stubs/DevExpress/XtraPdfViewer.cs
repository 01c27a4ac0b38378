// Stand-in for the XtraPdfViewer part of the DevExpress WinForms suite, written over a plain WinForms
// control: it keeps the loaded PDF document and shows it as a page frame with its page count; the
// document can be opened in the system's PDF viewer with a double click.
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace DevExpress.XtraPdfViewer
{
    /// <summary>
    /// Keeps a loaded PDF's bytes and page count, paints a placeholder page showing the count, and
    /// hands the file to the system's PDF viewer on a double click.
    /// </summary>
    public enum PdfZoomMode { Custom, PageLevel, FitToWidth, FitToVisible, ActualSize }

    public class PdfViewer : Control
    {
        byte[] document;
        int pageCount;

        public PdfViewer()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);
            BackColor = SystemColors.ControlDark;
        }

        public bool ReadOnly { get; set; }
        public PdfZoomMode ZoomMode { get; set; }
        public float ZoomFactor { get; set; } = 100f;
        public Color HighlightedFormFieldColor { get; set; }
        public int PageCount { get { return pageCount; } }
        public bool IsDocumentOpened { get { return document != null; } }
        public string DocumentFilePath { get; private set; }

        /// <summary>Loads the whole stream, from its beginning.</summary>
        public void LoadDocument(Stream stream)
        {
            if (stream.CanSeek)
                stream.Position = 0;
            using (var copy = new MemoryStream())
            {
                stream.CopyTo(copy);
                document = copy.ToArray();
            }
            try
            {
                using (var ms = new MemoryStream(document))
                    pageCount = PdfSharp.Pdf.IO.PdfReader.Open(ms, PdfSharp.Pdf.IO.PdfDocumentOpenMode.InformationOnly).PageCount;
            }
            catch (PdfSharp.Pdf.IO.PdfReaderException)
            {
                pageCount = 0;
            }
            Invalidate();
        }

        public void LoadDocument(string path)
        {
            using (var fs = File.OpenRead(path))
                LoadDocument(fs);
            DocumentFilePath = path;
        }

        public void CloseDocument()
        {
            document = null;
            pageCount = 0;
            Invalidate();
        }

        protected override void OnDoubleClick(EventArgs e)
        {
            base.OnDoubleClick(e);
            if (document == null)
                return;
            string path = DocumentFilePath ?? Path.Combine(Path.GetTempPath(), "document_" + Guid.NewGuid().ToString("N") + ".pdf");
            if (DocumentFilePath == null)
                File.WriteAllBytes(path, document);
            try
            {
                Process.Start(path);
            }
            catch (System.ComponentModel.Win32Exception)
            {
            }
        }

        /// <summary>
        /// Only a frame and the page count are drawn, and ZoomMode, ZoomFactor and ReadOnly are
        /// stored with no effect, unlike DevExpress, which renders the pages at the chosen zoom.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var page = ClientRectangle;
            page.Inflate(-10, -10);
            if (page.Width <= 0 || page.Height <= 0)
                return;
            e.Graphics.FillRectangle(Brushes.White, page);
            e.Graphics.DrawRectangle(Pens.Gray, page);
            string text = document == null ? string.Empty : string.Format("PDF document, {0} page(s)", pageCount);
            TextRenderer.DrawText(e.Graphics, text, Font, page, Color.DimGray, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
        }
    }
}

// Stand-in for the XtraPrinting part of the DevExpress WinForms suite (printing system, links, bricks,
// print preview and PDF export), written over plain WinForms printing and PDFsharp: printable controls
// lay their content out on pages that are shown in a print preview, sent to a printer or written as PDF.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using PdfSharp.Drawing;
using PdfSharp.Fonts;
using PdfSharp.Pdf;

namespace DevExpress.XtraPrinting
{
    /// <summary>A control whose content can be printed (grid, tree list, chart).</summary>
    public interface IPrintable
    {
    }

    /// <summary>Lays out the content of a printable control on document pages.</summary>
    internal interface IPrintContent
    {
        /// <summary>
        /// Builds print documents measured in points. A link's BuildDocument creates a PageBuilder,
        /// adds the marginal header bricks, and then renders the content, which flows down the page
        /// and breaks onto new pages. Finish then stamps the header and footer items on each page.
        /// The pages are drawn with GDI+ for the preview, or written with PDFsharp as PDF, and that
        /// PDF is also what gets sent to the printer.
        /// </summary>
        void Render(PageBuilder builder);
    }

    public enum PrintingSystemCommand
    {
        None = 0
    }

    public enum CommandVisibility { None, Toolbar, Menu, All }

    public enum PageInfo { None, Number, NumberOfTotal, DateTime, UserName, RomanLowNumber, RomanHiNumber }

    public enum TextAlignment { TopLeft, TopCenter, TopRight, MiddleLeft, MiddleCenter, MiddleRight, BottomLeft, BottomCenter, BottomRight, TopJustify, MiddleJustify, BottomJustify }

    public class PaddingInfo
    {
        public PaddingInfo() { }

        public PaddingInfo(int left, int right, int top, int bottom)
        {
            Left = left; Right = right; Top = top; Bottom = bottom;
        }

        public PaddingInfo(int left, int right, int top, int bottom, float dpi) : this(left, right, top, bottom)
        {
            Dpi = dpi;
        }

        public int Left { get; set; }
        public int Right { get; set; }
        public int Top { get; set; }
        public int Bottom { get; set; }
        public float Dpi { get; set; } = 100f;
    }

    public class PdfExportOptions
    {
        public string Title { get; set; }
    }

    /// <summary>One drawing on a page, in points from the page's top left corner.</summary>
    internal class PageItem
    {
        public RectangleF Bounds;
        public string Text;
        public float FontSize = 8f;
        public bool Bold;
        public StringAlignment Alignment = StringAlignment.Near;
        public Color ForeColor = Color.Black;
        public Color BackColor = Color.Empty;
        public bool Border;
        public bool IsLine;
        public float LineWidth = 1f;
        public Image Image;
        public PageInfoBrick PageInfo;
    }

    internal class DocumentPage
    {
        public readonly List<PageItem> Items = new List<PageItem>();
    }

    /// <summary>Pages of a document being printed: the content flows down and goes on to a new page
    /// when the page is full.</summary>
    internal class PageBuilder
    {
        public readonly List<DocumentPage> Pages = new List<DocumentPage>();
        public readonly SizeF PageSize;
        public readonly RectangleF Content;
        public float Y;
        public readonly List<PageItem> MarginalHeader = new List<PageItem>();
        public readonly List<PageItem> PageFooter = new List<PageItem>();

        public PageBuilder(PaperKind paperKind, bool landscape, Margins margins)
        {
            SizeF size = PaperSize(paperKind);
            PageSize = landscape ? new SizeF(size.Height, size.Width) : size;
            float l = margins.Left * 0.72f, r = margins.Right * 0.72f, t = margins.Top * 0.72f, b = margins.Bottom * 0.72f;
            Content = new RectangleF(l, t + 20f, PageSize.Width - l - r, PageSize.Height - t - b - 24f);
            NewPage();
        }

        static SizeF PaperSize(PaperKind kind)
        {
            switch (kind)
            {
                case PaperKind.Letter: return new SizeF(612, 792);
                case PaperKind.Legal: return new SizeF(612, 1008);
                case PaperKind.A3: return new SizeF(842, 1191);
                case PaperKind.A5: return new SizeF(420, 595);
                case PaperKind.A5Extra: return new SizeF(493, 666);
                default: return new SizeF(595, 842);
            }
        }

        public DocumentPage Current { get { return Pages[Pages.Count - 1]; } }

        public void NewPage()
        {
            Pages.Add(new DocumentPage());
            Y = Content.Top;
        }

        public void EnsureSpace(float height)
        {
            if (Y + height > Content.Bottom && Y > Content.Top)
                NewPage();
        }

        public void AddText(float x, float width, float height, string text, bool bold = false, StringAlignment align = StringAlignment.Near, bool border = false, Color back = default(Color), float fontSize = 8f)
        {
            Current.Items.Add(new PageItem { Bounds = new RectangleF(x, Y, width, height), Text = text ?? string.Empty, Bold = bold, Alignment = align, Border = border, BackColor = back, FontSize = fontSize });
        }

        /// <summary>Adds a table: a header row (if any) and rows of cell texts, with relative column widths.</summary>
        public void AddTable(string[] header, IList<string[]> rows, float[] widths, IList<int> indents = null)
        {
            if (widths.Length == 0)
                return;
            float total = widths.Sum();
            float[] w = widths.Select(x => x / total * Content.Width).ToArray();
            const float rowHeight = 14f;
            Action drawHeader = () =>
            {
                if (header == null) return;
                float hx = Content.Left;
                for (int c = 0; c < w.Length; c++)
                {
                    AddText(hx, w[c], rowHeight, header[c], true, StringAlignment.Near, true, Color.Gainsboro);
                    hx += w[c];
                }
                Y += rowHeight;
            };
            EnsureSpace(rowHeight * 2);
            drawHeader();
            for (int r = 0; r < rows.Count; r++)
            {
                if (Y + rowHeight > Content.Bottom)
                {
                    NewPage();
                    drawHeader();
                }
                float x = Content.Left;
                for (int c = 0; c < w.Length; c++)
                {
                    float indent = (c == 0 && indents != null) ? indents[r] * 10f : 0f;
                    AddText(x + indent, w[c] - indent, rowHeight, c < rows[r].Length ? rows[r][c] : string.Empty, false, StringAlignment.Near, true);
                    x += w[c];
                }
                Y += rowHeight;
            }
            Y += 6f;
        }

        /// <summary>Adds an image scaled to the content width (and to one page's height at most).</summary>
        public void AddImage(Image image)
        {
            if (image == null)
                return;
            float scale = Math.Min(Content.Width / image.Width, Content.Height / image.Height);
            float h = image.Height * scale;
            EnsureSpace(h);
            Current.Items.Add(new PageItem { Bounds = new RectangleF(Content.Left, Y, image.Width * scale, h), Image = image });
            Y += h + 6f;
        }

        internal static Image Snapshot(Control control)
        {
            int w = Math.Max(1, control.Width), h = Math.Max(1, control.Height);
            var bmp = new Bitmap(w, h);
            control.DrawToBitmap(bmp, new Rectangle(0, 0, w, h));
            return bmp;
        }

        public void AddControl(object control)
        {
            // A component that is neither IPrintContent nor a Control adds nothing. A plain
            // Control is printed as a bitmap of how it looks on screen, scaled to fit the page,
            // whereas DevExpress printable controls lay out their data as bricks.
            if (control is IPrintContent content)
                content.Render(this);
            else if (control is Control c)
                AddImage(Snapshot(c));
        }

        /// <summary>Puts the marginal header bricks on every page, now that the page count is known.</summary>
        public void Finish()
        {
            foreach (DocumentPage page in Pages)
                foreach (PageItem item in MarginalHeader)
                    page.Items.Add(new PageItem { Bounds = new RectangleF(Content.Left + item.Bounds.X, Content.Top - 20f + item.Bounds.Y, item.Bounds.Width, item.Bounds.Height), PageInfo = item.PageInfo, FontSize = 8f });
            foreach (DocumentPage page in Pages)
                page.Items.AddRange(PageFooter);
        }

        internal static string PageText(PageInfoBrick brick, int number, int total)
        {
            string format = string.IsNullOrEmpty(brick.Format) ? (brick.PageInfo == PageInfo.NumberOfTotal ? "{0} / {1}" : "{0}") : brick.Format;
            switch (brick.PageInfo)
            {
                case PageInfo.DateTime: return string.Format(format, DateTime.Now);
                case PageInfo.UserName: return string.Format(format, Environment.UserName);
                // RomanLowNumber and RomanHiNumber fall through to this branch and print plain
                // digits, unlike DevExpress, which shows Roman numerals for them.
                default: return string.Format(format, number, total);
            }
        }

        /// <summary>Draws one page with GDI+ (print preview and printer); scale turns points into the
        /// graphics' units.</summary>
        public void Draw(Graphics g, int index, float scale)
        {
            g.ScaleTransform(scale, scale);
            DocumentPage page = Pages[index];
            foreach (PageItem item in page.Items)
            {
                if (item.Image != null)
                {
                    g.DrawImage(item.Image, item.Bounds);
                    continue;
                }
                if (item.IsLine)
                {
                    using (var pen = new Pen(item.ForeColor, item.LineWidth))
                        g.DrawLine(pen, item.Bounds.Left, item.Bounds.Top, item.Bounds.Right, item.Bounds.Bottom);
                    continue;
                }
                if (!item.BackColor.IsEmpty)
                    using (var b = new SolidBrush(item.BackColor))
                        g.FillRectangle(b, item.Bounds);
                if (item.Border)
                    g.DrawRectangle(Pens.Gray, item.Bounds.X, item.Bounds.Y, item.Bounds.Width, item.Bounds.Height);
                string text = item.PageInfo != null ? PageText(item.PageInfo, index + 1, Pages.Count) : item.Text;
                using (var font = new Font("Arial", item.FontSize, item.Bold ? FontStyle.Bold : FontStyle.Regular, GraphicsUnit.World))
                using (var brush = new SolidBrush(item.ForeColor))
                using (var sf = new StringFormat { Alignment = item.Alignment, LineAlignment = StringAlignment.Center, Trimming = StringTrimming.EllipsisCharacter })
                {
                    RectangleF r = item.Bounds;
                    r.Inflate(-2f, 0f);
                    g.DrawString(text, font, brush, r, sf);
                }
            }
        }

        /// <summary>Writes the pages as a PDF document.</summary>
        public void WritePdf(Stream stream)
        {
            PdfFontSetup.Ensure();
            var doc = new PdfDocument();
            for (int i = 0; i < Pages.Count; i++)
            {
                PdfPage pdfPage = doc.AddPage();
                pdfPage.Width = XUnit.FromPoint(PageSize.Width);
                pdfPage.Height = XUnit.FromPoint(PageSize.Height);
                using (XGraphics gfx = XGraphics.FromPdfPage(pdfPage))
                {
                    foreach (PageItem item in Pages[i].Items)
                    {
                        var rect = new XRect(item.Bounds.X, item.Bounds.Y, item.Bounds.Width, item.Bounds.Height);
                        if (item.Image != null)
                        {
                            using (var ms = new MemoryStream())
                            {
                                item.Image.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
                                ms.Position = 0;
                                using (XImage ximg = XImage.FromStream(ms))
                                    gfx.DrawImage(ximg, rect);
                            }
                            continue;
                        }
                        if (item.IsLine)
                        {
                            gfx.DrawLine(new XPen(XColor.FromArgb(item.ForeColor.ToArgb()), item.LineWidth), rect.Left, rect.Top, rect.Right, rect.Bottom);
                            continue;
                        }
                        if (!item.BackColor.IsEmpty)
                            gfx.DrawRectangle(new XSolidBrush(XColor.FromArgb(item.BackColor.ToArgb())), rect);
                        if (item.Border)
                            gfx.DrawRectangle(XPens.Gray, rect);
                        string text = item.PageInfo != null ? PageText(item.PageInfo, i + 1, Pages.Count) : item.Text;
                        if (string.IsNullOrEmpty(text))
                            continue;
                        var font = new XFont(PdfFontSetup.FamilyName, item.FontSize, item.Bold ? XFontStyle.Bold : XFontStyle.Regular, new XPdfFontOptions(PdfFontEncoding.Unicode));
                        var format = new XStringFormat
                        {
                            Alignment = item.Alignment == StringAlignment.Center ? XStringAlignment.Center : item.Alignment == StringAlignment.Far ? XStringAlignment.Far : XStringAlignment.Near,
                            LineAlignment = XLineAlignment.Center
                        };
                        var inner = new XRect(rect.X + 2, rect.Y, Math.Max(1, rect.Width - 4), rect.Height);
                        text = Fit(gfx, font, text, inner.Width);
                        gfx.DrawString(text, font, new XSolidBrush(XColor.FromArgb(item.ForeColor.ToArgb())), inner, format);
                    }
                }
            }
            long start = stream.CanSeek ? stream.Position : 0;
            doc.Save(stream, false);
            // The stream is left at the document's start, ready to be read or copied.
            if (stream.CanSeek)
                stream.Position = start;
        }

        static string Fit(XGraphics gfx, XFont font, string text, double width)
        {
            text = text.Replace("\r", " ").Replace("\n", " ");
            if (gfx.MeasureString(text, font).Width <= width)
                return text;
            while (text.Length > 1 && gfx.MeasureString(text + "...", font).Width > width)
                text = text.Substring(0, text.Length - 1);
            return text + "...";
        }
    }

    /// <summary>Gives PDFsharp its fonts where it cannot read them from the system (Mono): TrueType files
    /// from the usual font folders.</summary>
    internal static class PdfFontSetup
    {
        static bool done;
        public static string FamilyName = "Arial";

        public static void Ensure()
        {
            if (done)
                return;
            done = true;
            if (Type.GetType("Mono.Runtime") == null || GlobalFontSettings.FontResolver != null)
                return;
            GlobalFontSettings.FontResolver = new FileFontResolver();
        }

        class FileFontResolver : IFontResolver
        {
            static readonly string[] Folders = { "/usr/share/fonts", "/usr/local/share/fonts", Environment.GetFolderPath(Environment.SpecialFolder.Fonts) };

            public FontResolverInfo ResolveTypeface(string familyName, bool isBold, bool isItalic)
            {
                return new FontResolverInfo(isBold ? "bold" : "regular");
            }

            public byte[] GetFont(string faceName)
            {
                string[] wanted = faceName == "bold"
                    ? new[] { "arialbd.ttf", "LiberationSans-Bold.ttf", "DejaVuSans-Bold.ttf" }
                    : new[] { "arial.ttf", "LiberationSans-Regular.ttf", "DejaVuSans.ttf" };
                foreach (string name in wanted)
                    foreach (string folder in Folders)
                    {
                        if (string.IsNullOrEmpty(folder) || !Directory.Exists(folder))
                            continue;
                        string file = Directory.EnumerateFiles(folder, name, SearchOption.AllDirectories).FirstOrDefault();
                        if (file != null)
                            return File.ReadAllBytes(file);
                    }
                throw new FileNotFoundException("No TrueType font found for " + faceName);
            }
        }
    }

    public class BrickGraphics
    {
        internal readonly List<PageItem> Items = new List<PageItem>();

        public void DrawBrick(PageInfoBrick brick)
        {
            Items.Add(new PageItem { Bounds = brick.Rect, PageInfo = brick });
        }
    }

    public class PageInfoBrick
    {
        public PageInfo PageInfo { get; set; }
        public RectangleF Rect { get; set; }
        public string Format { get; set; }
    }

    public class CreateAreaEventArgs : EventArgs
    {
        public CreateAreaEventArgs(BrickGraphics graph)
        {
            Graph = graph;
        }

        public BrickGraphics Graph { get; }
    }

    public delegate void CreateAreaEventHandler(object sender, CreateAreaEventArgs e);

    public class PrintingSystemBase : Component
    {
        readonly Dictionary<PrintingSystemCommand, CommandVisibility> commands = new Dictionary<PrintingSystemCommand, CommandVisibility>();

        /// <summary>
        /// The visibility is only recorded in the dictionary, and the preview form never reads it,
        /// so its toolbar always shows the same buttons; in DevExpress, hidden commands disappear
        /// from the preview.
        /// </summary>
        public void SetCommandVisibility(PrintingSystemCommand command, CommandVisibility visibility)
        {
            commands[command] = visibility;
        }

        public void SetCommandVisibility(PrintingSystemCommand[] commands, CommandVisibility visibility)
        {
            foreach (PrintingSystemCommand command in commands)
                SetCommandVisibility(command, visibility);
        }

        public CommandVisibility GetCommandVisibility(PrintingSystemCommand command)
        {
            CommandVisibility v;
            return this.commands.TryGetValue(command, out v) ? v : CommandVisibility.All;
        }

        /// <summary>The document source shown by a preview of this printing system.</summary>
        internal Func<PageBuilder> Source;
    }

    public class PrintingSystem : PrintingSystemBase
    {
        public PrintingSystem()
        {
            Links = new LinkCollection(this);
        }

        public LinkCollection Links { get; }
    }

    public class LinkCollection : List<LinkBase>
    {
        readonly PrintingSystem owner;

        internal LinkCollection(PrintingSystem owner)
        {
            this.owner = owner;
        }

        public void AddRange(object[] links)
        {
            foreach (LinkBase link in links.OfType<LinkBase>())
            {
                Add(link);
                if (owner != null)
                    link.PrintingSystem = owner;
            }
        }
    }

    /// <summary>A printable document source with page settings, shown in a preview or exported.</summary>
    public abstract class LinkBase : Component
    {
        public Margins Margins { get; set; } = new Margins(50, 50, 50, 50);
        public PaperKind PaperKind { get; set; } = PaperKind.A4;
        public bool Landscape { get; set; }
        public PrintingSystemBase PrintingSystem { get; set; }

        public event CreateAreaEventHandler CreateMarginalHeaderArea;

        internal abstract void RenderContent(PageBuilder builder);

        internal virtual void RenderHeader(PageBuilder builder)
        {
            var graph = new BrickGraphics();
            CreateMarginalHeaderArea?.Invoke(this, new CreateAreaEventArgs(graph));
            builder.MarginalHeader.AddRange(graph.Items);
        }

        internal PageBuilder BuildDocument()
        {
            var builder = new PageBuilder(PaperKind, Landscape, Margins);
            RenderHeader(builder);
            RenderContent(builder);
            builder.Finish();
            return builder;
        }

        /// <summary>
        /// No pages are built at this call: the build method is only stored on PrintingSystem, and
        /// the pages are laid out afresh whenever a preview or viewer asks for them. With no
        /// PrintingSystem set, the call does nothing. DevExpress instead generates the document's
        /// pages here.
        /// </summary>
        public void CreateDocument()
        {
            if (PrintingSystem != null)
                PrintingSystem.Source = BuildDocument;
        }

        /// <summary>
        /// The options argument is ignored, so Title never reaches the PDF, unlike DevExpress,
        /// which applies the export options to the file.
        /// </summary>
        public void ExportToPdf(Stream stream, PdfExportOptions options)
        {
            BuildDocument().WritePdf(stream);
        }

        public void ExportToPdf(Stream stream)
        {
            ExportToPdf(stream, new PdfExportOptions());
        }

        public void ExportToPdf(string filePath)
        {
            using (var fs = File.Create(filePath))
                ExportToPdf(fs);
        }

        public void ShowPreview()
        {
            PrintPreviewForm.Show(BuildDocument, PrintingSystem, false);
        }

        public void ShowPreviewDialog()
        {
            PrintPreviewForm.Show(BuildDocument, PrintingSystem, true);
        }

        /// <summary>
        /// The look-and-feel argument is ignored, and the same toolbar preview window opens instead
        /// of a ribbon preview.
        /// </summary>
        public void ShowRibbonPreview(DevExpress.LookAndFeel.UserLookAndFeel lookAndFeel)
        {
            ShowPreview();
        }

        public void ShowRibbonPreviewDialog(DevExpress.LookAndFeel.UserLookAndFeel lookAndFeel)
        {
            ShowPreviewDialog();
        }

        public void Print()
        {
            PrintPreviewForm.Print(BuildDocument(), null);
        }
    }

    public class PrintableComponentLink : LinkBase
    {
        public PrintableComponentLink() { }

        public PrintableComponentLink(PrintingSystemBase ps)
        {
            PrintingSystem = ps;
        }

        public IPrintable Component { get; set; }

        internal override void RenderContent(PageBuilder builder)
        {
            builder.AddControl(Component);
        }
    }

    /// <summary>The print preview window: pages drawn in a PrintPreviewControl, with print and PDF export.</summary>
    internal class PrintPreviewForm : Form
    {
        readonly PageBuilder document;

        PrintPreviewForm(PageBuilder document, PrintingSystemBase ps)
        {
            this.document = document;
            Text = "Print Preview";
            Size = new Size(900, 750);
            StartPosition = FormStartPosition.CenterParent;
            var preview = new PagePreview { Dock = DockStyle.Fill, Document = document };
            var tools = new ToolStrip();
            tools.Items.Add(new ToolStripButton("Print...", null, (s, e) => Print(document, this)));
            tools.Items.Add(new ToolStripButton("Export to PDF...", null, (s, e) => ExportPdf()));
            tools.Items.Add(new ToolStripSeparator());
            tools.Items.Add(new ToolStripButton("Zoom in", null, (s, e) => preview.Zoom *= 1.25f));
            tools.Items.Add(new ToolStripButton("Zoom out", null, (s, e) => preview.Zoom /= 1.25f));
            tools.Items.Add(new ToolStripLabel(document.Pages.Count + " page(s)"));
            tools.Items.Add(new ToolStripButton("Close", null, (s, e) => Close()));
            Controls.Add(preview);
            Controls.Add(tools);
        }

        void ExportPdf()
        {
            using (var dlg = new SaveFileDialog { Filter = "PDF files (*.pdf)|*.pdf", DefaultExt = ".pdf", AddExtension = true })
            {
                if (dlg.ShowDialog(this) != DialogResult.OK)
                    return;
                using (var fs = File.Create(dlg.FileName))
                    document.WritePdf(fs);
            }
        }

        /// <summary>Prints the document's PDF through the printer stand-in, as the report wizard does; a print
        /// that fails (no printer, no spooler) is told in a message.</summary>
        internal static void Print(PageBuilder document, IWin32Window owner)
        {
            var stream = new MemoryStream();
            document.WritePdf(stream);
            using (var pdf = PdfiumViewer.PdfDocument.Load(stream))
            using (var pd = pdf.CreatePrintDocument(PdfiumViewer.PdfPrintMode.CutMargin))
            using (var dlg = new PrintDialog { Document = pd, UseEXDialog = true })
            {
                try
                {
                    if (dlg.ShowDialog(owner) == DialogResult.OK)
                        pd.Print();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(owner, ex.Message, "Print", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        internal static void Show(Func<PageBuilder> source, PrintingSystemBase ps, bool modal)
        {
            if (ps != null)
                ps.Source = source;
            var form = new PrintPreviewForm(source(), ps);
            if (modal)
                form.ShowDialog();
            else
                form.Show();
        }
    }
}

namespace DevExpress.XtraPrinting
{
    /// <summary>Shows the pages of a document one below another, drawn at the zoom factor.</summary>
    internal class PagePreview : Panel
    {
        PageBuilder document;
        float zoom = 1f;

        public PagePreview()
        {
            AutoScroll = true;
            BackColor = SystemColors.AppWorkspace;
        }

        public PageBuilder Document
        {
            get { return document; }
            set { document = value; Rebuild(); }
        }

        public float Zoom
        {
            get { return zoom; }
            set { zoom = Math.Max(0.1f, Math.Min(5f, value)); Rebuild(); }
        }

        void Rebuild()
        {
            foreach (Control c in Controls.Cast<Control>().ToList())
            {
                Controls.Remove(c);
                (c as PictureBox)?.Image?.Dispose();
                c.Dispose();
            }
            if (document == null)
                return;
            float scale = zoom * 96f / 72f;
            int y = 10;
            for (int i = 0; i < document.Pages.Count; i++)
            {
                var bmp = new Bitmap(Math.Max(1, (int)(document.PageSize.Width * scale)), Math.Max(1, (int)(document.PageSize.Height * scale)));
                bmp.SetResolution(96f, 96f);
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    g.Clear(Color.White);
                    document.Draw(g, i, scale);
                }
                Controls.Add(new PictureBox { Image = bmp, Size = bmp.Size, Location = new Point(10, y + AutoScrollPosition.Y), BorderStyle = BorderStyle.FixedSingle });
                y += bmp.Height + 10;
            }
        }
    }
}

namespace DevExpress.XtraPrinting.Preview
{
    /// <summary>Shows the document of a printing system, page by page.</summary>
    public class DocumentViewer : UserControl
    {
        readonly PagePreview preview = new PagePreview { Dock = DockStyle.Fill };
        PrintingSystemBase printingSystem;

        public DocumentViewer()
        {
            Controls.Add(preview);
        }

        public PrintingSystemBase PrintingSystem
        {
            get { return printingSystem; }
            // The document is taken only if the printing system already has a source at the moment
            // of assignment. A later CreateDocument call does not refresh this viewer, unlike the
            // DevExpress DocumentViewer, which follows its printing system's document.
            set
            {
                printingSystem = value;
                if (value != null && value.Source != null)
                    preview.Document = value.Source();
            }
        }
    }
}

namespace DevExpress.XtraPrintingLinks
{
    using DevExpress.XtraPrinting;

    /// <summary>A link that prints several links one after another in one document.</summary>
    public class CompositeLink : LinkBase
    {
        public CompositeLink()
        {
            Links = new LinkCollection(null);
        }

        public CompositeLink(PrintingSystemBase ps) : this()
        {
            PrintingSystem = ps;
        }

        public LinkCollection Links { get; }

        internal override void RenderContent(PageBuilder builder)
        {
            bool first = true;
            foreach (LinkBase link in Links)
            {
                if (!first)
                    builder.NewPage();
                first = false;
                link.RenderContent(builder);
            }
        }
    }
}

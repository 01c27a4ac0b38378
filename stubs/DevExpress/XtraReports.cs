// Stand-in for the XtraReports part of the DevExpress WinForms suite (reports, bands, labels, lines, page
// info, embedded WinForms controls, report parameters and the print tool), written over the printing
// stand-in: a report lays its bands out on pages (header once, detail and sub-bands flowing, page footer
// on every page) for the print preview, the printer or a PDF file.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraPrinting;

namespace DevExpress.XtraReports.UI
{
    public enum WinControlPrintMode { Default, AsImage, AsBricks }

    public enum LineDirection { Horizontal, Vertical, Slant, BackSlant }

    public class StylePriority
    {
        public bool UseFont { get; set; } = true;
        public bool UseTextAlignment { get; set; } = true;
        public bool UseBorderWidth { get; set; } = true;
        public bool UseBorders { get; set; } = true;
        public bool UseBackColor { get; set; } = true;
        public bool UseForeColor { get; set; } = true;
        public bool UsePadding { get; set; } = true;
        public bool UseBorderColor { get; set; } = true;
    }

    public class XRControlCollection : List<XRControl>
    {
        readonly XRControl owner;

        internal XRControlCollection(XRControl owner)
        {
            this.owner = owner;
        }

        public new int Add(XRControl control)
        {
            control.Parent = owner;
            base.Add(control);
            return Count - 1;
        }

        public void AddRange(XRControl[] controls)
        {
            foreach (XRControl c in controls)
                Add(c);
        }
    }

    /// <summary>A report element placed in report units (hundredths of an inch) inside its band.</summary>
    public class XRControl : Component
    {
        public XRControl()
        {
            Controls = new XRControlCollection(this);
        }

        public string Name { get; set; }
        public virtual string Text { get; set; } = string.Empty;
        public XRControl Parent { get; internal set; }
        public XRControlCollection Controls { get; }
        public PaddingInfo Padding { get; set; } = new PaddingInfo();
        public StylePriority StylePriority { get; } = new StylePriority();
        public Font Font { get; set; }
        public Color ForeColor { get; set; } = Color.Black;
        public Color BackColor { get; set; } = Color.Transparent;
        public Color BorderColor { get; set; } = Color.Black;
        public float BorderWidth { get; set; } = 1f;
        public TextAlignment TextAlignment { get; set; } = TextAlignment.TopLeft;
        public bool Visible { get; set; } = true;
        public bool KeepTogether { get; set; }
        public bool CanGrow { get; set; } = true;
        public object Tag { get; set; }
        /// <summary>
        /// Dpi is only stored in this stub: layout always treats positions and sizes as hundredths
        /// of an inch, scaled by 0.72 to points, whatever Dpi holds.
        /// </summary>
        public float Dpi { get; set; } = 100f;
        public PointF LocationF { get; set; }
        public SizeF SizeF { get; set; } = new SizeF(100f, 23f);

        public DevExpress.Utils.PointFloat LocationFloat { get { return new DevExpress.Utils.PointFloat(LocationF.X, LocationF.Y); } set { LocationF = new PointF(value.X, value.Y); } }
        public PointF Location { get { return LocationF; } set { LocationF = value; } }

        public virtual float HeightF
        {
            get { return SizeF.Height; }
            set { SizeF = new SizeF(SizeF.Width, value); }
        }

        public float WidthF
        {
            get { return SizeF.Width; }
            set { SizeF = new SizeF(value, SizeF.Height); }
        }

        public RectangleF BoundsF
        {
            get { return new RectangleF(LocationF, SizeF); }
            set { LocationF = value.Location; SizeF = value.Size; }
        }

        /// <summary>Puts the control's content on the page, at the band's top (points).</summary>
        internal virtual void Render(PageBuilder builder, float bandTop)
        {
        }

        internal RectangleF PageBounds(PageBuilder builder, float bandTop)
        {
            return new RectangleF(builder.Content.Left + LocationF.X * 0.72f, bandTop + LocationF.Y * 0.72f, SizeF.Width * 0.72f, SizeF.Height * 0.72f);
        }

        internal StringAlignment Alignment
        {
            get
            {
                string a = TextAlignment.ToString();
                return a.EndsWith("Center") ? StringAlignment.Center : a.EndsWith("Right") ? StringAlignment.Far : StringAlignment.Near;
            }
        }
    }

    public class XRLabel : XRControl
    {
        public bool Multiline { get; set; }
        public bool WordWrap { get; set; } = true;
        public bool AutoWidth { get; set; }

        public string[] Lines
        {
            get { return (Text ?? string.Empty).Split(new[] { "\r\n", "\n" }, StringSplitOptions.None); }
            set { Text = value == null ? string.Empty : string.Join(Environment.NewLine, value); }
        }

        internal override void Render(PageBuilder builder, float bandTop)
        {
            RectangleF r = PageBounds(builder, bandTop);
            string[] lines = Multiline ? Lines : new[] { Text ?? string.Empty };
            float size = Font != null ? Font.SizeInPoints : 9f;
            float lineHeight = Math.Max(r.Height / Math.Max(1, lines.Length), size * 1.4f);
            for (int i = 0; i < lines.Length; i++)
                builder.Current.Items.Add(new PageItem
                {
                    Bounds = new RectangleF(r.X, r.Y + i * lineHeight, r.Width, lineHeight),
                    Text = lines[i],
                    FontSize = size,
                    Bold = Font != null && Font.Bold,
                    Alignment = Alignment,
                    ForeColor = ForeColor,
                    BackColor = BackColor == Color.Transparent ? Color.Empty : BackColor
                });
        }

        internal float ContentHeight
        {
            get
            {
                float size = Font != null ? Font.SizeInPoints : 9f;
                int n = Multiline ? Lines.Length : 1;
                // CanGrow is not consulted here: a multiline label grows to fit its lines even
                // when CanGrow is false, where DevExpress would keep the height that was set.
                return Math.Max(SizeF.Height * 0.72f, n * size * 1.4f);
            }
        }
    }

    public class XRLine : XRControl
    {
        public int LineWidth { get; set; } = 1;
        public LineDirection LineDirection { get; set; }

        internal override void Render(PageBuilder builder, float bandTop)
        {
            RectangleF r = PageBounds(builder, bandTop);
            float y = r.Top + r.Height / 2;
            // Slant and BackSlant are drawn as a horizontal line through the middle of the bounds
            // here, where DevExpress draws a diagonal across them.
            builder.Current.Items.Add(new PageItem
            {
                Bounds = LineDirection == LineDirection.Vertical ? new RectangleF(r.Left + r.Width / 2, r.Top, 0, r.Height) : new RectangleF(r.Left, y, r.Width, 0),
                IsLine = true,
                LineWidth = Math.Max(0.5f, LineWidth * 0.72f),
                ForeColor = ForeColor
            });
        }
    }

    public class XRPageInfo : XRControl
    {
        public PageInfo PageInfo { get; set; } = PageInfo.NumberOfTotal;
        public string Format { get; set; }
        /// <summary>
        /// StartPageNumber is stored but never passed to the page info brick, so numbering does not
        /// start from it as it does in DevExpress.
        /// </summary>
        public int StartPageNumber { get; set; } = 1;

        internal PageItem FooterItem(PageBuilder builder, float bandTop)
        {
            return new PageItem
            {
                Bounds = PageBounds(builder, bandTop),
                PageInfo = new PageInfoBrick { PageInfo = PageInfo, Format = Format },
                FontSize = Font != null ? Font.SizeInPoints : 9f,
                Alignment = Alignment
            };
        }

        internal override void Render(PageBuilder builder, float bandTop)
        {
            builder.Current.Items.Add(FooterItem(builder, bandTop));
        }
    }

    /// <summary>Prints a WinForms control (a grid, a tree list, a chart) inside a report.</summary>
    public class WinControlContainer : XRControl
    {
        Control winControl;

        public WinControlPrintMode PrintMode { get; set; }

        public Control WinControl
        {
            get { return winControl; }
            set
            {
                winControl = value;
                if (value != null)
                    SizeF = new SizeF(value.Width * 100f / 96f, value.Height * 100f / 96f);
            }
        }

        internal override void Render(PageBuilder builder, float bandTop)
        {
            if (winControl == null)
                return;
            builder.Y = Math.Max(builder.Y, bandTop + LocationF.Y * 0.72f);
            if (PrintMode == WinControlPrintMode.AsImage || !(winControl is IPrintable))
                builder.AddImage(PageBuilder.Snapshot(winControl));
            else
                builder.AddControl(winControl);
        }
    }

    public class BandCollection : List<Band>
    {
        public void AddRange(Band[] bands)
        {
            base.AddRange(bands);
        }

        public Band this[string name] { get { return this.FirstOrDefault(b => b.Name == name); } }

        public T GetBandByType<T>() where T : Band
        {
            return this.OfType<T>().FirstOrDefault();
        }
    }

    public class SubBandCollection : List<SubBand>
    {
        public new int Add(SubBand band)
        {
            base.Add(band);
            return Count - 1;
        }

        public void AddRange(SubBand[] bands)
        {
            base.AddRange(bands);
        }
    }

    /// <summary>A horizontal strip of a report that holds controls.</summary>
    public abstract class Band : XRControl
    {
        protected Band()
        {
            HeightF = 100f;
        }

        public bool PageBreakBefore { get; set; }

        /// <summary>Lays the band's controls out from the builder's current position and moves it below the band.</summary>
        internal virtual void RenderBand(PageBuilder builder)
        {
            float height = Math.Max(HeightF * 0.72f, Controls.OfType<XRLabel>().Select(l => l.LocationF.Y * 0.72f + l.ContentHeight).DefaultIfEmpty(0f).Max());
            if (!Controls.OfType<WinControlContainer>().Any())
                builder.EnsureSpace(height);
            float top = builder.Y;
            foreach (XRControl c in Controls.Where(c => c.Visible && !(c is WinControlContainer)).ToList())
                c.Render(builder, top);
            int pageBefore = builder.Pages.Count;
            foreach (WinControlContainer c in Controls.OfType<WinControlContainer>().Where(c => c.Visible).ToList())
                c.Render(builder, builder.Pages.Count == pageBefore ? top : builder.Content.Top);
            builder.Y = builder.Pages.Count == pageBefore ? Math.Max(builder.Y, top + height) : builder.Y;
        }
    }

    public class DetailBand : Band
    {
        public SubBandCollection SubBands { get; } = new SubBandCollection();

        internal override void RenderBand(PageBuilder builder)
        {
            base.RenderBand(builder);
            foreach (SubBand sb in SubBands.Where(b => b.Visible))
                sb.RenderBand(builder);
        }
    }

    public class SubBand : Band
    {
        public SubBand()
        {
            HeightF = 0f;
        }
    }

    public class TopMarginBand : Band { }

    public class BottomMarginBand : Band { }

    public class ReportHeaderBand : Band { }

    public class ReportFooterBand : Band { }

    public class PageHeaderBand : Band { }

    public class PageFooterBand : Band { }

    public class GroupHeaderBand : Band { }

    public class GroupFooterBand : Band { }

    /// <summary>A report: bands of controls laid out on pages.</summary>
    public class XtraReport : Component, ISupportInitialize, IPrintable, IPrintContent
    {
        public XtraReport()
        {
            PrintingSystem.Source = BuildDocument;
        }

        public string Name { get; set; }
        public string DisplayName { get; set; }
        public string Version { get; set; }
        // there is no parameters window to ask for
        public bool RequestParameters { get; set; }
        public BandCollection Bands { get; } = new BandCollection();
        public Margins Margins { get; set; } = new Margins(100, 100, 100, 100);
        public PaperKind PaperKind { get; set; } = PaperKind.A4;
        public bool Landscape { get; set; }
        /// <summary>
        /// PageWidth and PageHeight don't affect layout in this stub; the page size comes from
        /// PaperKind and Landscape only.
        /// </summary>
        public int PageWidth { get; set; } = 827;
        public int PageHeight { get; set; } = 1169;
        public Font Font { get; set; }
        public object DataSource { get; set; }
        public string DataMember { get; set; }
        public float Dpi { get; set; } = 100f;
        public PrintingSystem PrintingSystem { get; } = new PrintingSystem();
        public DevExpress.XtraReports.Parameters.ParameterCollection Parameters { get; } = new DevExpress.XtraReports.Parameters.ParameterCollection();

        public event PrintEventHandler BeforePrint;
        public event PrintEventHandler AfterPrint;

        protected virtual void OnBeforePrint(PrintEventArgs e)
        {
            BeforePrint?.Invoke(this, e);
        }

        protected virtual void OnAfterPrint(EventArgs e)
        {
            AfterPrint?.Invoke(this, new PrintEventArgs());
        }

        bool prepared;

        internal PageBuilder BuildDocument()
        {
            // BeforePrint is raised only on the first build of this report here, while AfterPrint
            // is raised on every build; DevExpress raises BeforePrint each time the document is
            // created.
            if (!prepared)
            {
                prepared = true;
                OnBeforePrint(new PrintEventArgs());
            }
            var margins = new Margins(Margins.Left, Margins.Right, Margins.Top, Margins.Bottom);
            var builder = new PageBuilder(PaperKind, Landscape, margins);
            ((IPrintContent)this).Render(builder);
            builder.Finish();
            OnAfterPrint(EventArgs.Empty);
            return builder;
        }

        void IPrintContent.Render(PageBuilder builder)
        {
            PageFooterBand footer = Bands.OfType<PageFooterBand>().FirstOrDefault(b => b.Visible);
            if (footer != null)
            {
                // Only the XRPageInfo and XRLabel controls of the page footer are printed; any
                // other footer control, lines included, is skipped.
                float footerTop = builder.Content.Bottom - footer.HeightF * 0.72f + 20f;
                foreach (XRControl c in footer.Controls.Where(c => c.Visible))
                {
                    if (c is XRPageInfo pi)
                        builder.PageFooter.Add(pi.FooterItem(builder, footerTop));
                    else if (c is XRLabel l)
                        builder.PageFooter.Add(new PageItem { Bounds = l.PageBounds(builder, footerTop), Text = l.Text, FontSize = l.Font != null ? l.Font.SizeInPoints : 9f, Alignment = l.Alignment });
                }
            }
            // Page header bands are laid out once at the start instead of on every page as in
            // DevExpress, and margin and group bands are never rendered.
            foreach (Band band in Bands.OfType<PageHeaderBand>().Concat<Band>(Bands.OfType<ReportHeaderBand>()).Where(b => b.Visible))
                band.RenderBand(builder);
            // DataSource and DataMember are ignored: each visible detail band is printed once, not
            // once per data row as in DevExpress.
            foreach (DetailBand detail in Bands.OfType<DetailBand>().Where(b => b.Visible))
                detail.RenderBand(builder);
            foreach (ReportFooterBand band in Bands.OfType<ReportFooterBand>().Where(b => b.Visible))
                band.RenderBand(builder);
        }

        /// <summary>
        /// CreateDocument only sets the build callback here; pages are built later, when the
        /// preview, printer or export asks for them, not at once as in DevExpress.
        /// </summary>
        public void CreateDocument()
        {
            PrintingSystem.Source = BuildDocument;
        }

        public void ExportToPdf(Stream stream)
        {
            BuildDocument().WritePdf(stream);
        }

        public void ExportToPdf(string path)
        {
            using (var fs = File.Create(path))
                ExportToPdf(fs);
        }

        public void ShowPreview()
        {
            new ReportPrintTool(this).ShowPreview();
        }

        public void ShowPreviewDialog()
        {
            new ReportPrintTool(this).ShowPreviewDialog();
        }

        /// <summary>
        /// Opens the same plain preview as ShowPreview; this stub has no ribbon preview.
        /// </summary>
        public void ShowRibbonPreview()
        {
            ShowPreview();
        }

        public void Print()
        {
            new ReportPrintTool(this).Print();
        }

        public void BeginInit() { }

        public void EndInit() { }
    }

    /// <summary>Shows, prints and exports a report.</summary>
    public class ReportPrintTool : IDisposable
    {
        readonly XtraReport report;

        public ReportPrintTool(XtraReport report)
        {
            this.report = report;
        }

        public XtraReport Report { get { return report; } }

        public PrintingSystemBase PrintingSystem { get { return report.PrintingSystem; } }

        public void ShowPreview()
        {
            PrintPreviewForm.Show(report.BuildDocument, report.PrintingSystem, false);
        }

        public void ShowPreviewDialog()
        {
            PrintPreviewForm.Show(report.BuildDocument, report.PrintingSystem, true);
        }

        public void ShowRibbonPreview()
        {
            ShowPreview();
        }

        public void ShowRibbonPreviewDialog()
        {
            ShowPreviewDialog();
        }

        public void Print()
        {
            PrintPreviewForm.Print(report.BuildDocument(), null);
        }

        /// <summary>
        /// Prints straight away through Print, with no printer dialog such as DevExpress shows.
        /// </summary>
        public void PrintDialog()
        {
            Print();
        }

        public void Dispose()
        {
        }
    }
}

namespace DevExpress.XtraReports.Parameters
{
    public class Parameter : Component
    {
        public string Name { get; set; }
        public string Description { get; set; }
        public object Value { get; set; }
        public Type Type { get; set; } = typeof(string);
        public bool Visible { get; set; } = true;
    }

    public class ParameterCollection : List<Parameter>
    {
        public Parameter this[string name] { get { return this.FirstOrDefault(p => p.Name == name); } }

        public void AddRange(Parameter[] parameters)
        {
            base.AddRange(parameters);
        }
    }
}

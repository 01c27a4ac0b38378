// Stand-in for the XtraCharts part of the DevExpress WinForms suite (chart control, series and points,
// XY diagram and axes, titles, crosshair and print options), written over a plain WinForms control that
// draws its line series with GDI+: axes scaled to the points (linear or logarithmic), grid, titles,
// legend, and a crosshair label with the nearest point's argument and value.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraPrinting;

namespace DevExpress.XtraCharts
{
    /// <summary>
    /// Imitates the chart types that a WinForms host builds and configures, while ChartControl
    /// paints everything itself. Adding or clearing series or points invalidates the control. Every
    /// paint, image export or print render calls the same Draw, which fits scales to the visible
    /// series' points, then draws the grid, titles, line or point series and legend. During a paint
    /// with the mouse over the plot, it also draws a crosshair label. A point's argument and first
    /// value become numbers through SeriesPoint.ToNumber, and points that give NaN are not drawn.
    /// </summary>
    public enum ViewType { Line, Bar, Point, Spline, Area, StepLine, ScatterLine, Pie }

    public enum ScaleType { Auto, Qualitative, Numerical, DateTime }

    public enum DockCorner { LeftTop, RightTop, LeftBottom, RightBottom }

    public enum ChartTitleDockStyle { Top, Bottom, Left, Right }

    public abstract class CrosshairLabelPosition
    {
    }

    public class CrosshairFreePosition : CrosshairLabelPosition
    {
        public DockCorner DockCorner { get; set; }
        public int OffsetX { get; set; }
        public int OffsetY { get; set; }
    }

    public class CrosshairMousePosition : CrosshairLabelPosition
    {
    }

    public class CrosshairOptions
    {
        public CrosshairLabelPosition CommonLabelPosition { get; set; } = new CrosshairMousePosition();
        public bool ShowArgumentLine { get; set; } = true;
        /// <summary>
        /// ShowValueLine is stored but never read, so only the vertical argument line is drawn,
        /// whereas DevExpress also draws a horizontal value line when it is true.
        /// </summary>
        public bool ShowValueLine { get; set; }
        public bool ShowCrosshairLabels { get; set; } = true;
    }

    public class ChartOptionsPrint
    {
        public DevExpress.XtraCharts.Printing.PrintSizeMode SizeMode { get; set; }
    }

    public class ChartTitle
    {
        public string Text { get; set; }
        /// <summary>
        /// Dock is ignored here: every visible title is drawn centred at the top, whereas
        /// DevExpress places each title on its dock side.
        /// </summary>
        public ChartTitleDockStyle Dock { get; set; }
        public Font Font { get; set; }
        public Color TextColor { get; set; } = Color.Black;
        public DefaultBoolean Visibility { get; set; } = DefaultBoolean.Default;
    }

    public class ChartTitleCollection : List<ChartTitle>
    {
        public void AddRange(ChartTitle[] titles)
        {
            base.AddRange(titles);
        }
    }

    public class Legend
    {
        public DefaultBoolean Visibility { get; set; } = DefaultBoolean.Default;
        public bool Visible { get { return Visibility != DefaultBoolean.False; } set { Visibility = value ? DefaultBoolean.True : DefaultBoolean.False; } }
    }

    public class SeriesPoint
    {
        public SeriesPoint() { }

        public SeriesPoint(object argument, params object[] values)
        {
            Argument = argument;
            Values = values ?? new object[0];
        }

        public object Argument { get; set; }
        public object[] Values { get; set; } = new object[0];
        public double NumericalArgument { get { return ToNumber(Argument); } }
        public double NumericalValue { get { return Values.Length > 0 ? ToNumber(Values[0]) : double.NaN; } }

        internal static double ToNumber(object o)
        {
            if (o == null)
                return double.NaN;
            if (o is DateTime dt)
                return dt.ToOADate();
            if (o is IConvertible && !(o is string))
            {
                try { return Convert.ToDouble(o, CultureInfo.InvariantCulture); }
                catch (FormatException) { return double.NaN; }
            }
            string s = o.ToString().Trim();
            double d;
            if (double.TryParse(s, NumberStyles.Float, CultureInfo.CurrentCulture, out d))
                return d;
            if (double.TryParse(s.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out d))
                return d;
            return double.NaN;
        }
    }

    public class SeriesPointCollection : List<SeriesPoint>
    {
        internal Series Owner;
        int updateCount;

        public new void Add(SeriesPoint point)
        {
            base.Add(point);
            Changed();
        }

        public void AddRange(SeriesPoint[] points)
        {
            base.AddRange(points);
            Changed();
        }

        public new void Clear()
        {
            base.Clear();
            Changed();
        }

        public void BeginUpdate()
        {
            updateCount++;
        }

        public void EndUpdate()
        {
            if (updateCount > 0 && --updateCount == 0)
                Changed();
        }

        void Changed()
        {
            if (updateCount == 0)
                Owner?.Chart?.Invalidate();
        }
    }

    public abstract class SeriesViewBase : ISupportInitialize
    {
        public Color Color { get; set; } = Color.Empty;

        public void BeginInit() { }

        public void EndInit() { }
    }

    public class LineStyle
    {
        public int Thickness { get; set; } = 2;
        public DashStyle DashStyle { get; set; } = DashStyle.Solid;
    }

    public class LineSeriesView : SeriesViewBase
    {
        public LineStyle LineStyle { get; } = new LineStyle();
        public bool MarkerVisible { get; set; }
    }

    public class PointSeriesView : SeriesViewBase
    {
    }

    public class Series : ISupportInitialize
    {
        public Series()
        {
            Points = new SeriesPointCollection { Owner = this };
            View = new LineSeriesView();
        }

        public Series(string name, ViewType viewType) : this()
        {
            Name = name;
            // Every view type other than Point gets a line view here, so Bar, Area, Pie and the
            // rest still draw as lines, unlike DevExpress, which builds a view matching the
            // requested type.
            View = viewType == ViewType.Point ? (SeriesViewBase)new PointSeriesView() : new LineSeriesView();
        }

        internal ChartControl Chart;

        public string Name { get; set; }
        public SeriesViewBase View { get; set; }
        public SeriesPointCollection Points { get; }
        public ScaleType ArgumentScaleType { get; set; }
        public ScaleType ValueScaleType { get; set; } = ScaleType.Numerical;
        /// <summary>
        /// LabelsVisibility is never read, so no point labels are drawn, unlike DevExpress, which
        /// shows them when this is True.
        /// </summary>
        public DefaultBoolean LabelsVisibility { get; set; }
        public string CrosshairLabelPattern { get; set; } = "{A} : {V}";
        public bool Visible { get; set; } = true;
        public bool ShowInLegend { get; set; } = true;
        public object Tag { get; set; }
        public string LegendText { get; set; }

        public void BeginInit() { }

        public void EndInit() { }
    }

    public class SeriesCollection : List<Series>
    {
        readonly ChartControl owner;

        internal SeriesCollection(ChartControl owner)
        {
            this.owner = owner;
        }

        public new int Add(Series series)
        {
            series.Chart = owner;
            base.Add(series);
            owner.Invalidate();
            return Count - 1;
        }

        public void AddRange(Series[] series)
        {
            foreach (Series s in series)
                Add(s);
        }

        public new void Clear()
        {
            base.Clear();
            owner.Invalidate();
        }

        public Series this[string name] { get { return this.FirstOrDefault(s => s.Name == name); } }
    }

    public class AxisTitle
    {
        public string Text { get; set; } = string.Empty;
        public DefaultBoolean Visibility { get; set; } = DefaultBoolean.Default;
        public Font Font { get; set; }
        public Color TextColor { get; set; } = Color.Black;
        public bool Visible { get { return Visibility == DefaultBoolean.True; } set { Visibility = value ? DefaultBoolean.True : DefaultBoolean.False; } }
    }

    public class WholeAxisRange
    {
        public bool AlwaysShowZeroLevel { get; set; } = true;
        public bool Auto { get; set; } = true;
        public object MinValue { get; set; }
        public object MaxValue { get; set; }

        public void SetMinMaxValues(object min, object max)
        {
            MinValue = min;
            MaxValue = max;
            Auto = false;
        }
    }

    public abstract class Axis2D
    {
        public AxisTitle Title { get; } = new AxisTitle();
        /// <summary>
        /// Visibility and Color are not read when drawing: tick labels and the gray plot frame
        /// appear whatever they hold, whereas DevExpress hides an axis whose Visibility is False.
        /// </summary>
        public DefaultBoolean Visibility { get; set; } = DefaultBoolean.Default;
        public string VisibleInPanesSerializable { get; set; }
        public Color Color { get; set; } = Color.Gray;
    }

    public abstract class Axis : Axis2D
    {
        public bool Logarithmic { get; set; }
        public double LogarithmicBase { get; set; } = 10;
        public WholeAxisRange WholeRange { get; } = new WholeAxisRange();
        /// <summary>
        /// VisualRange returns the same object as WholeRange here, so setting one sets the other,
        /// unlike DevExpress, which keeps separate whole and visual ranges.
        /// </summary>
        public WholeAxisRange VisualRange { get { return WholeRange; } }
        /// <summary>
        /// Reverse is stored but never read by Draw, so the axis is never reversed, as it would be
        /// in DevExpress.
        /// </summary>
        public bool Reverse { get; set; }
    }

    public class AxisX : Axis
    {
    }

    public class XYDiagramAxisY : Axis
    {
    }

    public class AxisY : XYDiagramAxisY
    {
    }

    public abstract class Diagram : ISupportInitialize
    {
        public void BeginInit() { }

        public void EndInit() { }
    }

    public class XYDiagram : Diagram
    {
        public AxisX AxisX { get; } = new AxisX();
        public AxisY AxisY { get; } = new AxisY();
        /// <summary>
        /// Rotated is stored but ignored: arguments always run along the bottom, whereas DevExpress
        /// swaps the axes when it is set.
        /// </summary>
        public bool Rotated { get; set; }
    }

    public class ChartControl : Control, ISupportInitialize, IPrintable, IPrintContent
    {
        static readonly Color[] Palette = { Color.RoyalBlue, Color.OrangeRed, Color.ForestGreen, Color.DarkViolet, Color.Goldenrod, Color.Teal, Color.Crimson, Color.SaddleBrown };
        Diagram diagram;
        Point? mouse;

        public ChartControl()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
            BackColor = Color.White;
            Series = new SeriesCollection(this);
        }

        public SeriesCollection Series { get; }
        public Series SeriesTemplate { get; } = new Series();
        public ChartTitleCollection Titles { get; } = new ChartTitleCollection();
        public Legend Legend { get; } = new Legend();
        public CrosshairOptions CrosshairOptions { get; } = new CrosshairOptions();
        public ChartOptionsPrint OptionsPrint { get; } = new ChartOptionsPrint();
        public DefaultBoolean CrosshairEnabled { get; set; } = DefaultBoolean.Default;

        public Series[] SeriesSerializable
        {
            get { return Series.ToArray(); }
            set
            {
                Series.Clear();
                if (value != null)
                    Series.AddRange(value);
            }
        }

        /// <summary>The diagram; an XY diagram is made on first use, as line series need one.</summary>
        public Diagram Diagram
        {
            get { return diagram ?? (diagram = new XYDiagram()); }
            set { diagram = value; Invalidate(); }
        }

        public void BeginInit() { }

        public void EndInit() { Invalidate(); }

        public void RefreshData() { Invalidate(); }

        public void ShowPrintPreview()
        {
            new PrintableComponentLink { Component = this }.ShowPreview();
        }

        public void ExportToPdf(string filePath)
        {
            new PrintableComponentLink { Component = this }.ExportToPdf(filePath);
        }

        public void ExportToImage(string filePath, System.Drawing.Imaging.ImageFormat format)
        {
            using (Image img = RenderImage(Math.Max(Width, 800), Math.Max(Height, 500)))
                img.Save(filePath, format);
        }

        void IPrintContent.Render(PageBuilder builder)
        {
            bool zoom = OptionsPrint.SizeMode != DevExpress.XtraCharts.Printing.PrintSizeMode.None;
            int w = zoom ? 1200 : Math.Max(Width, 200);
            int h = zoom ? (int)(1200 * builder.Content.Height / builder.Content.Width * 0.6f) : Math.Max(Height, 150);
            builder.AddImage(RenderImage(w, h));
        }

        Image RenderImage(int width, int height)
        {
            var bmp = new Bitmap(width, height);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.Clear(Color.White);
                Draw(g, new Rectangle(0, 0, width, height), null);
            }
            return bmp;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            mouse = e.Location;
            Invalidate();
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            mouse = null;
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Draw(e.Graphics, ClientRectangle, CrosshairEnabled == DefaultBoolean.False ? null : mouse);
        }

        class Scale
        {
            public double Min, Max;
            public bool Log;
            public double Base;

            public double Map(double v)
            {
                if (Log)
                {
                    double lmin = Math.Log(Min, Base), lmax = Math.Log(Max, Base);
                    return lmax == lmin ? 0.5 : (Math.Log(Math.Max(v, double.Epsilon), Base) - lmin) / (lmax - lmin);
                }
                return Max == Min ? 0.5 : (v - Min) / (Max - Min);
            }

            public IEnumerable<double> Ticks()
            {
                if (Log)
                {
                    for (double p = Math.Floor(Math.Log(Min, Base)); p <= Math.Ceiling(Math.Log(Max, Base)); p++)
                    {
                        double v = Math.Pow(Base, p);
                        if (v >= Min * 0.999 && v <= Max * 1.001)
                            yield return v;
                    }
                    yield break;
                }
                double step = NiceStep((Max - Min) / 6);
                if (step <= 0 || double.IsNaN(step))
                    yield break;
                for (double v = Math.Ceiling(Min / step) * step; v <= Max + step * 1e-9; v += step)
                    yield return Math.Abs(v) < step * 1e-9 ? 0 : v;
            }

            static double NiceStep(double raw)
            {
                if (raw <= 0)
                    return 1;
                double mag = Math.Pow(10, Math.Floor(Math.Log10(raw)));
                double f = raw / mag;
                return (f < 1.5 ? 1 : f < 3 ? 2 : f < 7 ? 5 : 10) * mag;
            }
        }

        static Scale MakeScale(IEnumerable<double> values, Axis axis, bool zeroLevel)
        {
            var list = values.Where(v => !double.IsNaN(v) && !double.IsInfinity(v) && (!axis.Logarithmic || v > 0)).ToList();
            var s = new Scale { Log = axis.Logarithmic, Base = axis.LogarithmicBase > 1 ? axis.LogarithmicBase : 10 };
            if (list.Count == 0)
            {
                s.Min = s.Log ? 1 : 0;
                s.Max = s.Log ? 10 : 1;
                return s;
            }
            s.Min = list.Min();
            s.Max = list.Max();
            if (!axis.WholeRange.Auto)
            {
                double min = SeriesPoint.ToNumber(axis.WholeRange.MinValue), max = SeriesPoint.ToNumber(axis.WholeRange.MaxValue);
                if (!double.IsNaN(min)) s.Min = min;
                if (!double.IsNaN(max)) s.Max = max;
            }
            if (!s.Log)
            {
                if (zeroLevel)
                {
                    s.Min = Math.Min(0, s.Min);
                    s.Max = Math.Max(0, s.Max);
                }
                if (s.Max == s.Min)
                {
                    s.Min -= 1;
                    s.Max += 1;
                }
            }
            else if (s.Max == s.Min)
            {
                s.Min /= s.Base;
                s.Max *= s.Base;
            }
            return s;
        }

        static string Label(double v)
        {
            return v.ToString("G6", CultureInfo.CurrentCulture);
        }

        void Draw(Graphics g, Rectangle bounds, Point? cursor)
        {
            g.SmoothingMode = SmoothingMode.AntiAlias;
            var xy = Diagram as XYDiagram;
            List<Series> visible = Series.Where(s => s.Visible).ToList();
            int top = bounds.Top + 8;
            foreach (ChartTitle t in Titles.Where(t => t.Visibility != DefaultBoolean.False && !string.IsNullOrEmpty(t.Text)))
            {
                using (var f = t.Font ?? new Font(Font.FontFamily, 12f, FontStyle.Bold))
                {
                    Size sz = TextRenderer.MeasureText(t.Text, f);
                    TextRenderer.DrawText(g, t.Text, f, new Point(bounds.Left + (bounds.Width - sz.Width) / 2, top), t.TextColor);
                    top += sz.Height + 4;
                }
            }
            if (xy == null)
                return;
            bool xTitle = xy.AxisX.Title.Visibility == DefaultBoolean.True && !string.IsNullOrEmpty(xy.AxisX.Title.Text);
            bool yTitle = xy.AxisY.Title.Visibility == DefaultBoolean.True && !string.IsNullOrEmpty(xy.AxisY.Title.Text);
            int legendWidth = Legend.Visible && visible.Count > 0 ? Math.Min(bounds.Width / 3, visible.Max(s => TextRenderer.MeasureText(s.Name ?? string.Empty, Font).Width) + 30) : 0;
            var plot = Rectangle.FromLTRB(bounds.Left + 60 + (yTitle ? Font.Height + 4 : 0), top + 6, bounds.Right - 16 - legendWidth, bounds.Bottom - 28 - (xTitle ? Font.Height + 4 : 0));
            if (plot.Width < 20 || plot.Height < 20)
                return;
            Scale sx = MakeScale(visible.SelectMany(s => s.Points).Select(p => p.NumericalArgument), xy.AxisX, false);
            Scale sy = MakeScale(visible.SelectMany(s => s.Points).Select(p => p.NumericalValue), xy.AxisY, xy.AxisY.WholeRange.AlwaysShowZeroLevel);
            Func<double, float> px = v => plot.Left + (float)(sx.Map(v) * plot.Width);
            Func<double, float> py = v => plot.Bottom - (float)(sy.Map(v) * plot.Height);
            using (var grid = new Pen(Color.FromArgb(230, 230, 230)))
            {
                foreach (double t in sx.Ticks())
                {
                    float x = px(t);
                    g.DrawLine(grid, x, plot.Top, x, plot.Bottom);
                    string s = Label(t);
                    Size sz = TextRenderer.MeasureText(s, Font);
                    TextRenderer.DrawText(g, s, Font, new Point((int)x - sz.Width / 2, plot.Bottom + 4), Color.DimGray);
                }
                foreach (double t in sy.Ticks())
                {
                    float y = py(t);
                    g.DrawLine(grid, plot.Left, y, plot.Right, y);
                    string s = Label(t);
                    Size sz = TextRenderer.MeasureText(s, Font);
                    TextRenderer.DrawText(g, s, Font, new Point(plot.Left - sz.Width - 4, (int)y - sz.Height / 2), Color.DimGray);
                }
            }
            g.DrawRectangle(Pens.Gray, plot);
            if (xTitle)
            {
                Size sz = TextRenderer.MeasureText(xy.AxisX.Title.Text, Font);
                TextRenderer.DrawText(g, xy.AxisX.Title.Text, Font, new Point(plot.Left + (plot.Width - sz.Width) / 2, bounds.Bottom - sz.Height - 4), Color.Black);
            }
            if (yTitle)
            {
                var state = g.Save();
                g.TranslateTransform(bounds.Left + 4, plot.Top + plot.Height / 2f);
                g.RotateTransform(-90);
                SizeF sz = g.MeasureString(xy.AxisY.Title.Text, Font);
                g.DrawString(xy.AxisY.Title.Text, Font, Brushes.Black, -sz.Width / 2, 0);
                g.Restore(state);
            }
            var clip = g.Clip;
            g.SetClip(plot);
            for (int i = 0; i < visible.Count; i++)
            {
                Series s = visible[i];
                Color color = s.View != null && !s.View.Color.IsEmpty ? s.View.Color : Palette[i % Palette.Length];
                var pts = s.Points.Where(p => !double.IsNaN(p.NumericalArgument) && !double.IsNaN(p.NumericalValue) && (!sx.Log || p.NumericalArgument > 0) && (!sy.Log || p.NumericalValue > 0))
                    .Select(p => new PointF(px(p.NumericalArgument), py(p.NumericalValue))).ToArray();
                int thickness = (s.View as LineSeriesView)?.LineStyle.Thickness ?? 2;
                using (var pen = new Pen(color, thickness))
                using (var brush = new SolidBrush(color))
                {
                    if (s.View is PointSeriesView || pts.Length == 1)
                        foreach (PointF p in pts)
                            g.FillEllipse(brush, p.X - 3, p.Y - 3, 6, 6);
                    else if (pts.Length > 1)
                        g.DrawLines(pen, pts);
                }
            }
            g.Clip = clip;
            if (legendWidth > 0)
            {
                int ly = plot.Top;
                for (int i = 0; i < visible.Count; i++)
                {
                    if (!visible[i].ShowInLegend)
                        continue;
                    Color color = visible[i].View != null && !visible[i].View.Color.IsEmpty ? visible[i].View.Color : Palette[i % Palette.Length];
                    using (var b = new SolidBrush(color))
                        g.FillRectangle(b, plot.Right + 10, ly + 4, 14, 8);
                    TextRenderer.DrawText(g, visible[i].LegendText ?? visible[i].Name ?? string.Empty, Font, new Rectangle(plot.Right + 28, ly, legendWidth - 28, Font.Height + 4), Color.Black, TextFormatFlags.EndEllipsis);
                    ly += Font.Height + 6;
                }
            }
            if (cursor.HasValue && plot.Contains(cursor.Value) && CrosshairOptions.ShowCrosshairLabels)
                DrawCrosshair(g, plot, visible, px, py, cursor.Value);
        }

        void DrawCrosshair(Graphics g, Rectangle plot, List<Series> visible, Func<double, float> px, Func<double, float> py, Point cursor)
        {
            var lines = new List<string>();
            float lineX = -1;
            foreach (Series s in visible)
            {
                SeriesPoint best = null;
                float bestDist = float.MaxValue;
                foreach (SeriesPoint p in s.Points)
                {
                    if (double.IsNaN(p.NumericalArgument))
                        continue;
                    float d = Math.Abs(px(p.NumericalArgument) - cursor.X);
                    if (d < bestDist)
                    {
                        bestDist = d;
                        best = p;
                    }
                }
                if (best == null)
                    continue;
                lineX = px(best.NumericalArgument);
                string pattern = string.IsNullOrEmpty(s.CrosshairLabelPattern) ? "{A} : {V}" : s.CrosshairLabelPattern;
                lines.Add(pattern.Replace("{S}", s.Name ?? string.Empty).Replace("{A}", Convert.ToString(best.Argument, CultureInfo.CurrentCulture))
                    .Replace("{V}", best.Values.Length > 0 ? Convert.ToString(best.Values[0], CultureInfo.CurrentCulture) : string.Empty));
                if (!double.IsNaN(best.NumericalValue))
                    g.FillEllipse(Brushes.Black, lineX - 3, py(best.NumericalValue) - 3, 6, 6);
            }
            if (lines.Count == 0)
                return;
            if (CrosshairOptions.ShowArgumentLine)
                using (var pen = new Pen(Color.DarkGray) { DashStyle = DashStyle.Dash })
                    g.DrawLine(pen, lineX, plot.Top, lineX, plot.Bottom);
            string text = string.Join(Environment.NewLine, lines);
            Size sz = TextRenderer.MeasureText(text, Font);
            Point at;
            var free = CrosshairOptions.CommonLabelPosition as CrosshairFreePosition;
            if (free != null)
            {
                int x = free.DockCorner == DockCorner.LeftTop || free.DockCorner == DockCorner.LeftBottom ? plot.Left + 4 + free.OffsetX : plot.Right - sz.Width - 8 - free.OffsetX;
                int y = free.DockCorner == DockCorner.LeftTop || free.DockCorner == DockCorner.RightTop ? plot.Top + 4 + free.OffsetY : plot.Bottom - sz.Height - 8 - free.OffsetY;
                at = new Point(x, y);
            }
            else
                at = new Point(Math.Min(cursor.X + 12, plot.Right - sz.Width - 8), Math.Max(plot.Top, cursor.Y - sz.Height - 8));
            var box = new Rectangle(at, new Size(sz.Width + 8, sz.Height + 6));
            using (var b = new SolidBrush(Color.FromArgb(235, 255, 255, 225)))
                g.FillRectangle(b, box);
            g.DrawRectangle(Pens.Gray, box);
            TextRenderer.DrawText(g, text, Font, new Point(box.Left + 4, box.Top + 3), Color.Black);
        }
    }
}

namespace DevExpress.XtraCharts.Printing
{
    public enum PrintSizeMode { None, Stretch, Zoom }
}

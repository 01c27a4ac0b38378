/*
 * Stand-in for the utility part of the DevExpress WinForms suite (DevExpress.Utils and
 * DevExpress.Utils.Drawing): alignment and format settings, appearances, image collections and
 * tool tips, written over plain WinForms and System.Drawing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    /// <summary>
    /// Imitates DevExpress utility types over plain WinForms and System.Drawing. Appearance objects
    /// record colours, font and text layout and turn them into a StringFormat. They paint through a
    /// GraphicsCache that keeps one solid brush per colour until it is disposed, and ApplyTo copies
    /// only the used settings onto a plain control. Image collections keep their images in a list
    /// and refill any ImageList lent out earlier when images are added or the stream is set. The
    /// tool tip controller hooks MouseMove on each client control, raises GetActiveObjectInfo there
    /// and shows a standard WinForms tool tip.
    /// </summary>
    public enum DefaultBoolean { True, False, Default }

    public enum HorzAlignment { Default, Near, Center, Far }

    public enum VertAlignment { Default, Top, Center, Bottom }

    public enum WordWrap { Default, Wrap, NoWrap }

    public enum Trimming { Default, None, Character, Word, EllipsisCharacter, EllipsisWord, EllipsisPath }

    public enum FormatType { None, Numeric, DateTime, Custom }

    public enum ToolTipType { Default, Standard, SuperTip, Flyout }

    public enum ToolTipIconType { None, Application, Asterisk, Error, Exclamation, Hand, Information, Question, Warning, WindLogo }

    public enum Locations { Default, Top, Bottom, Left, Right }

    /// <summary>When a grid cell's editor opens: on a click, a double click or a click on the focused cell.</summary>
    public enum EditorShowMode { Default, MouseDown, MouseUp, Click, MouseDownFocused, DoubleClick }

    /// <summary>How a value is turned into display text.</summary>
    public class FormatInfo
    {
        public FormatType FormatType { get; set; }

        public string FormatString { get; set; } = string.Empty;

        public virtual string GetDisplayText(object val)
        {
            if (val == null || val == DBNull.Value)
                return string.Empty;
            if (FormatType != FormatType.None && !string.IsNullOrEmpty(FormatString))
            {
                IFormatProvider provider = CultureInfo.CurrentCulture;
                if (FormatString.Contains("{"))
                    return string.Format(provider, FormatString, val);
                if (val is IFormattable f)
                    return f.ToString(FormatString, provider);
            }
            return val.ToString();
        }
    }

    public class TextOptions
    {
        public HorzAlignment HAlignment { get; set; }

        public VertAlignment VAlignment { get; set; }

        public WordWrap WordWrap { get; set; }

        public Trimming Trimming { get; set; }
    }

    public class AppearanceOptions
    {
        public bool UseFont { get; set; }

        public bool UseForeColor { get; set; }

        public bool UseBackColor { get; set; }

        public bool UseBorderColor { get; set; }

        public bool UseTextOptions { get; set; }

        public bool UseImage { get; set; }
    }

    /// <summary>Colours, font and text layout of one visual element; setting a value marks it used.</summary>
    public class AppearanceObject
    {
        private static Font defaultFont = Control.DefaultFont;
        private Color backColor = Color.Empty;
        private Color foreColor = Color.Empty;
        private Color borderColor = Color.Empty;
        private Font font;
        private Image image;

        public event EventHandler Changed;

        public static Font DefaultFont
        {
            get { return defaultFont; }
            set { defaultFont = value ?? Control.DefaultFont; }
        }

        /// <summary>The font of menus; tool strip menus take it when set.</summary>
        public static Font DefaultMenuFont { get; set; }

        public AppearanceOptions Options { get; } = new AppearanceOptions();

        public TextOptions TextOptions { get; } = new TextOptions();

        public Color BackColor
        {
            get { return backColor; }
            set { backColor = value; Options.UseBackColor = true; OnChanged(); }
        }

        public Color BackColor2 { get; set; } = Color.Empty;

        public Color ForeColor
        {
            get { return foreColor; }
            set { foreColor = value; Options.UseForeColor = true; OnChanged(); }
        }

        public Color BorderColor
        {
            get { return borderColor; }
            set { borderColor = value; Options.UseBorderColor = true; OnChanged(); }
        }

        public Font Font
        {
            get { return font ?? DefaultFont; }
            set { font = value; Options.UseFont = true; OnChanged(); }
        }

        public FontStyle FontStyleDelta
        {
            get { return Font.Style; }
            set { Font = new Font(Font, value); }
        }

        public Image Image
        {
            get { return image; }
            set { image = value; Options.UseImage = true; OnChanged(); }
        }

        public LinearGradientMode GradientMode { get; set; }

        protected virtual void OnChanged()
        {
            Changed?.Invoke(this, EventArgs.Empty);
        }

        public virtual void Assign(AppearanceObject source)
        {
            if (source == null)
                return;
            backColor = source.backColor;
            BackColor2 = source.BackColor2;
            foreColor = source.foreColor;
            borderColor = source.borderColor;
            font = source.font;
            image = source.image;
            GradientMode = source.GradientMode;
            TextOptions.HAlignment = source.TextOptions.HAlignment;
            TextOptions.VAlignment = source.TextOptions.VAlignment;
            TextOptions.WordWrap = source.TextOptions.WordWrap;
            TextOptions.Trimming = source.TextOptions.Trimming;
            Options.UseFont = source.Options.UseFont;
            Options.UseForeColor = source.Options.UseForeColor;
            Options.UseBackColor = source.Options.UseBackColor;
            Options.UseBorderColor = source.Options.UseBorderColor;
            Options.UseTextOptions = source.Options.UseTextOptions;
            Options.UseImage = source.Options.UseImage;
            OnChanged();
        }

        /// <summary>The string layout that TextOptions describe.</summary>
        public StringFormat GetStringFormat()
        {
            StringFormat format = new StringFormat();
            format.Alignment = ToStringAlignment(TextOptions.HAlignment);
            format.LineAlignment = TextOptions.VAlignment == VertAlignment.Top ? StringAlignment.Near
                : TextOptions.VAlignment == VertAlignment.Bottom ? StringAlignment.Far : StringAlignment.Center;
            if (TextOptions.WordWrap != WordWrap.Wrap)
                format.FormatFlags |= StringFormatFlags.NoWrap;
            switch (TextOptions.Trimming)
            {
                case Trimming.None: format.Trimming = StringTrimming.None; break;
                case Trimming.Character: format.Trimming = StringTrimming.Character; break;
                case Trimming.Word: format.Trimming = StringTrimming.Word; break;
                case Trimming.EllipsisWord: format.Trimming = StringTrimming.EllipsisWord; break;
                case Trimming.EllipsisPath: format.Trimming = StringTrimming.EllipsisPath; break;
                default: format.Trimming = StringTrimming.EllipsisCharacter; break;
            }
            return format;
        }

        internal static StringAlignment ToStringAlignment(HorzAlignment alignment)
        {
            return alignment == HorzAlignment.Center ? StringAlignment.Center
                : alignment == HorzAlignment.Far ? StringAlignment.Far : StringAlignment.Near;
        }

        internal static ContentAlignment ToContentAlignment(HorzAlignment alignment)
        {
            return alignment == HorzAlignment.Center ? ContentAlignment.MiddleCenter
                : alignment == HorzAlignment.Far ? ContentAlignment.MiddleRight : ContentAlignment.MiddleLeft;
        }

        internal static HorizontalAlignment ToHorizontalAlignment(HorzAlignment alignment)
        {
            return alignment == HorzAlignment.Center ? HorizontalAlignment.Center
                : alignment == HorzAlignment.Far ? HorizontalAlignment.Right : HorizontalAlignment.Left;
        }

        public void DrawString(Drawing.GraphicsCache cache, string text, Rectangle bounds)
        {
            Color color = ForeColor.IsEmpty ? SystemColors.ControlText : ForeColor;
            using (StringFormat format = GetStringFormat())
                cache.Graphics.DrawString(text, Font, cache.GetSolidBrush(color), bounds, format);
        }

        public void DrawString(Drawing.GraphicsCache cache, string text, Rectangle bounds, Font font, StringFormat format)
        {
            Color color = ForeColor.IsEmpty ? SystemColors.ControlText : ForeColor;
            cache.Graphics.DrawString(text, font ?? Font, cache.GetSolidBrush(color), bounds, format);
        }

        public void FillRectangle(Drawing.GraphicsCache cache, Rectangle bounds)
        {
            if (BackColor.IsEmpty)
                return;
            if (BackColor2.IsEmpty || bounds.Width <= 0 || bounds.Height <= 0)
                cache.Graphics.FillRectangle(cache.GetSolidBrush(BackColor), bounds);
            else
                using (LinearGradientBrush brush = new LinearGradientBrush(bounds, BackColor, BackColor2, GradientMode))
                    cache.Graphics.FillRectangle(brush, bounds);
        }

        /// <summary>Puts the used settings on a plain control.</summary>
        internal void ApplyTo(Control control)
        {
            // a text box can't be see-through: it keeps its own colour then
            if (Options.UseBackColor && !backColor.IsEmpty && (backColor.A == 255 || !(control is TextBoxBase)))
                control.BackColor = backColor;
            if (Options.UseForeColor && !foreColor.IsEmpty)
                control.ForeColor = foreColor;
            if (Options.UseFont && font != null)
                control.Font = font;
        }
    }

    public class SerializableAppearanceObject : AppearanceObject
    {
    }

    /// <summary>A key combination shown beside a command.</summary>
    public class KeyShortcut
    {
        public static readonly KeyShortcut Empty = new KeyShortcut(Keys.None);

        public KeyShortcut(Keys key)
        {
            Key = key;
        }

        public Keys Key { get; }

        public bool IsExist => Key != Keys.None;

        public override string ToString()
        {
            return IsExist ? new KeysConverter().ConvertToString(Key) : string.Empty;
        }
    }

    /// <summary>The serialized form of an image collection's images.</summary>
    [Serializable]
    public class ImageCollectionStreamer
    {
        public List<Image> Images { get; } = new List<Image>();
    }

    public class ImageCollectionImages : List<Image>
    {
        private readonly Dictionary<int, string> keys = new Dictionary<int, string>();

        public void SetKeyName(int index, string name)
        {
            keys[index] = name;
        }

        public Image this[string name]
        {
            get
            {
                foreach (KeyValuePair<int, string> pair in keys)
                    if (pair.Value == name && pair.Key < Count)
                        return this[pair.Key];
                return null;
            }
        }
    }

    /// <summary>A list of images reached by index, as image lists are.</summary>
    public class ImageCollection : Component, ISupportInitialize
    {
        private ImageList imageList;

        public ImageCollection()
        {
        }

        public ImageCollection(IContainer container)
        {
            container?.Add(this);
        }

        public ImageCollectionImages Images { get; } = new ImageCollectionImages();

        public ImageCollectionStreamer ImageStream
        {
            get
            {
                ImageCollectionStreamer streamer = new ImageCollectionStreamer();
                streamer.Images.AddRange(Images);
                return streamer;
            }
            set
            {
                Images.Clear();
                if (value != null)
                    Images.AddRange(value.Images);
                FillImageList();
            }
        }

        public void AddImage(Image image)
        {
            Images.Add(image);
            FillImageList();
        }

        public void AddImage(Image image, string name)
        {
            Images.Add(image);
            Images.SetKeyName(Images.Count - 1, name);
            FillImageList();
        }

        /// <summary>The images as a plain ImageList, for the WinForms controls that show them.</summary>
        internal ImageList ToImageList()
        {
            if (imageList == null)
                imageList = new ImageList { ColorDepth = ColorDepth.Depth32Bit };
            if (imageList.Images.Count != Images.Count(i => i != null))
                FillImageList();
            return imageList;
        }

        /// <summary>Refills the ImageList handed out before, so controls given it see later images too.</summary>
        private void FillImageList()
        {
            if (imageList == null)
                return;
            Image first = Images.FirstOrDefault(i => i != null);
            imageList.Images.Clear();
            imageList.ImageSize = first != null ? first.Size : new Size(16, 16);
            foreach (Image image in Images)
                if (image != null)
                    imageList.Images.Add(image);
        }

        internal static Image GetImage(object images, int index)
        {
            if (index < 0)
                return null;
            if (images is ImageCollection collection)
                return index < collection.Images.Count ? collection.Images[index] : null;
            if (images is SharedImageCollection shared)
                return GetImage(shared.ImageSource, index);
            if (images is ImageList list)
                return index < list.Images.Count ? list.Images[index] : null;
            return null;
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    /// <summary>An image collection that several forms share.</summary>
    public class SharedImageCollection : Component, ISupportInitialize
    {
        public SharedImageCollection()
        {
        }

        public SharedImageCollection(IContainer container)
        {
            container?.Add(this);
        }

        public ImageCollection ImageSource { get; } = new ImageCollection();

        public Control ParentControl { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public class ToolTipItem
    {
        public string Text { get; set; }

        public Image Image { get; set; }
    }

    public class ToolTipTitleItem : ToolTipItem
    {
    }

    public class SuperToolTipSetupArgs
    {
        public ToolTipTitleItem Title { get; } = new ToolTipTitleItem();

        public ToolTipItem Contents { get; } = new ToolTipItem();
    }

    /// <summary>A tool tip made of a title and contents.</summary>
    public class SuperToolTip
    {
        private readonly List<ToolTipItem> items = new List<ToolTipItem>();

        public void Setup(SuperToolTipSetupArgs args)
        {
            items.Clear();
            if (!string.IsNullOrEmpty(args.Title.Text))
                items.Add(args.Title);
            if (!string.IsNullOrEmpty(args.Contents.Text) || args.Contents.Image != null)
                items.Add(args.Contents);
        }

        public override string ToString()
        {
            List<string> lines = new List<string>();
            foreach (ToolTipItem item in items)
                if (!string.IsNullOrEmpty(item.Text))
                    lines.Add(item.Text);
            return string.Join(Environment.NewLine, lines);
        }
    }

    /// <summary>What a tool tip shows for one object under the mouse.</summary>
    public class ToolTipControlInfo
    {
        public ToolTipControlInfo()
        {
        }

        public ToolTipControlInfo(object obj, string text)
        {
            Object = obj;
            Text = text;
        }

        public ToolTipControlInfo(object obj, string text, ToolTipIconType iconType)
            : this(obj, text)
        {
            IconType = iconType;
        }

        public object Object { get; set; }

        public string Text { get; set; }

        public string Title { get; set; }

        public ToolTipIconType IconType { get; set; }

        public SuperToolTip SuperTip { get; set; }

        public ToolTipType ToolTipType { get; set; }
    }

    public class ToolTipControllerGetActiveObjectInfoEventArgs : EventArgs
    {
        public ToolTipControllerGetActiveObjectInfoEventArgs(Control control, object selectedObject, ToolTipControlInfo info, Point controlMousePosition)
        {
            SelectedControl = control;
            SelectedObject = selectedObject;
            Info = info;
            ControlMousePosition = controlMousePosition;
        }

        public Control SelectedControl { get; }

        public object SelectedObject { get; set; }

        public ToolTipControlInfo Info { get; set; }

        public Point ControlMousePosition { get; }
    }

    public delegate void ToolTipControllerGetActiveObjectInfoEventHandler(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e);

    /// <summary>
    /// Shows tool tips over the controls that name it: while the mouse rests on such a control it
    /// asks GetActiveObjectInfo what to show there.
    /// </summary>
    public class ToolTipController : Component
    {
        private readonly ToolTip toolTip = new ToolTip();
        private readonly List<Control> controls = new List<Control>();
        private object lastObject;

        public ToolTipController()
        {
        }

        public ToolTipController(IContainer container)
        {
            container?.Add(this);
        }

        public event ToolTipControllerGetActiveObjectInfoEventHandler GetActiveObjectInfo;

        /// <summary>
        /// This is kept but never read here: every tip is shown by the one standard WinForms
        /// ToolTip, whatever type is chosen.
        /// </summary>
        public ToolTipType ToolTipType { get; set; }

        public int InitialDelay
        {
            get { return toolTip.InitialDelay; }
            set { toolTip.InitialDelay = value; }
        }

        public int AutoPopDelay
        {
            get { return toolTip.AutoPopDelay; }
            set { toolTip.AutoPopDelay = value; }
        }

        public bool Active
        {
            get { return toolTip.Active; }
            set { toolTip.Active = value; }
        }

        public int ReshowDelay
        {
            get { return toolTip.ReshowDelay; }
            set { toolTip.ReshowDelay = value; }
        }

        public bool ShowBeak
        {
            get { return toolTip.IsBalloon; }
            set { toolTip.IsBalloon = value; }
        }

        /// <summary>
        /// This is kept but never read here, so tool tips look the same whichever value it holds.
        /// </summary>
        public bool Rounded { get; set; }

        /// <summary>The control the mouse was last over.</summary>
        public Control ActiveControlClient { get; private set; }

        /// <summary>Called by the controls whose ToolTipController is set to this one.</summary>
        public void AddClientControl(Control control)
        {
            if (control == null || controls.Contains(control))
                return;
            controls.Add(control);
            control.MouseMove += Control_MouseMove;
            control.MouseLeave += (s, e) => { lastObject = null; toolTip.Hide(control); };
        }

        private void Control_MouseMove(object sender, MouseEventArgs e)
        {
            Control control = (Control)sender;
            ActiveControlClient = control;
            ToolTipControllerGetActiveObjectInfoEventArgs args = new ToolTipControllerGetActiveObjectInfoEventArgs(control, null, null, e.Location);
            GetActiveObjectInfo?.Invoke(this, args);
            if (args.Info == null)
            {
                if (lastObject != null)
                    toolTip.Hide(control);
                lastObject = null;
                return;
            }
            if (Equals(args.Info.Object, lastObject))
                return;
            lastObject = args.Info.Object;
            // A super tip is flattened to the non-empty texts of its items, joined by new lines.
            // Images in its items are not shown, because the WinForms ToolTip takes only text and
            // a title.
            string text = args.Info.SuperTip != null ? args.Info.SuperTip.ToString() : args.Info.Text;
            toolTip.ToolTipTitle = args.Info.Title ?? string.Empty;
            toolTip.Show(text ?? string.Empty, control, e.X + 12, e.Y + 18);
        }

        public void ShowHint(string text, Point screenPoint)
        {
            Form form = Form.ActiveForm;
            if (form == null)
                return;
            toolTip.Show(text ?? string.Empty, form, form.PointToClient(screenPoint), toolTip.AutoPopDelay);
        }

        public void ShowHint(ToolTipControlInfo info)
        {
            ShowHint(info.SuperTip != null ? info.SuperTip.ToString() : info.Text, Cursor.Position);
        }

        public void HideHint()
        {
            Form form = Form.ActiveForm;
            if (form != null)
                toolTip.Hide(form);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                toolTip.Dispose();
            base.Dispose(disposing);
        }
    }

    /// <summary>Mouse event data that a handler can mark as handled.</summary>
    public class DXMouseEventArgs : MouseEventArgs
    {
        public DXMouseEventArgs(MouseButtons buttons, int clicks, int x, int y, int delta)
            : base(buttons, clicks, x, y, delta)
        {
        }

        public bool Handled { get; set; }

        /// <summary>The event data itself when it already is a DXMouseEventArgs, else a copy of it.</summary>
        public static DXMouseEventArgs GetMouseArgs(MouseEventArgs e)
        {
            return e as DXMouseEventArgs ?? new DXMouseEventArgs(e.Button, e.Clicks, e.X, e.Y, e.Delta);
        }
    }

    /// <summary>A point in report units, written in a report's resources as "x, y".</summary>
    [TypeConverter(typeof(PointFloatConverter))]
    public struct PointFloat
    {
        public PointFloat(float x, float y)
        {
            X = x;
            Y = y;
        }

        public float X { get; set; }
        public float Y { get; set; }
    }

    public class PointFloatConverter : TypeConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            if (!(value is string text))
                return base.ConvertFrom(context, culture, value);
            float[] xy = text.Split(',').Select(p => float.Parse(p, CultureInfo.InvariantCulture)).ToArray();
            return new PointFloat(xy[0], xy[1]);
        }
    }
}

namespace DevExpress.Utils.Drawing
{
    /// <summary>A Graphics with cached brushes for custom drawing.</summary>
    public class GraphicsCache : IDisposable
    {
        private readonly Dictionary<Color, SolidBrush> brushes = new Dictionary<Color, SolidBrush>();

        public GraphicsCache(Graphics graphics)
        {
            Graphics = graphics;
        }

        public Graphics Graphics { get; }

        internal Brush GetSolidBrush(Color color)
        {
            if (!brushes.TryGetValue(color, out SolidBrush brush))
                brushes[color] = brush = new SolidBrush(color);
            return brush;
        }

        public void Dispose()
        {
            foreach (SolidBrush brush in brushes.Values)
                brush.Dispose();
            brushes.Clear();
        }
    }
}

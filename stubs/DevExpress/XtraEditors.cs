/*
 * Stand-in for the editors of the DevExpress WinForms suite (DevExpress.XtraEditors): forms,
 * panels, buttons, labels and the value editors, written over plain WinForms controls. A value
 * editor hosts a plain control (TextBox, CheckBox, PictureBox...), keeps its EditValue and raises
 * EditValueChanging and EditValueChanged when the user or the code changes it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public enum ImageLocation { Default, TopLeft, TopCenter, TopRight, MiddleLeft, MiddleCenter, MiddleRight, BottomLeft, BottomCenter, BottomRight }

    public enum DropDownArrowStyle { Default, SplitButton, Show, Hide }

    public enum HotTrackSelectMode { SelectItemOnHotTrack, SelectItemOnClick, SelectItemOnHotTrackEx }

    public enum FormBorderEffect { Default, None, Shadow, Glow }

    public enum LabelAutoSizeMode { Default, None, Horizontal, Vertical }

    public enum ImageAlignToText { None, LeftTop, LeftCenter, LeftBottom, RightTop, RightCenter, RightBottom, TopLeft, TopCenter, TopRight, BottomLeft, BottomCenter, BottomRight }

    /// <summary>Settings that apply to every editor of the program.</summary>
    public static class WindowsFormsSettings
    {
        /// <summary>
        /// TouchUIMode is only stored in this stub, and no editor here reads it. In DevExpress,
        /// turning touch mode on enlarges the editors and their buttons.
        /// </summary>
        public static TouchUIMode TouchUIMode { get; set; } = TouchUIMode.Default;
    }

    public class XtraForm : Form
    {
        public XtraForm()
        {
            Appearance.Changed += (s, e) => Appearance.ApplyTo(this);
        }

        /// <summary>
        /// The skin settings held in LookAndFeel are stored on every control of this stub but never
        /// used to paint it, so each control keeps the plain WinForms look. DevExpress draws its
        /// controls with the skin chosen there.
        /// </summary>
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();

        public AppearanceObject Appearance { get; } = new AppearanceObject();

        /// <summary>
        /// FormBorderEffect and ActiveGlowColor are only stored here, so the form keeps the plain
        /// window frame. DevExpress draws a shadow or glow around a skinned form from these
        /// settings.
        /// </summary>
        public FormBorderEffect FormBorderEffect { get; set; }

        public Color ActiveGlowColor { get; set; }

        Exception loadError;

        /// <summary>Mono raises Load inside Show but hands its exception to Application.ThreadException;
        /// Windows Forms lets it reach the caller of Show, unshown, as the program expects (a dialog keeps Mono's way).</summary>
        protected override void OnLoad(EventArgs e)
        {
            try
            {
                base.OnLoad(e);
            }
            catch (Exception ex) when (!Modal)
            {
                loadError = ex;
            }
        }

        protected override void SetVisibleCore(bool value)
        {
            base.SetVisibleCore(value);
            Exception error = loadError;
            loadError = null;
            if (error == null)
                return;
            base.SetVisibleCore(false);
            System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(error).Throw();
        }
    }

    public class XtraUserControl : UserControl
    {
        public XtraUserControl()
        {
            Appearance.Changed += (s, e) => Appearance.ApplyTo(this);
        }

        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();

        public AppearanceObject Appearance { get; } = new AppearanceObject();
    }

    public class XtraScrollableControl : ScrollableControl
    {
        public XtraScrollableControl()
        {
            AutoScroll = true;
        }

        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();

        public AppearanceObject Appearance { get; } = new AppearanceObject();

        public bool FireScrollEventOnMouseWheel { get; set; }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            int before = VerticalScroll.Value;
            base.OnMouseWheel(e);
            if (FireScrollEventOnMouseWheel && VerticalScroll.Value != before)
                OnScroll(new ScrollEventArgs(e.Delta > 0 ? ScrollEventType.SmallDecrement : ScrollEventType.SmallIncrement, before, VerticalScroll.Value, ScrollOrientation.VerticalScroll));
        }
    }

    /// <summary>The base of the panels.</summary>
    public class XtraPanel : Panel
    {
    }

    /// <summary>A panel; BorderStyles.NoBorder hides its frame.</summary>
    public class PanelControl : XtraPanel, ISupportInitialize
    {
        private BorderStyles borderStyle = BorderStyles.Default;

        public PanelControl()
        {
            base.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        }

        public new BorderStyles BorderStyle
        {
            get { return borderStyle; }
            set
            {
                borderStyle = value;
                base.BorderStyle = value == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None
                    : value == BorderStyles.Style3D ? System.Windows.Forms.BorderStyle.Fixed3D : System.Windows.Forms.BorderStyle.FixedSingle;
            }
        }

        public AppearanceObject Appearance { get; } = new AppearanceObject();

        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();

        public bool AutoSizeInLayoutControl { get; set; }

        public void BeginInit()
        {
        }

        public virtual void EndInit()
        {
            Appearance.ApplyTo(this);
        }
    }

    /// <summary>A panel with its caption drawn in a band along the top.</summary>
    public class GroupControl : PanelControl
    {
        private const int CaptionHeight = 20;

        public GroupControl()
        {
            Padding = new Padding(2, CaptionHeight + 1, 2, 2);
            SetStyle(ControlStyles.ResizeRedraw, true);
        }

        public AppearanceObject AppearanceCaption { get; } = new AppearanceObject();

        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public override string Text
        {
            get { return base.Text; }
            set { base.Text = value; Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Rectangle band = new Rectangle(0, 0, Width, CaptionHeight);
            using (Brush brush = new SolidBrush(SystemColors.ControlLight))
                e.Graphics.FillRectangle(brush, band);
            Font font = AppearanceCaption.Options.UseFont ? AppearanceCaption.Font : Font;
            TextRenderer.DrawText(e.Graphics, Text, font, new Rectangle(4, 0, Width - 8, CaptionHeight),
                AppearanceCaption.Options.UseForeColor ? AppearanceCaption.ForeColor : ForeColor,
                TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
        }
    }

    public class LabelControl : Label
    {
        public LabelControl()
        {
            AutoSize = true;
        }

        public AppearanceObject Appearance { get; } = new AppearanceObject();

        /// <summary>
        /// Horizontal and Vertical both just turn on plain Label.AutoSize, so the label grows in
        /// width and never wraps. Reading the property back gives Default for either. In
        /// DevExpress, Vertical keeps the width fixed and wraps the text, growing the height
        /// instead.
        /// </summary>
        public LabelAutoSizeMode AutoSizeMode
        {
            get { return AutoSize ? LabelAutoSizeMode.Default : LabelAutoSizeMode.None; }
            set { AutoSize = value != LabelAutoSizeMode.None; }
        }

        /// <summary>
        /// AllowHtmlString is stored but ignored here, so a label with markup in its text shows the
        /// tags literally. DevExpress renders supported tags, such as bold or colour, when this is
        /// true.
        /// </summary>
        public bool AllowHtmlString { get; set; }

        public string ToolTip
        {
            get { return BaseControl.ToolTips.GetToolTip(this); }
            set { BaseControl.ToolTips.SetToolTip(this, value); }
        }

        /// <summary>
        /// ImageAlignToText is only stored, and this stub draws no image beside the label's text.
        /// DevExpress places the label's image at the chosen side of the text.
        /// </summary>
        public ImageAlignToText ImageAlignToText { get; set; }

        protected override void OnPaint(PaintEventArgs e)
        {
            Appearance.ApplyTo(this);
            if (Appearance.Options.UseTextOptions)
                TextAlign = AppearanceObject.ToContentAlignment(Appearance.TextOptions.HAlignment);
            base.OnPaint(e);
        }
    }

    public class SimpleButton : Button
    {
        public AppearanceObject Appearance { get; } = new AppearanceObject();

        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();

        /// <summary>
        /// Only MiddleCenter, TopCenter and MiddleRight get a placement of their own here. Every
        /// other value, TopLeft and BottomCenter among them, puts the image left of the text.
        /// DevExpress places the image at the location each value names, for example below the text
        /// for BottomCenter.
        /// </summary>
        public ImageLocation ImageLocation
        {
            get { return imageLocation; }
            set
            {
                imageLocation = value;
                switch (value)
                {
                    case ImageLocation.MiddleCenter: ImageAlign = ContentAlignment.MiddleCenter; TextImageRelation = TextImageRelation.Overlay; break;
                    case ImageLocation.TopCenter: ImageAlign = ContentAlignment.TopCenter; TextImageRelation = TextImageRelation.ImageAboveText; break;
                    case ImageLocation.MiddleRight: ImageAlign = ContentAlignment.MiddleRight; TextImageRelation = TextImageRelation.TextBeforeImage; break;
                    default: ImageAlign = ContentAlignment.MiddleLeft; TextImageRelation = TextImageRelation.ImageBeforeText; break;
                }
            }
        }

        private ImageLocation imageLocation;

        public bool AutoSizeInLayoutControl { get; set; }

        /// <summary>The images (an ImageList or ImageCollection) that ImageIndex picks from.</summary>
        public new object ImageList
        {
            get { return imageList; }
            set
            {
                imageList = value;
                base.ImageList = value as System.Windows.Forms.ImageList ?? (value as ImageCollection)?.ToImageList();
            }
        }

        private object imageList;

        public bool AllowFocus
        {
            get { return GetStyle(ControlStyles.Selectable); }
            set { SetStyle(ControlStyles.Selectable, value); }
        }
    }

    public class ShowDropDownControlEventArgs : EventArgs
    {
        public ShowDropDownControlEventArgs(object dropDownControl)
        {
            DropDownControl = dropDownControl;
        }

        public object DropDownControl { get; set; }

        public bool Allow { get; set; } = true;
    }

    public delegate void ShowDropDownControlEventHandler(object sender, ShowDropDownControlEventArgs e);

    /// <summary>
    /// A button that opens its drop-down (a popup menu or popup container) below itself when clicked
    /// on its arrow, or when clicked anywhere if it acts as a drop-down.
    /// </summary>
    public class DropDownButton : SimpleButton
    {
        private const int ArrowWidth = 16;

        public event ShowDropDownControlEventHandler ShowDropDownControl;

        public object DropDownControl { get; set; }

        public DropDownArrowStyle DropDownArrowStyle { get; set; }

        public object MenuManager { get; set; }

        protected override void OnPaint(PaintEventArgs pevent)
        {
            base.OnPaint(pevent);
            if (DropDownArrowStyle == DropDownArrowStyle.Hide)
                return;
            int x = Width - ArrowWidth;
            if (DropDownArrowStyle != DropDownArrowStyle.Show)
                pevent.Graphics.DrawLine(SystemPens.ControlDark, x, 4, x, Height - 5);
            Point c = new Point(x + ArrowWidth / 2, Height / 2);
            pevent.Graphics.FillPolygon(SystemBrushes.ControlText, new[] { new Point(c.X - 3, c.Y - 1), new Point(c.X + 4, c.Y - 1), new Point(c.X, c.Y + 3) });
        }

        protected override void OnClick(EventArgs e)
        {
            Point p = PointToClient(Cursor.Position);
            bool onArrow = DropDownArrowStyle != DropDownArrowStyle.Hide && p.X >= Width - ArrowWidth;
            if (onArrow)
            {
                ShowDropDown();
                return;
            }
            base.OnClick(e);
        }

        public void ShowDropDown()
        {
            ShowDropDownControlEventArgs args = new ShowDropDownControlEventArgs(DropDownControl);
            ShowDropDownControl?.Invoke(this, args);
            if (!args.Allow)
                return;
            object control = args.DropDownControl;
            Point below = PointToScreen(new Point(0, Height));
            if (control is XtraBars.PopupMenu menu)
            {
                menu.ShowPopup(below);
            }
            else if (control is XtraBars.PopupControlContainer container)
            {
                container.ShowPopup(below);
            }
        }

        public void HideDropDown()
        {
            if (DropDownControl is XtraBars.PopupMenu menu)
                menu.HidePopup();
            else if (DropDownControl is XtraBars.PopupControlContainer container)
                container.HidePopup();
        }
    }

    public class SplitterControl : Splitter
    {
    }

    /// <summary>A panel shown in a popup container editor's drop-down.</summary>
    public class PopupContainerControl : PanelControl
    {
        public PopupContainerEdit OwnerEdit { get; internal set; }
    }

    /// <summary>The base of the editor controls: tool tip and layout settings shared by them.</summary>
    public class BaseControl : Control
    {
        private static ErrorProvider errorProvider;
        private string errorText = string.Empty;
        private string toolTip;
        private bool showToolTips = true;

        /// <summary>The tool tips shown over editors and labels.</summary>
        internal static readonly System.Windows.Forms.ToolTip ToolTips = new System.Windows.Forms.ToolTip();

        public bool AutoSizeInLayoutControl { get; set; }

        public bool ShowToolTips
        {
            get { return showToolTips; }
            set { showToolTips = value; ShowToolTip(); }
        }

        public string ToolTip
        {
            get { return toolTip; }
            set { toolTip = value; ShowToolTip(); }
        }

        private void ShowToolTip()
        {
            string text = showToolTips ? toolTip : null;
            ToolTips.SetToolTip(this, text);
            foreach (Control child in Controls)
                ToolTips.SetToolTip(child, text);
        }

        /// <summary>An error shown by an error icon beside the control; empty hides it.</summary>
        public string ErrorText
        {
            get { return errorText; }
            set
            {
                errorText = value ?? string.Empty;
                if (errorProvider == null)
                    errorProvider = new ErrorProvider { BlinkStyle = ErrorBlinkStyle.NeverBlink };
                errorProvider.SetError(this, errorText);
            }
        }

        /// <summary>The editor's type name, by which callers tell editors apart.</summary>
        public override string ToString()
        {
            return GetType().ToString();
        }
    }

    /// <summary>
    /// The base of the value editors. It keeps EditValue and raises EditValueChanging (which may
    /// cancel or replace the new value) and EditValueChanged; its Properties hold the settings.
    /// </summary>
    public class BaseEdit : BaseControl, ISupportInitialize
    {
        private readonly RepositoryItem properties;
        private object editValue;
        private int updateLock;

        public BaseEdit()
        {
            properties = CreateRepositoryItem();
            properties.SetOwnerEdit(this);
            SetStyle(ControlStyles.Selectable, true);
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            Size = new Size(100, 20);
        }

        public event EventHandler EditValueChanged;

        public event ChangingEventHandler EditValueChanging;

        public event CustomDisplayTextEventHandler CustomDisplayText;

        public virtual string EditorTypeName => "BaseEdit";

        public RepositoryItem Properties => properties;

        public UserLookAndFeel LookAndFeel => properties.LookAndFeel;

        public object MenuManager { get; set; }

        public bool EnterMoveNextControl { get; set; }

        public virtual object EditValue
        {
            get { return editValue; }
            set { SetEditValue(value, false); }
        }

        public object OldEditValue { get; private set; }

        public BorderStyles BorderStyle
        {
            get { return properties.BorderStyle; }
            set { properties.BorderStyle = value; }
        }

        private bool loaded;

        /// <summary>Called once, when the editor's window has been made.</summary>
        protected virtual void OnLoaded()
        {
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            if (!loaded)
            {
                loaded = true;
                OnLoaded();
            }
        }

        public override string Text
        {
            get { return GetDisplayText(EditValue); }
            set { EditValue = value; }
        }

        public virtual string GetDisplayText(object value)
        {
            string text = properties.GetDisplayText(value);
            if (CustomDisplayText != null || properties.HasCustomDisplayText)
            {
                CustomDisplayTextEventArgs args = new CustomDisplayTextEventArgs(value, text);
                properties.RaiseCustomDisplayText(this, args);
                CustomDisplayText?.Invoke(this, args);
                text = args.DisplayText;
            }
            return text;
        }

        /// <summary>Sets the value; byUser tells that it came from typing or clicking.</summary>
        protected internal void SetEditValue(object value, bool byUser)
        {
            if (Equals(editValue, value))
                return;
            ChangingEventArgs args = new ChangingEventArgs(editValue, value);
            OnEditValueChanging(args);
            if (args.Cancel)
            {
                UpdateDisplay();
                return;
            }
            OldEditValue = editValue;
            editValue = args.NewValue;
            UpdateDisplay();
            OnEditValueChanged();
        }

        protected virtual void OnEditValueChanging(ChangingEventArgs e)
        {
            properties.RaiseEditValueChanging(this, e);
            EditValueChanging?.Invoke(this, e);
        }

        protected virtual void OnEditValueChanged()
        {
            properties.RaiseEditValueChanged(this);
            EditValueChanged?.Invoke(this, EventArgs.Empty);
            OnTextChanged(EventArgs.Empty);
        }

        /// <summary>Shows the current value in the hosted control.</summary>
        protected virtual void UpdateDisplay()
        {
            Invalidate();
        }

        /// <summary>Called when a setting in Properties changed.</summary>
        protected internal virtual void OnPropertiesChanged()
        {
            if (updateLock == 0)
                UpdateDisplay();
        }

        protected virtual RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItem();
        }

        protected bool IsUpdating => updateLock > 0;

        public virtual void BeginUpdate()
        {
            updateLock++;
        }

        public virtual void EndUpdate()
        {
            if (updateLock > 0 && --updateLock == 0)
                UpdateDisplay();
        }

        public virtual bool DoValidate()
        {
            CancelEventArgs args = new CancelEventArgs();
            OnValidating(args);
            if (args.Cancel)
                return false;
            OnValidated(EventArgs.Empty);
            return true;
        }

        public virtual Size CalcBestSize()
        {
            Size text = TextRenderer.MeasureText(Text ?? string.Empty, Font);
            return new Size(text.Width + 8, Math.Max(text.Height + 6, 20));
        }

        public void BeginInit()
        {
            updateLock++;
        }

        public void EndInit()
        {
            if (updateLock > 0)
                updateLock--;
            properties.Appearance.ApplyTo(this);
            UpdateDisplay();
        }

        /// <summary>Lets the hosted control's key and mouse events reach this editor's handlers.</summary>
        protected void ForwardEvents(Control inner)
        {
            inner.KeyDown += (s, e) => OnKeyDown(e);
            inner.KeyUp += (s, e) => OnKeyUp(e);
            inner.KeyPress += (s, e) => OnKeyPress(e);
            inner.Click += (s, e) => OnClick(e);
            inner.DoubleClick += (s, e) => OnDoubleClick(e);
            inner.MouseDown += (s, e) => OnMouseDown(e);
            inner.MouseUp += (s, e) => OnMouseUp(e);
            inner.MouseMove += (s, e) => OnMouseMove(e);
            inner.GotFocus += (s, e) => OnGotFocus(e);
            inner.LostFocus += (s, e) => OnLostFocus(e);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            properties.RaiseKeyDown(this, e);
            base.OnKeyDown(e);
            if (!e.Handled && EnterMoveNextControl && e.KeyCode == Keys.Enter && Parent != null)
                Parent.SelectNextControl(this, true, true, true, true);
        }

        protected override void OnClick(EventArgs e)
        {
            properties.RaiseClick(this, e);
            base.OnClick(e);
        }

        protected override void OnLeave(EventArgs e)
        {
            properties.RaiseLeave(this, e);
            base.OnLeave(e);
        }

        protected override void OnValidating(CancelEventArgs e)
        {
            properties.RaiseValidating(this, e);
            base.OnValidating(e);
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            UpdateDisplay();
        }
    }

    /// <summary>A one-line text editor over a TextBox; the typed text becomes the EditValue.</summary>
    public class TextEdit : BaseEdit
    {
        private bool showing;

        public TextEdit()
        {
            TextBox = new TextBox { BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle, Dock = DockStyle.Fill };
            TextBox.TextChanged += TextBox_TextChanged;
            TextBox.Validating += (s, e) => AcceptText();
            ForwardEvents(TextBox);
            Controls.Add(TextBox);
        }

        public override string EditorTypeName => "TextEdit";

        public new RepositoryItemTextEdit Properties => (RepositoryItemTextEdit)base.Properties;

        protected override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemTextEdit();
        }

        /// <summary>The plain text box the user types into.</summary>
        protected internal TextBox TextBox { get; }

        public override string Text
        {
            get { return TextBox.Text; }
            set { EditValue = value; }
        }

        public int SelectionStart
        {
            get { return TextBox.SelectionStart; }
            set { TextBox.SelectionStart = value; }
        }

        public int SelectionLength
        {
            get { return TextBox.SelectionLength; }
            set { TextBox.SelectionLength = value; }
        }

        public void ScrollToCaret()
        {
            TextBox.ScrollToCaret();
        }

        public void Select(int start, int length)
        {
            TextBox.Select(start, length);
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            if (!TextBox.Focused && TextBox.CanFocus)
                TextBox.Focus();
        }

        private void TextBox_TextChanged(object sender, EventArgs e)
        {
            if (showing)
                return;
            if (Properties.Mask.MaskType == Mask.MaskType.None || Properties.Mask.Accepts(TextBox.Text))
                SetEditValue(ParseText(TextBox.Text), true);
        }

        /// <summary>On leaving, text the mask rejects goes back to the last accepted value.</summary>
        private void AcceptText()
        {
            if (!Properties.Mask.Accepts(TextBox.Text))
                UpdateDisplay();
        }

        /// <summary>Turns typed text into the value; an empty text is null where null input is allowed.</summary>
        protected virtual object ParseText(string text)
        {
            if (text.Length == 0 && Properties.AllowNullInput == DefaultBoolean.True)
                return null;
            if (Properties.Mask.MaskType == Mask.MaskType.Numeric && text.Length > 0
                && decimal.TryParse(text, NumberStyles.Number, CultureInfo.CurrentCulture, out decimal number))
                return number;
            return text;
        }

        protected virtual string GetEditText(object value)
        {
            if (value == null || value == DBNull.Value)
                return string.Empty;
            if (Properties.Mask.UseMaskAsDisplayFormat && Properties.Mask.MaskType == Mask.MaskType.Numeric && value is IFormattable f)
                return f.ToString(Properties.Mask.EditMask, CultureInfo.CurrentCulture);
            if (!string.IsNullOrEmpty(Properties.EditFormat.FormatString))
                return Properties.EditFormat.GetDisplayText(value);
            return GetDisplayText(value);
        }

        protected override void UpdateDisplay()
        {
            if (IsUpdating)
                return;
            showing = true;
            try
            {
                string text = GetEditText(EditValue);
                if (TextBox.Text != text)
                    TextBox.Text = text;
                TextBox.ReadOnly = Properties.ReadOnly;
                TextBox.MaxLength = Properties.MaxLength > 0 ? Properties.MaxLength : 32767;
                TextBox.BorderStyle = Properties.BorderStyle == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle;
                if (Properties.Appearance.Options.UseTextOptions)
                    TextBox.TextAlign = AppearanceObject.ToHorizontalAlignment(Properties.Appearance.TextOptions.HAlignment);
                Properties.Appearance.ApplyTo(TextBox);
            }
            finally
            {
                showing = false;
            }
            base.UpdateDisplay();
        }
    }

    /// <summary>A text editor over a multi-line TextBox.</summary>
    public class MemoEdit : TextEdit
    {
        public MemoEdit()
        {
            TextBox.Multiline = true;
            TextBox.AcceptsReturn = true;
            TextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            Size = new Size(100, 96);
        }

        public override string EditorTypeName => "MemoEdit";

        /// <summary>Mono gives the text box one line's height as its window is made: laid out again, it fills the editor.</summary>
        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            PerformLayout();
        }

        public new RepositoryItemMemoEdit Properties => (RepositoryItemMemoEdit)base.Properties;

        protected override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemMemoEdit();
        }

        public string[] Lines
        {
            get { return TextBox.Lines; }
            set { EditValue = string.Join(Environment.NewLine, value ?? new string[0]); }
        }

        protected override void UpdateDisplay()
        {
            base.UpdateDisplay();
            TextBox.ScrollBars = Properties.ScrollBars;
            TextBox.WordWrap = Properties.WordWrap;
        }
    }

    /// <summary>A text editor with buttons at its side; a click on one raises ButtonClick with that button.</summary>
    public class ButtonEdit : TextEdit
    {
        private readonly FlowLayoutPanel buttonPanel;

        public ButtonEdit()
        {
            buttonPanel = new FlowLayoutPanel { Dock = DockStyle.Right, AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink, WrapContents = false, Margin = Padding.Empty, Padding = Padding.Empty };
            Controls.Add(buttonPanel);
            Properties.Buttons.CollectionChanged += (s, e) => RebuildButtons();
        }

        public override string EditorTypeName => "ButtonEdit";

        public new RepositoryItemButtonEdit Properties => (RepositoryItemButtonEdit)base.Properties;

        protected override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemButtonEdit();
        }

        private void RebuildButtons()
        {
            buttonPanel.Controls.Clear();
            foreach (EditorButton editorButton in Properties.Buttons)
            {
                if (!editorButton.Visible)
                    continue;
                EditorButton current = editorButton;
                Button button = new Button
                {
                    Text = current.Image == null ? current.DisplayText : current.Caption,
                    Image = current.Image,
                    Enabled = current.Enabled,
                    Width = current.Width > 0 ? current.Width : Math.Max(20, TextRenderer.MeasureText(current.DisplayText, Font).Width + 8),
                    Height = Math.Max(18, Height - 2),
                    Margin = Padding.Empty,
                    TabStop = false,
                    Tag = current
                };
                button.Click += (s, e) => PerformClick(current);
                buttonPanel.Controls.Add(button);
            }
        }

        /// <summary>Acts as a click on the given button.</summary>
        public virtual void PerformClick(EditorButton button)
        {
            if (Properties.ReadOnly && !(this is PopupBaseEdit))
                return;
            ButtonPressedEventArgs args = new ButtonPressedEventArgs(button);
            button.RaiseClick(this);
            Properties.RaiseButtonPressed(this, args);
            OnButtonClick(args);
        }

        protected virtual void OnButtonClick(ButtonPressedEventArgs e)
        {
            Properties.RaiseButtonClick(this, e);
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            RebuildButtons();
        }

        protected override void UpdateDisplay()
        {
            base.UpdateDisplay();
            TextBox.Visible = Properties.TextEditStyle != TextEditStyles.HideTextEditor;
            if (Properties.TextEditStyle == TextEditStyles.DisableTextEditor)
                TextBox.ReadOnly = true;
            if (IsHandleCreated)
                RebuildButtons();
        }
    }

    /// <summary>A button editor that opens a drop-down under itself.</summary>
    public class PopupBaseEdit : ButtonEdit
    {
        private ToolStripDropDown dropDown;
        private PopupCloseMode closeMode;

        public PopupBaseEdit()
        {
            TextBox.MouseDown += (s, e) =>
            {
                if (Properties.TextEditStyle == TextEditStyles.DisableTextEditor && Properties.ShowDropDown != ShowDropDown.Never)
                    ShowPopup();
            };
        }

        public event CancelEventHandler QueryPopUp;

        public new RepositoryItemPopupBase Properties => (RepositoryItemPopupBase)base.Properties;

        protected override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemPopupBase();
        }

        private bool IsPopupOpen => dropDown != null && dropDown.Visible;

        public virtual ToolStripDropDown PopupWindow => dropDown;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                dropDown?.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>The control shown in the drop-down, made fresh for each opening.</summary>
        protected virtual Control CreatePopupControl()
        {
            return null;
        }

        protected override void OnButtonClick(ButtonPressedEventArgs e)
        {
            base.OnButtonClick(e);
            if (e.Button.Kind == ButtonPredefines.Combo || e.Button.Kind == ButtonPredefines.DropDown || e.Button.Kind == ButtonPredefines.Down)
            {
                if (IsPopupOpen)
                    ClosePopup();
                else
                    ShowPopup();
            }
        }

        public virtual void ShowPopup()
        {
            if (Properties.ReadOnly && Properties.AllowDropDownWhenReadOnly != DefaultBoolean.True)
                return;
            CancelEventArgs query = new CancelEventArgs();
            Properties.RaiseQueryPopUp(this, query);
            QueryPopUp?.Invoke(this, query);
            if (query.Cancel)
                return;
            Control content = CreatePopupControl();
            if (content == null)
                return;
            ClosePopup();
            ToolStripDropDown previous = dropDown;
            dropDown = new ToolStripDropDown { AutoClose = true, Padding = Padding.Empty };
            if (content.Width < Width && !(content is PopupContainerControl))
                content.Width = Width;
            Size min = Properties.PopupFormMinSize;
            if (content.Width < min.Width) content.Width = min.Width;
            if (content.Height < min.Height) content.Height = min.Height;
            ToolStripControlHost host = new ToolStripControlHost(content) { Margin = Padding.Empty, Padding = Padding.Empty, AutoSize = false, Size = content.Size };
            dropDown.Items.Add(host);
            closeMode = PopupCloseMode.Normal;
            ToolStripDropDown shown = dropDown;
            shown.Closed += (s, e) => OnPopupClosed(shown, content);
            Properties.RaisePopup(this);
            dropDown.Show(this, new Point(0, Height));
            // a closed drop-down may still hold Mono's mouse capture until another one is shown: it goes then
            previous?.Dispose();
            content.Focus();
        }

        /// <summary>Closes the drop-down; a value picked in it is kept.</summary>
        public virtual void ClosePopup()
        {
            ClosePopup(PopupCloseMode.Normal);
        }

        protected void ClosePopup(PopupCloseMode mode)
        {
            closeMode = mode;
            if (dropDown != null && dropDown.Visible)
                dropDown.Close();
        }

        protected void CancelPopup()
        {
            ClosePopup(PopupCloseMode.Cancel);
        }

        /// <summary>Whether the drop-down's control was made for one opening (and goes with it).</summary>
        protected virtual bool OwnsPopupControl => true;

        private void OnPopupClosed(ToolStripDropDown shown, Control content)
        {
            if (!OwnsPopupControl)
                content.Parent = null;
            ClosedEventArgs args = new ClosedEventArgs(closeMode);
            Properties.RaiseClosed(this, args);
        }
    }

    /// <summary>A text editor with a list of items to pick from; the picked item becomes the EditValue.</summary>
    public class ComboBoxEdit : PopupBaseEdit
    {
        private int selectedIndex = -1;

        public ComboBoxEdit()
        {
            Properties.Items.CollectionChanged += (s, e) => SyncSelectedIndex();
            TextBox.KeyDown += TextBox_KeyDown;
        }

        public event EventHandler SelectedIndexChanged;

        public override string EditorTypeName => "ComboBoxEdit";

        public new RepositoryItemComboBox Properties => (RepositoryItemComboBox)base.Properties;

        protected override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemComboBox();
        }

        public int SelectedIndex
        {
            get { return selectedIndex; }
            set
            {
                if (value < -1 || value >= Properties.Items.Count)
                    value = -1;
                EditValue = value == -1 ? null : Properties.Items[value];
            }
        }

        public object SelectedItem
        {
            get { return selectedIndex >= 0 ? Properties.Items[selectedIndex] : null; }
            set { EditValue = value; }
        }

        protected override object ParseText(string text)
        {
            foreach (object item in Properties.Items)
                if (Properties.GetDisplayText(item) == text)
                    return item;
            return base.ParseText(text);
        }

        protected override void OnEditValueChanged()
        {
            SyncSelectedIndex();
            base.OnEditValueChanged();
        }

        private void SyncSelectedIndex()
        {
            int index = Properties.Items.IndexOf(EditValue);
            if (index < 0 && EditValue != null)
                for (int i = 0; i < Properties.Items.Count && index < 0; i++)
                    if (Equals(Properties.Items[i]?.ToString(), EditValue.ToString()) && EditValue is string)
                        index = i;
            if (index == selectedIndex)
                return;
            selectedIndex = index;
            Properties.RaiseSelectedIndexChanged(this);
            SelectedIndexChanged?.Invoke(this, EventArgs.Empty);
        }

        private void TextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (Properties.ReadOnly || Properties.Items.Count == 0)
                return;
            if (e.KeyCode == Keys.Down && e.Alt || e.KeyCode == Keys.F4)
            {
                ShowPopup();
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Down)
            {
                SetEditValue(Properties.Items[Math.Min(selectedIndex + 1, Properties.Items.Count - 1)], true);
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Up)
            {
                SetEditValue(Properties.Items[Math.Max(selectedIndex - 1, 0)], true);
                e.Handled = true;
            }
        }

        protected override void OnDoubleClick(EventArgs e)
        {
            base.OnDoubleClick(e);
            if (Properties.CycleOnDblClick && !Properties.ReadOnly && Properties.Items.Count > 0)
                SetEditValue(Properties.Items[(selectedIndex + 1) % Properties.Items.Count], true);
        }

        protected override Control CreatePopupControl()
        {
            ListBox list = new ListBox { IntegralHeight = false, BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle };
            foreach (object item in Properties.Items)
                list.Items.Add(Properties.GetDisplayText(item));
            list.Height = Math.Max(1, Math.Min(Properties.Items.Count, Properties.DropDownRows)) * list.ItemHeight + 4;
            list.SelectedIndex = selectedIndex;
            if (Properties.HotTrackItems)
                list.MouseMove += (s, e) =>
                {
                    int i = list.IndexFromPoint(e.Location);
                    if (i >= 0 && list.SelectedIndex != i)
                        list.SelectedIndex = i;
                };
            list.MouseClick += (s, e) => PickFromList(list);
            list.KeyDown += (s, e) =>
            {
                if (e.KeyCode == Keys.Enter)
                    PickFromList(list);
                else if (e.KeyCode == Keys.Escape)
                    CancelPopup();
            };
            return list;
        }

        private void PickFromList(ListBox list)
        {
            int index = list.SelectedIndex;
            ClosePopup();
            if (index >= 0 && index < Properties.Items.Count && !Properties.ReadOnly)
                SetEditValue(Properties.Items[index], true);
        }
    }

    /// <summary>A combo box whose items carry a value, a description and an image.</summary>
    public class ImageComboBoxEdit : ComboBoxEdit
    {
        public override string EditorTypeName => "ImageComboBoxEdit";

        public new RepositoryItemImageComboBox Properties => (RepositoryItemImageComboBox)base.Properties;

        protected override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemImageComboBox();
        }

        public override object EditValue
        {
            get { return base.EditValue; }
            set { base.EditValue = value is ImageComboBoxItem item ? item.Value : value; }
        }

        public new ImageComboBoxItem SelectedItem
        {
            get { return Properties.Items.GetItem(EditValue); }
            set { EditValue = value?.Value; }
        }
    }

    /// <summary>An editor whose drop-down lists the rows of a data source; the EditValue is the picked row's key.</summary>
    public class LookUpEdit : PopupBaseEdit
    {
        public override string EditorTypeName => "LookUpEdit";

        public new RepositoryItemLookUpEdit Properties => (RepositoryItemLookUpEdit)base.Properties;

        protected override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemLookUpEdit();
        }

        protected override object ParseText(string text)
        {
            foreach (object row in Properties.GetRows())
                if (Properties.GetDisplayValue(row) == text)
                    return Properties.GetKeyValue(row);
            return EditValue;
        }

        protected override Control CreatePopupControl()
        {
            IList rows = Properties.GetRows();
            ListView list = new ListView { View = View.Details, FullRowSelect = true, HideSelection = false, MultiSelect = false, HeaderStyle = Properties.ShowHeader ? ColumnHeaderStyle.Nonclickable : ColumnHeaderStyle.None };
            List<string> fields = Properties.Columns.Count > 0
                ? Properties.Columns.Cast<LookUpColumnInfo>().Where(c => c.Visible).Select(c => c.FieldName).ToList()
                : new List<string> { Properties.DisplayMember };
            List<LookUpColumnInfo> columns = fields.Select(f => Properties.Columns[f] ?? new LookUpColumnInfo(f, f)).ToList();
            foreach (LookUpColumnInfo column in columns)
                list.Columns.Add(column.Caption ?? column.FieldName, -2);
            for (int i = 0; i < rows.Count; i++)
            {
                object row = rows[i];
                ListViewItem item = new ListViewItem(columns.Select(c => Convert.ToString(RepositoryItemLookUpEditBase.GetFieldValue(row, c.FieldName)) ?? string.Empty).ToArray()) { Tag = row };
                list.Items.Add(item);
                if (Equals(Properties.GetKeyValue(row), EditValue))
                    item.Selected = true;
            }
            if (columns.Count == 1)
                list.Columns[0].Width = Math.Max(Width - 8, 60);
            else
                list.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
            int visibleRows = Math.Max(1, Math.Min(rows.Count, Properties.DropDownRows));
            list.Height = visibleRows * 18 + (Properties.ShowHeader ? 24 : 6);
            list.Width = Math.Max(Width, list.Columns.Cast<ColumnHeader>().Sum(c => c.Width) + 24);
            list.MouseClick += (s, e) => Pick(list);
            list.KeyDown += (s, e) =>
            {
                if (e.KeyCode == Keys.Enter)
                    Pick(list);
            };
            return list;
        }

        private void Pick(ListView list)
        {
            object row = list.SelectedItems.Count > 0 ? list.SelectedItems[0].Tag : null;
            ClosePopup();
            if (row != null && !Properties.ReadOnly)
                SetEditValue(Properties.GetKeyValue(row), true);
        }
    }

    /// <summary>A date editor: the text is the date, the drop-down a month calendar.</summary>
    public class DateEdit : PopupBaseEdit
    {
        public override string EditorTypeName => "DateEdit";

        public new RepositoryItemDateEdit Properties => (RepositoryItemDateEdit)base.Properties;

        protected override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemDateEdit();
        }

        public DateTime DateTime
        {
            get { return EditValue is DateTime d ? d : DateTime.MinValue; }
            set { EditValue = value; }
        }

        protected override object ParseText(string text)
        {
            if (text.Length == 0)
                return Properties.AllowNullInput == DefaultBoolean.False ? EditValue : null;
            return DateTime.TryParse(text, CultureInfo.CurrentCulture, DateTimeStyles.None, out DateTime date) ? date : EditValue;
        }

        protected override string GetEditText(object value)
        {
            if (value is DateTime date)
            {
                if (date == Properties.NullDate as DateTime? || date == DateTime.MinValue)
                    return string.Empty;
                string format = !string.IsNullOrEmpty(Properties.Mask.EditMask) ? Properties.Mask.EditMask
                    : !string.IsNullOrEmpty(Properties.DisplayFormat.FormatString) ? Properties.DisplayFormat.FormatString : "d";
                return date.ToString(format, CultureInfo.CurrentCulture);
            }
            return base.GetEditText(value);
        }

        protected override Control CreatePopupControl()
        {
            MonthCalendar calendar = new MonthCalendar { MaxSelectionCount = 1 };
            if (EditValue is DateTime d && d >= calendar.MinDate && d <= calendar.MaxDate)
                calendar.SetDate(d);
            if (Properties.MinValue > calendar.MinDate)
                calendar.MinDate = Properties.MinValue;
            if (Properties.MaxValue > Properties.MinValue && Properties.MaxValue < calendar.MaxDate)
                calendar.MaxDate = Properties.MaxValue;
            calendar.DateSelected += (s, e) =>
            {
                DateTime old = EditValue is DateTime o ? o : DateTime.MinValue;
                ClosePopup();
                if (!Properties.ReadOnly)
                    SetEditValue(e.Start.Date + old.TimeOfDay, true);
            };
            return calendar;
        }
    }

    /// <summary>An editor for a number, with spin buttons and the arrow keys stepping by Increment.</summary>
    public class BaseSpinEdit : ButtonEdit
    {
        public BaseSpinEdit()
        {
            TextBox.KeyDown += (s, e) =>
            {
                if (e.KeyCode == Keys.Up) { Spin(true); e.Handled = true; }
                else if (e.KeyCode == Keys.Down) { Spin(false); e.Handled = true; }
            };
        }

        public new RepositoryItemBaseSpinEdit Properties => (RepositoryItemBaseSpinEdit)base.Properties;

        protected override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemBaseSpinEdit();
        }

        protected override void OnButtonClick(ButtonPressedEventArgs e)
        {
            base.OnButtonClick(e);
            if (e.Button.Kind == ButtonPredefines.SpinUp || e.Button.Kind == ButtonPredefines.Up || e.Button.Kind == ButtonPredefines.SpinRight || e.Button.Kind == ButtonPredefines.Plus)
                Spin(true);
            else if (e.Button.Kind == ButtonPredefines.SpinDown || e.Button.Kind == ButtonPredefines.Down || e.Button.Kind == ButtonPredefines.SpinLeft || e.Button.Kind == ButtonPredefines.Minus)
                Spin(false);
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            if (Properties.AllowMouseWheel && e.Delta != 0)
                Spin(e.Delta > 0);
        }

        protected virtual void Spin(bool up)
        {
        }
    }

    public class SpinEdit : BaseSpinEdit
    {
        public SpinEdit()
        {
            base.EditValue = 0m;
        }

        public override string EditorTypeName => "SpinEdit";

        public new RepositoryItemSpinEdit Properties => (RepositoryItemSpinEdit)base.Properties;

        protected override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemSpinEdit();
        }

        public decimal Value
        {
            get
            {
                try { return EditValue == null || EditValue == DBNull.Value ? 0m : Convert.ToDecimal(EditValue, CultureInfo.CurrentCulture); }
                catch (FormatException) { return 0m; }
            }
            set { EditValue = Properties.Clamp(value); }
        }

        protected override object ParseText(string text)
        {
            if (text.Length == 0 && Properties.AllowNullInput == DefaultBoolean.True)
                return null;
            return decimal.TryParse(text, NumberStyles.Number, CultureInfo.CurrentCulture, out decimal number) ? Properties.Clamp(number) : EditValue;
        }

        protected override void Spin(bool up)
        {
            if (Properties.ReadOnly)
                return;
            SetEditValue(Properties.Clamp(Value + (up ? Properties.Increment : -Properties.Increment)), true);
        }
    }

    /// <summary>An editor for a time of day; the spin buttons step the hour.</summary>
    public class TimeEdit : BaseSpinEdit
    {
        public override string EditorTypeName => "TimeEdit";

        public new RepositoryItemTimeEdit Properties => (RepositoryItemTimeEdit)base.Properties;

        protected override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemTimeEdit();
        }

        public DateTime Time
        {
            get { return EditValue is DateTime d ? d : DateTime.MinValue; }
            set { EditValue = value; }
        }

        protected override string GetEditText(object value)
        {
            if (value is DateTime time)
                return time.ToString(!string.IsNullOrEmpty(Properties.Mask.EditMask) ? Properties.Mask.EditMask : "T", CultureInfo.CurrentCulture);
            if (value is TimeSpan span)
                return span.ToString();
            return base.GetEditText(value);
        }

        protected override object ParseText(string text)
        {
            if (text.Length == 0 && Properties.AllowNullInput == DefaultBoolean.True)
                return null;
            if (DateTime.TryParse(text, CultureInfo.CurrentCulture, DateTimeStyles.NoCurrentDateDefault, out DateTime time))
                return Time.Date + time.TimeOfDay;
            return EditValue;
        }

        /// <summary>
        /// Each spin here moves the time by one hour, wherever the caret is. The DevExpress
        /// TimeEdit steps the part of the time under the caret, such as the minutes or seconds.
        /// </summary>
        protected override void Spin(bool up)
        {
            if (!Properties.ReadOnly)
                SetEditValue(Time.AddHours(up ? 1 : -1), true);
        }
    }

    /// <summary>A button editor that shows its value as a link; a click opens it.</summary>
    public class HyperLinkEdit : ButtonEdit
    {
        public HyperLinkEdit()
        {
            TextBox.ForeColor = Color.Blue;
            TextBox.Font = new Font(TextBox.Font, FontStyle.Underline);
            TextBox.Cursor = Cursors.Hand;
            TextBox.ReadOnly = true;
            TextBox.Click += (s, e) => ShowBrowser();
        }

        public event OpenLinkEventHandler OpenLink;

        public override string EditorTypeName => "HyperLinkEdit";

        public new RepositoryItemHyperLinkEdit Properties => (RepositoryItemHyperLinkEdit)base.Properties;

        protected override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemHyperLinkEdit();
        }

        /// <summary>
        /// This stub only raises OpenLink, and nothing opens the link afterwards. The DevExpress
        /// HyperLinkEdit starts the link target, typically in the default browser, unless a handler
        /// marks the event handled.
        /// </summary>
        private void ShowBrowser()
        {
            OpenLinkEventArgs args = new OpenLinkEventArgs(EditValue);
            Properties.RaiseOpenLink(this, args);
            OpenLink?.Invoke(this, args);
        }
    }

    /// <summary>A popup editor whose drop-down is a PopupContainerControl.</summary>
    public class PopupContainerEdit : PopupBaseEdit
    {
        public override string EditorTypeName => "PopupContainerEdit";

        public new RepositoryItemPopupContainerEdit Properties => (RepositoryItemPopupContainerEdit)base.Properties;

        protected override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemPopupContainerEdit();
        }

        protected override bool OwnsPopupControl => false;

        protected override Control CreatePopupControl()
        {
            PopupContainerControl control = Properties.PopupControl;
            if (control != null)
            {
                control.OwnerEdit = this;
                control.Visible = true;
            }
            return control;
        }
    }

    /// <summary>A check box editor; EditValue is the checked state (true, false, or null for neither).</summary>
    public class CheckEdit : BaseEdit
    {
        private readonly CheckBox checkBox;
        private bool showing;

        public CheckEdit()
        {
            checkBox = new CheckBox { Dock = DockStyle.Fill, AutoCheck = true };
            checkBox.CheckStateChanged += CheckBox_CheckStateChanged;
            ForwardEvents(checkBox);
            Controls.Add(checkBox);
            base.EditValue = false;
            UpdateDisplay();
        }

        public event EventHandler CheckedChanged;

        public override string EditorTypeName => "CheckEdit";

        public new RepositoryItemCheckEdit Properties => (RepositoryItemCheckEdit)base.Properties;

        protected override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemCheckEdit();
        }

        public bool Checked
        {
            get { return CheckState == CheckState.Checked; }
            set { EditValue = value; }
        }

        public CheckState CheckState
        {
            get
            {
                if (Equals(EditValue, true))
                    return CheckState.Checked;
                if (Equals(EditValue, false))
                    return CheckState.Unchecked;
                return Properties.NullStyle == StyleIndeterminate.Unchecked ? CheckState.Unchecked : CheckState.Indeterminate;
            }
            set
            {
                EditValue = value == CheckState.Checked ? (object)true : value == CheckState.Unchecked ? (object)false : null;
            }
        }

        public override string Text
        {
            get { return Properties.Caption; }
            set { Properties.Caption = value; }
        }

        private void CheckBox_CheckStateChanged(object sender, EventArgs e)
        {
            if (showing)
                return;
            SetEditValue(checkBox.CheckState == CheckState.Checked, true);
        }

        protected override void OnEditValueChanged()
        {
            base.OnEditValueChanged();
            Properties.RaiseCheckedChanged(this);
            CheckedChanged?.Invoke(this, EventArgs.Empty);
        }

        protected override void UpdateDisplay()
        {
            showing = true;
            try
            {
                checkBox.CheckState = CheckState;
                checkBox.Text = Properties.Caption;
                checkBox.AutoCheck = !Properties.ReadOnly;
                checkBox.CheckAlign = Properties.GlyphAlignment == HorzAlignment.Far ? ContentAlignment.MiddleRight
                    : Properties.GlyphAlignment == HorzAlignment.Center ? ContentAlignment.MiddleCenter : ContentAlignment.MiddleLeft;
                if (Properties.CheckStyle == CheckStyles.Radio)
                    checkBox.Appearance = System.Windows.Forms.Appearance.Normal;
                Properties.Appearance.ApplyTo(checkBox);
            }
            finally
            {
                showing = false;
            }
            base.UpdateDisplay();
        }
    }

    /// <summary>An editor showing an image; EditValue is the Image (or its bytes).</summary>
    public class PictureEdit : BaseEdit
    {
        private readonly PictureBox pictureBox;

        public PictureEdit()
        {
            pictureBox = new PictureBox { Dock = DockStyle.Fill, SizeMode = PictureBoxSizeMode.Zoom };
            ForwardEvents(pictureBox);
            Controls.Add(pictureBox);
        }

        public override string EditorTypeName => "PictureEdit";

        public new RepositoryItemPictureEdit Properties => (RepositoryItemPictureEdit)base.Properties;

        protected override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemPictureEdit();
        }

        public Image Image
        {
            get { return pictureBox.Image; }
            set { EditValue = value; }
        }

        /// <summary>Lets the user pick an image file and shows it.</summary>
        public void LoadImage()
        {
            using (OpenFileDialog dialog = new OpenFileDialog { Filter = "Images|*.bmp;*.gif;*.jpg;*.jpeg;*.png;*.ico;*.tif;*.tiff|All files|*.*" })
            {
                if (dialog.ShowDialog(FindForm()) != DialogResult.OK)
                    return;
                SetEditValue(Image.FromStream(new System.IO.MemoryStream(System.IO.File.ReadAllBytes(dialog.FileName))), true);
            }
        }

        protected override void UpdateDisplay()
        {
            Image image = EditValue as Image;
            if (image == null && EditValue is byte[] bytes && bytes.Length > 0)
            {
                try { image = Image.FromStream(new System.IO.MemoryStream(bytes)); }
                catch (ArgumentException) { image = null; }
            }
            pictureBox.Image = image ?? Properties.InitialImage;
            switch (Properties.SizeMode)
            {
                case PictureSizeMode.Stretch:
                case PictureSizeMode.StretchHorizontal:
                case PictureSizeMode.StretchVertical:
                    pictureBox.SizeMode = PictureBoxSizeMode.StretchImage; break;
                case PictureSizeMode.Clip: pictureBox.SizeMode = PictureBoxSizeMode.Normal; break;
                case PictureSizeMode.Squeeze:
                    pictureBox.SizeMode = pictureBox.Image != null && pictureBox.Image.Width <= Width && pictureBox.Image.Height <= Height
                        ? PictureBoxSizeMode.CenterImage : PictureBoxSizeMode.Zoom;
                    break;
                default: pictureBox.SizeMode = PictureBoxSizeMode.Zoom; break;
            }
            Properties.Appearance.ApplyTo(pictureBox);
            base.UpdateDisplay();
        }
    }

    /// <summary>A group of radio buttons, one per item; EditValue is the chosen item's value.</summary>
    public class RadioGroup : BaseEdit
    {
        private readonly TableLayoutPanel panel;
        private bool showing;

        public RadioGroup()
        {
            panel = new TableLayoutPanel { Dock = DockStyle.Fill };
            Controls.Add(panel);
            Properties.Items.CollectionChanged += (s, e) => RebuildItems();
        }

        public event EventHandler SelectedIndexChanged;

        public override string EditorTypeName => "RadioGroup";

        public new RepositoryItemRadioGroup Properties => (RepositoryItemRadioGroup)base.Properties;

        protected override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemRadioGroup();
        }

        public int SelectedIndex
        {
            get { return Properties.Items.GetItemIndexByValue(EditValue); }
            set { EditValue = value >= 0 && value < Properties.Items.Count ? Properties.Items[value].Value : null; }
        }

        private void RebuildItems()
        {
            panel.SuspendLayout();
            panel.Controls.Clear();
            int count = Properties.Items.Count;
            int columns = Properties.Columns > 0 ? Properties.Columns : Math.Max(1, count);
            panel.ColumnCount = columns;
            panel.RowCount = Math.Max(1, (count + columns - 1) / columns);
            panel.ColumnStyles.Clear();
            for (int c = 0; c < columns; c++)
                panel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f / columns));
            for (int i = 0; i < count; i++)
            {
                RadioGroupItem item = Properties.Items[i];
                RadioButton button = new RadioButton { Text = item.Description, Enabled = item.Enabled, AutoSize = true, Tag = item };
                button.CheckedChanged += (s, e) =>
                {
                    if (!showing && button.Checked && !Properties.ReadOnly)
                        SetEditValue(item.Value, true);
                };
                ForwardEvents(button);
                panel.Controls.Add(button, i % columns, i / columns);
            }
            panel.ResumeLayout();
            UpdateDisplay();
        }

        protected override void OnEditValueChanged()
        {
            base.OnEditValueChanged();
            Properties.RaiseSelectedIndexChanged(this);
            SelectedIndexChanged?.Invoke(this, EventArgs.Empty);
        }

        protected override void UpdateDisplay()
        {
            showing = true;
            try
            {
                foreach (RadioButton button in panel.Controls.OfType<RadioButton>())
                    button.Checked = Equals(((RadioGroupItem)button.Tag).Value, EditValue);
                Properties.Appearance.ApplyTo(panel);
            }
            finally
            {
                showing = false;
            }
            base.UpdateDisplay();
        }
    }

    public class ListBoxControl : ListBox, ISupportInitialize
    {
        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        private BorderStyles borderStyle;

        public AppearanceObject Appearance { get; } = new AppearanceObject();

        public new BorderStyles BorderStyle
        {
            get { return borderStyle; }
            set
            {
                borderStyle = value;
                base.BorderStyle = value == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle;
            }
        }

        public object GetItem(int index)
        {
            return index >= 0 && index < Items.Count ? Items[index] : null;
        }

        /// <summary>
        /// HotTrackSelectMode is only stored, so moving the mouse over the list never changes its
        /// selection. DevExpress can select the item under the pointer, depending on this mode.
        /// </summary>
        public HotTrackSelectMode HotTrackSelectMode { get; set; }

    }

    public class ImageListBoxControl : ListBoxControl
    {
    }

    public class CheckedListBoxControl : CheckedListBox, ISupportInitialize
    {
        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        public AppearanceObject Appearance { get; } = new AppearanceObject();

        public object GetItem(int index)
        {
            return index >= 0 && index < Items.Count ? Items[index] : null;
        }

        /// <summary>The size that shows every item without scrolling.</summary>
        public Size CalcBestSize()
        {
            int width = 0;
            foreach (object item in Items)
                width = Math.Max(width, TextRenderer.MeasureText(GetItemText(item), Font).Width);
            return new Size(width + 24 + SystemInformation.VerticalScrollBarWidth, Math.Max(1, Items.Count) * ItemHeight + 6);
        }
    }

    /// <summary>Message boxes shown with the program's look.</summary>
    public static class XtraMessageBox
    {
        /// <summary>
        /// AllowCustomLookAndFeel is only stored, and every Show overload below passes straight to
        /// the system MessageBox. The dialog is therefore never skinned, unlike DevExpress, which
        /// shows its own message form with the program's look.
        /// </summary>
        public static bool AllowCustomLookAndFeel { get; set; }

        public static DialogResult Show(string text) => MessageBox.Show(text);

        public static DialogResult Show(string text, string caption) => MessageBox.Show(text, caption);

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons) => MessageBox.Show(text, caption, buttons);

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) => MessageBox.Show(text, caption, buttons, icon);

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton) => MessageBox.Show(text, caption, buttons, icon, defaultButton);

        public static DialogResult Show(IWin32Window owner, string text) => MessageBox.Show(owner, text);

        public static DialogResult Show(IWin32Window owner, string text, string caption) => MessageBox.Show(owner, text, caption);

        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons) => MessageBox.Show(owner, text, caption, buttons);

        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) => MessageBox.Show(owner, text, caption, buttons, icon);

        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton) => MessageBox.Show(owner, text, caption, buttons, icon, defaultButton);
    }
}

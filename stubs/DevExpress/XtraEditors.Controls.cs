/*
 * Stand-in for the editor helper types of the DevExpress WinForms suite (DevExpress.XtraEditors
 * .Controls and .Mask): editor buttons, item collections, event arguments and settings, written
 * over plain WinForms.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using DevExpress.Utils;

namespace DevExpress.XtraEditors.Controls
{
    public enum ButtonPredefines { Glyph, Close, Right, Left, Up, Down, Ok, Plus, Minus, Redo, Undo, Down2, Combo, Ellipsis, Delete, DropDown, Search, Clear, SpinUp, SpinDown, SpinRight, SpinLeft }

    public enum BorderStyles { Default, NoBorder, Simple, Flat, HotFlat, UltraFlat, Style3D, Office2003 }

    public enum TextEditStyles { Standard, DisableTextEditor, HideTextEditor }

    public enum StyleIndeterminate { Unchecked, Grayed, Inactive, Checked }

    public enum CheckStyles { Standard, Radio, UserDefined }

    public enum PictureSizeMode { Clip, Stretch, Zoom, Squeeze, StretchHorizontal, StretchVertical }

    public enum ShowDropDown { Never, SingleClick, DoubleClick }

    public enum SearchMode { None, OnlyInPopup, AutoComplete, AutoFilter, AutoSearch }

    public enum ResizeMode { Default, FrameResize, LiveResize }

    public enum BestFitMode { None, BestFit, BestFitResizePopup }

    public enum PopupCloseMode { Normal, Immediate, Cancel, CloseUpKey, ButtonClick }

    /// <summary>A button drawn inside a button editor.</summary>
    public class EditorButton
    {
        private bool visible = true;
        private bool enabled = true;
        private string caption = string.Empty;

        public EditorButton()
            : this(ButtonPredefines.Ellipsis)
        {
        }

        public EditorButton(ButtonPredefines kind)
        {
            Kind = kind;
        }

        /// <summary>
        /// The isLeft and enableImageTransparency arguments are ignored in this stub, and the class
        /// has no IsLeft property, unlike DevExpress, whose EditorButton keeps IsLeft and uses it
        /// to place the button on the editor's left side.
        /// </summary>
        public EditorButton(ButtonPredefines kind, string caption, int width, bool enabled, bool visible, bool isLeft,
            ImageLocation imageLocation, Image image, KeyShortcut shortcut, AppearanceObject appearance, string toolTip,
            object tag, SuperToolTip superTip, bool enableImageTransparency)
            : this(kind)
        {
            this.caption = caption ?? string.Empty;
            Width = width;
            this.enabled = enabled;
            this.visible = visible;
            ImageLocation = imageLocation;
            Image = image;
            Shortcut = shortcut;
            Appearance.Assign(appearance);
            ToolTip = toolTip;
            Tag = tag;
            SuperTip = superTip;
        }

        internal event EventHandler Changed;

        public event EventHandler Click;

        internal void RaiseClick(object editor)
        {
            Click?.Invoke(editor, EventArgs.Empty);
        }

        public ButtonPredefines Kind
        {
            get { return kind; }
            set { kind = value; Changed?.Invoke(this, EventArgs.Empty); }
        }

        private ButtonPredefines kind;

        public string Caption
        {
            get { return caption; }
            set { caption = value ?? string.Empty; Changed?.Invoke(this, EventArgs.Empty); }
        }

        public int Width { get; set; } = -1;

        public bool Enabled
        {
            get { return enabled; }
            set { enabled = value; Changed?.Invoke(this, EventArgs.Empty); }
        }

        public bool Visible
        {
            get { return visible; }
            set { visible = value; Changed?.Invoke(this, EventArgs.Empty); }
        }

        public ImageLocation ImageLocation { get; set; }

        public Image Image { get; set; }

        public KeyShortcut Shortcut { get; set; } = KeyShortcut.Empty;

        public AppearanceObject Appearance { get; } = new AppearanceObject();

        public string ToolTip { get; set; }

        public object Tag { get; set; }

        public SuperToolTip SuperTip { get; set; }

        public int Index { get; internal set; } = -1;

        /// <summary>The text the plain button shows for this kind.</summary>
        internal string DisplayText
        {
            // This stub gives each predefined kind a short text or Unicode character for a plain
            // button to show, unlike DevExpress, which paints these kinds as image glyphs; only
            // Glyph shows the caption.
            get
            {
                if (Kind == ButtonPredefines.Glyph)
                    return caption;
                switch (Kind)
                {
                    case ButtonPredefines.Close: return "x";
                    case ButtonPredefines.Right: return ">";
                    case ButtonPredefines.Left: return "<";
                    case ButtonPredefines.Up: case ButtonPredefines.SpinUp: return "\u25B4";
                    case ButtonPredefines.Down: case ButtonPredefines.SpinDown: return "\u25BE";
                    case ButtonPredefines.SpinRight: return ">";
                    case ButtonPredefines.SpinLeft: return "<";
                    case ButtonPredefines.Ok: return "OK";
                    case ButtonPredefines.Plus: return "+";
                    case ButtonPredefines.Minus: return "-";
                    case ButtonPredefines.Delete: case ButtonPredefines.Clear: return "x";
                    case ButtonPredefines.Search: return "?";
                    case ButtonPredefines.Ellipsis: return "...";
                    default: return "\u25BE";
                }
            }
        }
    }

    /// <summary>
    /// The buttons of a button editor. It starts with the editor's default button, which gives way
    /// when buttons are added to the untouched collection.
    /// </summary>
    public class EditorButtonCollection : CollectionBase
    {
        private bool holdsDefault;

        internal event EventHandler CollectionChanged;

        internal void SetDefault(EditorButton button)
        {
            List.Add(button);
            holdsDefault = true;
        }

        private void DropDefault()
        {
            if (holdsDefault)
            {
                holdsDefault = false;
                List.Clear();
            }
        }

        public EditorButton this[int index] => (EditorButton)List[index];

        public int Add(EditorButton button)
        {
            DropDefault();
            return List.Add(button);
        }

        public void AddRange(EditorButton[] buttons)
        {
            DropDefault();
            foreach (EditorButton button in buttons)
                List.Add(button);
        }

        public int IndexOf(EditorButton button)
        {
            return List.IndexOf(button);
        }

        protected override void OnInsertComplete(int index, object value)
        {
            ((EditorButton)value).Changed += Button_Changed;
            Reindex();
        }

        protected override void OnRemoveComplete(int index, object value)
        {
            ((EditorButton)value).Changed -= Button_Changed;
            Reindex();
        }

        protected override void OnClearComplete()
        {
            Reindex();
        }

        protected override void OnClear()
        {
            holdsDefault = false;
            foreach (EditorButton button in List)
                button.Changed -= Button_Changed;
        }

        private void Button_Changed(object sender, EventArgs e)
        {
            holdsDefault = false;
            CollectionChanged?.Invoke(this, EventArgs.Empty);
        }

        private void Reindex()
        {
            for (int i = 0; i < Count; i++)
                this[i].Index = i;
            CollectionChanged?.Invoke(this, EventArgs.Empty);
        }

        internal void Assign(EditorButtonCollection source)
        {
            Clear();
            foreach (EditorButton button in source)
                List.Add(button);
            holdsDefault = source.holdsDefault;
        }
    }

    /// <summary>The items of a combo box: any objects, shown by their text.</summary>
    public class ComboBoxItemCollection : CollectionBase
    {
        private int lockCount;

        internal event EventHandler CollectionChanged;

        public object this[int index]
        {
            get { return List[index]; }
            set { List[index] = value; }
        }

        public int Add(object item)
        {
            return List.Add(item);
        }

        public void AddRange(ICollection items)
        {
            BeginUpdate();
            try
            {
                foreach (object item in items)
                    List.Add(item);
            }
            finally
            {
                EndUpdate();
            }
        }

        public void AddRange(object[] items)
        {
            AddRange((ICollection)items);
        }

        public int IndexOf(object item)
        {
            return List.IndexOf(item);
        }

        public void BeginUpdate()
        {
            lockCount++;
        }

        public void EndUpdate()
        {
            if (lockCount > 0 && --lockCount == 0)
                OnChanged();
        }

        private void OnChanged()
        {
            if (lockCount == 0)
                CollectionChanged?.Invoke(this, EventArgs.Empty);
        }

        protected override void OnInsertComplete(int index, object value) => OnChanged();

        protected override void OnRemoveComplete(int index, object value) => OnChanged();

        protected override void OnSetComplete(int index, object oldValue, object newValue) => OnChanged();

        protected override void OnClearComplete() => OnChanged();
    }

    public class ImageComboBoxItem
    {
        public ImageComboBoxItem()
        {
        }

        public ImageComboBoxItem(object value)
            : this(value == null ? string.Empty : value.ToString(), value, -1)
        {
        }

        public ImageComboBoxItem(string description, object value)
            : this(description, value, -1)
        {
        }

        public ImageComboBoxItem(string description, object value, int imageIndex)
        {
            Description = description;
            Value = value;
            ImageIndex = imageIndex;
        }

        public ImageComboBoxItem(string description, int imageIndex)
            : this(description, description, imageIndex)
        {
        }

        public string Description { get; set; }

        public object Value { get; set; }

        public int ImageIndex { get; set; } = -1;

        public override string ToString()
        {
            return Description ?? string.Empty;
        }
    }

    public class ImageComboBoxItemCollection : ComboBoxItemCollection
    {
        public new ImageComboBoxItem this[int index] => (ImageComboBoxItem)List[index];

        public void Add(string description, object value, int imageIndex)
        {
            Add(new ImageComboBoxItem(description, value, imageIndex));
        }

        public ImageComboBoxItem GetItem(object value)
        {
            foreach (ImageComboBoxItem item in List)
                if (Equals(item.Value, value))
                    return item;
            return null;
        }
    }

    public class RadioGroupItem
    {
        public RadioGroupItem()
        {
        }

        public RadioGroupItem(object value, string description)
        {
            Value = value;
            Description = description;
        }

        public RadioGroupItem(object value, string description, bool enabled)
            : this(value, description)
        {
            Enabled = enabled;
        }

        public object Value { get; set; }

        public string Description { get; set; }

        public bool Enabled { get; set; } = true;

        public object Tag { get; set; }
    }

    public class RadioGroupItemCollection : CollectionBase
    {
        internal event EventHandler CollectionChanged;

        public RadioGroupItem this[int index] => (RadioGroupItem)List[index];

        public int Add(RadioGroupItem item)
        {
            return List.Add(item);
        }

        public void AddRange(RadioGroupItem[] items)
        {
            foreach (RadioGroupItem item in items)
                List.Add(item);
        }

        public int GetItemIndexByValue(object value)
        {
            for (int i = 0; i < Count; i++)
                if (Equals(this[i].Value, value))
                    return i;
            return -1;
        }

        protected override void OnInsertComplete(int index, object value) => CollectionChanged?.Invoke(this, EventArgs.Empty);

        protected override void OnRemoveComplete(int index, object value) => CollectionChanged?.Invoke(this, EventArgs.Empty);

        protected override void OnClearComplete() => CollectionChanged?.Invoke(this, EventArgs.Empty);
    }

    /// <summary>One column shown in a look-up editor's list.</summary>
    public class LookUpColumnInfo
    {
        public LookUpColumnInfo()
        {
        }

        public LookUpColumnInfo(string fieldName)
            : this(fieldName, fieldName)
        {
        }

        public LookUpColumnInfo(string fieldName, string caption)
        {
            FieldName = fieldName;
            Caption = caption;
        }

        public LookUpColumnInfo(string fieldName, int width)
            : this(fieldName, fieldName)
        {
            Width = width;
        }

        public LookUpColumnInfo(string fieldName, string caption, int width)
            : this(fieldName, caption)
        {
            Width = width;
        }

        public HorzAlignment Alignment { get; set; }

        public string FieldName { get; set; }

        public string Caption { get; set; }

        public int Width { get; set; } = 20;

        public bool Visible { get; set; } = true;

    }

    public class LookUpColumnInfoCollection : CollectionBase
    {
        public LookUpColumnInfo this[int index] => (LookUpColumnInfo)List[index];

        public LookUpColumnInfo this[string fieldName]
        {
            get
            {
                foreach (LookUpColumnInfo column in List)
                    if (column.FieldName == fieldName)
                        return column;
                return null;
            }
        }

        public int Add(LookUpColumnInfo column)
        {
            return List.Add(column);
        }

        public void AddRange(LookUpColumnInfo[] columns)
        {
            foreach (LookUpColumnInfo column in columns)
                List.Add(column);
        }
    }

    public class ChangingEventArgs : CancelEventArgs
    {
        public ChangingEventArgs(object oldValue, object newValue)
            : this(oldValue, newValue, false)
        {
        }

        public ChangingEventArgs(object oldValue, object newValue, bool cancel)
            : base(cancel)
        {
            OldValue = oldValue;
            NewValue = newValue;
        }

        public object OldValue { get; }

        public object NewValue { get; set; }
    }

    public delegate void ChangingEventHandler(object sender, ChangingEventArgs e);

    public class ButtonPressedEventArgs : EventArgs
    {
        public ButtonPressedEventArgs(EditorButton button)
        {
            Button = button;
        }

        public EditorButton Button { get; }
    }

    public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);

    public class CustomDisplayTextEventArgs : EventArgs
    {
        public CustomDisplayTextEventArgs(object value, string displayText)
        {
            Value = value;
            DisplayText = displayText;
        }

        public object Value { get; }

        public string DisplayText { get; set; }
    }

    public delegate void CustomDisplayTextEventHandler(object sender, CustomDisplayTextEventArgs e);

    public class ClosedEventArgs : EventArgs
    {
        public ClosedEventArgs(PopupCloseMode closeMode)
        {
            CloseMode = closeMode;
        }

        public PopupCloseMode CloseMode { get; }
    }

    public delegate void ClosedEventHandler(object sender, ClosedEventArgs e);

    public class OpenLinkEventArgs : EventArgs
    {
        public OpenLinkEventArgs(object editValue)
        {
            EditValue = editValue;
        }

        public object EditValue { get; set; }

    }

    public delegate void OpenLinkEventHandler(object sender, OpenLinkEventArgs e);
}

namespace DevExpress.XtraEditors.Mask
{
    public enum MaskType { None, DateTime, DateTimeAdvancingCaret, Numeric, RegEx, Regular, Simple, Custom }

    public enum AutoCompleteType { Default, None, Strong, Optimistic }

    /// <summary>The input mask of a text editor: what text the editor accepts.</summary>
    public class MaskProperties
    {
        public MaskType MaskType { get; set; }

        public string EditMask { get; set; } = string.Empty;

        public bool UseMaskAsDisplayFormat { get; set; }

        public AutoCompleteType AutoComplete { get; set; }

        public bool ShowPlaceHolders { get; set; } = true;

        /// <summary>Whether the text fits the mask; an empty mask accepts everything.</summary>
        internal bool Accepts(string text)
        {
            if (string.IsNullOrEmpty(text) || string.IsNullOrEmpty(EditMask))
                return true;
            switch (MaskType)
            {
                case MaskType.RegEx:
                case MaskType.Regular:
                    return System.Text.RegularExpressions.Regex.IsMatch(text, "^(?:" + EditMask + ")$");
                case MaskType.Numeric:
                    return decimal.TryParse(text, System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.CurrentCulture, out _);
                case MaskType.DateTime:
                case MaskType.DateTimeAdvancingCaret:
                    return DateTime.TryParse(text, out _);
                default:
                    return true;
            }
        }
    }
}

/*
 * Stand-in for the editor settings of the DevExpress WinForms suite (DevExpress.XtraEditors
 * .Repository): a RepositoryItem holds an editor's settings and events; editors own one as their
 * Properties, and grids and bars use one to make the editor of a cell or bar item (CreateEditor).
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>
    /// Imitates the DevExpress editor settings classes: each RepositoryItem keeps an editor's
    /// settings and keeps its event handlers in a dictionary keyed by event name, which internal
    /// Raise methods fire for the editor code. Some setters report a change to the owning editor
    /// through OnPropertiesChanged, which BeginUpdate/EndUpdate (and BeginInit/EndInit) hold back
    /// until the outermost EndUpdate. CreateEditor makes the subclass's editor with
    /// CreateEditorInstance and copies these settings into its Properties with Assign, and each
    /// subclass override of Assign calls its base before copying its own fields. GetDisplayText
    /// gives a value's text, and subclasses override it to map values to item descriptions, look-up
    /// rows or the null text.
    /// </summary>
    public enum CalendarView { Default, Classic, Vista, TouchUI }

    /// <summary>The settings and events shared by every editor.</summary>
    public class RepositoryItem : Component, ISupportInitialize
    {
        private readonly Dictionary<string, Delegate> handlers = new Dictionary<string, Delegate>();
        private bool readOnly;
        private string nullText = string.Empty;
        private BorderStyles borderStyle;
        private int updateLock;

        public RepositoryItem()
        {
            Appearance.Changed += (s, e) => OnPropertiesChanged();
        }

        public virtual string EditorTypeName => "BaseEdit";

        public string Name { get; set; }

        /// <summary>The editor these settings belong to (null for settings kept by a grid column or bar item).</summary>
        public BaseEdit OwnerEdit { get; private set; }

        internal void SetOwnerEdit(BaseEdit edit)
        {
            OwnerEdit = edit;
        }

        public bool ReadOnly
        {
            get { return readOnly; }
            set { readOnly = value; OnPropertiesChanged(); }
        }

        public bool AutoHeight { get; set; } = true;

        public bool AllowFocused { get; set; } = true;

        public bool AllowMouseWheel { get; set; } = true;

        public DefaultBoolean AllowNullInput { get; set; } = DefaultBoolean.Default;

        public DefaultBoolean AllowHtmlDraw { get; set; } = DefaultBoolean.Default;

        public string NullText
        {
            get { return nullText; }
            set { nullText = value ?? string.Empty; OnPropertiesChanged(); }
        }

        public BorderStyles BorderStyle
        {
            get { return borderStyle; }
            set { borderStyle = value; OnPropertiesChanged(); }
        }

        public AppearanceObject Appearance { get; } = new AppearanceObject();

        public FormatInfo DisplayFormat { get; } = new FormatInfo();

        public FormatInfo EditFormat { get; } = new FormatInfo();

        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();

        public event EventHandler EditValueChanged
        {
            add { AddHandler(nameof(EditValueChanged), value); }
            remove { RemoveHandler(nameof(EditValueChanged), value); }
        }

        public event ChangingEventHandler EditValueChanging
        {
            add { AddHandler(nameof(EditValueChanging), value); }
            remove { RemoveHandler(nameof(EditValueChanging), value); }
        }

        public event CustomDisplayTextEventHandler CustomDisplayText
        {
            add { AddHandler(nameof(CustomDisplayText), value); }
            remove { RemoveHandler(nameof(CustomDisplayText), value); }
        }

        public event KeyEventHandler KeyDown
        {
            add { AddHandler(nameof(KeyDown), value); }
            remove { RemoveHandler(nameof(KeyDown), value); }
        }

        public event EventHandler Click
        {
            add { AddHandler(nameof(Click), value); }
            remove { RemoveHandler(nameof(Click), value); }
        }

        public event EventHandler Leave
        {
            add { AddHandler(nameof(Leave), value); }
            remove { RemoveHandler(nameof(Leave), value); }
        }

        public event CancelEventHandler Validating
        {
            add { AddHandler(nameof(Validating), value); }
            remove { RemoveHandler(nameof(Validating), value); }
        }

        protected void AddHandler(string name, Delegate handler)
        {
            handlers.TryGetValue(name, out Delegate current);
            handlers[name] = Delegate.Combine(current, handler);
        }

        protected void RemoveHandler(string name, Delegate handler)
        {
            if (handlers.TryGetValue(name, out Delegate current))
                handlers[name] = Delegate.Remove(current, handler);
        }

        protected void Raise(string name, object sender, EventArgs e)
        {
            // DynamicInvoke wraps an exception thrown by a handler in a TargetInvocationException,
            // so callers see that type; the DevExpress classes invoke their event handlers
            // directly, and a handler's exception comes through as thrown.
            if (handlers.TryGetValue(name, out Delegate handler) && handler != null)
                handler.DynamicInvoke(sender, e);
        }

        internal bool HasCustomDisplayText => handlers.TryGetValue(nameof(CustomDisplayText), out Delegate d) && d != null;

        internal void RaiseEditValueChanged(object sender) => Raise(nameof(EditValueChanged), sender, EventArgs.Empty);

        internal void RaiseEditValueChanging(object sender, ChangingEventArgs e) => Raise(nameof(EditValueChanging), sender, e);

        internal void RaiseCustomDisplayText(object sender, CustomDisplayTextEventArgs e) => Raise(nameof(CustomDisplayText), sender, e);

        internal void RaiseKeyDown(object sender, KeyEventArgs e) => Raise(nameof(KeyDown), sender, e);

        internal void RaiseClick(object sender, EventArgs e) => Raise(nameof(Click), sender, e);

        internal void RaiseLeave(object sender, EventArgs e) => Raise(nameof(Leave), sender, e);

        internal void RaiseValidating(object sender, CancelEventArgs e) => Raise(nameof(Validating), sender, e);

        /// <summary>The text shown for a value: the null text, the display format, or the value's own text.</summary>
        public virtual string GetDisplayText(object editValue)
        {
            if (editValue == null || editValue == DBNull.Value)
                return NullText;
            return DisplayFormat.GetDisplayText(editValue);
        }

        public string GetDisplayText(FormatInfo format, object editValue)
        {
            if (editValue == null || editValue == DBNull.Value)
                return NullText;
            return (format ?? DisplayFormat).GetDisplayText(editValue);
        }

        /// <summary>Makes an editor of this item's kind with these settings.</summary>
        public virtual BaseEdit CreateEditor()
        {
            BaseEdit edit = CreateEditorInstance();
            edit.Properties.Assign(this);
            return edit;
        }

        protected virtual BaseEdit CreateEditorInstance()
        {
            return new TextEdit();
        }

        /// <summary>Copies the settings and event handlers (not the owner) from another item.</summary>
        public virtual void Assign(RepositoryItem item)
        {
            if (item == null)
                return;
            BeginUpdate();
            try
            {
                readOnly = item.readOnly;
                AutoHeight = item.AutoHeight;
                AllowFocused = item.AllowFocused;
                AllowMouseWheel = item.AllowMouseWheel;
                AllowNullInput = item.AllowNullInput;
                AllowHtmlDraw = item.AllowHtmlDraw;
                nullText = item.nullText;
                borderStyle = item.borderStyle;
                Name = item.Name;
                Appearance.Assign(item.Appearance);
                DisplayFormat.FormatType = item.DisplayFormat.FormatType;
                DisplayFormat.FormatString = item.DisplayFormat.FormatString;
                EditFormat.FormatType = item.EditFormat.FormatType;
                EditFormat.FormatString = item.EditFormat.FormatString;
                foreach (KeyValuePair<string, Delegate> pair in item.handlers)
                    handlers[pair.Key] = pair.Value;
            }
            finally
            {
                EndUpdate();
            }
        }

        public virtual void BeginUpdate()
        {
            updateLock++;
        }

        public virtual void EndUpdate()
        {
            if (updateLock > 0 && --updateLock == 0)
                OnPropertiesChanged();
        }

        protected void OnPropertiesChanged()
        {
            if (updateLock == 0)
                OwnerEdit?.OnPropertiesChanged();
        }

        public void BeginInit()
        {
            BeginUpdate();
        }

        public void EndInit()
        {
            EndUpdate();
        }
    }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        private int maxLength;

        public override string EditorTypeName => "TextEdit";

        protected override BaseEdit CreateEditorInstance() => new TextEdit();

        public MaskProperties Mask { get; } = new MaskProperties();

        public int MaxLength
        {
            get { return maxLength; }
            set { maxLength = value; OnPropertiesChanged(); }
        }

        /// <summary>Grey text shown in place of an empty value.</summary>
        public string NullValuePrompt { get; set; }

        public bool NullValuePromptShowForEmptyValue { get; set; }

        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            if (item is RepositoryItemTextEdit source)
            {
                maxLength = source.maxLength;
                Mask.MaskType = source.Mask.MaskType;
                Mask.EditMask = source.Mask.EditMask;
                Mask.UseMaskAsDisplayFormat = source.Mask.UseMaskAsDisplayFormat;
                Mask.AutoComplete = source.Mask.AutoComplete;
                Mask.ShowPlaceHolders = source.Mask.ShowPlaceHolders;
            }
        }
    }

    public class RepositoryItemMemoEdit : RepositoryItemTextEdit
    {
        public override string EditorTypeName => "MemoEdit";

        protected override BaseEdit CreateEditorInstance() => new MemoEdit();

        public ScrollBars ScrollBars { get; set; } = ScrollBars.Vertical;

        public bool WordWrap { get; set; } = true;

        public int LinesCount { get; set; }

        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            if (item is RepositoryItemMemoEdit source)
            {
                ScrollBars = source.ScrollBars;
                WordWrap = source.WordWrap;
                LinesCount = source.LinesCount;
            }
        }
    }

    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        private TextEditStyles textEditStyle;

        public override string EditorTypeName => "ButtonEdit";

        protected override BaseEdit CreateEditorInstance() => new ButtonEdit();

        public RepositoryItemButtonEdit()
        {
            Buttons.SetDefault(new EditorButton(DefaultButtonKind));
        }

        public EditorButtonCollection Buttons { get; } = new EditorButtonCollection();

        /// <summary>The kind of the button a new editor of this kind shows.</summary>
        protected virtual ButtonPredefines DefaultButtonKind => ButtonPredefines.Ellipsis;

        public BorderStyles ButtonsStyle { get; set; }

        public TextEditStyles TextEditStyle
        {
            get { return textEditStyle; }
            set { textEditStyle = value; OnPropertiesChanged(); }
        }

        public event ButtonPressedEventHandler ButtonClick
        {
            add { AddHandler(nameof(ButtonClick), value); }
            remove { RemoveHandler(nameof(ButtonClick), value); }
        }

        public event ButtonPressedEventHandler ButtonPressed
        {
            add { AddHandler(nameof(ButtonPressed), value); }
            remove { RemoveHandler(nameof(ButtonPressed), value); }
        }

        internal void RaiseButtonClick(object sender, ButtonPressedEventArgs e) => Raise(nameof(ButtonClick), sender, e);

        internal void RaiseButtonPressed(object sender, ButtonPressedEventArgs e) => Raise(nameof(ButtonPressed), sender, e);

        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            if (item is RepositoryItemButtonEdit source)
            {
                textEditStyle = source.textEditStyle;
                ButtonsStyle = source.ButtonsStyle;
                Buttons.Assign(source.Buttons);
            }
        }
    }

    public class RepositoryItemHyperLinkEdit : RepositoryItemButtonEdit
    {
        public override string EditorTypeName => "HyperLinkEdit";

        protected override BaseEdit CreateEditorInstance() => new HyperLinkEdit();

        /// <summary>The text shown instead of the link's value.</summary>
        public string Caption { get; set; }

        public event OpenLinkEventHandler OpenLink
        {
            add { AddHandler(nameof(OpenLink), value); }
            remove { RemoveHandler(nameof(OpenLink), value); }
        }

        internal void RaiseOpenLink(object sender, OpenLinkEventArgs e) => Raise(nameof(OpenLink), sender, e);
    }

    /// <summary>Settings of editors with a drop-down.</summary>
    public class RepositoryItemPopupBase : RepositoryItemButtonEdit
    {
        public override string EditorTypeName => "PopupBaseEdit";

        protected override BaseEdit CreateEditorInstance() => new PopupBaseEdit();

        protected override ButtonPredefines DefaultButtonKind => ButtonPredefines.Combo;

        public ShowDropDown ShowDropDown { get; set; } = ShowDropDown.SingleClick;

        public DefaultBoolean AllowDropDownWhenReadOnly { get; set; } = DefaultBoolean.Default;

        public Size PopupFormMinSize { get; set; }

        public ResizeMode PopupResizeMode { get; set; }

        public bool ShowPopupCloseButton { get; set; } = true;

        public AppearanceObject AppearanceDropDown { get; } = new AppearanceObject();

        public event CancelEventHandler QueryPopUp
        {
            add { AddHandler(nameof(QueryPopUp), value); }
            remove { RemoveHandler(nameof(QueryPopUp), value); }
        }

        public event EventHandler Popup
        {
            add { AddHandler(nameof(Popup), value); }
            remove { RemoveHandler(nameof(Popup), value); }
        }

        public event ClosedEventHandler Closed
        {
            add { AddHandler(nameof(Closed), value); }
            remove { RemoveHandler(nameof(Closed), value); }
        }

        internal void RaiseQueryPopUp(object sender, CancelEventArgs e) => Raise(nameof(QueryPopUp), sender, e);

        internal void RaisePopup(object sender) => Raise(nameof(Popup), sender, EventArgs.Empty);

        internal void RaiseClosed(object sender, ClosedEventArgs e) => Raise(nameof(Closed), sender, e);

        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            if (item is RepositoryItemPopupBase source)
            {
                ShowDropDown = source.ShowDropDown;
                AllowDropDownWhenReadOnly = source.AllowDropDownWhenReadOnly;
                PopupFormMinSize = source.PopupFormMinSize;
            }
        }
    }

    public class RepositoryItemComboBox : RepositoryItemPopupBase
    {
        public RepositoryItemComboBox()
        {
            Items = CreateItemCollection();
        }

        public override string EditorTypeName => "ComboBoxEdit";

        protected override BaseEdit CreateEditorInstance() => new ComboBoxEdit();

        protected virtual ComboBoxItemCollection CreateItemCollection() => new ComboBoxItemCollection();

        public ComboBoxItemCollection Items { get; }

        public int DropDownRows { get; set; } = 7;

        public bool HotTrackItems { get; set; } = true;

        public bool CycleOnDblClick { get; set; } = true;

        public bool ImmediatePopup { get; set; }

        public bool AutoComplete { get; set; } = true;

        public event EventHandler SelectedIndexChanged
        {
            add { AddHandler(nameof(SelectedIndexChanged), value); }
            remove { RemoveHandler(nameof(SelectedIndexChanged), value); }
        }

        internal void RaiseSelectedIndexChanged(object sender) => Raise(nameof(SelectedIndexChanged), sender, EventArgs.Empty);

        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            if (item is RepositoryItemComboBox source)
            {
                Items.BeginUpdate();
                Items.Clear();
                Items.AddRange(source.Items.ToObjectArray());
                Items.EndUpdate();
                DropDownRows = source.DropDownRows;
                HotTrackItems = source.HotTrackItems;
                CycleOnDblClick = source.CycleOnDblClick;
                ImmediatePopup = source.ImmediatePopup;
            }
        }
    }

    internal static class CollectionExtensions
    {
        public static object[] ToObjectArray(this ICollection collection)
        {
            object[] items = new object[collection.Count];
            collection.CopyTo(items, 0);
            return items;
        }
    }

    public class RepositoryItemImageComboBox : RepositoryItemComboBox
    {
        public override string EditorTypeName => "ImageComboBoxEdit";

        protected override BaseEdit CreateEditorInstance() => new ImageComboBoxEdit();

        protected override ComboBoxItemCollection CreateItemCollection() => new ImageComboBoxItemCollection();

        public new ImageComboBoxItemCollection Items => (ImageComboBoxItemCollection)base.Items;

        public object SmallImages { get; set; }

        public override string GetDisplayText(object editValue)
        {
            ImageComboBoxItem item = Items.GetItem(editValue);
            return item != null ? item.Description : base.GetDisplayText(editValue);
        }

        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            if (item is RepositoryItemImageComboBox source)
                SmallImages = source.SmallImages;
        }
    }

    /// <summary>Settings of look-up editors: the rows of DataSource, shown by DisplayMember, keyed by ValueMember.</summary>
    public class RepositoryItemLookUpEditBase : RepositoryItemPopupBase
    {
        public object DataSource { get; set; }

        public string DisplayMember { get; set; } = string.Empty;

        public string ValueMember { get; set; } = string.Empty;

        public int DropDownRows { get; set; } = 7;

        public bool ImmediatePopup { get; set; }

        /// <summary>The rows of the data source as a list.</summary>
        internal IList GetRows()
        {
            if (DataSource == null)
                return new object[0];
            if (DataSource is IListSource || DataSource is IList)
                return ListBindingHelper.GetList(DataSource) as IList ?? new object[0];
            if (DataSource is IEnumerable enumerable)
                return new ArrayList(System.Linq.Enumerable.ToList(System.Linq.Enumerable.Cast<object>(enumerable)));
            return new object[0];
        }

        internal static object GetFieldValue(object row, string field)
        {
            if (row == null || string.IsNullOrEmpty(field))
                return row;
            PropertyDescriptor property = TypeDescriptor.GetProperties(row).Find(field, true);
            return property != null ? property.GetValue(row) : null;
        }

        internal object GetKeyValue(object row) => GetFieldValue(row, ValueMember);

        internal string GetDisplayValue(object row) => Convert.ToString(GetFieldValue(row, DisplayMember)) ?? string.Empty;

        private int GetRowIndexByKeyValue(object keyValue)
        {
            IList rows = GetRows();
            for (int i = 0; i < rows.Count; i++)
                if (Equals(GetKeyValue(rows[i]), keyValue))
                    return i;
            return -1;
        }

        private object GetDataSourceRowByKeyValue(object keyValue)
        {
            IList rows = GetRows();
            int index = GetRowIndexByKeyValue(keyValue);
            return index >= 0 ? rows[index] : null;
        }

        public override string GetDisplayText(object editValue)
        {
            if (editValue == null || editValue == DBNull.Value)
                return NullText;
            object row = GetDataSourceRowByKeyValue(editValue);
            return row != null ? GetDisplayValue(row) : NullText;
        }

        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            if (item is RepositoryItemLookUpEditBase source)
            {
                DataSource = source.DataSource;
                DisplayMember = source.DisplayMember;
                ValueMember = source.ValueMember;
                DropDownRows = source.DropDownRows;
            }
        }
    }

    public class RepositoryItemLookUpEdit : RepositoryItemLookUpEditBase
    {
        public override string EditorTypeName => "LookUpEdit";

        protected override BaseEdit CreateEditorInstance() => new LookUpEdit();

        public LookUpColumnInfoCollection Columns { get; } = new LookUpColumnInfoCollection();

        public bool ShowHeader { get; set; } = true;

        public bool ShowFooter { get; set; } = true;

        public SearchMode SearchMode { get; set; }

        public BestFitMode BestFitMode { get; set; }

        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            if (item is RepositoryItemLookUpEdit source)
            {
                Columns.Clear();
                foreach (LookUpColumnInfo column in source.Columns)
                    Columns.Add(column);
                ShowHeader = source.ShowHeader;
                ShowFooter = source.ShowFooter;
            }
        }
    }

    public class RepositoryItemDateEdit : RepositoryItemPopupBase
    {
        public override string EditorTypeName => "DateEdit";

        protected override BaseEdit CreateEditorInstance() => new DateEdit();

        public RepositoryItemTimeEdit CalendarTimeProperties { get; } = new RepositoryItemTimeEdit();

        public CalendarView CalendarView { get; set; }

        public DefaultBoolean VistaDisplayMode { get; set; } = DefaultBoolean.Default;

        public DefaultBoolean CalendarTimeEditing { get; set; } = DefaultBoolean.Default;

        public DateTime MinValue { get; set; } = DateTime.MinValue;

        public DateTime MaxValue { get; set; } = DateTime.MinValue;

        public object NullDate { get; set; }

        public override string GetDisplayText(object editValue)
        {
            if (editValue is DateTime date && (date == DateTime.MinValue || Equals(NullDate, date)))
                return NullText;
            return base.GetDisplayText(editValue);
        }

        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            if (item is RepositoryItemDateEdit source)
            {
                CalendarView = source.CalendarView;
                VistaDisplayMode = source.VistaDisplayMode;
                MinValue = source.MinValue;
                MaxValue = source.MaxValue;
                NullDate = source.NullDate;
                Mask.EditMask = source.Mask.EditMask;
            }
        }
    }

    public class RepositoryItemBaseSpinEdit : RepositoryItemButtonEdit
    {
        public RepositoryItemBaseSpinEdit()
        {
            Buttons.SetDefault(new EditorButton(ButtonPredefines.SpinDown));
        }

        protected override ButtonPredefines DefaultButtonKind => ButtonPredefines.SpinUp;

        protected override BaseEdit CreateEditorInstance() => new BaseSpinEdit();
    }

    public class RepositoryItemSpinEdit : RepositoryItemBaseSpinEdit
    {
        public override string EditorTypeName => "SpinEdit";

        protected override BaseEdit CreateEditorInstance() => new SpinEdit();

        public decimal MinValue { get; set; }

        public decimal MaxValue { get; set; }

        public decimal Increment { get; set; } = 1m;

        public bool IsFloatValue { get; set; } = true;

        /// <summary>Keeps a value within MinValue..MaxValue (when a range is set) and whole when IsFloatValue is off.</summary>
        internal decimal Clamp(decimal value)
        {
            if (!IsFloatValue)
                value = Math.Round(value);
            if (MaxValue > MinValue || MaxValue != 0m || MinValue != 0m)
            {
                if (value < MinValue) value = MinValue;
                if (value > MaxValue && MaxValue >= MinValue) value = MaxValue;
            }
            return value;
        }

        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            if (item is RepositoryItemSpinEdit source)
            {
                MinValue = source.MinValue;
                MaxValue = source.MaxValue;
                Increment = source.Increment;
                IsFloatValue = source.IsFloatValue;
            }
        }
    }

    public class RepositoryItemTimeEdit : RepositoryItemBaseSpinEdit
    {
        public override string EditorTypeName => "TimeEdit";

        protected override BaseEdit CreateEditorInstance() => new TimeEdit();
    }

    public class RepositoryItemCheckEdit : RepositoryItem
    {
        private string caption = string.Empty;
        private HorzAlignment glyphAlignment;
        private StyleIndeterminate nullStyle = StyleIndeterminate.Grayed;

        public override string EditorTypeName => "CheckEdit";

        protected override BaseEdit CreateEditorInstance() => new CheckEdit();

        public string Caption
        {
            get { return caption; }
            set { caption = value ?? string.Empty; OnPropertiesChanged(); }
        }

        public HorzAlignment GlyphAlignment
        {
            get { return glyphAlignment; }
            set { glyphAlignment = value; OnPropertiesChanged(); }
        }

        public StyleIndeterminate NullStyle
        {
            get { return nullStyle; }
            set { nullStyle = value; OnPropertiesChanged(); }
        }

        public CheckStyles CheckStyle { get; set; }

        public Image PictureChecked { get; set; }

        public bool AutoWidth { get; set; }

        public event EventHandler CheckedChanged
        {
            add { AddHandler(nameof(CheckedChanged), value); }
            remove { RemoveHandler(nameof(CheckedChanged), value); }
        }

        internal void RaiseCheckedChanged(object sender) => Raise(nameof(CheckedChanged), sender, EventArgs.Empty);

        public override string GetDisplayText(object editValue)
        {
            if (Equals(editValue, true)) return "Checked";
            if (Equals(editValue, false)) return "Unchecked";
            return base.GetDisplayText(editValue);
        }

        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            if (item is RepositoryItemCheckEdit source)
            {
                caption = source.caption;
                glyphAlignment = source.glyphAlignment;
                nullStyle = source.nullStyle;
                CheckStyle = source.CheckStyle;
            }
        }
    }

    public class RepositoryItemPictureEdit : RepositoryItem
    {
        private PictureSizeMode sizeMode;

        public override string EditorTypeName => "PictureEdit";

        protected override BaseEdit CreateEditorInstance() => new PictureEdit();

        public PictureSizeMode SizeMode
        {
            get { return sizeMode; }
            set { sizeMode = value; OnPropertiesChanged(); }
        }

        public bool ShowMenu { get; set; } = true;

        public DefaultBoolean ShowZoomSubMenu { get; set; } = DefaultBoolean.Default;

        public Image InitialImage { get; set; }

        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            if (item is RepositoryItemPictureEdit source)
            {
                sizeMode = source.sizeMode;
                InitialImage = source.InitialImage;
            }
        }
    }

    public class RepositoryItemRadioGroup : RepositoryItem
    {
        public override string EditorTypeName => "RadioGroup";

        protected override BaseEdit CreateEditorInstance() => new RadioGroup();

        /// <summary>
        /// This class has no Assign override, so an editor made by CreateEditor starts with an
        /// empty Items list and default Columns; the DevExpress class copies its items in Assign.
        /// </summary>
        public RadioGroupItemCollection Items { get; } = new RadioGroupItemCollection();

        public int Columns { get; set; }

        public HorzAlignment GlyphAlignment { get; set; }

        public event EventHandler SelectedIndexChanged
        {
            add { AddHandler(nameof(SelectedIndexChanged), value); }
            remove { RemoveHandler(nameof(SelectedIndexChanged), value); }
        }

        internal void RaiseSelectedIndexChanged(object sender) => Raise(nameof(SelectedIndexChanged), sender, EventArgs.Empty);

        public override string GetDisplayText(object editValue)
        {
            int index = Items.GetItemIndexByValue(editValue);
            return index >= 0 ? Items[index].Description : base.GetDisplayText(editValue);
        }
    }

    public class RepositoryItemPopupContainerEdit : RepositoryItemPopupBase
    {
        public override string EditorTypeName => "PopupContainerEdit";

        protected override BaseEdit CreateEditorInstance() => new PopupContainerEdit();

        public PopupContainerControl PopupControl { get; set; }

        public bool UsePopupControlMinSize { get; set; }

        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            if (item is RepositoryItemPopupContainerEdit source)
                PopupControl = source.PopupControl;
        }
    }

    /// <summary>The repository items a grid or bar manager keeps for its editors.</summary>
    public class RepositoryItemCollection : CollectionBase
    {
        public RepositoryItem this[int index] => (RepositoryItem)List[index];

        public int Add(RepositoryItem item)
        {
            return List.Add(item);
        }

        public void AddRange(RepositoryItem[] items)
        {
            foreach (RepositoryItem item in items)
                List.Add(item);
        }

    }
}

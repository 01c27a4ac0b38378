// Stand-in for the XtraVerticalGrid part of the DevExpress WinForms suite (property grid control, its
// rows, options and events, property description panel), written over the plain WinForms PropertyGrid:
// the selected object's properties are shown and edited there, and focus and value changes are raised
// as the vertical grid's row events.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraVerticalGrid.Events;
using DevExpress.XtraVerticalGrid.Rows;

namespace DevExpress.XtraVerticalGrid
{
    public enum PropertySort { NoSort, Alphabetical, Categorized, CategorizedAlphabetical }

    public class PGridOptionsBehavior
    {
        readonly PropertyGridControl owner;
        PropertySort propertySort = PropertySort.Categorized;

        internal PGridOptionsBehavior(PropertyGridControl owner)
        {
            this.owner = owner;
        }

        /// <summary>
        /// These option flags are only stored, so the grid stays editable and sorted as before
        /// whatever they hold, unlike DevExpress, where setting Editable to false blocks cell
        /// editing; in this class only PropertySort is passed on to the grid.
        /// </summary>
        public bool CopyToClipboardWithRowHeaders { get; set; } = true;
        public bool ResizeRowHeaders { get; set; } = true;
        public bool Editable { get; set; } = true;
        public bool AllowSortProperties { get; set; } = true;

        public PropertySort PropertySort
        {
            get { return propertySort; }
            set
            {
                propertySort = value;
                owner.PropertySort = value == PropertySort.NoSort ? System.Windows.Forms.PropertySort.NoSort
                    : value == PropertySort.Alphabetical ? System.Windows.Forms.PropertySort.Alphabetical
                    : value == PropertySort.Categorized ? System.Windows.Forms.PropertySort.Categorized
                    : System.Windows.Forms.PropertySort.CategorizedAlphabetical;
            }
        }
    }

    public class PGridOptionsView
    {
        public bool ShowRootCategories { get; set; } = true;
        public bool ShowButtons { get; set; } = true;
        public bool ShowFocusedFrame { get; set; } = true;
        public bool ShowRows { get; set; } = true;
        public int FixedLineWidth { get; set; } = 2;
    }

    /// <summary>Shows and edits the properties of SelectedObject, one row per property.</summary>
    public class PropertyGridControl : PropertyGrid, ISupportInitialize
    {
        readonly Dictionary<GridItem, BaseRow> rows = new Dictionary<GridItem, BaseRow>();
        BaseRow focusedRow;

        public PropertyGridControl()
        {
            OptionsBehavior = new PGridOptionsBehavior(this);
            ToolbarVisible = false;
            HelpVisible = false;
        }

        public event FocusedRowChangedEventHandler FocusedRowChanged;
        public event CellValueChangedEventHandler CellValueChanged;
        public event GetCustomRowCellEditEventHandler CustomRecordCellEdit;
        public event GetCustomRowCellEditEventHandler CustomRecordCellEditForEditing;

        public PGridOptionsBehavior OptionsBehavior { get; }
        public PGridOptionsView OptionsView { get; } = new PGridOptionsView();
        public DevExpress.XtraEditors.Repository.RepositoryItemCollection RepositoryItems { get; } = new DevExpress.XtraEditors.Repository.RepositoryItemCollection();
        public bool AutoGenerateRows { get; set; } = true;
        public int RecordWidth { get; set; } = 100;
        public int RowHeaderWidth { get; set; } = 100;

        /// <summary>The editor opened by ShowEditor; the plain property grid edits in place, so none.</summary>
        public BaseEdit ActiveEditor { get { return null; } }

        public new object SelectedObject
        {
            get { return base.SelectedObject; }
            set
            {
                rows.Clear();
                focusedRow = null;
                base.SelectedObject = value;
                if (value == null)
                    return;
                foreach (GridItem item in AllItems())
                    if (item.PropertyDescriptor != null)
                        CustomRecordCellEdit?.Invoke(this, new GetCustomRowCellEditEventArgs(RowOf(item), null));
            }
        }

        public BaseRow FocusedRow
        {
            get
            {
                GridItem item = SelectedGridItem;
                return item == null ? null : RowOf(item);
            }
            set
            {
                if (value?.Item != null)
                    SelectedGridItem = value.Item;
            }
        }

        internal BaseRow RowOf(GridItem item)
        {
            BaseRow row;
            if (!rows.TryGetValue(item, out row))
            {
                row = new EditorRow(item);
                rows[item] = row;
            }
            return row;
        }

        IEnumerable<GridItem> AllItems()
        {
            GridItem root = SelectedGridItem;
            while (root != null && root.Parent != null)
                root = root.Parent;
            if (root == null)
                yield break;
            var stack = new Stack<GridItem>();
            stack.Push(root);
            while (stack.Count > 0)
            {
                GridItem item = stack.Pop();
                yield return item;
                foreach (GridItem child in item.GridItems)
                    stack.Push(child);
            }
        }

        public PropertyDescriptor GetPropertyDescriptor(BaseRow row)
        {
            return row?.Item?.PropertyDescriptor;
        }

        public BaseRow GetRowByFieldName(string fieldName)
        {
            foreach (GridItem item in AllItems())
                if (item.PropertyDescriptor != null && item.PropertyDescriptor.Name == fieldName)
                    return RowOf(item);
            return null;
        }

        /// <summary>
        /// This only focuses the control, while DevExpress opens the in-place editor of the focused
        /// cell.
        /// </summary>
        public void ShowEditor()
        {
            Focus();
        }

        /// <summary>
        /// The body is empty here, while DevExpress closes the active editor and saves its value.
        /// </summary>
        public void CloseEditor()
        {
        }

        public void UpdateFocusedRecord()
        {
            Refresh();
        }

        public void RetrieveFields()
        {
            Refresh();
        }

        protected override void OnSelectedGridItemChanged(SelectedGridItemChangedEventArgs e)
        {
            base.OnSelectedGridItemChanged(e);
            BaseRow old = focusedRow;
            focusedRow = e.NewSelection == null ? null : RowOf(e.NewSelection);
            if (focusedRow != null && focusedRow.Item.PropertyDescriptor != null)
                CustomRecordCellEditForEditing?.Invoke(this, new GetCustomRowCellEditEventArgs(focusedRow, null));
            FocusedRowChanged?.Invoke(this, new FocusedRowChangedEventArgs(focusedRow, old));
        }

        protected override void OnPropertyValueChanged(PropertyValueChangedEventArgs e)
        {
            base.OnPropertyValueChanged(e);
            BaseRow row = e.ChangedItem == null ? null : RowOf(e.ChangedItem);
            CellValueChanged?.Invoke(this, new CellValueChangedEventArgs(row, e.ChangedItem?.Value, 0));
        }

        /// <summary>
        /// BeginInit and EndInit do nothing in this stub, while DevExpress holds back layout
        /// updates between the two calls.
        /// </summary>
        public void BeginInit() { }

        public void EndInit() { }
    }

    /// <summary>Shows the description of the focused property of a property grid control.</summary>
    public class PropertyDescriptionControl : Control
    {
        PropertyGridControl propertyGrid;

        public PropertyDescriptionControl()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);
        }

        public PropertyGridControl PropertyGrid
        {
            get { return propertyGrid; }
            set
            {
                if (propertyGrid != null)
                    propertyGrid.SelectedGridItemChanged -= OnItemChanged;
                propertyGrid = value;
                if (value != null)
                    value.SelectedGridItemChanged += OnItemChanged;
                Invalidate();
            }
        }

        void OnItemChanged(object sender, SelectedGridItemChangedEventArgs e)
        {
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            GridItem item = propertyGrid?.SelectedGridItem;
            if (item == null)
                return;
            var r = ClientRectangle;
            r.Inflate(-4, -2);
            using (var bold = new Font(Font, FontStyle.Bold))
            {
                TextRenderer.DrawText(e.Graphics, item.Label ?? string.Empty, bold, r, ForeColor, TextFormatFlags.Left | TextFormatFlags.Top);
                r.Y += bold.Height + 2;
                r.Height -= bold.Height + 2;
                TextRenderer.DrawText(e.Graphics, item.PropertyDescriptor?.Description ?? string.Empty, Font, r, ForeColor, TextFormatFlags.Left | TextFormatFlags.Top | TextFormatFlags.WordBreak);
            }
        }
    }
}

namespace DevExpress.XtraVerticalGrid.Rows
{
    public class RowProperties
    {
        readonly GridItem item;

        internal RowProperties(GridItem item)
        {
            this.item = item;
        }

        public string FieldName { get { return item.PropertyDescriptor?.Name ?? string.Empty; } }
        public string Caption { get { return item.Label; } }
        public object Value { get { return item.Value; } }
        public bool ReadOnly { get; set; }
        public DevExpress.XtraEditors.Repository.RepositoryItem RowEdit { get; set; }
    }

    /// <summary>A row of a property grid control: one property of the selected object.</summary>
    public abstract class BaseRow
    {
        internal readonly GridItem Item;

        protected BaseRow(GridItem item)
        {
            Item = item;
            Properties = new RowProperties(item);
        }

        public RowProperties Properties { get; }
        public string Name { get { return Properties.FieldName; } }
        public bool Expanded { get { return Item.Expanded; } set { Item.Expanded = value; } }
        /// <summary>
        /// Visible is only stored, so setting it to false does not hide the row as it does in
        /// DevExpress.
        /// </summary>
        public bool Visible { get; set; } = true;
        public int Index { get { return Item.Parent == null ? 0 : Item.Parent.GridItems.IndexOf(Item); } }
        /// <summary>
        /// ParentRow is always null here, even for nested properties, while DevExpress returns the
        /// enclosing row.
        /// </summary>
        public BaseRow ParentRow { get { return null; } }
    }

    public class EditorRow : BaseRow
    {
        public EditorRow(GridItem item) : base(item) { }
    }

    internal static class GridItemExtensions
    {
        public static int IndexOf(this GridItemCollection items, GridItem item)
        {
            int i = 0;
            foreach (GridItem g in items)
            {
                if (g == item)
                    return i;
                i++;
            }
            return -1;
        }
    }
}

namespace DevExpress.XtraVerticalGrid.Events
{
    public class GetCustomRowCellEditEventArgs : EventArgs
    {
        public GetCustomRowCellEditEventArgs(BaseRow row, DevExpress.XtraEditors.Repository.RepositoryItem item)
        {
            Row = row;
            RepositoryItem = item;
        }

        public BaseRow Row { get; }
        public int RecordIndex { get { return 0; } }
        public DevExpress.XtraEditors.Repository.RepositoryItem RepositoryItem { get; set; }
    }

    public delegate void GetCustomRowCellEditEventHandler(object sender, GetCustomRowCellEditEventArgs e);

    public class FocusedRowChangedEventArgs : EventArgs
    {
        public FocusedRowChangedEventArgs(BaseRow row, BaseRow oldRow)
        {
            Row = row;
            OldRow = oldRow;
        }

        public BaseRow Row { get; }
        public BaseRow OldRow { get; }
    }

    public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);

    public class CellValueChangedEventArgs : EventArgs
    {
        public CellValueChangedEventArgs(BaseRow row, object value, int recordIndex)
        {
            Row = row;
            Value = value;
            RecordIndex = recordIndex;
        }

        public BaseRow Row { get; }
        public object Value { get; }
        public int RecordIndex { get; }
    }

    public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);
}

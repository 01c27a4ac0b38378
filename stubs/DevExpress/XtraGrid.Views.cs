// Stand-in for the XtraGrid views of the DevExpress WinForms suite (base, column, grid and banded views,
// their options, events, hit and view info), written over a plain WinForms DataGridView: a view reads
// the rows of its data source, filters and sorts them, shows its visible columns in the DataGridView
// (in virtual mode), writes edited cells back and raises the view events the code handles.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Data.Filtering;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Base.ViewInfo;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraPrinting;
using DevExpress.XtraEditors;

namespace DevExpress.XtraGrid.Views.Base
{
    public enum ShowFilterPanelMode { Default, ShowAlways, Never }

    public enum ScrollVisibility { Never, Always, Auto }

    public enum ShowButtonModeEnum { Default, ShowAlways, ShowForFocusedRow, ShowForFocusedCell, ShowOnlyInEditor }

    public class CustomColumnDisplayTextEventArgs : EventArgs
    {
        public CustomColumnDisplayTextEventArgs(GridColumn column, object value, string displayText, int listSourceRowIndex)
        {
            Column = column;
            Value = value;
            DisplayText = displayText;
            ListSourceRowIndex = listSourceRowIndex;
        }

        public GridColumn Column { get; }
        public object Value { get; }
        public string DisplayText { get; set; }
        public int ListSourceRowIndex { get; }
        /// <summary>
        /// GroupRowHandle is always 0 and IsForGroupRow is always false in this stub. It builds no
        /// group rows, so display text is only ever requested for data rows. In DevExpress these
        /// properties identify the group row when text is requested for one.
        /// </summary>
        public int GroupRowHandle { get { return 0; } }
        public bool IsForGroupRow { get { return false; } }
    }

    public delegate void CustomColumnDisplayTextEventHandler(object sender, CustomColumnDisplayTextEventArgs e);

    public class RowCellCustomDrawEventArgs : EventArgs
    {
        public RowCellCustomDrawEventArgs(GraphicsCache cache, Rectangle bounds, AppearanceObject appearance, int rowHandle, GridColumn column, object cellValue, string displayText)
        {
            Cache = cache;
            Bounds = bounds;
            Appearance = appearance;
            RowHandle = rowHandle;
            Column = column;
            CellValue = cellValue;
            DisplayText = displayText;
        }

        public GraphicsCache Cache { get; }
        public Graphics Graphics { get { return Cache.Graphics; } }
        public Rectangle Bounds { get; }
        public AppearanceObject Appearance { get; }
        public int RowHandle { get; }
        public GridColumn Column { get; }
        public object CellValue { get; }
        public string DisplayText { get; set; }
        public bool Handled { get; set; }
    }

    public delegate void RowCellCustomDrawEventHandler(object sender, RowCellCustomDrawEventArgs e);

    public class FocusedRowChangedEventArgs : EventArgs
    {
        public FocusedRowChangedEventArgs(int prevFocusedRowHandle, int focusedRowHandle)
        {
            PrevFocusedRowHandle = prevFocusedRowHandle;
            FocusedRowHandle = focusedRowHandle;
        }

        public int PrevFocusedRowHandle { get; }
        public int FocusedRowHandle { get; }
    }

    public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);

    public class CellValueChangedEventArgs : EventArgs
    {
        public CellValueChangedEventArgs(int rowHandle, GridColumn column, object value)
        {
            RowHandle = rowHandle;
            Column = column;
            Value = value;
        }

        public int RowHandle { get; }
        public GridColumn Column { get; }
        public object Value { get; }
    }

    public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);

    public class CustomColumnDataEventArgs : EventArgs
    {
        public CustomColumnDataEventArgs(GridColumn column, int listSourceRowIndex, object row, object value, bool isGetData)
        {
            Column = column;
            ListSourceRowIndex = listSourceRowIndex;
            Row = row;
            Value = value;
            IsGetData = isGetData;
        }

        public GridColumn Column { get; }
        public int ListSourceRowIndex { get; }
        public object Row { get; }
        public object Value { get; set; }
        public bool IsGetData { get; }
        public bool IsSetData { get { return !IsGetData; } }
    }

    public delegate void CustomColumnDataEventHandler(object sender, CustomColumnDataEventArgs e);

    /// <summary>A way of showing data inside a GridControl.</summary>
    public abstract class BaseView : Component, ISupportInitialize
    {
        internal DataGridView Grid;
        int updateCount;

        public GridControl GridControl { get; set; }
        public string Name { get; set; }

        /// <summary>The name under which this kind of view is registered with the grid control.</summary>
        protected virtual string ViewName
        {
            get { return GetType().Name; }
        }

        internal string RegisteredViewName { get { return ViewName; } }
        public object Tag { get; set; }
        public string ViewCaption { get; set; }
        public BaseView ParentView { get; internal set; }
        public int SourceRowHandle { get; internal set; } = GridControl.InvalidRowHandle;
        public bool IsDetailView { get { return ParentView != null; } }
        public bool IsFocusedView { get { return Grid != null && Grid.ContainsFocus; } }
        public object Images { get; set; }

        public event EventHandler Click;
        public event EventHandler DoubleClick;
        public event MouseEventHandler MouseDown;
        public event MouseEventHandler MouseUp;
        public event MouseEventHandler MouseMove;
        public event MouseEventHandler MouseWheel;
        public event KeyEventHandler KeyDown;
        public event KeyEventHandler KeyUp;
        public event KeyPressEventHandler KeyPress;
        public event EventHandler GotFocus;
        public event EventHandler LostFocus;

        internal bool IsUpdateLocked { get { return updateCount > 0 || (GridControl != null && GridControl.IsUpdateLocked); } }

        internal virtual void Attach(DataGridView grid)
        {
            if (Grid == grid)
                return;
            Detach();
            Grid = grid;
            grid.Click += OnGridClick;
            grid.DoubleClick += OnGridDoubleClick;
            grid.MouseDown += OnGridMouseDown;
            grid.MouseUp += OnGridMouseUp;
            grid.MouseMove += OnGridMouseMove;
            grid.MouseWheel += OnGridMouseWheel;
            grid.KeyDown += OnGridKeyDown;
            grid.KeyUp += OnGridKeyUp;
            grid.KeyPress += OnGridKeyPress;
            grid.GotFocus += OnGridGotFocus;
            grid.LostFocus += OnGridLostFocus;
        }

        internal virtual void Detach()
        {
            if (Grid == null)
                return;
            Grid.Click -= OnGridClick;
            Grid.DoubleClick -= OnGridDoubleClick;
            Grid.MouseDown -= OnGridMouseDown;
            Grid.MouseUp -= OnGridMouseUp;
            Grid.MouseMove -= OnGridMouseMove;
            Grid.MouseWheel -= OnGridMouseWheel;
            Grid.KeyDown -= OnGridKeyDown;
            Grid.KeyUp -= OnGridKeyUp;
            Grid.KeyPress -= OnGridKeyPress;
            Grid.GotFocus -= OnGridGotFocus;
            Grid.LostFocus -= OnGridLostFocus;
            Grid = null;
        }

        void OnGridClick(object s, EventArgs e) { Click?.Invoke(this, e); }
        void OnGridDoubleClick(object s, EventArgs e) { DoubleClick?.Invoke(this, e); }
        void OnGridMouseDown(object s, MouseEventArgs e) { OnMouseDown(e); }
        void OnGridMouseUp(object s, MouseEventArgs e) { MouseUp?.Invoke(this, e); }
        void OnGridMouseMove(object s, MouseEventArgs e) { MouseMove?.Invoke(this, e); }
        void OnGridMouseWheel(object s, MouseEventArgs e) { MouseWheel?.Invoke(this, e); }
        void OnGridKeyDown(object s, KeyEventArgs e) { OnKeyDown(e); }
        void OnGridKeyUp(object s, KeyEventArgs e) { KeyUp?.Invoke(this, e); }
        void OnGridKeyPress(object s, KeyPressEventArgs e) { KeyPress?.Invoke(this, e); }
        void OnGridGotFocus(object s, EventArgs e) { GotFocus?.Invoke(this, e); }
        void OnGridLostFocus(object s, EventArgs e) { LostFocus?.Invoke(this, e); }

        protected virtual void OnMouseDown(MouseEventArgs e)
        {
            MouseDown?.Invoke(this, e);
        }

        protected internal virtual void OnKeyDown(KeyEventArgs e)
        {
            KeyDown?.Invoke(this, e);
        }

        public void BeginUpdate()
        {
            updateCount++;
        }

        public void EndUpdate()
        {
            if (updateCount > 0 && --updateCount == 0)
                RefreshData();
        }

        public void BeginDataUpdate()
        {
            BeginUpdate();
        }

        public void EndDataUpdate()
        {
            EndUpdate();
        }

        public virtual void RefreshData()
        {
        }

        public virtual void PopulateColumns()
        {
        }

        public virtual void CloseEditor()
        {
        }

        public virtual bool PostEditor()
        {
            return true;
        }

        public virtual bool UpdateCurrentRow()
        {
            return PostEditor();
        }

        public void LayoutChanged()
        {
            Grid?.Invalidate();
        }

        public void Invalidate()
        {
            Grid?.Invalidate();
        }

        public void Focus()
        {
            Grid?.Focus();
        }

        public virtual BaseViewInfo GetViewInfo()
        {
            var info = new BaseViewInfo();
            if (Grid != null)
            {
                info.Bounds = Grid.Bounds;
                info.ClientBounds = Grid.ClientRectangle;
            }
            return info;
        }

        /// <summary>
        /// BeginInit and EndInit do nothing in this stub, so changes made between them take effect
        /// at once. The DevExpress views hold back layout and data updates until EndInit.
        /// </summary>
        public void BeginInit() { }

        public void EndInit() { }
    }

    /// <summary>A view of rows and columns over a data source.</summary>
    public abstract class ColumnView : BaseView
    {
        object dataSource;
        IList list;
        List<int> rows = new List<int>();
        string filterString = string.Empty;
        CriteriaOperator filter;
        int focusedRowHandle = GridControl.InvalidRowHandle;
        bool syncing;

        protected ColumnView()
        {
            Columns = new GridColumnCollection(this);
            SortInfo = new GridColumnSortInfoCollection(this);
        }

        public GridColumnCollection Columns { get; }
        public GridColumnSortInfoCollection SortInfo { get; }

        public event FocusedRowChangedEventHandler FocusedRowChanged;
        public event CustomColumnDisplayTextEventHandler CustomColumnDisplayText;
        public event CellValueChangedEventHandler CellValueChanged;
        public event CellValueChangedEventHandler CellValueChanging;
        public event CustomColumnDataEventHandler CustomUnboundColumnData;
        public event CancelEventHandler ShowingEditor;
        public event EventHandler ColumnFilterChanged;
        public event EventHandler DataSourceChanged;

        public object DataSource { get { return dataSource; } }

        public string ActiveFilterString
        {
            get { return filterString; }
            set
            {
                filterString = value ?? string.Empty;
                filter = CriteriaOperator.Parse(filterString);
                RefreshData();
                ColumnFilterChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public string FilterString { get { return ActiveFilterString; } set { ActiveFilterString = value; } }

        /// <summary>The rows that pass the filter, in sorted order.</summary>
        public int RowCount { get { return rows.Count; } }

        public int DataRowCount { get { return rows.Count; } }

        public int FocusedRowHandle
        {
            get { return focusedRowHandle; }
            set { SetFocusedRow(value, true); }
        }

        public GridColumn FocusedColumn
        {
            get
            {
                if (Grid == null || Grid.CurrentCell == null)
                    return Columns.VisibleColumns.FirstOrDefault();
                return Grid.Columns[Grid.CurrentCell.ColumnIndex].Tag as GridColumn;
            }
            set
            {
                if (Grid == null || value == null || focusedRowHandle < 0)
                    return;
                DataGridViewColumn dc = Grid.Columns.Cast<DataGridViewColumn>().FirstOrDefault(c => c.Tag == value);
                if (dc != null && focusedRowHandle < Grid.RowCount)
                    Grid.CurrentCell = Grid.Rows[focusedRowHandle].Cells[dc.Index];
            }
        }

        public int TopRowIndex
        {
            get { return Grid == null ? 0 : Math.Max(0, Grid.FirstDisplayedScrollingRowIndex); }
            set { if (Grid != null && value >= 0 && value < Grid.RowCount) Grid.FirstDisplayedScrollingRowIndex = value; }
        }

        BaseEdit activeEditor;
        int editingRow = -1;
        GridColumn editingColumn;

        /// <summary>The editor open over a cell: the column's repository item editor, or none while the
        /// DataGridView edits a plain cell itself.</summary>
        public BaseEdit ActiveEditor { get { return activeEditor; } }

        public bool IsEditing { get { return activeEditor != null || (Grid != null && Grid.IsCurrentCellInEditMode); } }

        internal abstract bool IsEditable { get; }
        internal abstract bool IsMultiSelect { get; }

        internal void SetDataSource(object source, string dataMember)
        {
            if (list is IBindingList oldBinding)
                oldBinding.ListChanged -= OnListChanged;
            dataSource = source;
            list = source == null ? null : ListBindingHelper.GetList(source, dataMember ?? string.Empty) as IList;
            if (list == null && source is IEnumerable en && !(source is string))
                list = en.Cast<object>().ToList();
            if (list is IBindingList binding)
                binding.ListChanged += OnListChanged;
            rows = new List<int>();
            if ((Columns.Count == 0 || autoPopulated) && AutoPopulate)
            {
                PopulateColumns();
                autoPopulated = true;
            }
            focusedRowHandle = GridControl.InvalidRowHandle;
            RefreshData();
            DataSourceChanged?.Invoke(this, EventArgs.Empty);
        }

        internal abstract bool AutoPopulate { get; }

        bool autoPopulated;

        /// <summary>Follows the data source: rows added, removed or changed, and fields added.</summary>
        void OnListChanged(object sender, ListChangedEventArgs e)
        {
            switch (e.ListChangedType)
            {
                case ListChangedType.ItemChanged:
                    if (e.NewIndex >= 0)
                        RefreshRow(GetRowHandle(e.NewIndex));
                    break;
                case ListChangedType.PropertyDescriptorAdded:
                case ListChangedType.PropertyDescriptorDeleted:
                case ListChangedType.PropertyDescriptorChanged:
                    if (autoPopulated && AutoPopulate)
                        PopulateColumns();
                    RefreshData();
                    break;
                case ListChangedType.ItemAdded:
                    if (addingRow)
                    {
                        // The DataGridView already shows this row: it was its new item row.
                        addingListIndex = e.NewIndex;
                        rows.Add(e.NewIndex);
                        return;
                    }
                    RefreshData();
                    break;
                default:
                    RefreshData();
                    break;
            }
        }

        public override void PopulateColumns()
        {
            if (list == null)
                return;
            PropertyDescriptorCollection props = ListBindingHelper.GetListItemProperties(list);
            if (props.Count == 0 && list.Count > 0 && list[0] != null)
                props = TypeDescriptor.GetProperties(list[0]);
            syncLock++;
            try
            {
                PopulateColumnsCore(props);
            }
            finally
            {
                syncLock--;
            }
            SyncGrid();
        }

        void PopulateColumnsCore(PropertyDescriptorCollection props)
        {
            Columns.Clear();
            foreach (PropertyDescriptor pd in props)
            {
                if (!pd.IsBrowsable || typeof(IList).IsAssignableFrom(pd.PropertyType) && pd.PropertyType != typeof(string))
                    continue;
                GridColumn col = Columns.AddField(pd.Name);
                System.Data.DataColumn dataColumn = (list as System.Data.DataView)?.Table?.Columns[pd.Name];
                col.Caption = dataColumn != null ? dataColumn.Caption : pd.DisplayName;
                col.Visible = true;
            }
        }

        public override void RefreshData()
        {
            if (IsUpdateLocked)
                return;
            int focusedSource = GetDataSourceRowIndex(focusedRowHandle);
            rows = new List<int>();
            if (list != null)
            {
                for (int i = 0; i < list.Count; i++)
                    if (filter == null || filter.Fit(list[i]))
                        rows.Add(i);
                ApplySort();
            }
            int newFocus = rows.IndexOf(focusedSource);
            if (newFocus < 0 && rows.Count > 0)
                newFocus = 0;
            SyncGrid();
            SetFocusedRow(rows.Count == 0 ? GridControl.InvalidRowHandle : newFocus, true, true);
        }

        void ApplySort()
        {
            // Grouped columns order the rows first, as their groups would.
            List<GridColumnSortInfo> sorts = Columns.Where(c => c.GroupIndex >= 0).OrderBy(c => c.GroupIndex)
                .Select(c => SortInfo.FirstOrDefault(s => s.Column == c) ?? new GridColumnSortInfo(c, ColumnSortOrder.Ascending))
                .Concat(SortInfo.Where(s => s.Column != null && s.Column.GroupIndex < 0 && s.SortOrder != ColumnSortOrder.None)).ToList();
            if (sorts.Count == 0)
                return;
            var keyed = rows.Select((r, i) => new { Row = r, Pos = i }).ToList();
            keyed.Sort((a, b) =>
            {
                foreach (GridColumnSortInfo s in sorts)
                {
                    string field = string.IsNullOrEmpty(s.Column.FieldNameSortGroup) ? null : s.Column.FieldNameSortGroup;
                    object va = field != null ? FieldValueReader.GetValue(list[a.Row], field) : GetListSourceRowCellValue(a.Row, s.Column);
                    object vb = field != null ? FieldValueReader.GetValue(list[b.Row], field) : GetListSourceRowCellValue(b.Row, s.Column);
                    if (s.Column.SortMode == ColumnSortMode.DisplayText)
                    {
                        va = GetDisplayText(a.Row, s.Column, va);
                        vb = GetDisplayText(b.Row, s.Column, vb);
                    }
                    int c = FieldValueReader.Compare(va, vb);
                    if (c != 0)
                        return s.SortOrder == ColumnSortOrder.Descending ? -c : c;
                }
                return a.Pos.CompareTo(b.Pos);
            });
            rows = keyed.Select(k => k.Row).ToList();
        }

        /// <summary>Rebuilds the DataGridView's columns from the visible columns and sets its row count.</summary>
        int syncLock;

        internal void SyncGrid()
        {
            if (Grid == null || syncLock > 0)
                return;
            syncing = true;
            try
            {
                List<GridColumn> visible = Columns.VisibleColumns.ToList();
                bool same = Grid.Columns.Count == visible.Count && visible.Select((c, i) => Grid.Columns[i].Tag == c && (Grid.Columns[i] is DataGridViewCheckBoxColumn) == IsBoolColumn(c)).All(x => x);
                if (!same)
                {
                    Grid.RowCount = Grid.AllowUserToAddRows ? 1 : 0;
                    Grid.Columns.Clear();
                    foreach (GridColumn col in visible)
                    {
                        DataGridViewColumn dc = IsBoolColumn(col) ? (DataGridViewColumn)new DataGridViewCheckBoxColumn()
                            : col.ColumnEdit is DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit ? new DataGridViewImageColumn { DefaultCellStyle = { NullValue = null } } : new DataGridViewTextBoxColumn();
                        dc.Tag = col;
                        dc.Name = col.Name ?? col.FieldName;
                        dc.HeaderText = col.GetCaption();
                        dc.Width = Math.Max(col.MinWidth > 0 ? col.MinWidth : 20, col.Width);
                        // columns that fill the view share its width in proportion to their own
                        dc.FillWeight = dc.Width;
                        dc.SortMode = DataGridViewColumnSortMode.Programmatic;
                        dc.ReadOnly = !col.OptionsColumn.AllowEdit || col.OptionsColumn.ReadOnly;
                        Grid.Columns.Add(dc);
                    }
                }
                ApplyGridOptions();
                // The new item row, when shown, is the DataGridView's last row.
                int rowCount = rows.Count + (Grid.AllowUserToAddRows ? 1 : 0);
                if (Grid.RowCount != rowCount)
                {
                    // A DataGridView has no rows without columns.
                    Grid.RowCount = Grid.AllowUserToAddRows ? 1 : 0;
                    if (Grid.ColumnCount > 0)
                        Grid.RowCount = rowCount;
                }
                Grid.Invalidate();
            }
            finally
            {
                syncing = false;
            }
        }

        /// <summary>True when the view shows a new item row that adds an item to the list.</summary>
        internal virtual bool ShowsNewItemRow { get { return false; } }

        bool CanAddRows
        {
            get { return ShowsNewItemRow && IsEditable && list is IBindingList bl && bl.AllowNew; }
        }

        internal virtual void ApplyGridOptions()
        {
            Grid.ReadOnly = !IsEditable;
            Grid.MultiSelect = IsMultiSelect;
            Grid.AllowUserToAddRows = CanAddRows;
        }

        bool IsBoolColumn(GridColumn col)
        {
            if (list == null || list.Count == 0 || col.UnboundType != UnboundColumnType.Bound)
                return col.UnboundType == UnboundColumnType.Boolean;
            Type t = FieldValueReader.GetFieldType(list[0], col.FieldName);
            return t == typeof(bool) || t == typeof(bool?);
        }

        internal override void Attach(DataGridView grid)
        {
            bool changed = Grid != grid;
            base.Attach(grid);
            if (!changed)
                return;
            grid.NewRowNeeded += OnNewRowNeeded;
            grid.CancelRowEdit += OnCancelRowEdit;
            grid.RowValidated += OnRowValidated;
            grid.CellValueNeeded += OnCellValueNeeded;
            grid.CellValuePushed += OnCellValuePushed;
            grid.CurrentCellChanged += OnCurrentCellChanged;
            grid.ColumnHeaderMouseClick += OnColumnHeaderMouseClick;
            grid.CellFormatting += OnCellFormatting;
            grid.CellPainting += OnCellPainting;
            grid.CellBeginEdit += OnCellBeginEdit;
            grid.RowHeightInfoNeeded += OnRowHeightInfoNeeded;
            grid.CellMouseDown += OnCellMouseDown;
            grid.CellMouseClick += OnCellMouseClick;
            grid.ColumnWidthChanged += OnColumnWidthChanged;
            SyncGrid();
        }

        internal override void Detach()
        {
            if (Grid != null)
            {
                Grid.NewRowNeeded -= OnNewRowNeeded;
                Grid.CancelRowEdit -= OnCancelRowEdit;
                Grid.RowValidated -= OnRowValidated;
                Grid.CellValueNeeded -= OnCellValueNeeded;
                Grid.CellValuePushed -= OnCellValuePushed;
                Grid.CurrentCellChanged -= OnCurrentCellChanged;
                Grid.ColumnHeaderMouseClick -= OnColumnHeaderMouseClick;
                Grid.CellFormatting -= OnCellFormatting;
                Grid.CellPainting -= OnCellPainting;
                Grid.CellBeginEdit -= OnCellBeginEdit;
                Grid.RowHeightInfoNeeded -= OnRowHeightInfoNeeded;
                Grid.CellMouseDown -= OnCellMouseDown;
                Grid.CellMouseClick -= OnCellMouseClick;
                Grid.ColumnWidthChanged -= OnColumnWidthChanged;
            }
            base.Detach();
        }

        int addingListIndex = -1;
        bool addingRow;

        /// <summary>The user started typing in the new item row: a new item is added to the list.</summary>
        void OnNewRowNeeded(object sender, DataGridViewRowEventArgs e)
        {
            if (!(list is IBindingList bl) || !bl.AllowNew || addingListIndex >= 0)
                return;
            addingRow = true;
            try
            {
                bl.AddNew();
            }
            finally
            {
                addingRow = false;
            }
        }

        void OnCancelRowEdit(object sender, QuestionEventArgs e)
        {
            if (addingListIndex < 0)
                return;
            int index = addingListIndex;
            addingListIndex = -1;
            if (list is ICancelAddNew cancel)
                cancel.CancelNew(index);
            else
                list.RemoveAt(index);
            RefreshData();
        }

        void OnRowValidated(object sender, DataGridViewCellEventArgs e)
        {
            if (addingListIndex < 0 || e.RowIndex != GetRowHandle(addingListIndex))
                return;
            int index = addingListIndex;
            addingListIndex = -1;
            (list as ICancelAddNew)?.EndNew(index);
        }

        void OnColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            if (e.Column.Tag is GridColumn col && !syncing)
                col.SetWidthFromGrid(e.Column.Width);
        }

        void OnCellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex >= rows.Count || e.ColumnIndex < 0 || !(Grid.Columns[e.ColumnIndex].Tag is GridColumn col))
                return;
            object value = GetListSourceRowCellValue(rows[e.RowIndex], col);
            if (Grid.Columns[e.ColumnIndex] is DataGridViewCheckBoxColumn)
                e.Value = value is bool b && b;
            else if (Grid.Columns[e.ColumnIndex] is DataGridViewImageColumn)
                e.Value = value;
            else
                e.Value = GetDisplayText(rows[e.RowIndex], col, value);
        }

        void OnCellValuePushed(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex == rows.Count && Grid.AllowUserToAddRows && addingListIndex < 0)
                OnNewRowNeeded(sender, null);
            if (e.RowIndex < rows.Count && e.ColumnIndex >= 0 && Grid.Columns[e.ColumnIndex].Tag is GridColumn col)
                SetRowCellValue(e.RowIndex, col, e.Value);
        }

        void OnCellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            var args = new CancelEventArgs();
            ShowingEditor?.Invoke(this, args);
            e.Cancel = args.Cancel;
            if (e.Cancel || e.RowIndex < 0 || e.RowIndex >= rows.Count || e.ColumnIndex < 0 || !(Grid.Columns[e.ColumnIndex].Tag is GridColumn col) || col.ColumnEdit == null)
                return;
            // A column with a repository item is edited in that item's editor, over the cell.
            e.Cancel = true;
            OpenEditor(e.RowIndex, col, e.ColumnIndex);
        }

        void OpenEditor(int rowHandle, GridColumn col, int gridColumnIndex)
        {
            CloseEditor();
            Rectangle bounds = Grid.GetCellDisplayRectangle(gridColumnIndex, rowHandle, false);
            if (bounds.IsEmpty)
                return;
            BaseEdit editor = col.ColumnEdit.CreateEditor();
            editor.Bounds = bounds;
            editor.EditValue = GetRowCellValue(rowHandle, col);
            editor.KeyDown += (s, e) =>
            {
                if (e.KeyCode == Keys.Enter) { e.Handled = true; CloseEditor(); Grid?.Focus(); }
                else if (e.KeyCode == Keys.Escape) { e.Handled = true; HideEditor(); Grid?.Focus(); }
            };
            editor.Leave += (s, e) => CloseEditor();
            activeEditor = editor;
            editingRow = rowHandle;
            editingColumn = col;
            Grid.Controls.Add(editor);
            Grid.Scroll += OnGridScrollWhileEditing;
            editor.Focus();
        }

        void OnGridScrollWhileEditing(object sender, ScrollEventArgs e)
        {
            CloseEditor();
        }

        void OnCurrentCellChanged(object sender, EventArgs e)
        {
            if (syncing || Grid.CurrentCell == null)
                return;
            if (addingListIndex >= 0 && Grid.CurrentCell.RowIndex != GetRowHandle(addingListIndex))
                OnRowValidated(sender, new DataGridViewCellEventArgs(0, GetRowHandle(addingListIndex)));
            SetFocusedRow(Grid.CurrentCell.RowIndex, false);
        }

        void OnColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left || e.ColumnIndex < 0 || !(Grid.Columns[e.ColumnIndex].Tag is GridColumn col) || !AllowSortBy(col))
                return;
            ColumnSortOrder order = col.SortOrder == ColumnSortOrder.Ascending ? ColumnSortOrder.Descending : ColumnSortOrder.Ascending;
            SortInfo.ClearAndAddRange(new[] { new GridColumnSortInfo(col, order) });
            foreach (DataGridViewColumn dc in Grid.Columns)
                dc.HeaderCell.SortGlyphDirection = dc.Tag == col ? (order == ColumnSortOrder.Ascending ? SortOrder.Ascending : SortOrder.Descending) : SortOrder.None;
        }

        internal virtual bool AllowSortBy(GridColumn col)
        {
            return col.OptionsColumn.AllowSort != DefaultBoolean.False;
        }

        void OnCellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0 || e.RowIndex >= rows.Count || !(Grid.Columns[e.ColumnIndex].Tag is GridColumn col))
                return;
            AppearanceObject app = GetCellAppearance(e.RowIndex, col);
            if (!app.BackColor.IsEmpty) e.CellStyle.BackColor = app.BackColor;
            if (!app.ForeColor.IsEmpty) e.CellStyle.ForeColor = app.ForeColor;
            if (app.Options.UseFont && app.Font != null) e.CellStyle.Font = app.Font;
            if (app.Options.UseTextOptions && app.TextOptions.HAlignment != HorzAlignment.Default)
                e.CellStyle.Alignment = app.TextOptions.HAlignment == HorzAlignment.Far ? DataGridViewContentAlignment.MiddleRight
                    : app.TextOptions.HAlignment == HorzAlignment.Center ? DataGridViewContentAlignment.MiddleCenter : DataGridViewContentAlignment.MiddleLeft;
            if (app.Options.UseTextOptions && app.TextOptions.WordWrap == WordWrap.Wrap)
                e.CellStyle.WrapMode = DataGridViewTriState.True;
        }

        internal virtual AppearanceObject GetCellAppearance(int rowHandle, GridColumn col)
        {
            var app = new AppearanceObject();
            app.Assign(col.AppearanceCell);
            return app;
        }

        void OnCellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0 || e.RowIndex >= rows.Count || !(Grid.Columns[e.ColumnIndex].Tag is GridColumn col))
                return;
            e.Handled = RaiseCustomDrawCell(e, col);
        }

        internal virtual bool RaiseCustomDrawCell(DataGridViewCellPaintingEventArgs e, GridColumn col)
        {
            return false;
        }

        void OnRowHeightInfoNeeded(object sender, DataGridViewRowHeightInfoNeededEventArgs e)
        {
            int h = CalcRowHeightFor(e.RowIndex, e.Height);
            if (h > 0)
                e.Height = h;
        }

        internal virtual int CalcRowHeightFor(int rowHandle, int height)
        {
            return height;
        }

        bool clickedCurrentCell;

        void OnCellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            DataGridViewCell current = Grid.CurrentCell;
            clickedCurrentCell = current != null && current.RowIndex == e.RowIndex && current.ColumnIndex == e.ColumnIndex;
        }

        /// <summary>A click raises the row and cell click events; a click on the focused cell (or any cell,
        /// when the editor opens on the first click) opens its editor.</summary>
        void OnCellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0 || e.RowIndex >= rows.Count)
                return;
            OnRowCellClick(e);
            if (e.Button == MouseButtons.Left && (clickedCurrentCell || EditOnFirstClick) && IsEditable && Grid != null && !Grid.IsCurrentCellInEditMode && activeEditor == null)
                ShowEditor();
        }

        internal virtual bool EditOnFirstClick { get { return false; } }

        internal virtual void OnRowCellClick(DataGridViewCellMouseEventArgs e)
        {
        }

        internal void SetFocusedRow(int handle, bool moveGrid, bool force = false)
        {
            if (handle >= rows.Count)
                handle = rows.Count - 1;
            if (handle < 0 && rows.Count > 0 && moveGrid && !force)
                handle = 0;
            int prev = focusedRowHandle;
            focusedRowHandle = rows.Count == 0 ? GridControl.InvalidRowHandle : handle;
            if (moveGrid && Grid != null && focusedRowHandle >= 0 && focusedRowHandle < Grid.RowCount && Grid.ColumnCount > 0)
            {
                syncing = true;
                try
                {
                    int col = Grid.CurrentCell != null ? Grid.CurrentCell.ColumnIndex : FirstVisibleGridColumn();
                    if (col >= 0)
                        Grid.CurrentCell = Grid.Rows[focusedRowHandle].Cells[col];
                }
                catch (InvalidOperationException)
                {
                }
                finally
                {
                    syncing = false;
                }
            }
            if (prev != focusedRowHandle || force)
                OnFocusedRowChanged(new FocusedRowChangedEventArgs(prev, focusedRowHandle));
        }

        int FirstVisibleGridColumn()
        {
            foreach (DataGridViewColumn c in Grid.Columns)
                if (c.Visible)
                    return c.Index;
            return -1;
        }

        protected virtual void OnFocusedRowChanged(FocusedRowChangedEventArgs e)
        {
            FocusedRowChanged?.Invoke(this, e);
        }

        public bool IsValidRowHandle(int rowHandle)
        {
            return rowHandle >= 0 && rowHandle < rows.Count;
        }

        public bool IsDataRow(int rowHandle)
        {
            return IsValidRowHandle(rowHandle);
        }

        public int GetDataSourceRowIndex(int rowHandle)
        {
            return IsValidRowHandle(rowHandle) ? rows[rowHandle] : -1;
        }

        public int GetRowHandle(int listSourceRowIndex)
        {
            int h = rows.IndexOf(listSourceRowIndex);
            return h < 0 ? GridControl.InvalidRowHandle : h;
        }

        /// <summary>
        /// Row handles and visible indexes are the same number in this stub because it has no group
        /// rows. In DevExpress they differ once rows are grouped, since group rows get negative
        /// handles.
        /// </summary>
        public int GetVisibleIndex(int rowHandle)
        {
            return rowHandle;
        }

        public int GetVisibleRowHandle(int visibleIndex)
        {
            return visibleIndex;
        }

        public object GetRow(int rowHandle)
        {
            return IsValidRowHandle(rowHandle) ? list[rows[rowHandle]] : null;
        }

        public object GetFocusedRow()
        {
            return GetRow(focusedRowHandle);
        }

        public System.Data.DataRow GetDataRow(int rowHandle)
        {
            return (GetRow(rowHandle) as System.Data.DataRowView)?.Row;
        }

        public System.Data.DataRow GetFocusedDataRow()
        {
            return GetDataRow(focusedRowHandle);
        }

        internal object GetListSourceRowCellValue(int listIndex, GridColumn col)
        {
            object row = list[listIndex];
            if (col.UnboundType != UnboundColumnType.Bound)
            {
                var args = new CustomColumnDataEventArgs(col, listIndex, row, null, true);
                CustomUnboundColumnData?.Invoke(this, args);
                return args.Value;
            }
            return FieldValueReader.GetValue(row, col.FieldName);
        }

        internal string GetDisplayText(int listIndex, GridColumn col, object value)
        {
            string text = col.FormatValue(value);
            if (CustomColumnDisplayText != null)
            {
                var args = new CustomColumnDisplayTextEventArgs(col, value, text, listIndex);
                CustomColumnDisplayText(this, args);
                text = args.DisplayText;
            }
            return text;
        }

        public object GetRowCellValue(int rowHandle, GridColumn column)
        {
            return IsValidRowHandle(rowHandle) && column != null ? GetListSourceRowCellValue(rows[rowHandle], column) : null;
        }

        public object GetRowCellValue(int rowHandle, string fieldName)
        {
            GridColumn col = Columns.ColumnByFieldName(fieldName);
            if (col != null)
                return GetRowCellValue(rowHandle, col);
            return FieldValueReader.GetValue(GetRow(rowHandle), fieldName);
        }

        public object GetFocusedRowCellValue(GridColumn column)
        {
            return GetRowCellValue(focusedRowHandle, column);
        }

        public object GetFocusedRowCellValue(string fieldName)
        {
            return GetRowCellValue(focusedRowHandle, fieldName);
        }

        public string GetRowCellDisplayText(int rowHandle, GridColumn column)
        {
            return IsValidRowHandle(rowHandle) && column != null ? GetDisplayText(rows[rowHandle], column, GetRowCellValue(rowHandle, column)) : string.Empty;
        }

        public string GetRowCellDisplayText(int rowHandle, string fieldName)
        {
            return GetRowCellDisplayText(rowHandle, Columns.ColumnByFieldName(fieldName));
        }

        public void SetRowCellValue(int rowHandle, GridColumn column, object value)
        {
            if (!IsValidRowHandle(rowHandle) || column == null)
                return;
            object row = list[rows[rowHandle]];
            // This stub raises CellValueChanging from SetRowCellValue, before the value is
            // written, so it also fires for changes made in code. DevExpress raises it while the
            // user edits a cell in its editor, and not when a value is set from code.
            CellValueChanging?.Invoke(this, new CellValueChangedEventArgs(rowHandle, column, value));
            if (column.UnboundType != UnboundColumnType.Bound)
                CustomUnboundColumnData?.Invoke(this, new CustomColumnDataEventArgs(column, rows[rowHandle], row, value, false));
            else
            {
                Type t = FieldValueReader.GetFieldType(row, column.FieldName);
                value = FieldValueReader.ConvertTo(value, t);
                FieldValueReader.SetValue(row, column.FieldName, value);
            }
            CellValueChanged?.Invoke(this, new CellValueChangedEventArgs(rowHandle, column, value));
            RefreshRow(rowHandle);
        }

        public void SetRowCellValue(int rowHandle, string fieldName, object value)
        {
            SetRowCellValue(rowHandle, Columns.ColumnByFieldName(fieldName), value);
        }

        public void SetFocusedRowCellValue(GridColumn column, object value)
        {
            SetRowCellValue(focusedRowHandle, column, value);
        }

        public void RefreshRow(int rowHandle)
        {
            if (Grid != null && rowHandle >= 0 && rowHandle < Grid.RowCount)
                Grid.InvalidateRow(rowHandle);
        }

        public void DeleteRow(int rowHandle)
        {
            if (!IsValidRowHandle(rowHandle) || list.IsReadOnly || list.IsFixedSize)
                return;
            list.RemoveAt(rows[rowHandle]);
            RefreshData();
        }

        public void DeleteSelectedRows()
        {
            if (list == null || list.IsReadOnly || list.IsFixedSize)
                return;
            foreach (int idx in GetSelectedRows().Select(h => rows[h]).OrderByDescending(i => i).ToList())
                list.RemoveAt(idx);
            RefreshData();
        }

        public int[] GetSelectedRows()
        {
            if (Grid == null)
                return IsValidRowHandle(focusedRowHandle) ? new[] { focusedRowHandle } : new int[0];
            var sel = Grid.SelectedRows.Cast<DataGridViewRow>().Select(r => r.Index).Where(IsValidRowHandle).OrderBy(i => i).ToArray();
            if (sel.Length == 0)
                sel = Grid.SelectedCells.Cast<DataGridViewCell>().Select(c => c.RowIndex).Distinct().Where(IsValidRowHandle).OrderBy(i => i).ToArray();
            return sel;
        }

        public int SelectedRowsCount { get { return GetSelectedRows().Length; } }

        public void SelectRow(int rowHandle)
        {
            if (Grid != null && IsValidRowHandle(rowHandle) && rowHandle < Grid.RowCount)
                Grid.Rows[rowHandle].Selected = true;
        }

        public void UnselectRow(int rowHandle)
        {
            if (Grid != null && IsValidRowHandle(rowHandle) && rowHandle < Grid.RowCount)
                Grid.Rows[rowHandle].Selected = false;
        }

        public bool IsRowSelected(int rowHandle)
        {
            return GetSelectedRows().Contains(rowHandle);
        }

        public void ClearSelection()
        {
            Grid?.ClearSelection();
        }

        public void SelectAll()
        {
            Grid?.SelectAll();
        }

        public void ClearColumnsFilter()
        {
            ActiveFilterString = string.Empty;
        }

        public void ClearSorting()
        {
            SortInfo.Clear();
            RefreshData();
        }

        public void MoveFirst() { FocusedRowHandle = 0; }
        public void MoveLast() { FocusedRowHandle = rows.Count - 1; }
        public void MoveNext() { FocusedRowHandle = focusedRowHandle + 1; }
        public void MovePrev() { FocusedRowHandle = Math.Max(0, focusedRowHandle - 1); }

        public void ShowEditor()
        {
            if (Grid != null && Grid.CurrentCell != null && !Grid.ReadOnly && !Grid.CurrentCell.ReadOnly)
                Grid.BeginEdit(true);
        }

        /// <summary>Writes the open editor's value to its cell and closes the editor.</summary>
        public override void CloseEditor()
        {
            PostEditor();
            HideEditor();
        }

        public void HideEditor()
        {
            if (activeEditor == null)
            {
                Grid?.CancelEdit();
                return;
            }
            BaseEdit editor = activeEditor;
            activeEditor = null;
            editingRow = -1;
            editingColumn = null;
            if (Grid != null)
            {
                Grid.Scroll -= OnGridScrollWhileEditing;
                Grid.Controls.Remove(editor);
            }
            editor.Dispose();
        }

        public override bool PostEditor()
        {
            if (activeEditor == null)
                return Grid == null || Grid.EndEdit();
            if (IsValidRowHandle(editingRow) && editingColumn != null && !Equals(activeEditor.EditValue, GetRowCellValue(editingRow, editingColumn)))
                SetRowCellValue(editingRow, editingColumn, activeEditor.EditValue);
            return true;
        }

        /// <summary>Lays out the rows (selected ones only when asked) as a table with the visible columns.</summary>
        internal void RenderRows(PageBuilder builder)
        {
            List<GridColumn> cols = Columns.VisibleColumns.Where(c => c.OptionsColumn.Printable != DefaultBoolean.False).ToList();
            if (cols.Count == 0)
                return;
            IEnumerable<int> handles = Enumerable.Range(0, rows.Count);
            if (PrintSelectedOnly)
                handles = GetSelectedRows();
            var data = handles.Select(h => cols.Select(c => GetRowCellDisplayText(h, c)).ToArray()).ToList();
            string[] header = PrintHeader ? cols.Select(c => c.GetCaption()).ToArray() : null;
            builder.AddTable(header, data, cols.Select(c => (float)Math.Max(20, c.Width)).ToArray());
        }

        internal abstract bool PrintSelectedOnly { get; }
        internal abstract bool PrintHeader { get; }
    }
}

namespace DevExpress.XtraGrid.Views.Base.ViewInfo
{
    /// <summary>Layout of a view on its control.</summary>
    public class BaseViewInfo
    {
        public Rectangle Bounds { get; internal set; }
        public Rectangle ClientBounds { get; internal set; }
    }
}

namespace DevExpress.XtraGrid
{
    public partial class GridControl
    {
        public const int InvalidRowHandle = -2147483648;
        public const int NewItemRowHandle = -2147483647;
        public const int AutoFilterRowHandle = -2147483646;
    }
}

namespace DevExpress.XtraGrid.Columns
{
    public class OptionsColumn
    {
        public bool AllowEdit { get; set; } = true;
        public bool AllowFocus { get; set; } = true;
        public bool AllowIncrementalSearch { get; set; } = true;
        public bool AllowMove { get; set; } = true;
        public bool AllowMoveToCustomizationForm { get; set; } = true;
        public bool AllowShowHide { get; set; } = true;
        /// <summary>
        /// When SyncGrid builds the DataGridView columns, it applies only AllowEdit and ReadOnly
        /// from these options. AllowSize, AllowMove and FixedWidth put no limits on those columns
        /// here. In DevExpress they stop the user from resizing or moving a column.
        /// </summary>
        public bool AllowSize { get; set; } = true;
        public DefaultBoolean AllowSort { get; set; } = DefaultBoolean.Default;
        public DefaultBoolean AllowGroup { get; set; } = DefaultBoolean.Default;
        public DefaultBoolean AllowMerge { get; set; } = DefaultBoolean.Default;
        public DefaultBoolean Printable { get; set; } = DefaultBoolean.Default;
        public bool FixedWidth { get; set; }
        public bool ReadOnly { get; set; }
        public bool ShowCaption { get; set; } = true;
        public bool ShowInCustomizationForm { get; set; } = true;
        public bool ShowInExpressionEditor { get; set; } = true;
    }

    public class OptionsColumnFilter
    {
        public bool AllowFilter { get; set; } = true;
        public bool AllowAutoFilter { get; set; } = true;
        public DefaultBoolean ShowBlanksFilterItems { get; set; }
        public DefaultBoolean FilterBySortField { get; set; }
    }

    /// <summary>A column of a view: which field it shows, how, and where.</summary>
    public class GridColumn : Component
    {
        int visibleIndex = -1;
        bool visible;
        int width = 75;
        ColumnSortOrder sortOrder;

        public ColumnView View { get; internal set; }
        public string Name { get; set; }
        public string FieldName { get; set; } = string.Empty;
        public string FieldNameSortGroup { get; set; }
        public string Caption { get; set; }
        public string CustomizationCaption { get; set; }
        public string ToolTip { get; set; }
        public object Tag { get; set; }
        public int MinWidth { get; set; } = 20;
        public int MaxWidth { get; set; }
        public int ColumnHandle { get { return View == null ? -1 : View.Columns.IndexOf(this); } }
        public int AbsoluteIndex { get { return ColumnHandle; } }
        public UnboundColumnType UnboundType { get; set; }
        public string UnboundExpression { get; set; }
        public ColumnSortMode SortMode { get; set; }
        /// <summary>
        /// Setting GroupIndex in this stub neither refreshes the view nor creates group rows.
        /// Grouped columns only come first in the sort order that ApplySort builds. DevExpress
        /// shows grouped columns as group rows that the data rows sit under.
        /// </summary>
        public int GroupIndex { get; set; } = -1;
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
        public DevExpress.XtraEditors.Repository.RepositoryItem ColumnEdit { get; set; }
        public AppearanceObject AppearanceCell { get; } = new AppearanceObject();
        public AppearanceObject AppearanceHeader { get; } = new AppearanceObject();
        public OptionsColumn OptionsColumn { get; } = new OptionsColumn();
        public OptionsColumnFilter OptionsFilter { get; } = new OptionsColumnFilter();
        public Image Image { get; set; }

        public int Width
        {
            get { return width; }
            set
            {
                width = value;
                Changed();
            }
        }

        internal void SetWidthFromGrid(int value)
        {
            width = value;
        }

        public bool Visible
        {
            get { return visible; }
            set
            {
                if (visible == value)
                    return;
                visible = value;
                if (value && visibleIndex < 0 && View != null)
                    visibleIndex = View.Columns.VisibleColumns.Count();
                if (!value)
                    visibleIndex = -1;
                Changed();
            }
        }

        public int VisibleIndex
        {
            get { return visibleIndex; }
            set
            {
                visibleIndex = value;
                visible = value >= 0;
                Changed();
            }
        }

        public ColumnSortOrder SortOrder
        {
            get { return sortOrder; }
            set
            {
                sortOrder = value;
                if (View != null)
                {
                    View.SortInfo.RemoveColumn(this);
                    if (value != ColumnSortOrder.None)
                        View.SortInfo.Add(new GridColumnSortInfo(this, value));
                    View.RefreshData();
                }
            }
        }

        internal void SetSortOrderSilently(ColumnSortOrder order)
        {
            sortOrder = order;
        }

        public int SortIndex { get { return View == null ? -1 : View.SortInfo.FindIndex(s => s.Column == this); } }

        internal string GetCaption()
        {
            return string.IsNullOrEmpty(Caption) ? (FieldName ?? string.Empty) : Caption;
        }

        internal string FormatValue(object value)
        {
            if (value == null || value is DBNull)
                return string.Empty;
            if (DisplayFormat.FormatType != FormatType.None || !string.IsNullOrEmpty(DisplayFormat.FormatString))
                return DisplayFormat.GetDisplayText(value);
            return value.ToString();
        }

        public string GetTextCaption()
        {
            return GetCaption();
        }

        public override string ToString()
        {
            return GetCaption();
        }

        /// <summary>
        /// BestFit does nothing in this stub, so the column keeps its width. In DevExpress it
        /// resizes the column to fit its contents.
        /// </summary>
        public void BestFit()
        {
        }

        void Changed()
        {
            View?.SyncGrid();
        }
    }

    public class GridColumnCollection : CollectionBase, IEnumerable<GridColumn>
    {
        readonly ColumnView view;

        public GridColumnCollection(ColumnView view)
        {
            this.view = view;
        }

        public GridColumn this[int index] { get { return (GridColumn)List[index]; } }

        public GridColumn this[string fieldName] { get { return ColumnByFieldName(fieldName) ?? ColumnByName(fieldName); } }

        public GridColumn Add(GridColumn column)
        {
            column.View = view;
            List.Add(column);
            view.SyncGrid();
            return column;
        }

        public GridColumn Add()
        {
            return Add(new GridColumn());
        }

        public GridColumn AddField(string fieldName)
        {
            return Add(new GridColumn { FieldName = fieldName, Name = "col" + fieldName });
        }

        public GridColumn AddVisible(string fieldName)
        {
            GridColumn col = AddField(fieldName);
            col.Visible = true;
            return col;
        }

        public GridColumn AddVisible(string fieldName, string caption)
        {
            GridColumn col = AddVisible(fieldName);
            col.Caption = caption;
            return col;
        }

        public void AddRange(GridColumn[] columns)
        {
            foreach (GridColumn c in columns)
            {
                c.View = view;
                List.Add(c);
            }
            view.SyncGrid();
        }

        public void Remove(GridColumn column)
        {
            List.Remove(column);
            view.SyncGrid();
        }

        public int IndexOf(GridColumn column)
        {
            return List.IndexOf(column);
        }

        public bool Contains(GridColumn column)
        {
            return List.Contains(column);
        }

        public GridColumn ColumnByFieldName(string fieldName)
        {
            return this.FirstOrDefault(c => c.FieldName == fieldName);
        }

        public GridColumn ColumnByName(string name)
        {
            return this.FirstOrDefault(c => c.Name == name);
        }

        internal IEnumerable<GridColumn> VisibleColumns
        {
            get { return this.Where(c => c.Visible).OrderBy(c => c.VisibleIndex < 0 ? int.MaxValue : c.VisibleIndex); }
        }

        IEnumerator<GridColumn> IEnumerable<GridColumn>.GetEnumerator()
        {
            foreach (GridColumn c in List)
                yield return c;
        }
    }

    public class GridColumnSortInfo
    {
        public GridColumnSortInfo() { }

        public GridColumnSortInfo(GridColumn column, ColumnSortOrder sortOrder)
        {
            Column = column;
            SortOrder = sortOrder;
        }

        public GridColumn Column { get; set; }
        public ColumnSortOrder SortOrder { get; set; }
    }

    public class GridColumnSortInfoCollection : List<GridColumnSortInfo>
    {
        readonly ColumnView view;

        public GridColumnSortInfoCollection(ColumnView view)
        {
            this.view = view;
        }

        public void AddRange(GridColumnSortInfo[] infos)
        {
            foreach (GridColumnSortInfo info in infos)
            {
                RemoveColumn(info.Column);
                Add(info);
                info.Column?.SetSortOrderSilently(info.SortOrder);
            }
            view.RefreshData();
        }

        public void ClearAndAddRange(GridColumnSortInfo[] infos)
        {
            foreach (GridColumnSortInfo info in this)
                info.Column?.SetSortOrderSilently(ColumnSortOrder.None);
            Clear();
            AddRange(infos);
        }

        internal void RemoveColumn(GridColumn column)
        {
            RemoveAll(s => s.Column == column);
        }
    }
}

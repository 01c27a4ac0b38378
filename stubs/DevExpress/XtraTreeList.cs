// Stand-in for the XtraTreeList part of the DevExpress WinForms suite (tree list, nodes, columns, node
// operations, hit and view info, node events), written over a plain WinForms control that draws the
// tree itself: nodes are built from the data source's key and parent fields, shown as indented rows
// with one cell per visible column, and focused, selected, expanded, edited and dragged with the mouse
// and keyboard, raising the node events the code handles.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraPrinting;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Nodes.Operations;
using DevExpress.XtraTreeList.ViewInfo;

namespace DevExpress.XtraTreeList
{
    public enum HitInfoType { None, Cell, RowIndicator, Column, StateImage, SelectImage, Button, Row, Empty, ColumnEdge }

    public enum DragInsertPosition { None, AsChild, Before, After }

    public enum TreeListDragNodesMode { Single, Multiple, Standard, Advanced }

    public enum ShowButtonModeEnum { Default, ShowAlways, ShowForFocusedRow, ShowForFocusedCell, ShowOnlyInEditor }

    public enum TreeListState { Regular, Editing, NodeDragging, ColumnDragging, ColumnSizing }

    public class NodeEventArgs : EventArgs
    {
        public NodeEventArgs(TreeListNode node)
        {
            Node = node;
        }

        public TreeListNode Node { get; }
    }

    public delegate void NodeEventHandler(object sender, NodeEventArgs e);

    public class FocusedNodeChangedEventArgs : NodeEventArgs
    {
        public FocusedNodeChangedEventArgs(TreeListNode oldNode, TreeListNode node) : base(node)
        {
            OldNode = oldNode;
        }

        public TreeListNode OldNode { get; }
    }

    public delegate void FocusedNodeChangedEventHandler(object sender, FocusedNodeChangedEventArgs e);

    public class GetSelectImageEventArgs : NodeEventArgs
    {
        public GetSelectImageEventArgs(TreeListNode node, int imageIndex, bool focused) : base(node)
        {
            NodeImageIndex = imageIndex;
            FocusedNode = focused;
        }

        public int NodeImageIndex { get; set; }
        public bool FocusedNode { get; }
    }

    public delegate void GetSelectImageEventHandler(object sender, GetSelectImageEventArgs e);

    public class GetCustomNodeCellEditEventArgs : EventArgs
    {
        public GetCustomNodeCellEditEventArgs(TreeListColumn column, TreeListNode node, DevExpress.XtraEditors.Repository.RepositoryItem item)
        {
            Column = column;
            Node = node;
            RepositoryItem = item;
        }

        public TreeListColumn Column { get; }
        public TreeListNode Node { get; }
        public DevExpress.XtraEditors.Repository.RepositoryItem RepositoryItem { get; set; }
    }

    public delegate void GetCustomNodeCellEditEventHandler(object sender, GetCustomNodeCellEditEventArgs e);

    public class CustomDrawNodeCellEventArgs : EventArgs
    {
        public CustomDrawNodeCellEventArgs(Graphics graphics, Rectangle bounds, AppearanceObject appearance, TreeListColumn column, TreeListNode node, string cellText)
        {
            Graphics = graphics;
            Bounds = bounds;
            Appearance = appearance;
            Column = column;
            Node = node;
            CellText = cellText;
        }

        public Graphics Graphics { get; }
        public Rectangle Bounds { get; }
        public AppearanceObject Appearance { get; }
        public TreeListColumn Column { get; }
        public TreeListNode Node { get; }
        public string CellText { get; set; }
        public object CellValue { get { return Node.GetValue(Column); } }
        public bool Handled { get; set; }
    }

    public delegate void CustomDrawNodeCellEventHandler(object sender, CustomDrawNodeCellEventArgs e);

    public class CustomDrawNodeImagesEventArgs : EventArgs
    {
        public CustomDrawNodeImagesEventArgs(Graphics graphics, TreeListNode node, Point selectImageLocation, Rectangle bounds)
        {
            Graphics = graphics;
            Node = node;
            SelectImageLocation = selectImageLocation;
            Bounds = bounds;
        }

        public Graphics Graphics { get; }
        public TreeListNode Node { get; }
        public Point SelectImageLocation { get; }
        public Rectangle Bounds { get; }
        public bool Handled { get; set; }
    }

    public delegate void CustomDrawNodeImagesEventHandler(object sender, CustomDrawNodeImagesEventArgs e);

    public class BeforeDragNodeEventArgs : NodeEventArgs
    {
        public BeforeDragNodeEventArgs(TreeListNode node) : base(node) { }

        public bool CanDrag { get; set; } = true;
    }

    public delegate void BeforeDragNodeEventHandler(object sender, BeforeDragNodeEventArgs e);

    public class CellValueChangedEventArgs : NodeEventArgs
    {
        public CellValueChangedEventArgs(TreeListNode node, TreeListColumn column, object value) : base(node)
        {
            Column = column;
            Value = value;
        }

        public TreeListColumn Column { get; }
        public object Value { get; }
    }

    public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);

    /// <summary>Where a dragged node would go if dropped at the current mouse point.</summary>
    public class DXDragEventArgs : EventArgs
    {
        public DXDragEventArgs(DragEventArgs e, TreeListNode targetNode, DragInsertPosition position)
        {
            Data = e.Data;
            TargetNode = targetNode;
            DragInsertPosition = position;
        }

        public IDataObject Data { get; }
        public TreeListNode TargetNode { get; }
        public DragInsertPosition DragInsertPosition { get; }
        public TreeListNode Node
        {
            get
            {
                var sel = Data?.GetData(typeof(TreeListMultiSelection)) as TreeListMultiSelection;
                return sel != null && sel.Count > 0 ? sel[0] : Data?.GetData(typeof(TreeListNode)) as TreeListNode;
            }
        }
    }

    public class TreeListHitInfo
    {
        public HitInfoType HitInfoType { get; internal set; }
        public TreeListNode Node { get; internal set; }
        public TreeListColumn Column { get; internal set; }
        public Rectangle Bounds { get; internal set; }
        public Point MousePoint { get; internal set; }
        public bool InRow { get { return Node != null; } }
        public bool InRowCell { get { return HitInfoType == HitInfoType.Cell; } }
    }

    /// <summary>The selected nodes, in the order they were selected. Given to DoDragDrop it is the drag
    /// data itself: it answers for its own type and for the type of its first node.</summary>
    public class TreeListMultiSelection : IEnumerable, IDataObject
    {
        readonly List<TreeListNode> nodes = new List<TreeListNode>();
        readonly Dictionary<string, object> extra = new Dictionary<string, object>();

        public int Count { get { return nodes.Count; } }

        public TreeListNode this[int index] { get { return nodes[index]; } }

        public bool Contains(TreeListNode node) { return nodes.Contains(node); }

        public void Add(TreeListNode node)
        {
            if (node != null && !nodes.Contains(node))
                nodes.Add(node);
        }

        public void Remove(TreeListNode node) { nodes.Remove(node); }

        public void Clear() { nodes.Clear(); }

        public void Set(TreeListNode node)
        {
            nodes.Clear();
            Add(node);
        }

        public IEnumerator GetEnumerator() { return nodes.GetEnumerator(); }

        object Find(string format)
        {
            if (format == GetType().FullName || format == GetType().Name)
                return this;
            if (nodes.Count > 0)
                for (Type t = nodes[0].GetType(); t != null && t != typeof(object); t = t.BaseType)
                    if (format == t.FullName || format == t.Name)
                        return nodes[0];
            object v;
            return extra.TryGetValue(format, out v) ? v : null;
        }

        public object GetData(string format, bool autoConvert) { return Find(format); }

        public object GetData(string format) { return Find(format); }

        public object GetData(Type format) { return Find(format.FullName); }

        public bool GetDataPresent(string format, bool autoConvert) { return Find(format) != null; }

        public bool GetDataPresent(string format) { return Find(format) != null; }

        public bool GetDataPresent(Type format) { return Find(format.FullName) != null; }

        public string[] GetFormats(bool autoConvert) { return GetFormats(); }

        public string[] GetFormats()
        {
            var formats = new List<string> { GetType().FullName };
            if (nodes.Count > 0)
                for (Type t = nodes[0].GetType(); t != null && t != typeof(object); t = t.BaseType)
                    formats.Add(t.FullName);
            formats.AddRange(extra.Keys);
            return formats.ToArray();
        }

        public void SetData(string format, bool autoConvert, object data) { extra[format] = data; }

        public void SetData(string format, object data) { extra[format] = data; }

        public void SetData(Type format, object data) { extra[format.FullName] = data; }

        public void SetData(object data) { if (data != null) extra[data.GetType().FullName] = data; }
    }

    /// <summary>
    /// Only Editable, ReadOnly, AllowExpandOnDblClick and DragNodes are read anywhere in this stub.
    /// The other flags are kept but turn no feature on or off, so clipboard copy, incremental
    /// search, recursive checking, filtering and tool tips do not follow them, unlike DevExpress,
    /// where these options switch those features.
    /// </summary>
    public class TreeListOptionsBehavior
    {
        public bool AllowCopyToClipboard { get; set; } = true;
        public bool AllowExpandOnDblClick { get; set; } = true;
        public bool AllowIncrementalSearch { get; set; }
        public bool AllowRecursiveNodeChecking { get; set; }
        public bool AutoChangeParent { get; set; } = true;
        public bool AutoSelectAllInEditor { get; set; } = true;
        public bool CanCloneNodesOnDrop { get; set; }
        public bool DragNodes { get; set; }
        public bool Editable { get; set; } = true;
        public bool EnableFiltering { get; set; }
        public bool ImmediateEditor { get; set; } = true;
        public bool KeepSelectedOnClick { get; set; } = true;
        public bool ReadOnly { get; set; }
        public bool ResizeNodes { get; set; } = true;
        public bool ShowToolTips { get; set; } = true;
        public bool SmartMouseHover { get; set; } = true;
        public bool PopulateServiceColumns { get; set; }
    }

    /// <summary>
    /// AutoWidth, ShowColumns, ShowHorzLines, ShowVertLines, ShowPreview and ShowButtons change the
    /// drawing here, and ShowIndicator only reserves a blank strip 12 pixels wide where DevExpress
    /// draws the row indicator. ShowCheckBoxes, ShowSummaryFooter, ShowAutoFilterRow, ShowRoot,
    /// ShowFocusedFrame, ShowIndentAsRowStyle and the even and odd row flags are only stored, so no
    /// check boxes, footer or filter row appear as they would in DevExpress.
    /// </summary>
    public class TreeListOptionsView
    {
        public bool AutoWidth { get; set; } = true;
        public bool ShowColumns { get; set; } = true;
        public bool ShowHorzLines { get; set; } = true;
        public bool ShowVertLines { get; set; } = true;
        public bool ShowIndicator { get; set; } = true;
        public bool ShowIndentAsRowStyle { get; set; }
        public bool ShowPreview { get; set; }
        public bool ShowButtons { get; set; } = true;
        public bool ShowRoot { get; set; } = true;
        public bool ShowFocusedFrame { get; set; } = true;
        public bool ShowCheckBoxes { get; set; }
        public bool ShowSummaryFooter { get; set; }
        public bool ShowAutoFilterRow { get; set; }
        public bool EnableAppearanceEvenRow { get; set; }
        public bool EnableAppearanceOddRow { get; set; }
    }

    public class TreeListOptionsCustomization
    {
        public bool AllowQuickHideColumns { get; set; } = true;
        public bool AllowColumnMoving { get; set; } = true;
        public bool AllowColumnResizing { get; set; } = true;
        public bool AllowSort { get; set; } = true;
        public bool AllowFilter { get; set; } = true;
        public bool AllowBandMoving { get; set; } = true;
        public bool AllowBandResizing { get; set; } = true;
    }

    public class TreeListOptionsFilter
    {
        public bool AllowColumnMRUFilterList { get; set; } = true;
        public bool AllowMRUFilterList { get; set; } = true;
        public bool AllowFilterEditor { get; set; } = true;
    }

    public class TreeListOptionsLayout
    {
        public bool AddNewColumns { get; set; } = true;
    }

    public class TreeListOptionsMenu
    {
        public bool EnableColumnMenu { get; set; } = true;
        public bool EnableFooterMenu { get; set; } = true;
        public bool ShowAutoFilterRowItem { get; set; } = true;
    }

    public class TreeListOptionsNavigation
    {
        public bool MoveOnEdit { get; set; } = true;
        public bool AutoMoveRowFocus { get; set; }
    }

    public class TreeListOptionsPrint
    {
        public bool PrintAllNodes { get; set; }
        public bool PrintHeader { get; set; } = true;
        public bool PrintTree { get; set; } = true;
        public bool UsePrintStyles { get; set; } = true;
    }

    /// <summary>
    /// MultiSelect is the only flag read in this stub. EnableAppearanceFocusedCell,
    /// EnableAppearanceFocusedRow and InvertSelection change nothing here, while in DevExpress they
    /// change how focused and selected rows are painted.
    /// </summary>
    public class TreeListOptionsSelection
    {
        public bool EnableAppearanceFocusedCell { get; set; } = true;
        public bool EnableAppearanceFocusedRow { get; set; } = true;
        public bool MultiSelect { get; set; }
        public bool InvertSelection { get; set; }
    }

    /// <summary>
    /// Only Row is applied when drawing: its back colour, fore colour and font. Focused and
    /// selected rows take system highlight colours, and the other appearances here are never read,
    /// while DevExpress paints focused, selected, even, odd and header parts with them.
    /// </summary>
    public class TreeListAppearanceCollection
    {
        public AppearanceObject Row { get; } = new AppearanceObject();
        public AppearanceObject FocusedRow { get; } = new AppearanceObject();
        public AppearanceObject FocusedCell { get; } = new AppearanceObject();
        public AppearanceObject SelectedRow { get; } = new AppearanceObject();
        public AppearanceObject HeaderPanel { get; } = new AppearanceObject();
        public AppearanceObject Empty { get; } = new AppearanceObject();
        public AppearanceObject EvenRow { get; } = new AppearanceObject();
        public AppearanceObject OddRow { get; } = new AppearanceObject();
        public AppearanceObject Preview { get; } = new AppearanceObject();
        public AppearanceObject HideSelectionRow { get; } = new AppearanceObject();
    }

    /// <summary>Walks nodes and runs an operation on each.</summary>
    public class TreeListNodesIterator
    {
        readonly TreeList treeList;

        internal TreeListNodesIterator(TreeList treeList)
        {
            this.treeList = treeList;
        }

        public void DoOperation(TreeListOperation operation)
        {
            DoLocalOperation(operation, treeList.Nodes);
        }

        public void DoLocalOperation(TreeListOperation operation, TreeListNodes nodes)
        {
            Walk(operation, nodes);
            operation.FinalizeOperation();
        }

        public void DoOperation(TreeListOperationDelegate operation)
        {
            DoOperation(new TreeListOperationDelegateWrapper(operation));
        }

        bool Walk(TreeListOperation operation, TreeListNodes nodes)
        {
            foreach (TreeListNode node in nodes.ToList())
            {
                if (!operation.CanContinueIteration(node))
                    return false;
                operation.Execute(node);
                if (node.HasChildren && operation.NeedsVisitChildren(node))
                    if (!Walk(operation, node.Nodes))
                        return false;
            }
            return true;
        }

        class TreeListOperationDelegateWrapper : TreeListOperation
        {
            readonly TreeListOperationDelegate action;

            public TreeListOperationDelegateWrapper(TreeListOperationDelegate action)
            {
                this.action = action;
            }

            public override void Execute(TreeListNode node)
            {
                action(node);
            }
        }
    }

    public delegate void TreeListOperationDelegate(TreeListNode node);

    sealed class ReferenceComparer : IEqualityComparer<object>
    {
        public static readonly ReferenceComparer Instance = new ReferenceComparer();

        public new bool Equals(object x, object y) { return ReferenceEquals(x, y); }

        public int GetHashCode(object obj) { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(obj); }
    }

    public class TreeList : ScrollableControl, ISupportInitialize, IPrintable, IPrintContent
    {
        object dataSource;
        IList list;
        TreeListNode focusedNode;
        TreeListColumn focusedColumn;
        int updateCount;
        bool rebuildPending;
        List<TreeListNode> visibleRows = new List<TreeListNode>();
        int nextNodeId;
        BaseEdit activeEditor;
        TreeListNode editingNode;
        TreeListColumn editingColumn;
        Point mouseDownPoint;
        string keyFieldName = "ID";
        readonly Dictionary<object, TreeListNode> nodesByKey = new Dictionary<object, TreeListNode>();
        readonly Dictionary<object, TreeListNode> nodesByRecord = new Dictionary<object, TreeListNode>(ReferenceComparer.Instance);
        string parentFieldName = "ParentID";

        public TreeList()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
            BackColor = SystemColors.Window;
            AutoScroll = true;
            AllowDrop = true;
            Nodes = new TreeListNodes(this, null);
            Columns = new TreeListColumnCollection(this);
            NodesIterator = new TreeListNodesIterator(this);
            ViewInfo = new TreeListViewInfo(this);
        }

        public event FocusedNodeChangedEventHandler FocusedNodeChanged;
        public event NodeEventHandler AfterFocusNode;
        public event NodeEventHandler AfterExpand;
        public event NodeEventHandler AfterCollapse;
        public event NodeEventHandler AfterDragNode;
        public event NodeEventHandler NodeChanged;
        public event BeforeDragNodeEventHandler BeforeDragNode;
        public event GetSelectImageEventHandler GetSelectImage;
        /// <summary>
        /// Never raised in this stub; DevExpress raises it to let a handler pick each node's state
        /// image.
        /// </summary>
        public event GetSelectImageEventHandler GetStateImage;
        /// <summary>
        /// Never raised in this stub; DevExpress raises it to choose the editor a cell is shown
        /// with. Only CustomNodeCellEditForEditing is raised, and only when ShowEditor opens an
        /// editor.
        /// </summary>
        public event GetCustomNodeCellEditEventHandler CustomNodeCellEdit;
        public event GetCustomNodeCellEditEventHandler CustomNodeCellEditForEditing;
        public event CustomDrawNodeCellEventHandler CustomDrawNodeCell;
        public event CustomDrawNodeImagesEventHandler CustomDrawNodeImages;
        public event CellValueChangedEventHandler CellValueChanged;
        public event KeyEventHandler EditorKeyDown;
        public event KeyEventHandler EditorKeyUp;
        public event EventHandler SelectionChanged;
        public event EventHandler ShownEditor;
        public event EventHandler HiddenEditor;

        public TreeListNodes Nodes { get; }
        public TreeListColumnCollection Columns { get; }
        public TreeListNodesIterator NodesIterator { get; }
        public TreeListViewInfo ViewInfo { get; }
        public TreeListMultiSelection Selection { get; } = new TreeListMultiSelection();
        public TreeListOptionsBehavior OptionsBehavior { get; } = new TreeListOptionsBehavior();
        public TreeListOptionsView OptionsView { get; } = new TreeListOptionsView();
        public TreeListOptionsCustomization OptionsCustomization { get; } = new TreeListOptionsCustomization();
        public TreeListOptionsFilter OptionsFilter { get; } = new TreeListOptionsFilter();
        public TreeListOptionsLayout OptionsLayout { get; } = new TreeListOptionsLayout();
        public TreeListOptionsMenu OptionsMenu { get; } = new TreeListOptionsMenu();
        public TreeListOptionsNavigation OptionsNavigation { get; } = new TreeListOptionsNavigation();
        public TreeListOptionsPrint OptionsPrint { get; } = new TreeListOptionsPrint();
        public TreeListOptionsSelection OptionsSelection { get; } = new TreeListOptionsSelection();
        public TreeListAppearanceCollection Appearance { get; } = new TreeListAppearanceCollection();
        public DevExpress.XtraEditors.Repository.RepositoryItemCollection RepositoryItems { get; } = new DevExpress.XtraEditors.Repository.RepositoryItemCollection();
        public DevExpress.LookAndFeel.UserLookAndFeel LookAndFeel { get; } = new DevExpress.LookAndFeel.UserLookAndFeel(null);
        ToolTipController toolTipController;

        public ToolTipController ToolTipController
        {
            get { return toolTipController; }
            set
            {
                toolTipController = value;
                value?.AddClientControl(this);
            }
        }
        public object SelectImageList { get; set; }
        /// <summary>
        /// Stored only: nothing here draws state images or reads StateImageIndex, where DevExpress
        /// shows them beside the select image.
        /// </summary>
        public object StateImageList { get; set; }
        public object MenuManager { get; set; }
        /// <summary>
        /// DragNodesMode and ShowButtonMode are stored only and change no behaviour in this stub,
        /// unlike DevExpress.
        /// </summary>
        public TreeListDragNodesMode DragNodesMode { get; set; }
        public ShowButtonModeEnum ShowButtonMode { get; set; }
        public int TreeLevelWidth { get; set; } = 18;
        /// <summary>
        /// Stored only: node images come from ImageIndex and SelectImageIndex set in code, not from
        /// this field of the record, whereas DevExpress reads a node's image index from it.
        /// </summary>
        public string ImageIndexFieldName { get; set; } = string.Empty;
        public string PreviewFieldName { get; set; } = string.Empty;
        /// <summary>
        /// Never read by this stub. A record is a root here when its parent field is empty or
        /// matches no record's key, whatever RootValue holds, while in DevExpress the root value is
        /// what marks root records.
        /// </summary>
        public object RootValue { get; set; } = 0;
        public string DataMember { get; set; }

        public string KeyFieldName
        {
            get { return keyFieldName; }
            set { keyFieldName = value; RebuildNodes(); }
        }

        public string ParentFieldName
        {
            get { return parentFieldName; }
            set { parentFieldName = value; RebuildNodes(); }
        }

        /// <summary>
        /// Only Regular or Editing is ever returned. The stub has no node dragging, column dragging
        /// or column sizing, which DevExpress reports through this property.
        /// </summary>
        public TreeListState State { get { return activeEditor != null ? TreeListState.Editing : TreeListState.Regular; } }

        public BaseEdit ActiveEditor { get { return activeEditor; } }

        public object DataSource
        {
            get { return dataSource; }
            set
            {
                if (dataSource is IBindingList oldBinding)
                    oldBinding.ListChanged -= OnListChanged;
                dataSource = value;
                list = value == null ? null : ListBindingHelper.GetList(value, DataMember ?? string.Empty) as IList;
                if (list is IBindingList binding)
                    binding.ListChanged += OnListChanged;
                focusedNode = null;
                // the nodes follow a new data source at once, inside BeginUpdate too (it only holds painting)
                int updates = updateCount;
                updateCount = 0;
                RebuildNodes();
                updateCount = updates;
                if (Nodes.Count > 0)
                    FocusedNode = Nodes[0];
                else
                    SetFocusedNode(null);
            }
        }

        /// <summary>Follows the data source: an added record gets its node at once (inside BeginUpdate too,
        /// which only holds painting), a record whose key or parent changed moves, other changes rebuild the nodes.</summary>
        void OnListChanged(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType == ListChangedType.ItemAdded && e.NewIndex >= 0 && e.NewIndex < list.Count && AppendRecord(list[e.NewIndex]))
                return;
            if (updateCount > 0)
            {
                rebuildPending = true;
                return;
            }
            if (e.ListChangedType == ListChangedType.ItemChanged && e.NewIndex >= 0 && e.NewIndex < list.Count)
            {
                object rec = list[e.NewIndex];
                TreeListNode node;
                if (nodesByRecord.TryGetValue(rec, out node) && Equals(NodeKey(node), RecordKey(rec))
                    && Equals(node.ParentNode == null ? null : NodeKey(node.ParentNode), ParentKeyOf(rec, node)))
                {
                    Invalidate();
                    return;
                }
            }
            RebuildNodes();
        }

        object RecordKey(object rec)
        {
            return NormalizeKey(FieldValueReader.GetValue(rec, keyFieldName));
        }

        /// <summary>The key of the record's parent node as the tree has it (null for a root).</summary>
        object ParentKeyOf(object rec, TreeListNode node)
        {
            object parent = NormalizeKey(FieldValueReader.GetValue(rec, parentFieldName));
            return parent != null && nodesByKey.ContainsKey(parent) ? parent : null;
        }

        /// <summary>Adds the node of a new record under its parent (or as a root), unless the record is
        /// the parent of nodes already there, which needs a rebuild.</summary>
        bool AppendRecord(object rec)
        {
            object key = RecordKey(rec);
            if (key != null && (nodesByKey.ContainsKey(key) || Nodes.Any(n => Equals(NormalizeKey(FieldValueReader.GetValue(n.Record, parentFieldName)), key))))
                return false;
            TreeListNode node = CreateNode(nextNodeId++, null, rec);
            node.Record = rec;
            node.TreeList = this;
            object parentKey = NormalizeKey(FieldValueReader.GetValue(rec, parentFieldName));
            TreeListNode parent;
            if (parentKey != null && nodesByKey.TryGetValue(parentKey, out parent))
                parent.Nodes.AddInternal(node);
            else
                Nodes.AddInternal(node);
            if (key != null)
                nodesByKey[key] = node;
            nodesByRecord[rec] = node;
            LayoutRows();
            // a tree without a focused node focuses its first node once it has one
            if (focusedNode == null)
                FocusedNode = Nodes[0];
            return true;
        }

        public TreeListNode FocusedNode
        {
            get { return focusedNode; }
            set
            {
                if (value != null && value.TreeList != this)
                    return;
                if (value != null)
                {
                    for (TreeListNode p = value.ParentNode; p != null; p = p.ParentNode)
                        p.SetExpanded(true);
                    Selection.Set(value);
                }
                SetFocusedNode(value);
                LayoutRows();
                MakeVisible(value);
            }
        }

        public TreeListColumn FocusedColumn
        {
            get { return focusedColumn ?? VisibleColumns.FirstOrDefault(); }
            set { focusedColumn = value; Invalidate(); }
        }

        void SetFocusedNode(TreeListNode node)
        {
            if (focusedNode == node)
                return;
            CloseEditor();
            TreeListNode old = focusedNode;
            focusedNode = node;
            Invalidate();
            FocusedNodeChanged?.Invoke(this, new FocusedNodeChangedEventArgs(old, node));
            if (node != null)
                AfterFocusNode?.Invoke(this, new NodeEventArgs(node));
            SelectionChanged?.Invoke(this, EventArgs.Empty);
        }

        internal IEnumerable<TreeListColumn> VisibleColumns
        {
            get { return Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex < 0 ? int.MaxValue : c.VisibleIndex); }
        }

        /// <summary>Makes the node object for a record; a subclass may make its own node type.</summary>
        protected virtual TreeListNode CreateNode(int nodeID, TreeListNodes owner, object tag)
        {
            return new TreeListNode(nodeID, owner);
        }

        /// <summary>Builds the nodes from the data source: each record under the record whose key equals
        /// its parent field; records without such a parent are roots. Keeps the sibling order, the
        /// expanded nodes and the focused node of the previous build.</summary>
        public void RebuildNodes()
        {
            if (updateCount > 0)
            {
                rebuildPending = true;
                return;
            }
            var expanded = new HashSet<object>();
            var order = new Dictionary<object, int>();
            object focusedKey = focusedNode == null ? null : NodeKey(focusedNode);
            int focusedRow = focusedNode == null ? -1 : visibleRows.IndexOf(focusedNode);
            foreach (TreeListNode n in AllNodes())
            {
                object key = NodeKey(n);
                if (key == null)
                    continue;
                if (n.Expanded)
                    expanded.Add(key);
                order[key] = n.Index;
            }
            var selectedKeys = Selection.Cast<TreeListNode>().Select(NodeKey).Where(k => k != null).ToList();
            var previous = new Dictionary<object, TreeListNode>();
            foreach (TreeListNode n in AllNodes())
            {
                object key = NodeKey(n);
                if (key != null && !previous.ContainsKey(key))
                    previous[key] = n;
            }
            Nodes.ClearInternal();
            Selection.Clear();
            if (list != null)
            {
                var byKey = new Dictionary<object, TreeListNode>();
                var records = new List<Tuple<object, object, object>>();
                for (int i = 0; i < list.Count; i++)
                {
                    object rec = list[i];
                    object key = NormalizeKey(FieldValueReader.GetValue(rec, keyFieldName));
                    object parent = NormalizeKey(FieldValueReader.GetValue(rec, parentFieldName));
                    records.Add(Tuple.Create(rec, key, parent));
                }
                var created = new List<Tuple<TreeListNode, object>>();
                foreach (var r in records)
                {
                    TreeListNode node;
                    if (r.Item2 == null || !previous.TryGetValue(r.Item2, out node) || byKey.ContainsKey(r.Item2))
                        node = CreateNode(nextNodeId++, null, r.Item1);
                    node.Nodes.ClearInternal();
                    node.Record = r.Item1;
                    node.TreeList = this;
                    if (r.Item2 != null && !byKey.ContainsKey(r.Item2))
                        byKey[r.Item2] = node;
                    created.Add(Tuple.Create(node, r.Item3));
                }
                foreach (var c in created)
                {
                    TreeListNode parent;
                    object parentKey = c.Item2;
                    if (parentKey != null && byKey.TryGetValue(parentKey, out parent) && parent != c.Item1 && !IsAncestorOf(c.Item1, parent))
                        parent.Nodes.AddInternal(c.Item1);
                    else
                        Nodes.AddInternal(c.Item1);
                }
                SortByOrder(Nodes, order);
                foreach (TreeListNode n in AllNodes())
                {
                    object key = NodeKey(n);
                    if (key != null && expanded.Contains(key))
                        n.SetExpanded(true);
                }
            }
            nodesByKey.Clear();
            nodesByRecord.Clear();
            foreach (TreeListNode n in AllNodes())
            {
                object key = NodeKey(n);
                if (key != null && !nodesByKey.ContainsKey(key))
                    nodesByKey[key] = n;
                if (n.Record != null)
                    nodesByRecord[n.Record] = n;
            }
            TreeListNode newFocus = focusedKey == null ? null : FindNodeByKeyID(focusedKey);
            foreach (object key in selectedKeys)
                Selection.Add(FindNodeByKeyID(key));
            focusedNode = newFocus;
            LayoutRows();
            if (newFocus == null && focusedKey != null)
            {
                // The focused node went away: the focus goes to the row that took its place.
                TreeListNode next = visibleRows.Count == 0 ? null : visibleRows[Math.Max(0, Math.Min(focusedRow, visibleRows.Count - 1))];
                if (next != null)
                    Selection.Set(next);
                focusedNode = next;
                FocusedNodeChanged?.Invoke(this, new FocusedNodeChangedEventArgs(null, next));
            }
        }

        /// <summary>True when node is already an ancestor of candidateChild (parent fields that go round in a circle).</summary>
        static bool IsAncestorOf(TreeListNode node, TreeListNode candidateChild)
        {
            for (TreeListNode p = candidateChild.ParentNode; p != null; p = p.ParentNode)
                if (p == node)
                    return true;
            return false;
        }

        void SortByOrder(TreeListNodes nodes, Dictionary<object, int> order)
        {
            if (order.Count > 0)
            {
                var sorted = nodes.Select((n, i) => new { n, i, o = OrderOf(n, order) }).OrderBy(x => x.o).ThenBy(x => x.i).Select(x => x.n).ToList();
                nodes.ReplaceAll(sorted);
            }
            foreach (TreeListNode n in nodes)
                SortByOrder(n.Nodes, order);
        }

        int OrderOf(TreeListNode n, Dictionary<object, int> order)
        {
            object key = NodeKey(n);
            int o;
            return key != null && order.TryGetValue(key, out o) ? o : int.MaxValue;
        }

        internal object NodeKey(TreeListNode node)
        {
            return node.Record == null ? null : NormalizeKey(FieldValueReader.GetValue(node.Record, keyFieldName));
        }

        static object NormalizeKey(object key)
        {
            if (key == null || key is DBNull)
                return null;
            if (key is string s)
                return s.Length == 0 ? null : s;
            return key.ToString();
        }

        internal IEnumerable<TreeListNode> AllNodes()
        {
            var stack = new Stack<TreeListNode>(Nodes.Reverse());
            while (stack.Count > 0)
            {
                TreeListNode n = stack.Pop();
                yield return n;
                foreach (TreeListNode c in n.Nodes.Reverse())
                    stack.Push(c);
            }
        }

        public object GetDataRecordByNode(TreeListNode node)
        {
            return node?.Record;
        }

        public TreeListNode FindNodeByKeyID(object keyID)
        {
            object key = NormalizeKey(keyID);
            TreeListNode node;
            if (key == null || !nodesByKey.TryGetValue(key, out node))
                return null;
            if (Equals(NodeKey(node), key))
                return node;
            return AllNodes().FirstOrDefault(n => Equals(NodeKey(n), key));
        }

        public TreeListNode FindNodeByFieldValue(string fieldName, object cellValue)
        {
            return AllNodes().FirstOrDefault(n =>
            {
                object v = FieldValueReader.GetValue(n.Record, fieldName);
                return Equals(v, cellValue) || (v != null && cellValue != null && v.ToString() == cellValue.ToString());
            });
        }

        public TreeListNode FindNodeByID(int nodeID)
        {
            return AllNodes().FirstOrDefault(n => n.Id == nodeID);
        }

        public int GetNodeIndex(TreeListNode node)
        {
            return node == null ? -1 : node.Index;
        }

        /// <summary>Moves a node to another place among its siblings.</summary>
        public void SetNodeIndex(TreeListNode node, int index)
        {
            if (node == null)
                return;
            TreeListNodes owner = node.Owner;
            owner.RemoveInternal(node);
            owner.InsertInternal(Math.Max(0, Math.Min(index, owner.Count)), node);
            LayoutRows();
        }

        /// <summary>Makes a node the child of another (or a root when destination is null) by setting its
        /// record's parent field.</summary>
        public bool MoveNode(TreeListNode sourceNode, TreeListNode destinationNode)
        {
            if (sourceNode == null || destinationNode == sourceNode || (destinationNode != null && destinationNode.HasAsParent(sourceNode)))
                return false;
            object parentKey = destinationNode == null ? null : FieldValueReader.GetValue(destinationNode.Record, keyFieldName);
            sourceNode.Owner.RemoveInternal(sourceNode);
            (destinationNode == null ? Nodes : destinationNode.Nodes).AddInternal(sourceNode);
            FieldValueReader.SetValue(sourceNode.Record, parentFieldName, parentKey);
            LayoutRows();
            return true;
        }

        /// <summary>
        /// modifySource is ignored: the record's parent field is always written, as the
        /// two-argument overload does. In DevExpress the flag says whether the moved record's
        /// parent field is updated.
        /// </summary>
        public bool MoveNode(TreeListNode sourceNode, TreeListNode destinationNode, bool modifySource)
        {
            return MoveNode(sourceNode, destinationNode);
        }

        /// <summary>Deletes a node, its children and their records from the data source.</summary>
        public void DeleteNode(TreeListNode node)
        {
            if (node == null)
                return;
            var records = new List<object>();
            CollectRecords(node, records);
            BeginUpdate();
            try
            {
                if (list != null)
                    foreach (object r in records)
                        list.Remove(r);
                else
                    node.Owner.RemoveInternal(node);
            }
            finally
            {
                EndUpdate();
            }
        }

        void CollectRecords(TreeListNode node, List<object> records)
        {
            records.Add(node.Record);
            foreach (TreeListNode c in node.Nodes)
                CollectRecords(c, records);
        }

        public void DeleteSelectedNodes()
        {
            foreach (TreeListNode n in Selection.Cast<TreeListNode>().ToList())
                DeleteNode(n);
        }

        public void RefreshNode(TreeListNode node)
        {
            Invalidate();
        }

        public void RefreshDataSource()
        {
            RebuildNodes();
        }

        public void ExpandAll()
        {
            foreach (TreeListNode n in AllNodes())
                n.SetExpanded(true);
            LayoutRows();
        }

        public void CollapseAll()
        {
            foreach (TreeListNode n in AllNodes())
                n.SetExpanded(false);
            LayoutRows();
        }

        public void ExpandToLevel(int level)
        {
            foreach (TreeListNode n in AllNodes())
                n.SetExpanded(n.Level < level);
            LayoutRows();
        }

        public TreeListNode MoveFirst()
        {
            if (visibleRows.Count > 0)
                FocusedNode = visibleRows[0];
            return FocusedNode;
        }

        public void MoveLast()
        {
            if (visibleRows.Count > 0)
                FocusedNode = visibleRows[visibleRows.Count - 1];
        }

        public void SelectNode(TreeListNode node)
        {
            Selection.Add(node);
            Invalidate();
        }

        public void UnselectNode(TreeListNode node)
        {
            Selection.Remove(node);
            Invalidate();
        }

        public void BeginUpdate()
        {
            updateCount++;
        }

        public void EndUpdate()
        {
            if (updateCount > 0 && --updateCount == 0)
            {
                if (rebuildPending)
                {
                    rebuildPending = false;
                    RebuildNodes();
                }
                else
                    LayoutRows();
            }
        }

        public void BeginUnboundLoad() { BeginUpdate(); }

        public void EndUnboundLoad() { EndUpdate(); }

        public void BeginInit() { }

        public void EndInit() { LayoutRows(); }

        public void ForceInitialize() { LayoutRows(); }

        public void PopulateColumns()
        {
            if (list == null)
                return;
            PropertyDescriptorCollection props = ListBindingHelper.GetListItemProperties(list);
            foreach (PropertyDescriptor pd in props)
                if (Columns.ColumnByFieldName(pd.Name) == null)
                {
                    TreeListColumn col = Columns.AddField(pd.Name);
                    col.Caption = pd.DisplayName;
                    col.Visible = true;
                }
        }

        public DXDragEventArgs GetDXDragEventArgs(DragEventArgs e)
        {
            Point p = PointToClient(new Point(e.X, e.Y));
            TreeListHitInfo hit = CalcHitInfo(p);
            DragInsertPosition pos = DragInsertPosition.None;
            if (hit.Node != null)
            {
                Rectangle row = RowBounds(hit.Node);
                int quarter = Math.Max(1, row.Height / 4);
                pos = p.Y < row.Top + quarter ? DragInsertPosition.Before : p.Y >= row.Bottom - quarter ? DragInsertPosition.After : DragInsertPosition.AsChild;
            }
            return new DXDragEventArgs(e, hit.Node, pos);
        }

        internal void RaiseAfterDragNode(TreeListNode node)
        {
            AfterDragNode?.Invoke(this, new NodeEventArgs(node));
        }

        #region Layout and painting

        internal int RowHeight { get { return Math.Max(18, Font.Height + 4); } }

        int HeaderHeight { get { return OptionsView.ShowColumns ? RowHeight + 2 : 0; } }

        int IndicatorWidth { get { return OptionsView.ShowIndicator ? 12 : 0; } }

        bool HasImages { get { return SelectImageList != null || CustomDrawNodeImages != null; } }

        internal void LayoutRows()
        {
            if (updateCount > 0)
                return;
            visibleRows = new List<TreeListNode>();
            AddVisible(Nodes);
            MeasureRows();
            Invalidate();
        }

        void AddVisible(TreeListNodes nodes)
        {
            foreach (TreeListNode n in nodes)
            {
                if (!n.Visible)
                    continue;
                visibleRows.Add(n);
                if (n.Expanded)
                    AddVisible(n.Nodes);
            }
        }

        internal List<TreeListNode> VisibleRows { get { return visibleRows; } }

        List<int> rowTops = new List<int>();
        int rowsHeight;

        /// <summary>The preview line shown under a node: the value of PreviewFieldName.</summary>
        string PreviewText(TreeListNode node)
        {
            if (!OptionsView.ShowPreview || string.IsNullOrEmpty(PreviewFieldName))
                return string.Empty;
            return Convert.ToString(FieldValueReader.GetValue(node.Record, PreviewFieldName)) ?? string.Empty;
        }

        int RowHeightOf(TreeListNode node)
        {
            return RowHeight + (PreviewText(node).Length > 0 ? RowHeight - 4 : 0);
        }

        /// <summary>Works out each shown row's top (rows with a preview line are taller) and the scroll size.</summary>
        void MeasureRows()
        {
            var tops = new List<int>(visibleRows.Count);
            int y = 0;
            foreach (TreeListNode n in visibleRows)
            {
                tops.Add(y);
                y += RowHeightOf(n);
            }
            rowTops = tops;
            rowsHeight = y;
            var size = new Size(OptionsView.AutoWidth ? 0 : IndicatorWidth + VisibleColumns.Sum(c => c.Width), HeaderHeight + rowsHeight);
            if (AutoScrollMinSize != size)
                AutoScrollMinSize = size;
        }

        int RowTop(int index)
        {
            return index < rowTops.Count ? rowTops[index] : index * RowHeight;
        }

        int RowHeightAt(int index)
        {
            return (index + 1 < rowTops.Count ? rowTops[index + 1] : rowsHeight) - RowTop(index);
        }

        /// <summary>The index of the shown row at a distance below the header, or -1.</summary>
        int RowIndexAt(int y)
        {
            if (y < 0 || y >= rowsHeight)
                return -1;
            int lo = 0, hi = rowTops.Count - 1;
            while (lo < hi)
            {
                int mid = (lo + hi + 1) / 2;
                if (rowTops[mid] <= y) lo = mid; else hi = mid - 1;
            }
            return lo;
        }

        /// <summary>Column positions (left and width) in client coordinates, before scrolling.</summary>
        internal List<Tuple<TreeListColumn, int, int>> ColumnLayout()
        {
            var cols = VisibleColumns.ToList();
            var result = new List<Tuple<TreeListColumn, int, int>>();
            int x = IndicatorWidth;
            int available = ClientSize.Width - IndicatorWidth;
            int total = cols.Sum(c => Math.Max(1, c.Width));
            int fixedTotal = cols.Where(c => c.OptionsColumn.FixedWidth).Sum(c => c.Width);
            for (int i = 0; i < cols.Count; i++)
            {
                int w = cols[i].Width;
                if (OptionsView.AutoWidth && total > 0)
                {
                    if (cols[i].OptionsColumn.FixedWidth)
                        w = cols[i].Width;
                    else
                    {
                        int flexTotal = Math.Max(1, total - fixedTotal);
                        w = Math.Max(cols[i].MinWidth, (available - fixedTotal) * Math.Max(1, cols[i].Width) / flexTotal);
                    }
                    if (i == cols.Count - 1)
                        w = Math.Max(w, available - (x - IndicatorWidth));
                }
                result.Add(Tuple.Create(cols[i], x, w));
                x += w;
            }
            return result;
        }

        internal Rectangle RowBounds(TreeListNode node)
        {
            int index = visibleRows.IndexOf(node);
            if (index < 0)
                return Rectangle.Empty;
            return new Rectangle(AutoScrollPosition.X, HeaderHeight + RowTop(index) + AutoScrollPosition.Y, Math.Max(ClientSize.Width, AutoScrollMinSize.Width), RowHeightAt(index));
        }

        internal int TextOffset(TreeListNode node)
        {
            return node.Level * TreeLevelWidth + (OptionsView.ShowButtons ? 16 : 2) + (HasImages ? 18 : 0);
        }

        internal Rectangle CellBounds(TreeListNode node, TreeListColumn column, bool withIndent)
        {
            Rectangle row = RowBounds(node);
            if (row.IsEmpty)
                return Rectangle.Empty;
            var layout = ColumnLayout();
            for (int i = 0; i < layout.Count; i++)
            {
                if (layout[i].Item1 != column)
                    continue;
                int left = layout[i].Item2 + AutoScrollPosition.X, width = layout[i].Item3;
                if (i == 0 && withIndent)
                {
                    int off = TextOffset(node);
                    left += off;
                    width -= off;
                }
                return new Rectangle(left, row.Top, Math.Max(0, width), RowHeight);
            }
            return Rectangle.Empty;
        }

        void MakeVisible(TreeListNode node)
        {
            if (node == null)
                return;
            int index = visibleRows.IndexOf(node);
            if (index < 0)
                return;
            int top = HeaderHeight + RowTop(index);
            int height = RowHeightAt(index);
            int viewTop = -AutoScrollPosition.Y;
            if (top - HeaderHeight < viewTop)
                AutoScrollPosition = new Point(-AutoScrollPosition.X, top - HeaderHeight);
            else if (top + height > viewTop + ClientSize.Height)
                AutoScrollPosition = new Point(-AutoScrollPosition.X, top + height - ClientSize.Height);
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            var layout = ColumnLayout();
            int rh = RowHeight;
            if (OptionsView.ShowPreview)
                MeasureRows();
            int first = Math.Max(0, RowIndexAt(-AutoScrollPosition.Y));
            int lastShown = RowIndexAt(-AutoScrollPosition.Y + ClientSize.Height);
            int last = lastShown < 0 ? visibleRows.Count - 1 : lastShown;
            using (var linePen = new Pen(Color.FromArgb(225, 225, 225)))
            {
                for (int i = first; i <= last; i++)
                {
                    TreeListNode node = visibleRows[i];
                    Rectangle row = new Rectangle(0, HeaderHeight + RowTop(i) + AutoScrollPosition.Y, ClientSize.Width, RowHeightAt(i));
                    bool focused = node == focusedNode;
                    bool selected = focused || Selection.Contains(node);
                    Color back = selected ? (Focused || ContainsFocus ? SystemColors.Highlight : SystemColors.ControlLight) : BackColor;
                    if (!selected && !Appearance.Row.BackColor.IsEmpty)
                        back = Appearance.Row.BackColor;
                    using (var b = new SolidBrush(back))
                        g.FillRectangle(b, row);
                    for (int c = 0; c < layout.Count; c++)
                    {
                        TreeListColumn col = layout[c].Item1;
                        var cell = new Rectangle(layout[c].Item2 + AutoScrollPosition.X, row.Top, layout[c].Item3, rh);
                        if (c == 0)
                            cell = PaintTreePart(g, node, cell);
                        var app = new AppearanceObject();
                        app.Assign(Appearance.Row);
                        app.Assign(col.AppearanceCell);
                        app.BackColor = back;
                        app.ForeColor = selected && (Focused || ContainsFocus) ? SystemColors.HighlightText : (col.AppearanceCell.ForeColor.IsEmpty ? (Appearance.Row.ForeColor.IsEmpty ? ForeColor : Appearance.Row.ForeColor) : col.AppearanceCell.ForeColor);
                        if (app.Font == null || !app.Options.UseFont)
                            app.Font = Font;
                        string text = node.GetDisplayText(col);
                        var args = new CustomDrawNodeCellEventArgs(g, cell, app, col, node, text);
                        CustomDrawNodeCell?.Invoke(this, args);
                        if (!args.Handled)
                        {
                            var r = cell;
                            r.Inflate(-2, 0);
                            TextRenderer.DrawText(g, args.CellText, app.Font, r, app.ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix |
                                (app.TextOptions.HAlignment == HorzAlignment.Far ? TextFormatFlags.Right : app.TextOptions.HAlignment == HorzAlignment.Center ? TextFormatFlags.HorizontalCenter : TextFormatFlags.Left));
                        }
                        if (OptionsView.ShowVertLines)
                            g.DrawLine(linePen, cell.Right - 1, row.Top, cell.Right - 1, row.Top + rh);
                    }
                    string preview = PreviewText(node);
                    if (preview.Length > 0 && layout.Count > 0)
                    {
                        int left = layout[0].Item2 + AutoScrollPosition.X + TextOffset(node);
                        var previewBounds = new Rectangle(left, row.Top + rh - 2, ClientSize.Width - left - 2, row.Height - rh);
                        TextRenderer.DrawText(g, preview.Replace("\r", " ").Replace("\n", " "), Font, previewBounds,
                            selected && (Focused || ContainsFocus) ? SystemColors.HighlightText : SystemColors.GrayText,
                            TextFormatFlags.Top | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix | TextFormatFlags.Left);
                    }
                    if (OptionsView.ShowHorzLines)
                        g.DrawLine(linePen, 0, row.Bottom - 1, ClientSize.Width, row.Bottom - 1);
                    if (focused && Focused)
                        ControlPaint.DrawFocusRectangle(g, row);
                }
            }
            if (OptionsView.ShowColumns)
                PaintHeader(g, layout);
        }

        Rectangle PaintTreePart(Graphics g, TreeListNode node, Rectangle cell)
        {
            int x = cell.Left + node.Level * TreeLevelWidth;
            if (OptionsView.ShowButtons)
            {
                if (node.HasChildren)
                {
                    var box = new Rectangle(x + 3, cell.Top + (cell.Height - 9) / 2, 9, 9);
                    g.FillRectangle(SystemBrushes.Window, box);
                    g.DrawRectangle(SystemPens.ControlDark, box);
                    int my = box.Top + 4;
                    g.DrawLine(SystemPens.ControlText, box.Left + 2, my, box.Right - 2, my);
                    if (!node.Expanded)
                        g.DrawLine(SystemPens.ControlText, box.Left + 4, box.Top + 2, box.Left + 4, box.Bottom - 2);
                }
                x += 16;
            }
            else
                x += 2;
            if (HasImages)
            {
                var imageLocation = new Point(x, cell.Top + (cell.Height - 16) / 2);
                var args = new CustomDrawNodeImagesEventArgs(g, node, imageLocation, new Rectangle(imageLocation, new Size(16, 16)));
                CustomDrawNodeImages?.Invoke(this, args);
                if (!args.Handled && SelectImageList != null)
                {
                    var sel = new GetSelectImageEventArgs(node, node.SelectImageIndex >= 0 ? node.SelectImageIndex : node.ImageIndex, node == focusedNode);
                    GetSelectImage?.Invoke(this, sel);
                    Image img = sel.NodeImageIndex >= 0 ? ImageCollection.GetImage(SelectImageList, sel.NodeImageIndex) : null;
                    if (img != null)
                        g.DrawImage(img, new Rectangle(imageLocation, new Size(16, 16)));
                }
                x += 18;
            }
            return new Rectangle(x, cell.Top, Math.Max(0, cell.Right - x), cell.Height);
        }

        void PaintHeader(Graphics g, List<Tuple<TreeListColumn, int, int>> layout)
        {
            var header = new Rectangle(0, 0, ClientSize.Width, HeaderHeight);
            g.FillRectangle(SystemBrushes.Control, header);
            foreach (var c in layout)
            {
                var r = new Rectangle(c.Item2 + AutoScrollPosition.X, 0, c.Item3, HeaderHeight);
                ControlPaint.DrawBorder3D(g, r, Border3DStyle.Etched);
                r.Inflate(-3, 0);
                TextRenderer.DrawText(g, c.Item1.OptionsColumn.ShowCaption ? c.Item1.GetCaption() : string.Empty, Font, r, SystemColors.ControlText, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.Left);
            }
        }

        #endregion

        #region Mouse, keyboard and editing

        public TreeListHitInfo CalcHitInfo(Point pt)
        {
            var info = new TreeListHitInfo { MousePoint = pt };
            if (OptionsView.ShowColumns && pt.Y < HeaderHeight)
            {
                info.HitInfoType = HitInfoType.Column;
                info.Column = ColumnAt(pt.X);
                return info;
            }
            int index = RowIndexAt(pt.Y - HeaderHeight - AutoScrollPosition.Y);
            if (pt.Y < HeaderHeight || index < 0 || index >= visibleRows.Count)
            {
                info.HitInfoType = HitInfoType.Empty;
                return info;
            }
            TreeListNode node = visibleRows[index];
            info.Node = node;
            if (pt.X < IndicatorWidth)
            {
                info.HitInfoType = HitInfoType.RowIndicator;
                info.Bounds = new Rectangle(0, RowBounds(node).Top, IndicatorWidth, RowHeight);
                return info;
            }
            TreeListColumn col = ColumnAt(pt.X);
            info.Column = col;
            var layout = ColumnLayout();
            if (layout.Count > 0 && col == layout[0].Item1)
            {
                int x = layout[0].Item2 + AutoScrollPosition.X + node.Level * TreeLevelWidth;
                if (OptionsView.ShowButtons && pt.X >= x && pt.X < x + 16)
                {
                    info.HitInfoType = HitInfoType.Button;
                    info.Bounds = new Rectangle(x, RowBounds(node).Top, 16, RowHeight);
                    return info;
                }
                if (OptionsView.ShowButtons) x += 16;
                if (HasImages && pt.X >= x && pt.X < x + 18)
                {
                    info.HitInfoType = HitInfoType.SelectImage;
                    info.Bounds = new Rectangle(x, RowBounds(node).Top, 18, RowHeight);
                    return info;
                }
            }
            info.HitInfoType = col != null ? HitInfoType.Cell : HitInfoType.Row;
            info.Bounds = col != null ? CellBounds(node, col, true) : RowBounds(node);
            return info;
        }

        TreeListColumn ColumnAt(int x)
        {
            foreach (var c in ColumnLayout())
                if (x >= c.Item2 + AutoScrollPosition.X && x < c.Item2 + AutoScrollPosition.X + c.Item3)
                    return c.Item1;
            return null;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (!Focused)
                Focus();
            mouseDownPoint = e.Location;
            TreeListHitInfo hit = CalcHitInfo(e.Location);
            if (hit.Node != null)
            {
                if (hit.HitInfoType == HitInfoType.Button && e.Button == MouseButtons.Left)
                    hit.Node.Expanded = !hit.Node.Expanded;
                else
                {
                    // Only Ctrl toggles a node in or out of the selection. A Shift-click selects a
                    // single node here, while DevExpress with MultiSelect selects the range from
                    // the focused node.
                    if (OptionsSelection.MultiSelect && (ModifierKeys & Keys.Control) != 0)
                    {
                        if (Selection.Contains(hit.Node)) Selection.Remove(hit.Node); else Selection.Add(hit.Node);
                        SetFocusedNode(hit.Node);
                        SelectionChanged?.Invoke(this, EventArgs.Empty);
                        Invalidate();
                    }
                    else if (e.Button == MouseButtons.Left || focusedNode != hit.Node && !Selection.Contains(hit.Node))
                    {
                        Selection.Set(hit.Node);
                        SetFocusedNode(hit.Node);
                    }
                    if (hit.Column != null && hit.Column.OptionsColumn.AllowFocus)
                        focusedColumn = hit.Column;
                }
            }
            base.OnMouseDown(e);
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            TreeListHitInfo hit = CalcHitInfo(e.Location);
            if (hit.Node != null && hit.HitInfoType != HitInfoType.Button && OptionsBehavior.AllowExpandOnDblClick && hit.Node.HasChildren)
                hit.Node.Expanded = !hit.Node.Expanded;
            base.OnMouseDoubleClick(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (e.Button == MouseButtons.Left && OptionsBehavior.DragNodes && focusedNode != null && mouseDownPoint != Point.Empty
                && (Math.Abs(e.X - mouseDownPoint.X) > SystemInformation.DragSize.Width || Math.Abs(e.Y - mouseDownPoint.Y) > SystemInformation.DragSize.Height))
            {
                mouseDownPoint = Point.Empty;
                var before = new BeforeDragNodeEventArgs(focusedNode);
                // Only the event is raised here. CanDrag is not read and no drag begins, while
                // DevExpress starts dragging the node when CanDrag stays true.
                BeforeDragNode?.Invoke(this, before);
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            mouseDownPoint = Point.Empty;
            base.OnMouseUp(e);
        }

        protected override bool IsInputKey(Keys keyData)
        {
            switch (keyData & Keys.KeyCode)
            {
                case Keys.Up:
                case Keys.Down:
                case Keys.Left:
                case Keys.Right:
                case Keys.Home:
                case Keys.End:
                case Keys.PageUp:
                case Keys.PageDown:
                    return true;
            }
            return base.IsInputKey(keyData);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.Handled)
                return;
            int index = focusedNode == null ? -1 : visibleRows.IndexOf(focusedNode);
            int page = Math.Max(1, ClientSize.Height / RowHeight - 1);
            switch (e.KeyCode)
            {
                case Keys.Up: if (index > 0) FocusedNode = visibleRows[index - 1]; break;
                case Keys.Down: if (index < visibleRows.Count - 1) FocusedNode = visibleRows[index + 1]; break;
                case Keys.PageUp: if (visibleRows.Count > 0) FocusedNode = visibleRows[Math.Max(0, index - page)]; break;
                case Keys.PageDown: if (visibleRows.Count > 0) FocusedNode = visibleRows[Math.Min(visibleRows.Count - 1, index + page)]; break;
                case Keys.Home: MoveFirst(); break;
                case Keys.End: MoveLast(); break;
                case Keys.Left:
                    if (focusedNode != null && focusedNode.Expanded && focusedNode.HasChildren) focusedNode.Expanded = false;
                    else if (focusedNode?.ParentNode != null) FocusedNode = focusedNode.ParentNode;
                    break;
                case Keys.Right:
                    if (focusedNode != null && focusedNode.HasChildren) focusedNode.Expanded = true;
                    break;
                // F2 and the public ShowEditor are the only ways to open an editor in this stub.
                // DevExpress also opens it on a click into the focused cell or when a character is
                // typed.
                case Keys.F2: ShowEditor(); break;
            }
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            Invalidate();
        }

        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            Invalidate();
        }

        /// <summary>Opens a text editor over the focused cell when the tree and the column may be edited.</summary>
        public void ShowEditor()
        {
            TreeListNode node = focusedNode;
            TreeListColumn col = FocusedColumn;
            if (node == null || col == null || !OptionsBehavior.Editable || OptionsBehavior.ReadOnly || !col.OptionsColumn.AllowEdit || col.OptionsColumn.ReadOnly)
                return;
            CloseEditor();
            var custom = new GetCustomNodeCellEditEventArgs(col, node, col.ColumnEdit);
            CustomNodeCellEditForEditing?.Invoke(this, custom);
            Rectangle bounds = CellBounds(node, col, true);
            if (bounds.IsEmpty)
                return;
            editingNode = node;
            editingColumn = col;
            DevExpress.XtraEditors.Repository.RepositoryItem item = custom.RepositoryItem ?? col.ColumnEdit;
            activeEditor = item != null ? item.CreateEditor() : new TextEdit();
            activeEditor.Bounds = bounds;
            activeEditor.EditValue = node.GetValue(col);
            activeEditor.KeyDown += OnEditorKeyDown;
            activeEditor.KeyUp += (s, e) => EditorKeyUp?.Invoke(this, e);
            activeEditor.Leave += (s, e) => CloseEditor();
            Controls.Add(activeEditor);
            activeEditor.Focus();
            ShownEditor?.Invoke(this, EventArgs.Empty);
        }

        void OnEditorKeyDown(object sender, KeyEventArgs e)
        {
            EditorKeyDown?.Invoke(this, e);
            if (e.Handled)
                return;
            if (e.KeyCode == Keys.Enter)
            {
                e.Handled = true;
                CloseEditor();
                Focus();
            }
            else if (e.KeyCode == Keys.Escape)
            {
                e.Handled = true;
                CancelEditor();
            }
        }

        /// <summary>Writes the editor's text to the cell and closes the editor.</summary>
        public void CloseEditor()
        {
            PostEditor();
            HideEditor();
        }

        public void PostEditor()
        {
            if (activeEditor == null || editingNode == null || editingColumn == null)
                return;
            object value = activeEditor.EditValue;
            if (!Equals(value, editingNode.GetValue(editingColumn)))
                editingNode.SetValue(editingColumn, value);
        }

        public void HideEditor()
        {
            if (activeEditor == null)
                return;
            BaseEdit editor = activeEditor;
            activeEditor = null;
            editingNode = null;
            editingColumn = null;
            Controls.Remove(editor);
            editor.Dispose();
            Invalidate();
            HiddenEditor?.Invoke(this, EventArgs.Empty);
        }

        public void CancelEditor()
        {
            HideEditor();
            Focus();
        }

        internal void RaiseCellValueChanged(TreeListNode node, TreeListColumn column, object value)
        {
            CellValueChanged?.Invoke(this, new CellValueChangedEventArgs(node, column, value));
            NodeChanged?.Invoke(this, new NodeEventArgs(node));
            Invalidate();
        }

        internal void RaiseExpandChanged(TreeListNode node)
        {
            LayoutRows();
            if (node.Expanded)
                AfterExpand?.Invoke(this, new NodeEventArgs(node));
            else
                AfterCollapse?.Invoke(this, new NodeEventArgs(node));
        }

        #endregion

        #region Printing

        void IPrintContent.Render(PageBuilder builder)
        {
            List<TreeListColumn> cols = VisibleColumns.ToList();
            if (cols.Count == 0)
                return;
            var nodes = new List<TreeListNode>();
            CollectPrintNodes(Nodes, nodes);
            var rows = nodes.Select(n => cols.Select(c => n.GetDisplayText(c)).ToArray()).ToList();
            var indents = OptionsPrint.PrintTree ? nodes.Select(n => n.Level).ToList() : null;
            string[] header = OptionsPrint.PrintHeader && OptionsView.ShowColumns ? cols.Select(c => c.GetCaption()).ToArray() : null;
            builder.AddTable(header, rows, cols.Select(c => (float)Math.Max(20, c.Width)).ToArray(), indents);
        }

        void CollectPrintNodes(TreeListNodes nodes, List<TreeListNode> result)
        {
            foreach (TreeListNode n in nodes)
            {
                if (!n.Visible)
                    continue;
                result.Add(n);
                if (n.Expanded || OptionsPrint.PrintAllNodes)
                    CollectPrintNodes(n.Nodes, result);
            }
        }

        public void ShowPrintPreview()
        {
            new PrintableComponentLink { Component = this }.ShowPreview();
        }

        /// <summary>
        /// Shows the same plain preview as ShowPrintPreview, where DevExpress shows a ribbon-style
        /// preview window.
        /// </summary>
        public void ShowRibbonPreview()
        {
            ShowPrintPreview();
        }

        public void Print()
        {
            new PrintableComponentLink { Component = this }.Print();
        }

        public void ExportToPdf(Stream stream)
        {
            new PrintableComponentLink { Component = this }.ExportToPdf(stream);
        }

        public void ExportToPdf(string filePath)
        {
            new PrintableComponentLink { Component = this }.ExportToPdf(filePath);
        }

        #endregion
    }
}

namespace DevExpress.XtraTreeList.Data
{
    public enum UnboundColumnType { Bound, Integer, Decimal, DateTime, String, Boolean, Object }
}

namespace DevExpress.XtraTreeList.Nodes
{
    /// <summary>A node of a tree list: one data record, its child nodes and its state.</summary>
    public class TreeListNode
    {
        bool expanded;

        public TreeListNode(int id, TreeListNodes owner)
        {
            Id = id;
            Owner = owner;
            Nodes = new TreeListNodes(owner?.TreeList, this);
        }

        public int Id { get; }
        public TreeListNodes Owner { get; internal set; }
        public TreeListNodes Nodes { get; }
        public object Tag { get; set; }
        public int ImageIndex { get; set; } = -1;
        public int SelectImageIndex { get; set; } = -1;
        public int StateImageIndex { get; set; } = -1;
        /// <summary>
        /// Checked and CheckState are separate, unlinked properties in this stub. In DevExpress
        /// they track each other, and no check box is drawn here for either.
        /// </summary>
        public bool Checked { get; set; }
        public CheckState CheckState { get; set; }
        public bool Visible { get; set; } = true;
        internal object Record;
        TreeList treeList;

        public TreeList TreeList
        {
            get { return treeList; }
            internal set
            {
                treeList = value;
                Nodes.TreeList = value;
            }
        }

        public TreeListNode ParentNode { get { return Owner?.ParentNode; } }

        public TreeListNode RootNode
        {
            get
            {
                TreeListNode n = this;
                while (n.ParentNode != null)
                    n = n.ParentNode;
                return n;
            }
        }

        public int Level { get { return ParentNode == null ? 0 : ParentNode.Level + 1; } }

        public bool HasChildren { get { return Nodes.Count > 0; } }

        public int Index { get { return Owner == null ? -1 : Owner.IndexOf(this); } }

        public bool Expanded
        {
            get { return expanded; }
            set
            {
                if (expanded == value)
                    return;
                expanded = value;
                TreeList?.RaiseExpandChanged(this);
            }
        }

        internal void SetExpanded(bool value)
        {
            expanded = value;
        }

        public bool Selected
        {
            get { return TreeList != null && TreeList.Selection.Contains(this); }
            set
            {
                if (TreeList == null)
                    return;
                if (value) TreeList.SelectNode(this); else TreeList.UnselectNode(this);
            }
        }

        public bool Focused { get { return TreeList != null && TreeList.FocusedNode == this; } }

        public TreeListNode FirstNode { get { return Nodes.FirstNode; } }

        public TreeListNode LastNode { get { return Nodes.LastNode; } }

        public TreeListNode NextNode
        {
            get
            {
                int i = Index;
                return Owner != null && i >= 0 && i + 1 < Owner.Count ? Owner[i + 1] : null;
            }
        }

        public TreeListNode PrevNode
        {
            get
            {
                int i = Index;
                return Owner != null && i > 0 ? Owner[i - 1] : null;
            }
        }

        public TreeListNode NextVisibleNode
        {
            get
            {
                var rows = TreeList?.VisibleRows;
                int i = rows == null ? -1 : rows.IndexOf(this);
                return i >= 0 && i + 1 < rows.Count ? rows[i + 1] : null;
            }
        }

        public TreeListNode PrevVisibleNode
        {
            get
            {
                var rows = TreeList?.VisibleRows;
                int i = rows == null ? -1 : rows.IndexOf(this);
                return i > 0 ? rows[i - 1] : null;
            }
        }

        public bool HasAsParent(TreeListNode node)
        {
            for (TreeListNode p = ParentNode; p != null; p = p.ParentNode)
                if (p == node)
                    return true;
            return false;
        }

        public object this[object columnID]
        {
            get { return GetValue(columnID); }
            set { SetValue(columnID, value); }
        }

        TreeListColumn ResolveColumn(object columnID)
        {
            if (columnID is TreeListColumn col)
                return col;
            if (TreeList == null)
                return null;
            if (columnID is int index)
                return index >= 0 && index < TreeList.Columns.Count ? TreeList.Columns[index] : null;
            return TreeList.Columns[columnID as string];
        }

        public object GetValue(object columnID)
        {
            TreeListColumn col = ResolveColumn(columnID);
            string field = col != null ? col.FieldName : columnID as string;
            return FieldValueReader.GetValue(Record, field);
        }

        public void SetValue(object columnID, object value)
        {
            TreeListColumn col = ResolveColumn(columnID);
            string field = col != null ? col.FieldName : columnID as string;
            if (Record == null || string.IsNullOrEmpty(field))
                return;
            Type t = FieldValueReader.GetFieldType(Record, field);
            object converted = FieldValueReader.ConvertTo(value, t);
            if (FieldValueReader.SetValue(Record, field, converted))
                TreeList?.RaiseCellValueChanged(this, col, converted);
        }

        public string GetDisplayText(object columnID)
        {
            TreeListColumn col = ResolveColumn(columnID);
            object v = GetValue(columnID);
            if (col != null)
                return col.FormatValue(v);
            return v == null ? string.Empty : v.ToString();
        }

        public void ExpandAll()
        {
            SetExpanded(true);
            foreach (TreeListNode n in Nodes)
                n.ExpandAll();
            TreeList?.LayoutRows();
        }

        public void Collapse()
        {
            Expanded = false;
        }

        public void Expand()
        {
            Expanded = true;
        }

        public override string ToString()
        {
            return TreeList == null || TreeList.Columns.Count == 0 ? base.ToString() : GetDisplayText(0);
        }
    }

    /// <summary>The child nodes of a node (or the root nodes of a tree list).</summary>
    public class TreeListNodes : IEnumerable<TreeListNode>
    {
        readonly List<TreeListNode> nodes = new List<TreeListNode>();

        public TreeListNodes(TreeList treeList, TreeListNode parentNode)
        {
            TreeList = treeList;
            ParentNode = parentNode;
        }

        public TreeList TreeList { get; internal set; }
        public TreeListNode ParentNode { get; }
        public int Count { get { return nodes.Count; } }
        public TreeListNode this[int index] { get { return nodes[index]; } }
        public TreeListNode FirstNode { get { return nodes.Count > 0 ? nodes[0] : null; } }
        public TreeListNode LastNode { get { return nodes.Count > 0 ? nodes[nodes.Count - 1] : null; } }

        public int IndexOf(TreeListNode node) { return nodes.IndexOf(node); }

        internal void AddInternal(TreeListNode node)
        {
            node.Owner = this;
            nodes.Add(node);
        }

        internal void InsertInternal(int index, TreeListNode node)
        {
            node.Owner = this;
            nodes.Insert(index, node);
        }

        internal void RemoveInternal(TreeListNode node)
        {
            nodes.Remove(node);
        }

        internal void ClearInternal()
        {
            nodes.Clear();
        }

        internal void ReplaceAll(List<TreeListNode> ordered)
        {
            nodes.Clear();
            nodes.AddRange(ordered);
        }

        public IEnumerator<TreeListNode> GetEnumerator() { return nodes.GetEnumerator(); }

        IEnumerator IEnumerable.GetEnumerator() { return nodes.GetEnumerator(); }
    }
}

namespace DevExpress.XtraTreeList.Nodes.Operations
{
    /// <summary>An operation run on nodes by the tree list's nodes iterator.</summary>
    public abstract class TreeListOperation
    {
        public abstract void Execute(TreeListNode node);

        public virtual bool NeedsVisitChildren(TreeListNode node)
        {
            return true;
        }

        public virtual bool CanContinueIteration(TreeListNode node)
        {
            return true;
        }

        public virtual void FinalizeOperation()
        {
        }
    }
}

namespace DevExpress.XtraTreeList.Columns
{
    /// <summary>
    /// Only AllowEdit, AllowFocus, FixedWidth, ReadOnly and ShowCaption are read in this stub.
    /// Printable in particular is ignored, so printing includes every visible column, while
    /// DevExpress leaves out columns with Printable turned off.
    /// </summary>
    public class TreeListOptionsColumn
    {
        public bool AllowEdit { get; set; } = true;
        public bool AllowFocus { get; set; } = true;
        public bool AllowMove { get; set; } = true;
        public bool AllowMoveToCustomizationForm { get; set; } = true;
        public bool AllowSize { get; set; } = true;
        public bool AllowSort { get; set; } = true;
        public bool FixedWidth { get; set; }
        public bool ReadOnly { get; set; }
        public bool ShowCaption { get; set; } = true;
        public bool ShowInCustomizationForm { get; set; } = true;
        public bool Printable { get; set; } = true;
    }

    public class TreeListColumn : Component
    {
        bool visible;
        int visibleIndex = -1;
        int width = 75;

        public TreeList TreeList { get; internal set; }
        public string Name { get; set; }
        public string FieldName { get; set; } = string.Empty;
        public string Caption { get; set; }
        public int MinWidth { get; set; } = 20;
        public object Tag { get; set; }
        public FormatInfo Format { get; } = new FormatInfo();
        public DevExpress.XtraEditors.Repository.RepositoryItem ColumnEdit { get; set; }
        public AppearanceObject AppearanceCell { get; } = new AppearanceObject();
        /// <summary>
        /// Never read: headers are drawn with system colours and the tree list's font, while
        /// DevExpress paints each header with this appearance.
        /// </summary>
        public AppearanceObject AppearanceHeader { get; } = new AppearanceObject();
        public TreeListOptionsColumn OptionsColumn { get; } = new TreeListOptionsColumn();
        /// <summary>
        /// SortMode and SortOrder are stored only. Nodes keep the data source order, or their order
        /// from the previous build, while DevExpress sorts sibling nodes by a column that has a
        /// sort order.
        /// </summary>
        public DevExpress.XtraGrid.ColumnSortMode SortMode { get; set; }
        public ColumnSortOrder SortOrder { get; set; }
        /// <summary>
        /// Stored only: each column still reads its record's field by FieldName. In DevExpress a
        /// type other than Bound makes the column unbound, with values kept outside the data
        /// source.
        /// </summary>
        public DevExpress.XtraTreeList.Data.UnboundColumnType UnboundType { get; set; }
        public int AbsoluteIndex { get { return TreeList == null ? -1 : TreeList.Columns.IndexOf(this); } }

        public int Width
        {
            get { return width; }
            set { width = value; TreeList?.LayoutRows(); }
        }

        public bool Visible
        {
            get { return visible; }
            set
            {
                if (visible == value)
                    return;
                visible = value;
                if (value && visibleIndex < 0 && TreeList != null)
                    visibleIndex = TreeList.VisibleColumns.Count();
                if (!value)
                    visibleIndex = -1;
                TreeList?.LayoutRows();
            }
        }

        public int VisibleIndex
        {
            get { return visibleIndex; }
            set
            {
                visibleIndex = value;
                visible = value >= 0;
                TreeList?.LayoutRows();
            }
        }

        internal string GetCaption()
        {
            return string.IsNullOrEmpty(Caption) ? FieldName : Caption;
        }

        internal string FormatValue(object value)
        {
            if (value == null || value is DBNull)
                return string.Empty;
            if (Format.FormatType != FormatType.None || !string.IsNullOrEmpty(Format.FormatString))
                return Format.GetDisplayText(value);
            return value.ToString();
        }

        /// <summary>
        /// Does nothing in this stub. In DevExpress it resizes the column to fit its contents.
        /// </summary>
        public void BestFit() { }
    }

    public class TreeListColumnCollection : IEnumerable<TreeListColumn>
    {
        readonly TreeList treeList;
        readonly List<TreeListColumn> columns = new List<TreeListColumn>();

        public TreeListColumnCollection(TreeList treeList)
        {
            this.treeList = treeList;
        }

        public int Count { get { return columns.Count; } }

        public TreeListColumn this[int index] { get { return columns[index]; } }

        public TreeListColumn this[string fieldName] { get { return ColumnByFieldName(fieldName) ?? ColumnByName(fieldName); } }

        public TreeListColumn Add()
        {
            var col = new TreeListColumn();
            Add(col);
            return col;
        }

        public void Add(TreeListColumn column)
        {
            column.TreeList = treeList;
            columns.Add(column);
            treeList.LayoutRows();
        }

        public TreeListColumn AddField(string fieldName)
        {
            var col = new TreeListColumn { FieldName = fieldName, Name = "col" + fieldName };
            Add(col);
            return col;
        }

        public TreeListColumn AddVisible(string fieldName)
        {
            TreeListColumn col = AddField(fieldName);
            col.Visible = true;
            return col;
        }

        public void AddRange(TreeListColumn[] range)
        {
            foreach (TreeListColumn c in range)
            {
                c.TreeList = treeList;
                columns.Add(c);
            }
            treeList.LayoutRows();
        }

        public void Remove(TreeListColumn column)
        {
            columns.Remove(column);
            treeList.LayoutRows();
        }

        public void Clear()
        {
            columns.Clear();
            treeList.LayoutRows();
        }

        public int IndexOf(TreeListColumn column) { return columns.IndexOf(column); }

        public TreeListColumn ColumnByFieldName(string fieldName) { return columns.FirstOrDefault(c => c.FieldName == fieldName); }

        public TreeListColumn ColumnByName(string name) { return columns.FirstOrDefault(c => c.Name == name); }

        public IEnumerator<TreeListColumn> GetEnumerator() { return columns.GetEnumerator(); }

        IEnumerator IEnumerable.GetEnumerator() { return columns.GetEnumerator(); }
    }
}

namespace DevExpress.XtraTreeList.ViewInfo
{
    public class CellInfo
    {
        public CellInfo(TreeListColumn column, Rectangle bounds)
        {
            Column = column;
            Bounds = bounds;
        }

        public TreeListColumn Column { get; }
        public Rectangle Bounds { get; }
    }

    public class RowInfo
    {
        public RowInfo(TreeListNode node, Rectangle bounds, List<CellInfo> cells)
        {
            Node = node;
            Bounds = bounds;
            Cells = cells;
        }

        public TreeListNode Node { get; }
        public Rectangle Bounds { get; }
        public List<CellInfo> Cells { get; }
    }

    public class RowsInfo
    {
        readonly TreeList treeList;

        internal RowsInfo(TreeList treeList)
        {
            this.treeList = treeList;
        }

        /// <summary>The layout of a node's row, or null when the node is not shown.</summary>
        public RowInfo this[TreeListNode node]
        {
            get
            {
                if (node == null)
                    return null;
                Rectangle row = treeList.RowBounds(node);
                if (row.IsEmpty)
                    return null;
                var cells = treeList.VisibleColumns.Select(c => new CellInfo(c, treeList.CellBounds(node, c, true))).ToList();
                return new RowInfo(node, row, cells);
            }
        }
    }

    public class TreeListViewInfo
    {
        readonly TreeList treeList;

        internal TreeListViewInfo(TreeList treeList)
        {
            this.treeList = treeList;
            RowsInfo = new RowsInfo(treeList);
        }

        public RowsInfo RowsInfo { get; }

        public Rectangle ViewRects { get { return treeList.ClientRectangle; } }

        /// <summary>
        /// Does nothing in this stub. Row and cell bounds are worked out on demand by RowsInfo,
        /// while in DevExpress this call recalculates the view information.
        /// </summary>
        public void CalcViewInfo()
        {
        }
    }
}

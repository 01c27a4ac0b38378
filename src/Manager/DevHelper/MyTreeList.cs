using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;

namespace Manager.DevHelper
{
    /// <summary>
    /// Tree list of the project browser and the report wizard; its nodes are MyTreeListNode, so a
    /// dragged node can be told from other drag data by its type.
    /// </summary>
    public class MyTreeList : TreeList
    {
        public bool IsNotPrintResults { get; set; }

        protected override TreeListNode CreateNode(int nodeID, TreeListNodes owner, object tag)
        {
            return new MyTreeListNode(nodeID, owner);
        }
    }

    /// <summary>
    /// Node of MyTreeList.
    /// </summary>
    public class MyTreeListNode : TreeListNode
    {
        public MyTreeListNode(int id, TreeListNodes owner)
            : base(id, owner)
        {
        }

        /// <summary>
        /// Width of the images drawn for the node (its type image; the status marks follow it).
        /// </summary>
        public int ImageAreaWidth { get; set; }
    }
}

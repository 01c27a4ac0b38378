using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Nodes.Operations;
using InterLayer.Common.Statuses;
using Manager.Database.Interfaces;

namespace Manager.Controls.Browser
{
    /// <summary>
    /// Walks the nodes under a node and gives the marks the parent shows: failed as soon as one
    /// node below has failed, empty as soon as one node below has no data.
    /// </summary>
    public class SetParentNodesOperation : TreeListOperation
    {
        private readonly TreeList treeList;

        public SetParentNodesOperation(TreeList treeList)
        {
            this.treeList = treeList;
            Status = new GeneralStatus();
        }

        public GeneralStatus Status { get; private set; }

        /// <summary>
        /// True when a node below has no data yet.
        /// </summary>
        public bool IsEmpty { get; private set; }

        public override void Execute(TreeListNode node)
        {
            ITreeViewData data = treeList.GetDataRecordByNode(node) as ITreeViewData;
            if (data == null)
            {
                return;
            }
            if (data.Status != null && data.Status == GenStatus.Failure)
            {
                Status = new GeneralStatus(GenStatus.Failure);
            }
            if (data.IsEmpty)
            {
                IsEmpty = true;
            }
        }
    }

    /// <summary>
    /// Walks the nodes under a node; AttachmentImageIndex gets bit 1 when one of them has
    /// attachments.
    /// </summary>
    public class SetParentAttachmentOperation : TreeListOperation
    {
        private readonly TreeList treeList;

        public SetParentAttachmentOperation(TreeList treeList)
        {
            this.treeList = treeList;
        }

        public int AttachmentImageIndex { get; private set; }

        public override void Execute(TreeListNode node)
        {
            ITreeViewData data = treeList.GetDataRecordByNode(node) as ITreeViewData;
            if (data != null && data.HasAttachments)
            {
                AttachmentImageIndex |= 1;
            }
        }
    }
}

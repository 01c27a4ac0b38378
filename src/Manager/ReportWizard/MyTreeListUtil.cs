using System.Collections.Generic;
using DevExpress.XtraTreeList.Nodes;
using Manager.Database.Interfaces;
using Manager.DevHelper;

namespace Manager.ReportWizard
{
    internal static class MyTreeListUtil
    {
        /// <summary>
        /// The records of the node and of every node below it, parents before children.
        /// </summary>
        internal static IEnumerable<ITreeViewData> GetAllNodesOnTreeList(TreeListNode node, MyTreeList treeList)
        {
            yield return treeList.GetDataRecordByNode(node) as ITreeViewData;
            foreach (TreeListNode child in node.Nodes)
            {
                foreach (ITreeViewData data in GetAllNodesOnTreeList(child, treeList))
                    yield return data;
            }
        }
    }
}

/*
 * Extension and helper methods for DevExpress tree lists. They walk nodes recursively to gather
 * records or a text path, find ancestor nodes, cell bounds, and where to insert by record type.
 * The methods share no state; each reads the TreeList and nodes passed to it.
 */
using Manager.Database;
using Manager.Database.GUIDataHelper;
using Manager.Database.Interfaces;
using Manager.Util;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
namespace Manager.DevHelper
{
    public static class TreeListHelper
    {
        /// <summary>
        /// Walks the subtree depth-first in pre-order and copies each record's Id into OriginalId,
        /// which changes the records themselves. For measurement records it adds the instrument
        /// info, skipping any GuId already listed. The children of a TVDAutotest node are not
        /// visited.
        /// </summary>
        public static ListTreeViewData GetListTreeViewDataChildreen(TreeListNode node, TreeList treelist)
        {
            ListTreeViewData _lTvd = new ListTreeViewData();
            try
            {
                ITreeViewData itvd = treelist.GetDataRecordByNode(node) as ITreeViewData;
                itvd.OriginalId = itvd.Id;
                _lTvd.Add(itvd);

                if (itvd.IsMeasurementType && !_lTvd.Instruments.Any(x => x.GuId == itvd.GetInstrumentInfo().GuId)) {
                    _lTvd.Instruments.Add(itvd.GetInstrumentInfo());
                }

                if (node.HasChildren && !(treelist.GetDataRecordByNode(node) is TVDAutotest))
                {
                    foreach (TreeListNode child in node.Nodes)
                    {
                        _lTvd.AddRange(GetListTreeViewDataChildreen(child, treelist));
                    }
                }
            }
            catch (Exception e)
            {
                MLogger.WriteError("Error on GetListTreeViewData", e);
            }
            return _lTvd;
        }

        /// <summary>
        /// Returns the node's record and then all its descendants' records in pre-order, including
        /// autotest children. A null node gives an empty list.
        /// </summary>
        public static List<object> GetDataRecordsByNodeRecursively(this DevExpress.XtraTreeList.TreeList treeList, DevExpress.XtraTreeList.Nodes.TreeListNode focusednode)
        {
            var list = new List<object>();
            if (focusednode != null)
            {
                list.Add(treeList.GetDataRecordByNode(focusednode));
                foreach (TreeListNode node in focusednode.Nodes)
                {
                    list.AddRange(GetDataRecordsByNodeRecursively(treeList, node));
                }
            }
            return list;
        }

        /// <summary>
        /// Builds the path from the top level down to the node, using column 1's display text and
        /// joining parts with "//". Start with null or empty. For C under B under A it goes "C",
        /// then "B//C", then "A//B//C".
        /// </summary>
        public static string GetStructurePath(string structurePath, TreeList treeList1, TreeListNode node)
        {
            if (String.IsNullOrEmpty(structurePath))
            {
                node.GetDisplayText(1);
                structurePath = (structurePath ?? String.Empty).Insert(0, node.GetDisplayText(1));
            }
            else
            {
                structurePath = structurePath.Insert(0, node.GetDisplayText(1) + "//");
            }
            if (node.ParentNode != null)
            {
                structurePath = GetStructurePath(structurePath, treeList1, node.ParentNode);
            }

            return structurePath;
        }

        /// <summary>
        /// Returns the first child of the node's RootNode that the node lies under. If no child
        /// matches, the node itself is returned.
        /// </summary>
        public static TreeListNode GetHasParentRootNode(TreeListNode treeListNode)
        {
            foreach (TreeListNode child in treeListNode.RootNode.Nodes)
            {
                if (treeListNode.HasAsParent(child))
                {
                    return child;
                }
            }
            return treeListNode;
        }

        /// <summary>
        /// Returns Rectangle.Empty when the node has no row view info, for example when it is not
        /// shown, or when the cell is not a CellInfo.
        /// </summary>
        public static Rectangle GetNodeBounds(this TreeList treeList, TreeListNode node, int cellIndex = 0)
        {
            if (treeList.ViewInfo.RowsInfo[node] != null)
            {
                if (!(treeList.ViewInfo.RowsInfo[node].Cells[cellIndex] is DevExpress.XtraTreeList.ViewInfo.CellInfo cellinfo)) {
                    return Rectangle.Empty;
                }
                return cellinfo.Bounds;
                
            }
            return Rectangle.Empty;
        }

        /// <summary>
        /// Finds the last direct child whose record type equals type exactly, and moves to its next
        /// sibling unless it is the last child. The result is that node's GetNodeIndex value,
        /// usable as an insert position. For children A:X, B:X, C:Y and type X, it returns C's
        /// index. If no child matches, it returns 0.
        /// </summary>
        public static int FindLastNodeIndexByType(this TreeList treelist, TreeListNode node, Type type)
        {
            TreeListNode lastnode = node.Nodes.LastOrDefault(x => treelist.GetDataRecordByNode(x).GetType().Equals(type));
            if (lastnode != null)
            {


                if (lastnode != lastnode.ParentNode.LastNode)
                    lastnode = lastnode.NextNode;

                return treelist.GetNodeIndex(lastnode);
            }
            return 0;
        }


    }
}

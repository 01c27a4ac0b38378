/*
 * Holds process-wide clipboard state for copying and cutting tree-list nodes. The state is the
 * source region, the source tree list, the copied node and a cut flag. SetCopiedNode stores all
 * four together, which matters because CopiedTvData reads the copied node's record through
 * SourceList. AllowPaste checks a proposed paste target against this state. DeleteSourceListNode
 * and GetListTreeViewData act on the stored node and list, for example to finish a cut or collect
 * the copied subtree.
 */
using System;
using Manager.Database;
using Manager.Database.GUIDataHelper;
using Manager.Database.Interfaces;
using Manager.Util;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using Manager.AppUtility;
using InterLayer.DBParameters.DataSets.DataBaseBase;
using System.Linq;
using InterLayer.BaseClasses;
using InterLayer.BaseClasses.Regions;

namespace Manager.DevHelper
{
    public static class SelectedDataHelper
    {
        private static TreeListNode copiedTreeListNode;

        public static TreeListNode CopiedTreeListNode
        {
            get { return copiedTreeListNode; }
            set { copiedTreeListNode = value; }
        }

        /// <summary>
        /// A second node slot; neither SetCopiedNode nor ClearCopiedData changes it.
        /// </summary>
        private static TreeListNode oldcopiedTreeListNode;

        public static TreeListNode OldCopiedTreeListNode
        {
            get { return oldcopiedTreeListNode; }
            set { oldcopiedTreeListNode = value; }
        }

        /// <summary>
        /// Returns null when nothing is copied; otherwise it reads the record from SourceList, so
        /// it depends on SourceList still being the list that owns the node.
        /// </summary>
        public static ITreeViewData CopiedTvData
        {
            get {
                if (copiedTreeListNode != null)
                { 
                    return  sourceList.GetDataRecordByNode(copiedTreeListNode) as ITreeViewData;
                }
                return null;
            }
        }

        private static Boolean nodeIsCutted = false;

        public static Boolean NodeIsCutted
        {
            get { return nodeIsCutted; }
            set { nodeIsCutted = value; }
        }

        private static TreeList sourceList;

        public static TreeList SourceList
        {
            get { return sourceList; }
            set { sourceList = value; }
        }


        private static DataBaseRegion sourceRegion;

        public static DataBaseRegion SourceRegion
        {
            get { return sourceRegion; }
            set { sourceRegion = value; }
        }

        public static void SetCopiedNode(DataBaseRegion _sourceRegion, TreeList _sourceList, TreeListNode treeListNode, Boolean isCutted = false)
        {
            SourceRegion = _sourceRegion;
            CopiedTreeListNode = treeListNode;
            SourceList = _sourceList;
            NodeIsCutted = isCutted;
        }

        /// <summary>
        /// Paste is refused in any of these cases: the regions differ, the target lies under the
        /// copied node, or nothing is copied. It is also refused unless the selected element is
        /// exactly a TVDStructureObject. Type checks use exact GetType equality, so subclasses do
        /// not match.
        /// </summary>
        public static Boolean AllowPaste(DataBaseRegion destinationRegion, ITreeViewData SelectedElement, TreeListNode targetListNode)
        { 
            if(destinationRegion != SourceRegion)
                return false;
            
            // This blocks pasting a node into its own subtree.
            if (CopiedTreeListNode != null && targetListNode != null && targetListNode.HasAsParent(CopiedTreeListNode))
            {
                return false;
            }

            if (SelectedElement != null && CopiedTvData != null)
            {
                if (SelectedElement.GetType() == typeof(TVDStructureObject)) 
                {
                    if (CopiedTvData.GetType() == typeof(TVDStructureObject))
                    {
                        // A copied structure object is accepted only if the selected object is one
                        // of its parents in the current child region.
                        if ((InterLayer.InterLayer.IntLayer.DbBaseObjects.GetById(CopiedTvData.ObjectID).Parents.GetByRegion(Constants.CurrentChildRegion, !Constants.Nadstandard).Any(x => x.baseObject.Id == SelectedElement.ObjectID))) {
                            return true;
                        }
                    }
                    else if (CopiedTvData.GetType() == typeof(TVDMeasurement) || CopiedTvData.GetType() == typeof(TVDAutotest))
                    {
                        return true;
                    }
                }

            }

            return false;
        }

        /// <summary>
        /// yes and no pass through unchanged. none stays none within the same region and becomes no
        /// across regions; any other value becomes yes. For example, none with isSameRegion false
        /// gives no.
        /// </summary>
        private static Manager.Util.ConditionalBool CalculateReturn(Manager.Util.ConditionalBool conditionalBool, bool isSameRegion)
        {
            Manager.Util.ConditionalBool returnValue = Manager.Util.ConditionalBool.yes;
            switch (conditionalBool) {
                case Manager.Util.ConditionalBool.yes:
                case Manager.Util.ConditionalBool.no:
                    returnValue = conditionalBool;
                    break;
                case Manager.Util.ConditionalBool.none:
                    if (isSameRegion)
                        returnValue = conditionalBool;
                    else
                        returnValue = Manager.Util.ConditionalBool.no;
                    break;
                default:
                    break;
            }
            return returnValue;
        } 

        /// <summary>
        /// Only the node is cleared; region, list and cut flag keep their values. Since
        /// CopiedTvData then returns null, AllowPaste returns false.
        /// </summary>
        public static void ClearCopiedData()
        {
            CopiedTreeListNode = null;
        }

        /// <summary>
        /// Returns an empty string when nothing is copied.
        /// </summary>
        public static object GetName()
        {
            if (CopiedTvData != null) {
                return CopiedTvData.Name;
            }
            return "";
        }

        public static void DeleteSourceListNode()
        {
            try
            {
                sourceList.DeleteNode(CopiedTreeListNode);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Collects the copied node and its descendants from the source list.
        /// </summary>
        public static ListTreeViewData GetListTreeViewData()
        {
            return TreeListHelper.GetListTreeViewDataChildreen(CopiedTreeListNode, SourceList);
        }
    }
}

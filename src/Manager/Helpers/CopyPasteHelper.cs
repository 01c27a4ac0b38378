/*
 * Supports copy, cut and drag in the browser tree lists. Paste moves or recreates a source node
 * under a destination, and GetDragDropEffect decides whether a dragged node may drop at a target.
 * Paste reads the source record from SelectedDataHelper.SourceList, so that list must hold the
 * tree the node came from before the call. Structure objects carry their subtree along by
 * recursing child by child under each newly inserted record, while measurements are handled only
 * when pasteMeasurements is set. Drop rules depend on the record types of the dragged and target
 * nodes and on the allowed parents of a dragged structure object in the current region.
 */
using System.Windows.Forms;
using DevExpress.XtraTreeList.Nodes;
using InterLayer.DBParameters.DataSets.DataBaseBase;
using static InterLayer.InterLayer;
using Manager.AppUtility;
using Manager.Controls.Browser;
using Manager.Database;
using Manager.Database.Interfaces;
using Manager.DevHelper;
using System.Linq;


namespace Manager.Helpers
{
    public static class CopyPasteHelper
    {
        /// <summary>
        /// Returns the tree node that represents the pasted item. It returns null when the record
        /// type is neither structure object nor measurement.
        /// </summary>
        public static TreeListNode Paste(BaseBrowser browser, TreeListNode sourceNode, TreeListNode destination, bool nodesIsCutted, bool isfirstNode, bool pasteMeasurements)
        {
            ITreeViewData nodeSourceData = null;
            TreeListNode firstNode = null;
            nodeSourceData = SelectedDataHelper.SourceList.GetDataRecordByNode(sourceNode) as ITreeViewData;

            // Dispatches on the record's full runtime type name, so a subclass or a type under
            // another name falls to the default case and nothing is pasted.
            switch (nodeSourceData.GetType().ToString())
            {
                case "Manager.Database.TVDStructureObject":
                    if (nodesIsCutted)
                    {
                        // A cut within the same tree is a plain node move that brings its children
                        // along, so no recursion is needed. A cut from another tree adds the
                        // element anew and then rebuilds the children one by one.
                        if (browser.GetTreeList() == SelectedDataHelper.SourceList)
                        {
                            browser.GetTreeList().MoveNode(sourceNode, destination, true);
                            firstNode = sourceNode;
                        }
                        else
                        {
                            ITreeViewData inserted = browser.DatasourceTv.Add(nodeSourceData.Element, browser.GetTreeList().GetDataRecordByNode(destination)   as ITreeViewData, false);
                            if (firstNode == null)
                                firstNode = browser.GetTreeList().FindNodeByKeyID(inserted.Id);
                            foreach (TreeListNode child in sourceNode.Nodes)
                            {
                                // Each child is pasted beneath the record just inserted, found
                                // again by its key id, so the copy keeps the source hierarchy.
                                // Recursion stops at nodes with no children.
                                Paste(browser, child, browser.GetTreeList().FindNodeByKeyID(inserted.Id ), nodesIsCutted, true, pasteMeasurements);
                            }
                        }
                    }
                    else
                    {
                        // A copy goes through CopyData rather than Add, and children are then
                        // pasted with nodesIsCutted false, so the whole subtree is copied.
                        ITreeViewData inserted = browser.DatasourceTv.CopyData(nodeSourceData, browser.GetTreeList().GetDataRecordByNode(destination) as ITreeViewData, pasteMeasurements);
                        if (firstNode == null)
                            firstNode = browser.GetTreeList().FindNodeByKeyID(inserted.Id);
                        foreach (TreeListNode child in sourceNode.Nodes)
                        {
                            Paste(browser, child, browser.GetTreeList().FindNodeByKeyID(inserted.Id), nodesIsCutted, false, pasteMeasurements);
                        }
                    }
                    break;
                case "Manager.Database.TVDMeasurement":
                    // Measurements get no child recursion. When pasteMeasurements is false they
                    // are skipped and the method returns null.
                    if (pasteMeasurements)
                    {
                        if (nodesIsCutted)
                        {
                            if (browser.GetTreeList() == SelectedDataHelper.SourceList)
                            {
                                browser.GetTreeList().MoveNode(sourceNode, destination, true);
                                firstNode = sourceNode;
                            }
                            else
                            {
                                ITreeViewData inserted = browser.DatasourceTv.Add(nodeSourceData.Element, browser.GetTreeList().GetDataRecordByNode(destination ) as ITreeViewData, false);
                                if (firstNode == null)
                                    firstNode = browser.GetTreeList().FindNodeByKeyID(inserted.Id);
                            }
                        }
                        else
                        {
                            ITreeViewData inserted = browser.DatasourceTv.CopyData(nodeSourceData, browser.GetTreeList().GetDataRecordByNode(destination ) as ITreeViewData, pasteMeasurements);
                            if (firstNode == null)
                                firstNode = browser.GetTreeList().FindNodeByKeyID(inserted.Id);
                        }
                    }
                    break;
                default:
                    break;
            }

            
            return firstNode;
        }

        /// <summary>
        /// Returns Move when the drop is allowed and None otherwise; Copy is never returned. Any
        /// exception, such as a record of another type or a dragged object missing from
        /// DbBaseObjects, is caught and treated as a forbidden drop.
        /// </summary>
        public static DragDropEffects GetDragDropEffect(DevExpress.XtraTreeList.TreeList tl, TreeListNode dragNode , TreeListNode targetNode, DevExpress.XtraTreeList.DragInsertPosition direction)
        {
            try
            {
                if (targetNode != null
                    && dragNode != null
                    && dragNode != targetNode)
                {
                    
                    // Dropping a node onto one of its own descendants would create a cycle, so it
                    // is refused.
                    if (targetNode.HasAsParent(dragNode))
                    {
                        return DragDropEffects.None;
                    }
                    // The dragged record is read from the drag node's own tree, which can differ
                    // from tl when dragging between lists.
                    var dragItem =  dragNode.TreeList.GetDataRecordByNode(dragNode) as ITreeViewData;
                    var targetItem = tl.GetDataRecordByNode(targetNode) as ITreeViewData;
                    var parentTargetNode = tl.GetDataRecordByNode(targetNode.ParentNode) as ITreeViewData;
                    if (dragItem.GetType() == typeof(TVDStructureObject))
                    {
                        // First() throws if the dragged object is unknown, and the catch turns
                        // that into None. The object's parent list for the current region decides
                        // where it may go.
                        var dbDataBase = IntLayer.DbBaseObjects.First(x => x.Id == dragItem.ObjectID);
                        if (direction == DevExpress.XtraTreeList.DragInsertPosition.AsChild)
                        {
                            if (targetItem.GetType() == typeof(TVDMeasurement))
                                return DragDropEffects.None;
                            if (targetItem.GetType() == typeof(TVDAutotest))
                                return DragDropEffects.None;
                             if (targetItem.GetType() == typeof(TVDInspection))
                                return DragDropEffects.None;
                            // A child drop is allowed only under a record whose object is one of
                            // the allowed parents. Measurements, autotests and inspections never
                            // accept structure children.
                            if (dbDataBase.Parents.GetByRegion(Constants.CurrentChildRegion,!Constants.Nadstandard).Any(x => x.baseObject.Id == targetItem.ObjectID))
                                return DragDropEffects.Move;
                        }
                        else
                        {
                            // For a before or after drop, the effective parent is the target's
                            // parent, cast directly to TVDStructureObject; a parent of any other
                            // type throws and ends as None through the catch.
                            TVDStructureObject parentItem = (TVDStructureObject)tl.GetDataRecordByNode(targetNode.ParentNode);
                            object previousItem = tl.GetDataRecordByNode(targetNode.PrevVisibleNode);
                            if (targetItem.GetType() == typeof(TVDMeasurement))
                            {
                                // Beside a measurement, a structure object may go only after it,
                                // and only when the previous visible node is itself a structure
                                // object. The parent rule or the both-ObjectID-0 rule must still
                                // hold.
                                if (previousItem.GetType() == typeof(TVDStructureObject) && direction == DevExpress.XtraTreeList.DragInsertPosition.After)
                                {
                                    if (dbDataBase.Parents.GetByRegion(Constants.CurrentChildRegion,!Constants.Nadstandard).Any(x => x.baseObject.Id == parentItem.ObjectID) ||
                                        (targetItem.ObjectID == 0 && dragItem.ObjectID == 0))
                                        return DragDropEffects.Move;
                                }
                                return DragDropEffects.None;
                            }
                            // Two records that both have ObjectID 0 may become siblings regardless
                            // of the parent rules.
                            if (dbDataBase.Parents.GetByRegion(Constants.CurrentChildRegion,!Constants.Nadstandard).Any(x => x.baseObject.Id == parentItem.ObjectID) ||
                                (targetItem.ObjectID == 0 && dragItem.ObjectID == 0))
                                return DragDropEffects.Move;
                        }
                        return DragDropEffects.None;
                    }
                    else if (dragItem.GetType() == typeof(TVDMeasurement) || dragItem.GetType() == typeof(TVDAutotest) || dragItem.GetType() == typeof(TVDInspection))
                    {
                        // Measurements, autotests and inspections may become children only of
                        // structure objects; other child drops fall through to None.
                        if (direction == DevExpress.XtraTreeList.DragInsertPosition.AsChild)
                        {
                            if (targetItem.GetType() == typeof(TVDStructureObject))
                                return DragDropEffects.Move;
                        }
                        else
                        {
                            // A sibling drop beside a node whose parent is an autotest is refused.
                            if (parentTargetNode.GetType() == typeof(TVDAutotest))
                                return DragDropEffects.None;

                            // Dropping right after a structure object is refused, while dropping
                            // before it is allowed.
                            if (targetItem.GetType() == typeof(TVDStructureObject) && direction == DevExpress.XtraTreeList.DragInsertPosition.After)
                                return DragDropEffects.None;

                            return DragDropEffects.Move;
                        }


                    }
                }
                // Reached for null or identical nodes, for other drag record types, and for child
                // drops not matched above.
                return DragDropEffects.None;
            }
            catch
            {
                return DragDropEffects.None;
            }
        }
    }
}

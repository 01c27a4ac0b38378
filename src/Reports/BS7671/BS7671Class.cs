/*
 * Turns a selected part of the BS 7671 structure tree into wizard data for a certificate.
 * CreateWizardData finds the checklist or form design node at, under or above the focused node,
 * and fillStructureCollection then walks its subtree. Each such node becomes a
 * WizardStructureObject, circuit nodes become rows of wizard table 1, and other structure nodes
 * add their properties and results to the current object's stored data. The fill methods share the
 * treeList and wizard fields set in CreateWizardData, so it must run first. Results come from two
 * hooks whose base versions throw.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using DevExpress.XtraGrid;
using DevExpress.XtraTreeList.Nodes;

using InterLayer.Common.CommonSimpleNodes;
using InterLayer.Wizard.WizardParameters;
using Manager.Database;
using Manager.Database.GUIDataHelper;
using Manager.Database.Interfaces;
using Manager.Database.StructureDefinition.Parameters;
using Manager.DevHelper;
using Manager.Util;
using WData;
using WData.Exceptions;
using static InterLayer.InterLayer;

#endregion

namespace Reports.BS7671
{
    /// <summary>
    /// Object ids of the BS 7671 structure tree.
    /// </summary>
    public static class StructureStatic
    {
        public enum ObjectIdList
        {
            BlockArea = 1,
            InitialInspection = 2,
            /// <summary>
            /// InitialInspection and DirectMeasurementsSuT are the only two ids isPageObject
            /// accepts.
            /// </summary>
            DirectMeasurementsSuT = 11
        }
    }

    /// <summary>
    /// Group base of the BS 7671 certificates: the inspection checklist (2) and the form design
    /// testing (11) nodes become wizard objects, their circuits rows of the schedule table 1.
    /// </summary>
    public abstract class BS7671Class : ReportPlugin
    {
        #region fields

        /// <summary>
        /// The wizard
        /// </summary>
        protected WizardData wizard;
        /// <summary>
        /// The tree list
        /// </summary>
        protected MyTreeList treeList;
        /// <summary>
        /// The grid control
        /// </summary>
        protected GridControl gridControl;

        #endregion

        #region property

        /// <summary>
        /// Creates the data of the wizard from the checklist or form design node at or above the
        /// focused node.
        /// </summary>
        public override WizardData CreateWizardData(MyTreeList treelist, GridControl gridcontrol, MyTreeList treelistHelper)
        {
            // Kept in fields because the fill methods read the tree through treeList rather than a
            // parameter.
            treeList = treelist;
            gridControl = gridcontrol;

            // A new WizardData is made on each call, and the fill methods add to this field.
            wizard = new WizardData();
            TreeListNode focusedNode = treelist.FocusedNode;

            try
            {
                ITreeViewData viewData = treelist.GetDataRecordByNode(focusedNode) as TreeViewData;

                // With ObjectID 0 the search moves down to the first child that is a page object;
                // if there is none, a NoObjectSelected error is raised.
                if (viewData.ObjectID == 0)
                {
                    focusedNode = focusedNode.Nodes.FirstOrDefault(x => isPageObject(treelist.GetDataRecordByNode(x) as TreeViewData));
                    if (focusedNode == null)
                    {
                        throw new WizardDataException(WizardDataErrorType.NoObjectSelected, (int)StructureStatic.ObjectIdList.InitialInspection, wizard);
                    }
                    viewData = treelist.GetDataRecordByNode(focusedNode) as TreeViewData;
                }

                // Climbs toward the root until it reaches a page object; for example, focusing a
                // circuit row under a checklist stops at that checklist.
                while (!isPageObject(viewData) && focusedNode.ParentNode != null)
                {
                    focusedNode = focusedNode.ParentNode;
                    viewData = treelist.GetDataRecordByNode(focusedNode) as TreeViewData;
                }

                // Reaching the root without finding one means the selection lies outside any
                // checklist or form design.
                if (!isPageObject(viewData))
                {
                    throw new WizardDataException(WizardDataErrorType.OnlySpecifiedSelectable, (int)StructureStatic.ObjectIdList.InitialInspection, wizard);
                }

                // The empty WizardStructureObject is only a placeholder: the start node is a page
                // object, so fillStructureCollection replaces it at once.
                fillStructureCollection(focusedNode, new WizardStructureObject());

                // Focus moves to the page object found, and its Id is recorded as the certificate
                // creator.
                treelist.FocusedNode = focusedNode;
                wizard.Header.CertificateCreatorId = viewData.Id;
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return wizard;
        }

        private static bool isPageObject(ITreeViewData viewData)
        {
            // Null-safe, so callers can pass the result of an as-cast directly.
            return viewData != null && (viewData.ObjectID == (int)StructureStatic.ObjectIdList.InitialInspection || viewData.ObjectID == (int)StructureStatic.ObjectIdList.DirectMeasurementsSuT);
        }

        /// <summary>
        /// Fills the structure collection.
        /// </summary>
        /// <param name="treeListNode">The tree list node.</param>
        /// <param name="pageObject">The page object.</param>
        protected virtual void fillStructureCollection(TreeListNode treeListNode, WizardStructureObject pageObject)
        {
            ITreeViewData nodeData = null;
            WizardTable table = null;
            DataRow row = null;

            try
            {
                nodeData = treeList.GetDataRecordByNode(treeListNode) as ITreeViewData;
                // Childreen is rebuilt from the tree on each visit, so later steps see the node's
                // current children.
                nodeData.Childreen = treeListNode.Nodes.Select(x => treeList.GetDataRecordByNode(x) as ITreeViewData).ToList();

                // A page object starts a new WizardStructureObject, and the nodes below it keep
                // adding to that object until the next page object.
                if (isPageObject(nodeData))
                {
                    pageObject = createObjektWizardStructureData(treeListNode, nodeData);
                    wizard.WizardStructureObjectList.Add(pageObject);
                }

                foreach (TreeListNode tNode in treeListNode.Nodes)
                {
                    nodeData = treeList.GetDataRecordByNode(tNode) as TreeViewData;
                    nodeData.Childreen = tNode.Nodes.Select(x => treeList.GetDataRecordByNode(x) as ITreeViewData).ToList();
                    // Only records that are exactly TVDStructureObject are handled; subclasses and
                    // other records are skipped together with their whole subtree.
                    if (nodeData.GetType() != typeof(TVDStructureObject))
                        continue;

                    switch (nodeData.ObjectID)
                    {
                        case (int)StructureStatic.ObjectIdList.InitialInspection:
                        case (int)StructureStatic.ObjectIdList.DirectMeasurementsSuT:
                        // Page objects and id 13 are only descended into. A page object opens its
                        // own WizardStructureObject in the recursive call, while 13 keeps adding
                        // to the current one.
                        case 13:
                            fillStructureCollection(tNode, pageObject);
                            continue;
                        case 9:
                        case 10:
                        case 12:
                        case 46:
                        case 48:
                        case 50:
                        case 52:
                            // Each node with one of these ids gets a row in table 1 of the current
                            // page object. The table is created once, with an auto-increment
                            // column, so three such children give three rows in one table.
                            table = pageObject.WizardObjectData.WizardTables.FirstOrDefault(t => t.TableId == 1);
                            if (table == null)
                            {
                                table = new WizardTable();
                                WizardTable.addAutoIncrementColumn(table.Table);
                                table.TableId = 1;
                                pageObject.WizardObjectData.WizardTables.Add(table);
                            }
                            row = table.Table.Rows.Add();

                            foreach (PropertyParameter property in new TreeViewDataMask(nodeData).GetParameterCollection())
                            {
                                // Properties with no value, or with no wizard parameter mapped to
                                // their definition, add nothing to the row.
                                if (property.Value == null)
                                    continue;

                                List<ReferenceWizardData> refWData = CertificateDefinition.WizardParameters.GetWizardTParameterReferenceById(property.ParameterDefinition.Id);
                                if (refWData == null)
                                    continue;

                                foreach (ReferenceWizardData refwData in refWData)
                                {
                                    // A mapping with a DataBaseAttributeId applies only when the
                                    // property's value names the list entry with that Id; a
                                    // mapping without one copies the value as it is.
                                    if (refwData.DataBaseAttributeId != null)
                                    {
                                        SimpleNode simplNode = property.ParameterDefinition.Values.GetByName(property.Value.ToString());
                                        if (simplNode != null && simplNode.Id == refwData.DataBaseAttributeId.Value)
                                            fillWizardRowData(refwData.WizardParameter, row, property.Value);
                                    }
                                    else
                                    {
                                        fillWizardRowData(refwData.WizardParameter, row, property.Value);
                                    }
                                }
                            }
                            // Results are added before this node's children are visited, and those
                            // children add to the same page object.
                            fillStructureObjectWithResults(row, nodeData);

                            fillStructureCollection(tNode, pageObject);
                            continue;
                        default:
                            // Other structure nodes add their parameters only when their element
                            // has a StringValue child, then always add results. Their children are
                            // not visited.
                            if (nodeData.Element.Element(MStructure.Parameters.StringValue) != null)
                            {
                                PropertyParameterCollection collection = ParameterHelper.getParameterCollection(
                                    new SelectedObject() { TvData = nodeData, ShownObjectDefinition = IntLayer.DbBaseObjects.GetById(nodeData.ObjectID) });
                                addPropertiesToStoredDataCollection(pageObject.WizardObjectData.WizardStoredData, collection);
                            }
                            addResultsToStoredDataCollection(pageObject, nodeData);
                            continue;
                    }
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Creates the wizard structure object of a checklist or form design node, with the
        /// properties of the node and of its parents.
        /// </summary>
        protected virtual WizardStructureObject createObjektWizardStructureData(TreeListNode treeListNode, ITreeViewData data)
        {
            // Returns null for any record type other than exactly TVDStructureObject.
            if (data.GetType() != typeof(TVDStructureObject))
                return null;

            WizardStructureObject structureObject = new WizardStructureObject();
            structureObject.Id = data.Id;
            // The node's own Id serves as both its Id and its main object Id.
            structureObject.MainWizardStructureObjectId = data.Id;
            structureObject.ObjectID = data.ObjectID;
            structureObject.Name = data.Name;
            structureObject.ParentId = data.ParentID;

            // Walks from the node up to the root, so the stored data gets the node's own
            // properties first, then those of each ancestor that has a StringValue element.
            TreeListNode node = treeListNode;
            while (node != null)
            {
                TreeViewData nodeData = treeList.GetDataRecordByNode(node) as TreeViewData;
                if (nodeData != null && nodeData.Element.Element(MStructure.Parameters.StringValue) != null)
                {
                    PropertyParameterCollection collection = ParameterHelper.getParameterCollection(
                        new SelectedObject() { TvData = nodeData, ShownObjectDefinition = IntLayer.DbBaseObjects.GetById(nodeData.ObjectID) });
                    addPropertiesToStoredDataCollection(structureObject.WizardObjectData.WizardStoredData, collection);
                }
                node = node.ParentNode;
            }

            data.Childreen = treeListNode.Nodes.Select(x => treeList.GetDataRecordByNode(x) as ITreeViewData).ToList();
            // Results are added after the inherited properties.
            addResultsToStoredDataCollection(structureObject, data);

            return structureObject;
        }

        #endregion

        #region fill in data to report

        /// <summary>
        /// Adds the results to stored data collection.
        /// </summary>
        protected virtual void addResultsToStoredDataCollection(WizardStructureObject objekt, ITreeViewData data)
        {
            // The base version throws, and every page object and every default-case node reaches
            // this call, so a derived certificate has to override it.
            throw new NotSupportedException();
        }

        /// <summary>
        /// Fills the structure object with results.
        /// </summary>
        protected virtual void fillStructureObjectWithResults(DataRow row, ITreeViewData viewdata)
        {
            // Called for every row of table 1; the base version throws, so derived certificates
            // override it to fill the row with results.
            throw new NotSupportedException();
        }
        #endregion
    }
}

/*
 * Builds the WizardData for a report from the record tree shown in a DevExpress tree list.
 * CreateWizardData stores the tree and grid in fields, resets the wizard and moves from the
 * focused node to the nearest record with ObjectID 1. It descends into the first child when the
 * focused record has ObjectID 0 and climbs parents otherwise. From there fillStructureCollection
 * walks the subtree recursively: it creates WizardStructureObjects for ObjectID 1 and 2 records,
 * adds one table row per row-type child and merges record parameters into stored data. Tree reads
 * go through Invoke whenever the caller is off the UI thread. Derived classes must supply the two
 * result hooks at the end, because the base versions throw.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Windows.Forms;

using COMMON = InterLayer.Common;
using Manager.DevHelper;
using Manager.Database;
using Manager.Database.GUIDataHelper;
using Manager.Database.Interfaces;
using Manager.Database.StructureDefinition;
using Manager.Database.StructureDefinition.Parameters;
using Manager.Util;
using Manager;

using InterLayer.BaseClasses;
using InterLayer.Common;
using InterLayer.Common.CommonSimpleNodes;
using InterLayer.DBParameters.DataSets.DataBaseParameters;
using static InterLayer.InterLayer;

using Exceptions = WData.Exceptions;
using InterLayer.Wizard.WizardParameters;
using System.Xml.Linq;

using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraGrid;

#endregion

namespace Reports.NORDEVIA
{
    /// <summary>
    /// Class NORDEVIAClass.
    /// </summary>
    public abstract class NORDEVIAClass : ReportPlugin
    {

        #region fields

        /// <summary>
        /// The wizard
        /// </summary>
        protected WData.WizardData wizard;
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
		/// Creates the data of the wizard.
		/// </summary>
		/// <param name="treelist">The treelist.</param>
		/// <param name="gridcontrol">The gridcontrol.</param>
		/// <param name="treelistHelper">The treelist helper.</param>
        public override WData.WizardData CreateWizardData(MyTreeList treelist, GridControl gridcontrol, MyTreeList treelistHelper)
        {

            // These fields must be set before fillStructureCollection runs, because it and the
            // helpers it calls read the tree through treeList and append structure objects to
            // wizard.
            treeList = treelist;
            gridControl = gridcontrol;

            // Each call starts from a fresh WizardData, and this same instance is returned after
            // the recursive fill below.
            wizard = new WData.WizardData();
            // focusedNode is a local cursor that is moved down or up until it reaches a record
            // with ObjectID 1; the tree's own focus changes only near the end.
            TreeListNode focusedNode = treelist.FocusedNode;

            #region find the node to analyse for

            try
            {
                // The record is cast with as TreeViewData, so a record of another type yields null
                // here.
                ITreeViewData viewData = treelist.GetDataRecordByNode(treelist.FocusedNode) as TreeViewData;

                // A record with ObjectID 0 is not analysed itself; its first child is used instead
                // and must have ObjectID 1. For example, a focused ObjectID 0 node whose first
                // child has ObjectID 1 moves the cursor to that child.
                if (viewData.ObjectID == 0)
                {
                    if (focusedNode.Nodes.Count == 0)
                    {
                        // With no children there is nothing to descend into, so the wizard reports
                        // NoObjectSelected.
                        throw new Exceptions.WizardDataException(WData.Exceptions.WizardDataErrorType.NoObjectSelected, 1, wizard);
                    }
                    else
                    {
                        // When called off the UI thread, Invoke runs the delegate synchronously on
                        // the control's thread, so the captured focusedNode and viewData are
                        // updated before execution continues.
                        if (treelist.InvokeRequired)
                        {
                            treelist.Invoke((MethodInvoker)delegate ()
                            {
                                focusedNode = focusedNode.Nodes.FirstNode;
                                viewData = treelist.GetDataRecordByNode(focusedNode) as TreeViewData;
                            });
                        }
                        else
                        {
                            focusedNode = focusedNode.Nodes.FirstNode;
                            viewData = treelist.GetDataRecordByNode(focusedNode) as TreeViewData;
                        }

                        // Only the first child is tested; any other children of the ObjectID 0
                        // node are not searched.
                        if (viewData.ObjectID != 1)
                        {
                            throw new Exceptions.WizardDataException(WData.Exceptions.WizardDataErrorType.NoObjectSelected, 1, wizard);
                        }
                    }
                }

                // The child count is read from the tree's actual focused node, not from the
                // cursor. Neither branch moves focusedNode, so only viewData changes here and the
                // node passed on below is the same either way.
                if (viewData.ObjectID == 1 && treelist.FocusedNode.Nodes.Count != 0)
                {
                    if (treelist.InvokeRequired)
                    {
                        treelist.Invoke((MethodInvoker)delegate ()
                        {
                            viewData = treelist.GetDataRecordByNode(focusedNode) as TreeViewData;

                        });
                    }
                    else
                    {
                        viewData = treelist.GetDataRecordByNode(focusedNode.Nodes.FirstNode) as TreeViewData;

                    }
                }
                else if (viewData.ObjectID != 1)
                {
                    // Climbs until an ancestor holds ObjectID 1, so the loop depends on such an
                    // ancestor existing. For example, a focused ObjectID 9 record under ObjectID 2
                    // under ObjectID 1 takes two steps up.
                    while (viewData.ObjectID != 1)
                    {
                        if (treelist.InvokeRequired)
                        {

                            treelist.Invoke((MethodInvoker)delegate ()
                            {
                                focusedNode = focusedNode.ParentNode;
                                viewData = treelist.GetDataRecordByNode(focusedNode) as TreeViewData;

                            });
                        }
                        else
                        {
                            focusedNode = focusedNode.ParentNode;
                            viewData = treelist.GetDataRecordByNode(focusedNode) as TreeViewData;

                        }
                    }
                }

                // Because focusedNode now holds an ObjectID 1 record, fillStructureCollection
                // replaces this page object with the project object it creates and adds to wizard.
                WData.WizardStructureObject wizardStructureObject = new WData.WizardStructureObject();
                fillStructureCollection(focusedNode, wizardStructureObject);

                // The tree's focus is moved to the analysed node, and that record's Id becomes the
                // certificate creator in the header. Both are done on the UI thread when needed.
                if (treelist.InvokeRequired)
                {
                    treelist.Invoke((MethodInvoker)delegate ()
                    {
                        treelist.FocusedNode = focusedNode;
                        wizard.Header.CertificateCreatorId = (treelist.GetDataRecordByNode(focusedNode) as TreeViewData).Id;
                    });
                }
                else
                {
                    treelist.FocusedNode = focusedNode;
                    wizard.Header.CertificateCreatorId = (treelist.GetDataRecordByNode(focusedNode) as TreeViewData).Id;
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
            #endregion

            // ResumeLayout is reached only when no exception was thrown above.
            treelist.ResumeLayout();
            return wizard;
        }

		/// <summary>
		/// Fills the structure collection.
		/// </summary>
		/// <param name="treeListNode">The tree list node.</param>
		/// <param name="pageObject">The page object.</param>
		protected virtual void fillStructureCollection(TreeListNode treeListNode, WData.WizardStructureObject pageObject)
        {
            // table and row are reused by the specification branch and every row-type child, so
            // each assignment replaces the previous row target.
            ITreeViewData nodeData = null;
            WData.WizardTable table = null;
            List<ReferenceWizardData> refWData = null;
            TreeViewDataMask tMask = null;
            TreeViewDataMask tMask2 = null;
            DataRow row = null;

            #region fill the collection

            try
            {
                // Childreen is refreshed from the live tree nodes so the record reflects its
                // current children before masks and parameter collections are built from it.
                nodeData = treeList.GetDataRecordByNode(treeListNode) as ITreeViewData;
                nodeData.Childreen = treeListNode.Nodes.Select(x => treeList.GetDataRecordByNode(x) as ITreeViewData).ToList();

                #region project data add
                // An ObjectID 1 (project) record gets its own structure object, and pageObject is
                // switched to it so everything below this node is collected there.
                if (nodeData.ObjectID == 1)
                {
                    WData.WizardStructureObject projectObject = createObjektWizardStructureData(treeListNode, nodeData);
                    wizard.WizardStructureObjectList.Add(projectObject);
                    pageObject = projectObject;
                }
                #endregion

                // The same record is read again as TreeViewData, and its children are refreshed
                // again, because the mask below needs the concrete type.
                TreeViewData viewData = treeList.GetDataRecordByNode(treeListNode) as TreeViewData;
                viewData.Childreen = treeListNode.Nodes.Select(x => treeList.GetDataRecordByNode(x) as ITreeViewData).ToList();

                tMask2 = new TreeViewDataMask(viewData);
                #region specification data prepare
                // An ObjectID 2 record is normally reached through the case 2 recursion below, so
                // pageObject here is the structure object just created for this node.
                if (viewData != null && viewData.ObjectID == 2)
                {
                    // Every page object keeps its rows in the table with TableId 1, so rows from
                    // several nodes accumulate in one table.
                    if (pageObject.WizardObjectData.WizardTables.Count != 0)
                    {
                        table = pageObject.WizardObjectData.WizardTables.FirstOrDefault<WData.WizardTable>(t => t.TableId == 1);
                        row = table.Table.Rows.Add();
                    }
                    else
                    {
                        // The first row of a page object creates the table, adds the
                        // auto-increment column used to number rows, and tags the table as TableId
                        // 1.
                        table = new WData.WizardTable();
                        WData.WizardTable.addAutoIncrementColumn(table.Table);
                        row = table.Table.Rows.Add();
                        table.TableId = 1;
                        pageObject.WizardObjectData.WizardTables.Add(table);
                    }

                    // Only parameters with a value are written. A reference with a
                    // DataBaseAttributeId applies only when the value's name resolves to a
                    // SimpleNode with that Id; a reference without one is written unconditionally.
                    foreach (PropertyParameter property in tMask2.GetParameterCollection())
                    {
                        if (property.Value != null)
                        {
                            refWData = CertificateDefinition.WizardParameters.GetWizardTParameterReferenceById(property.ParameterDefinition.Id);
                            if (refWData != null && refWData.Count > 0)
                            {
                                foreach (ReferenceWizardData refwData in refWData)
                                {
                                    if (refwData.DataBaseAttributeId != null)
                                    {
                                        SimpleNode simplNode = property.ParameterDefinition.Values.GetByName(property.Value.ToString());
                                        // This inner loop runs once for every outer reference that
                                        // has an attribute id, so a matching reference's column
                                        // can be written several times with the same value. For
                                        // example, with references A (attribute 5) and B
                                        // (attribute 7) and a value mapping to node 5, both outer
                                        // passes write A's column.
                                        foreach (ReferenceWizardData r in refWData.Where(f => simplNode != null && f.DataBaseAttributeId == simplNode.Id))
                                        {
                                            if (r != null)
                                            {
                                                fillWizardRowDataWithAddParam(r.WizardParameter, row, property.Value, viewData);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        fillWizardRowDataWithAddParam(refwData.WizardParameter, row, property.Value, viewData);
                                    }
                                }
                            }
                        }
                    }
                    // After the parameter columns are set, the derived class adds its result
                    // columns to the same row.
                    fillStructureObjectWithResults(row, viewData);
                }
                #endregion

                #region add childern

                // Only direct children are examined here, and only those whose record type is
                // exactly TVDStructureObject; deeper nodes are reached through the recursive
                // calls.
                foreach (TreeListNode tNode in treeListNode.Nodes)
                {
                    nodeData = treeList.GetDataRecordByNode(tNode) as TreeViewData;
                    nodeData.Childreen = tNode.Nodes.Select(x => treeList.GetDataRecordByNode(x) as ITreeViewData).ToList();
                    // nodeData is reassigned for each child, and the mask is built from that
                    // child's record.
                    tMask = new TreeViewDataMask(nodeData);
                    if (nodeData.GetType() == typeof(TVDStructureObject))
                    {
                        // ObjectIDs 15 to 28 are skipped entirely, with no properties and no
                        // recursion. ObjectID 2 opens a new page object, 13 recurses into the same
                        // page, and the row-type IDs add a row and then recurse. 3 to 8, 11, 14,
                        // 47, 49, 51 and any unlisted ID fall through to the property merge below.
                        switch (nodeData.ObjectID)
                        {
                            case 15:
                                continue;
                            case 16:
                                continue;
                            case 17:
                                continue;
                            case 18:
                                continue;
                            case 19:
                                continue;
                            case 20:
                                continue;
                            case 21:
                                continue;
                            case 22:
                                continue;
                            case 23:
                                continue;
                            case 24:
                                continue;
                            case 25:
                                continue;
                            case 26:
                                continue;
                            case 27:
                                continue;
                            case 28:
                                continue;
                            // The new structure object is added to wizard before recursing, so
                            // page objects appear in tree order, each parent before its own
                            // children.
                            case 2:
                                WData.WizardStructureObject structureObject2 =
                                    createObjektWizardStructureData(tNode, nodeData);
                                wizard.WizardStructureObjectList.Add(structureObject2);

                                fillStructureCollection(tNode, structureObject2);
                                continue;
                            // A 13 record adds nothing itself; its children are collected into the
                            // current page object.
                            case 13:
                                fillStructureCollection(tNode, pageObject);
                                continue;
                            // These children each add one row to the current page's TableId 1
                            // table, using the child's own parameters and record, and then their
                            // own children are processed into the same page.
                            case 9:
                            case 10:
                            case 12:
                            case 46:
                            case 48:
                            case 50:
                            case 52:
                                if (pageObject.WizardObjectData.WizardTables.Count != 0)
                                {
                                    table = pageObject.WizardObjectData.WizardTables.FirstOrDefault<WData.WizardTable>(t => t.TableId == 1);
                                    row = table.Table.Rows.Add();
                                }
                                else
                                {
                                    table = new WData.WizardTable();
                                    WData.WizardTable.addAutoIncrementColumn(table.Table);
                                    row = table.Table.Rows.Add();
                                    table.TableId = 1;
                                    pageObject.WizardObjectData.WizardTables.Add(table);
                                }



                                foreach (PropertyParameter property in tMask.GetParameterCollection())
                                {
                                    if (property.Value != null)
                                    {
                                        refWData = CertificateDefinition.WizardParameters.GetWizardTParameterReferenceById(property.ParameterDefinition.Id);
                                        if (refWData != null && refWData.Count > 0)
                                        {
                                            foreach (ReferenceWizardData refwData in refWData)
                                            {
                                                if (refwData.DataBaseAttributeId != null)
                                                {
                                                    SimpleNode simplNode = property.ParameterDefinition.Values.GetByName(property.Value.ToString());
                                                    foreach (ReferenceWizardData r in refWData.Where(f => simplNode != null && f.DataBaseAttributeId == simplNode.Id))
                                                    {
                                                        if (r != null)
                                                        {
                                                            fillWizardRowDataWithAddParam(r.WizardParameter, row, property.Value, nodeData);
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    fillWizardRowDataWithAddParam(refwData.WizardParameter, row, property.Value, nodeData);
                                                }
                                            }
                                        }
                                    }
                                }
                                // Results are added only after all parameter columns are written;
                                // the recursion into the child's subtree happens afterwards, so
                                // the subtree's rows follow this one.
                                fillStructureObjectWithResults(row, nodeData);

                                fillStructureCollection(tNode, pageObject);
                                continue;
                            // These IDs leave the switch with break, so the child's parameters are
                            // merged into the page object's stored data instead of becoming a row.
                            case 3:
                            case 4:
                            case 5:
                            case 6:
                            case 7:
                            case 8:
                            case 11:
                            case 14:
                            case 47:
                            case 49:
                            case 51:
                                break;

                        }
                        // The merge happens only when the record's XML has a Parameters element.
                        if (nodeData.Element.Element(Manager.Util.MStructure.Parameters.StringValue) != null)
                        {
                            PropertyParameterCollection collection = ParameterHelper.getParameterCollection(
                            new SelectedObject()
                            {
                                TvData = nodeData,
                                ShownObjectDefinition = IntLayer.DbBaseObjects.GetById(nodeData.ObjectID)
                            });
                            //now add the properties to the WIZARDSTRUCTRUREOBJECT
                            addPropertiesToStoredDataCollection(pageObject, collection);
                        }
                    }
                }
                #endregion
            }
            catch (Exception e)
            {
                throw e;
            }



            #endregion
        }

		/// <summary>
		/// Creates the objekt wizard structure data.
		/// </summary>
		/// <param name="treeListNode">The tree list node.</param>
		/// <param name="data">The data.</param>
		/// <returns>WizardStructureObject.</returns>
		protected virtual WData.WizardStructureObject createObjektWizardStructureData(TreeListNode treeListNode, ITreeViewData data)
        {
            // Only records of exactly type TVDStructureObject produce an object; any other record
            // type returns null.
            if (data.GetType() == typeof(TVDStructureObject))
            {
                WData.WizardStructureObject structureObject = new WData.WizardStructureObject();
                structureObject.Id = data.Id;
                // MainWizardStructureObjectId starts as the object's own Id and is replaced with
                // the project's Id for ObjectID 2 objects below.
                structureObject.MainWizardStructureObjectId = data.Id;
                structureObject.ObjectID = data.ObjectID;
                structureObject.Name = data.Name;
                structureObject.ParentId = data.ParentID;
                {
                    TreeListNode parentNode = null;
                    TreeViewData parentData = null;
                    TreeViewData childrenData = null;
                    // Without a Parameters element, the record's own, project and child parameters
                    // are all skipped, but results are still added below.
                    if (data.Element.Element(Manager.Util.MStructure.Parameters.StringValue) != null)
                    {

                        PropertyParameterCollection collection = ParameterHelper.getParameterCollection(
                            new SelectedObject() { TvData = data, ShownObjectDefinition = IntLayer.DbBaseObjects.GetById(data.ObjectID) });
                        //now add the properties to the WIZARDSTRUCTRUREOBJECT
                        addPropertiesToStoredDataCollection(structureObject, collection);

                        // The climb starts at the node itself, so for an ObjectID 1 record it
                        // stops immediately and parentData is that same record.
                        parentNode = treeListNode;
                        parentData = treeList.GetDataRecordByNode(parentNode) as TreeViewData;
                        while (parentData != null && parentData.ObjectID != 1)
                        {
                            parentNode = parentNode.ParentNode;
                            parentData = treeList.GetDataRecordByNode(parentNode) as TreeViewData;
                        }
                        // An ObjectID 2 object also receives the enclosing project's parameters
                        // and is linked to the project through MainWizardStructureObjectId.
                        if (parentData != null && structureObject.ObjectID == 2)
                        {
                            collection = ParameterHelper.getParameterCollection(
                            new SelectedObject()
                            {
                                TvData = parentData,
                                ShownObjectDefinition = IntLayer.DbBaseObjects.GetById(parentData.ObjectID)
                            });
                            //now add the properties to the WIZARDSTRUCTRUREOBJECT
                            addPropertiesToStoredDataCollection(structureObject, collection);
                            structureObject.MainWizardStructureObjectId = parentData.Id;
                        }
                        // A collection is built for every child, but only ObjectID 2 children add
                        // theirs. For example, a project with two ObjectID 2 children holding "X"
                        // and "Y" for the same wizard parameter stores "X, Y" after any project
                        // value.
                        foreach (TreeListNode tNode in treeListNode.Nodes)
                        {
                            childrenData = treeList.GetDataRecordByNode(tNode) as TreeViewData;
                            collection = ParameterHelper.getParameterCollection(
                                new SelectedObject() { TvData = childrenData, ShownObjectDefinition = IntLayer.DbBaseObjects.GetById(childrenData.ObjectID) });
                            //now add the properties to the WIZARDSTRUCTRUREOBJECT
                            if (childrenData.ObjectID == 2)
                            {
                                addPropertiesToStoredDataCollection(structureObject, collection);
                            }
                        }
                    }

                    // Childreen is refreshed so that addResultsToStoredDataCollection sees the
                    // current children of the record.
                    data.Childreen = treeListNode.Nodes.Select(x => treeList.GetDataRecordByNode(x) as ITreeViewData).ToList();

                    addResultsToStoredDataCollection(structureObject, data);

                    return structureObject;
                }
            }

            return null;
        }
		/// <summary>
		/// Adds the properties to stored data collection.
		/// </summary>
		/// <param name="objekt">The objekt.</param>
		/// <param name="coll">The coll.</param>
		protected void addPropertiesToStoredDataCollection(WData.WizardStructureObject objekt, PropertyParameterCollection coll)
        {
            // Properties without a value are ignored. References are narrowed to those whose
            // DataBaseParameter matches the property's definition, and stand-alone wizard
            // parameters are skipped.
            foreach (PropertyParameter property in coll)
            {
                if (property.Value != null)
                {
                    int parameterDefinitionId = property.ParameterDefinition.Id;
                    List<ReferenceWizardData> referenceWizardData = CertificateDefinition.WizardParameters.GetWizardTParameterReferenceById(parameterDefinitionId);
                    if (referenceWizardData != null && referenceWizardData.Count > 0)
                    {
                        InterLayer.Wizard.WizardParameters.WizardParameter wizardPara = null;

                        foreach (ReferenceWizardData refwData in referenceWizardData.Where(p => p.DataBaseParameter.Id == property.ParameterDefinition.Id))
                        {

                            //now make the logic if in there are the parrameters are included
                            if (!refwData.WizardParameter.IsObjectStandAlone)
                            {
                                // A reference with an attribute id whose database parameter has
                                // value data type 10 stores nothing in this method.
                                wizardPara = refwData.WizardParameter;
                                //this is a parameter from the Object
                                // check if the value is hardinclude to the Parameter name

                                if (refwData.DataBaseAttributeId != null)
                                {
                                    //first check if the is a bool value because we will need a special handling 
                                    //because the parameter need to be set (if the bool is set to true)
                                    if (refwData.DataBaseParameter.ValueDataType.Id == 10 && property.Value != null)
                                    {
                                    }
                                    else
                                    {
                                        // For a list-type value, the value's name is resolved to
                                        // its SimpleNode, and data is stored only for the
                                        // reference tied to that entry's Id.
                                        SimpleNode simplNode = property.ParameterDefinition.Values.GetByName(property.Value.ToString());
                                        if (simplNode != null && simplNode.ToString() != "" && simplNode.Id == refwData.DataBaseAttributeId)
                                        {
                                            addStoredData(refwData.WizardParameter, objekt, property.Value.ToString());
                                        }
                                    }
                                }
                                else
                                {
                                    // A reference without an attribute id stores the property
                                    // value as text, whatever it is.
                                    addStoredData(wizardPara, objekt, property.Value.ToString());
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Keeps one StoredData per wizard parameter id within a structure object. A later value is
        /// appended after ", " without removing duplicates, so "A" then "B" gives "A, B", and "A"
        /// twice gives "A, A". A null wizard parameter is ignored.
        /// </summary>
        private void addStoredData(InterLayer.Wizard.WizardParameters.WizardParameter wizardParameter, WData.WizardStructureObject objekt, string propertyValue)
        {
            WData.StoredData storedDarat = null;
            if (wizardParameter != null)
            {
                storedDarat = objekt.WizardObjectData.WizardStoredData.FirstOrDefault(x => x.WizardParameterId == wizardParameter.Id);
                if (storedDarat == null)
                {
                    storedDarat = new WData.StoredData();
                    storedDarat.WizardParameterId = wizardParameter.Id;
                    storedDarat.Value = propertyValue;
                    objekt.WizardObjectData.WizardStoredData.Add(storedDarat);
                }
                else
                {
                    storedDarat.Value = storedDarat.Value + ", " + propertyValue;
                }
            }
        }


        #endregion

        #region fill in data to report

        /// <summary>
        /// Fills the wizard row with the value and the additional parameter text.
        /// </summary>
        /// <param name="wizardParameter">The wizard parameter.</param>
        /// <param name="row">The row.</param>
        /// <param name="propertyValue">The property value.</param>
        /// <param name="treeViewData">The tree view data.</param>
        protected virtual void fillWizardRowDataWithAddParam(InterLayer.Wizard.WizardParameters.WizardParameter wizardParameter, DataRow row, object propertyValue, ITreeViewData treeViewData)
        {
            // Columns are named by the wizard parameter id and added when first needed. Rows added
            // before a column existed hold DBNull in it.
            string columnName = wizardParameter.Id.ToString();
            if (!row.Table.Columns.Contains(columnName))
            {
                row.Table.Columns.Add(columnName);
            }
            // The record XML is searched for a Parameter element whose Id attribute equals this
            // number, and its Value text is appended to the cell.
            int additionParamId = 113;
            //read the additional parameter
            XElement additionalParameter = treeViewData.Element.Element(Manager.Util.MStructure.Parameters.StringValue)
                ?.Descendants(Manager.Util.MStructure.Parameter.StringValue)
                .FirstOrDefault(p => p.Attribute(Manager.Util.MStructure.Id.StringValue).Value.Equals(additionParamId.ToString()));
            // A missing Parameters element, parameter or Value yields an empty string.
            string descList = additionalParameter?.Element(Manager.Util.MStructure.Value.StringValue)?.Value.ToString() ?? string.Empty;

            // The cell holds the converted value, " / " and the additional text. For example, a
            // value converting to "12" with no additional parameter gives "12 / ". A later write
            // to the same column overwrites it.
            row[columnName] = ReportUtils.ConvertStoredValue(wizardParameter, propertyValue) + " / " + descList;
        }

		/// <summary>
		/// Adds the results to stored data collection.
		/// </summary>
		/// <param name="objekt">The objekt.</param>
		/// <param name="data">The data.</param>
		/// <exception cref="System.NotSupportedException"></exception>
		protected virtual void addResultsToStoredDataCollection(WData.WizardStructureObject objekt, ITreeViewData data)
        {
            // This base version always throws. It is called for every structure object created, so
            // any derived class that builds wizard data must override it.
            throw new NotSupportedException();
        }

		/// <summary>
		/// Fills the structure object with results.
		/// </summary>
		/// <param name="row">The row.</param>
		/// <param name="viewdata">The viewdata.</param>
		/// <exception cref="System.NotSupportedException"></exception>
		protected virtual void fillStructureObjectWithResults(DataRow row, ITreeViewData viewdata)
        {
            // This base version always throws. It is called for every table row added, so derived
            // classes must override it before any row-type node is processed.
            throw new NotSupportedException();
        }
        #endregion
    }
}

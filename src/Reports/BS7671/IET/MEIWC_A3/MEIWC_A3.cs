/*
 * Turns the focused tree-list node into wizard data for one certificate type, and turns the
 * resulting structure objects back into editable pages. CreateWizardData accepts only an
 * initial-inspection node and records its XML element. It then builds a structure object through
 * createObjektWizardStructureData and finally calls fillStructureCollection.
 * createObjektWizardStructureData gathers parameter values from the node, its nearest block-area
 * ancestor, that ancestor's parent and any direct-measurement children of the block area, and
 * hands record results to addResultsToStoredDataCollection, which reduces measured rows into
 * stored values keyed by numeric IDs. The treeList and wizard fields are assigned in
 * CreateWizardData, and the protected overrides read what that call stored.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Linq;
using Manager.Util;

using WData;
using Manager.DevHelper;
using Manager.Database;
using Manager.Database.Interfaces;
using Manager.Database.Rules;
using Manager.Database.GUIDataHelper;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;

using InterLayer;
using InterLayer.Certificates;

namespace Reports.BS7671.IET.MEIWC_A3
{
    /// <summary>
    /// Certificate report whose wizard covers a single initial-inspection branch of the structure
    /// tree.
    /// </summary>
    public class MEIWC_A3 : BS7671.BS7671Class
    {
        /// <summary>
        /// Sets the certificate metadata from the definition found by name. The caption is read
        /// from that definition, so construction depends on the lookup returning one.
        /// </summary>
        public MEIWC_A3()
            : base()
        {
            CertificateDefinition = InterLayer.InterLayer.IntLayer.Certificates.GetByName("IET_MEIWC_Amd3", false);

            CertificateName = MAssembly.GetAssemblyName(this.GetType());
            CertificateCaption = CertificateDefinition.Caption;
            CertificateGroup = "IET";
            IsTextPositionConsider = true;
            // Background colour handed to ReportUtils.FillAndModifyPageControls in
            // GetWizardPageAndData for the page's edit controls.
            EditControlBackColor = Color.FromArgb(240, 240, 240);

            certificateOwnerLink = "http://electrical.theiet.org/wiring-regulations/forms/";
        }

        /// <summary>
        /// Produces at most one page. An initial-inspection object yields a single MEIWC_A3_1 page,
        /// and any other ObjectID yields an empty list.
        /// </summary>
        public override List<Control> GetWizardPageAndData(WData.Interfaces.IWizardObject wizardStructureObject, WizardData wizardData)
        {
            List<Control> wizPages = new List<Control>();
            CertificatePage pageWorkControl = null;

            switch (wizardStructureObject.ObjectID)
            {
                case (int)StructureStatic.ObjectIdList.InitialInspection:
                    // The page is constructed from the structure object, so the cast assumes
                    // callers pass a WizardStructureObject.
                    pageWorkControl = new MEIWC_A3_1((WizardStructureObject)wizardStructureObject);
                    pageWorkControl.Cert = CertificateDefinition;
                    pageWorkControl.Text = wizardStructureObject.Name;
                    // Fills the page's controls using the same certificate definition and
                    // background colour that were set on the page and in the constructor.
                    ReportUtils.FillAndModifyPageControls(pageWorkControl, wizardStructureObject, CertificateDefinition, EditControlBackColor);

                    wizPages.Add(pageWorkControl);
                    break;
                default:
                    break;
            }

            return wizPages;
        }

        /// <summary>
        /// Entry point for building wizard data. It stores the tree list and a fresh WizardData in
        /// fields, and the other overrides below read them.
        /// </summary>
        public override WizardData CreateWizardData(MyTreeList treelist, GridControl gridcontrol, MyTreeList treelistHelper)
        {
            treeList = treelist;

            // A new WizardData is created on every call, so data from an earlier selection is
            // never carried over.
            wizard = new WizardData();

            wizard.CreateHeader(CertificateName);

            try
            {
                // Works only from the focused node. Its record decides whether a certificate can
                // be built at all.
                TreeViewData tvData = treelist.GetDataRecordByNode(treelist.FocusedNode) as TreeViewData;

                //################ Welche Anforderunmg an das Zertifikat ###################
                //Soll nur ein spezieller Zweig evaluiert werden
                if (tvData.ObjectID != (int)StructureStatic.ObjectIdList.InitialInspection)
                {
                    // Any node other than an initial inspection is rejected. The exception carries
                    // the required object ID and the wizard built so far.
                    throw new WData.Exceptions.WizardDataException(WData.Exceptions.WizardDataErrorType.OnlySpecifiedSelectable, (int)StructureStatic.ObjectIdList.InitialInspection, wizard);
                }
                //##########################################################################

                wizard.StructureXML.Add(tvData.Element);
                // Builds the structure object, including all properties and results gathered from
                // the node and its ancestors.
                WizardStructureObject wizObject = createObjektWizardStructureData(treelist.FocusedNode, tvData);
                wizard.WizardStructureObjectList.Add(wizObject);
                
                // The structure object here has the same Id as the focused record. In
                // fillStructureCollection the Id comparison therefore fails, so the element added
                // above and the results added during creation are not added a second time.
                fillStructureCollection(treelist.FocusedNode, wizObject);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return wizard;
        }

        /// <summary>
        /// Adds a structure record's XML element and, for an initial inspection, its results to the
        /// current wizard. A record whose Id matches pageObject is skipped, because it has already
        /// been handled.
        /// </summary>
        protected override void fillStructureCollection(TreeListNode treeListNode, WizardStructureObject pageObject)
        {
            ITreeViewData data = null;

            try
            {
                // The record is looked up through the treeList field stored by CreateWizardData.
                data = treeList.GetDataRecordByNode(treeListNode) as ITreeViewData;
                new TreeViewDataMask(data);
                // Loads the node's current child records into the record before anything below
                // reads its data.
                data.Childreen = treeListNode.Nodes.Select(x => treeList.GetDataRecordByNode(x) as ITreeViewData).ToList();

                // The check uses the exact type, so subclasses of TVDStructureObject are not
                // processed. A null pageObject lets every structure record through.
                if (data.GetType() == typeof(TVDStructureObject) && (pageObject == null || pageObject.Id != data.Id))
                {
                    wizard.StructureXML.Add(data.Element);

                    switch (data.ObjectID)
                    {
                        // Only initial-inspection records contribute results here. Other object
                        // types add just their XML element.
                        case (int)StructureStatic.ObjectIdList.InitialInspection:
                            addResultsToStoredDataCollection(pageObject, data);
                            break;
                        default:
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Creates the structure object for a record of exactly TVDStructureObject type and returns
        /// null for any other record. Stored data is appended in a fixed order: the node's own
        /// properties, then the block area's, then the root's, then the direct measurements', and
        /// finally the node's own results.
        /// </summary>
        protected override WizardStructureObject createObjektWizardStructureData(TreeListNode treeListNode, ITreeViewData data)
        {
            if (data.GetType() == typeof(TVDStructureObject))
            {
                WizardStructureObject wizObjekt = new WizardStructureObject();
                wizObjekt.Id = data.Id;
                // The main structure ID is the record's own ID, so this object is its own main
                // object.
                wizObjekt.MainWizardStructureObjectId = data.Id;
                wizObjekt.ObjectID = data.ObjectID;
                wizObjekt.Name = data.Name;
                wizObjekt.ParentId = data.ParentID;

                TreeListNode blockAreaTreeListNode = null;
                TreeViewData blockAreaTVD = null;
                TreeListNode topTreeListNode = null;
                TreeViewData topTVD = null;
                // Properties from the surrounding levels are gathered only when the record's
                // element holds a string-value child. Otherwise only the node's own results are
                // added below.
                if (data.Element.Element(MStructure.Parameters.StringValue) != null)
                {
                    // Hauptblatt
                    PropertyParameterCollection topPC = ParameterHelper.getParameterCollection(new SelectedObject { TvData = data, ShownObjectDefinition = InterLayer.InterLayer.IntLayer.DbBaseObjects.GetById(data.ObjectID) });
                    addPropertiesToStoredDataCollection(wizObjekt.WizardObjectData.WizardStoredData, topPC);

                    // Block
                    blockAreaTreeListNode = treeListNode;
                    blockAreaTVD = treeList.GetDataRecordByNode(blockAreaTreeListNode) as TreeViewData;
                    // Climbs the parent chain until it reaches a block-area record or a node with
                    // no TreeViewData record.
                    while ((blockAreaTVD != null) && (blockAreaTVD.ObjectID != (int)StructureStatic.ObjectIdList.BlockArea))
                    {
                        blockAreaTreeListNode = blockAreaTreeListNode.ParentNode;
                        blockAreaTVD = treeList.GetDataRecordByNode(blockAreaTreeListNode) as TreeViewData;
                    }

                    if (blockAreaTVD != null)
                    {
                        // Child records are loaded before the parameter collection and results are
                        // read from the block area.
                        blockAreaTVD.Childreen = blockAreaTreeListNode.Nodes.Select(x => treeList.GetDataRecordByNode(x) as ITreeViewData).ToList();
                        PropertyParameterCollection bpc = ParameterHelper.getParameterCollection(new SelectedObject { TvData = blockAreaTVD, ShownObjectDefinition = InterLayer.InterLayer.IntLayer.DbBaseObjects.GetById(blockAreaTVD.ObjectID) });
                        addPropertiesToStoredDataCollection(wizObjekt.WizardObjectData.WizardStoredData, bpc);
                        // Dispatches to the block-area case of addResultsToStoredDataCollection,
                        // which stores values 258 and 259 from the block area's rows.
                        addResultsToStoredDataCollection(wizObjekt, blockAreaTVD);
                    }

                    // Root
                    topTreeListNode = blockAreaTreeListNode.ParentNode;
                    topTVD = treeList.GetDataRecordByNode(topTreeListNode) as TreeViewData;
                    if (topTVD != null)
                    {
                        PropertyParameterCollection tpc = ParameterHelper.getParameterCollection(new SelectedObject { TvData = topTVD, ShownObjectDefinition = InterLayer.InterLayer.IntLayer.DbBaseObjects.GetById(topTVD.ObjectID) });
                        addPropertiesToStoredDataCollection(wizObjekt.WizardObjectData.WizardStoredData, tpc);
                    }

                    // Direkte Messungen an der Anlage z.B. Spannung
                    foreach (TreeListNode nodeDMSut in blockAreaTreeListNode.Nodes)
                    {
                        TreeViewData dmssutTVD = treeList.GetDataRecordByNode(nodeDMSut) as TreeViewData;
                        if ((dmssutTVD.GetType() == typeof(TVDStructureObject)) && (dmssutTVD.ObjectID == (int)StructureStatic.ObjectIdList.DirectMeasurementsSuT))
                        {
                            SelectedObject dmsutSO = new SelectedObject();
                            // The measurement node's children are loaded first so that its
                            // parameter collection and results reflect the current tree.
                            dmssutTVD.Childreen = nodeDMSut.Nodes.Select(x => treeList.GetDataRecordByNode(x) as ITreeViewData).ToList();
                            dmsutSO.TvData = dmssutTVD;
                            dmsutSO.ShownObjectDefinition = InterLayer.InterLayer.IntLayer.DbBaseObjects.GetById(dmssutTVD.ObjectID);
                            PropertyParameterCollection dmspc = ParameterHelper.getParameterCollection(dmsutSO);
                            addPropertiesToStoredDataCollection(wizObjekt.WizardObjectData.WizardStoredData, dmspc);
                            addResultsToStoredDataCollection(wizObjekt, dmssutTVD);
                        }
                    }
                }

                // Inspektionsgruppe
                data.Childreen = treeListNode.Nodes.Select(x => treeList.GetDataRecordByNode(x) as ITreeViewData).ToList();
                addResultsToStoredDataCollection(wizObjekt, data);

                return wizObjekt;
            }
            return null;
        }

        /// <summary>
        /// Reduces measured rows of a block area or an initial inspection into StoredData entries
        /// on the structure object, and ignores any other object ID. Each group of rows is reduced
        /// by CompareResults under a limit rule, and an entry is added only when the reduced value
        /// is not null.
        /// </summary>
        protected override void addResultsToStoredDataCollection(WizardStructureObject objekt, ITreeViewData data)
        {
            //**********************************
            StoredData sd = null;
            // rd is reused for each result group and cleared before each one, so rows from
            // different groups never mix.
            List<RowDataValueObject> rd = new List<RowDataValueObject>();
            List<RowDataValueObject> rdContinuity = new List<RowDataValueObject>();
            string data2write = null;
            //**********************************

            switch (data.ObjectID)
            {
                case (int)StructureStatic.ObjectIdList.BlockArea:
                    rdContinuity.Clear();
                    // Each row source is queried twice, once for parameter 108 and once for
                    // parameter 28. The block area adds four sources beyond the initial-inspection
                    // set below.
                    rdContinuity.AddRange(WizardDataHelper.GetRowDataValueObject(data, 15, 108, null));
                    rdContinuity.AddRange(WizardDataHelper.GetRowDataValueObject(data, 16, 108, null));
                    rdContinuity.AddRange(WizardDataHelper.GetRowDataValueObject(data, 65, 108, null));
                    rdContinuity.AddRange(WizardDataHelper.GetRowDataValueObject(data, 18, 108, null));
                    rdContinuity.AddRange(WizardDataHelper.GetRowDataValueObject(data, 17, 108, null));
                    rdContinuity.AddRange(WizardDataHelper.GetRowDataValueObject(data, 35, 108, null));
                    rdContinuity.AddRange(WizardDataHelper.GetRowDataValueObject(data, 110, 108, null));
                    rdContinuity.AddRange(WizardDataHelper.GetRowDataValueObject(data, 111, 108, null));
                    rdContinuity.AddRange(WizardDataHelper.GetRowDataValueObject(data, 112, 108, null));
                    rdContinuity.AddRange(WizardDataHelper.GetRowDataValueObject(data, 113, 108, null));
                    rdContinuity.AddRange(WizardDataHelper.GetRowDataValueObject(data, 15, 28, null));
                    rdContinuity.AddRange(WizardDataHelper.GetRowDataValueObject(data, 16, 28, null));
                    rdContinuity.AddRange(WizardDataHelper.GetRowDataValueObject(data, 65, 28, null));
                    rdContinuity.AddRange(WizardDataHelper.GetRowDataValueObject(data, 18, 28, null));
                    rdContinuity.AddRange(WizardDataHelper.GetRowDataValueObject(data, 17, 28, null));
                    rdContinuity.AddRange(WizardDataHelper.GetRowDataValueObject(data, 35, 28, null));
                    rdContinuity.AddRange(WizardDataHelper.GetRowDataValueObject(data, 110, 28, null));
                    rdContinuity.AddRange(WizardDataHelper.GetRowDataValueObject(data, 111, 28, null));
                    rdContinuity.AddRange(WizardDataHelper.GetRowDataValueObject(data, 112, 28, null));
                    rdContinuity.AddRange(WizardDataHelper.GetRowDataValueObject(data, 113, 28, null));

                    // Splits the collected rows by ParameterId: rows with parameter 108 feed value
                    // 258, and rows with parameter 28 feed value 259.
                    ReportUtils.AddParameterValue(objekt, 258, rdContinuity.Where(x => x.ParameterId == 108));
                    ReportUtils.AddParameterValue(objekt, 259, rdContinuity.Where(x => x.ParameterId == 28));
                    break;

                case (int)StructureStatic.ObjectIdList.InitialInspection:
                    #region Filter Ergebnis-Daten
                    rdContinuity.Clear();
                    rdContinuity.AddRange(WizardDataHelper.GetRowDataValueObject(data, 15, 108, null));
                    rdContinuity.AddRange(WizardDataHelper.GetRowDataValueObject(data, 16, 108, null));
                    rdContinuity.AddRange(WizardDataHelper.GetRowDataValueObject(data, 65, 108, null));
                    rdContinuity.AddRange(WizardDataHelper.GetRowDataValueObject(data, 18, 108, null));
                    rdContinuity.AddRange(WizardDataHelper.GetRowDataValueObject(data, 17, 108, null));
                    rdContinuity.AddRange(WizardDataHelper.GetRowDataValueObject(data, 35, 108, null));
                    rdContinuity.AddRange(WizardDataHelper.GetRowDataValueObject(data, 15, 28, null));
                    rdContinuity.AddRange(WizardDataHelper.GetRowDataValueObject(data, 16, 28, null));
                    rdContinuity.AddRange(WizardDataHelper.GetRowDataValueObject(data, 65, 28, null));
                    rdContinuity.AddRange(WizardDataHelper.GetRowDataValueObject(data, 18, 28, null));
                    rdContinuity.AddRange(WizardDataHelper.GetRowDataValueObject(data, 17, 28, null));
                    rdContinuity.AddRange(WizardDataHelper.GetRowDataValueObject(data, 35, 28, null));

                    // These are the same 258 and 259 values as in the block-area case, but they
                    // are built from the smaller set of row sources.
                    ReportUtils.AddParameterValue(objekt, 258, rdContinuity.Where(x => x.ParameterId == 108));
                    ReportUtils.AddParameterValue(objekt, 259, rdContinuity.Where(x => x.ParameterId == 28));

                    //R X-Y
                    rd.Clear();
                    // Rows from all four queries go into one list, and the filters below sort them
                    // into three pairs. For example, a row with ResultId 9 and ParameterValue
                    // "L/PE" passes only the second filter, so it affects value 262 but not 261 or
                    // 263.
                    rd.AddRange(WizardDataHelper.GetRowDataValueObject(data, 4, 11, 9));
                    rd.AddRange(WizardDataHelper.GetRowDataValueObject(data, 5, null, 11));
                    rd.AddRange(WizardDataHelper.GetRowDataValueObject(data, 5, null, 12));
                    rd.AddRange(WizardDataHelper.GetRowDataValueObject(data, 5, null, 13));

                    // An empty list skips all three comparisons, so none of values 261 to 263 is
                    // written.
                    if (rd.Count > 0)
                    {
                        // Rows for 261 are those with ResultId 11 or ParameterValue "L/N". They
                        // are reduced under AboveLimitStatusRule.
                        data2write = WizardDataHelper.CompareResults(rd.Where(x => (x.ResultId == 11) || (x.ParameterValue == "L/N")), new AboveLimitStatusRule()).ResultValue;
                        if (data2write != null)
                        {
                            sd = new StoredData(261, data2write);
                            objekt.WizardObjectData.WizardStoredData.Add(sd);
                        }

                        data2write = WizardDataHelper.CompareResults(rd.Where(x => (x.ResultId == 12) || (x.ParameterValue == "L/PE")), new AboveLimitStatusRule()).ResultValue;
                        if (data2write != null)
                        {
                            sd = new StoredData(262, data2write);
                            objekt.WizardObjectData.WizardStoredData.Add(sd);
                        }

                        data2write = WizardDataHelper.CompareResults(rd.Where(x => (x.ResultId == 13) || (x.ParameterValue == "N/PE")), new AboveLimitStatusRule()).ResultValue;
                        if (data2write != null)
                        {
                            sd = new StoredData(263, data2write);
                            objekt.WizardObjectData.WizardStoredData.Add(sd);
                        }
                    }

                    rd.Clear();
                    // Rows from six sources are compared together without a filter under
                    // BelowLimitStatusRule, giving a single value, 264.
                    rd.AddRange(WizardDataHelper.GetRowDataValueObject(data, 15, null, 205));
                    rd.AddRange(WizardDataHelper.GetRowDataValueObject(data, 16, null, 205));
                    rd.AddRange(WizardDataHelper.GetRowDataValueObject(data, 65, null, 205));
                    rd.AddRange(WizardDataHelper.GetRowDataValueObject(data, 110, null, 261));
                    rd.AddRange(WizardDataHelper.GetRowDataValueObject(data, 111, null, 261));
                    rd.AddRange(WizardDataHelper.GetRowDataValueObject(data, 112, null, 261));
                    if (rd.Count > 0)
                    {
                        data2write = WizardDataHelper.CompareResults(rd, new BelowLimitStatusRule()).ResultValue;
                        if (data2write != null)
                        {
                            sd = new StoredData(264, data2write);
                            objekt.WizardObjectData.WizardStoredData.Add(sd);
                        }
                    }

                    rd.Clear();
                    // The same query is repeated in the next group, because each group clears rd
                    // before filling it.
                    rd.AddRange(WizardDataHelper.GetRowDataValueObject(data, 12, 19, 28));
                    rd.AddRange(WizardDataHelper.GetRowDataValueObject(data, 14, null, 116));
                    rd.AddRange(WizardDataHelper.GetRowDataValueObject(data, 14, null, 117));
                    if (rd.Count > 0)
                    {
                        // Keeps rows with result 116 or 117, plus rows from the first query whose
                        // ParameterValue is "1". Any other row from that query is ignored for
                        // value 267.
                        data2write = WizardDataHelper.CompareResults(rd.Where(x => (x.ResultId == 116) || (x.ResultId == 117) || (x.ParameterValue == "1")), new BelowLimitStatusRule()).ResultValue;
                        if (data2write != null)
                        {
                            sd = new StoredData(267, data2write);
                            objekt.WizardObjectData.WizardStoredData.Add(sd);
                        }
                    }

                    rd.Clear();
                    rd.AddRange(WizardDataHelper.GetRowDataValueObject(data, 12, 19, 28));
                    rd.AddRange(WizardDataHelper.GetRowDataValueObject(data, 14, null, 120));
                    rd.AddRange(WizardDataHelper.GetRowDataValueObject(data, 14, null, 121));
                    if (rd.Count > 0)
                    {
                        // Same pattern as above for value 272: rows with result 120 or 121, or
                        // ParameterValue "5", are reduced under BelowLimitStatusRule.
                        data2write = WizardDataHelper.CompareResults(rd.Where(x => (x.ResultId == 120) || (x.ResultId == 121) || (x.ParameterValue == "5")), new BelowLimitStatusRule()).ResultValue;
                        if (data2write != null)
                        {
                            sd = new StoredData(272, data2write);
                            objekt.WizardObjectData.WizardStoredData.Add(sd);
                        }
                    }
                    #endregion
                    break;

                default:
                    break;
            }
        }
    }
}

/*
 * Builds a flat list of every nested sub-inspection of one inspection definition, each with an
 * indent level and a chosen subdivision value, and moves those choices between that list and XML.
 * The constructor that takes a definition walks the inner inspections recursively and defaults
 * each choice to its first predefined value. LoadFromXML matches base-test elements to list
 * entries by id and applies the stored value. It also keeps the element so that UpdateXmlData can
 * write changes back into it. ToXML emits a new inspection element, and DeepCopy rebuilds from the
 * definition and then copies the choices across by id.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using Manager.Database.GUIDataHelper;
using Manager.Database.Interfaces;
using Manager.Database.InterlayerTools;
using Manager.Util;
using InterLayer.Common;
using InterLayer.Common.Statuses;

namespace Manager.Database.DataSets
{
    public class InspectionInterlayerObject : InterlayerObject<InterLayer.Measurements.DataSets.Inspections.Inspection>, System.ComponentModel.INotifyPropertyChanged
    {
        public InspectionInterlayerObject()
            : base()
        {
        }
        public InspectionInterlayerObject(InterLayer.Measurements.DataSets.Inspections.Inspection inspectionDefinition)
            : base(inspectionDefinition)
        {
            this.base_ITreeViewData = new ListTableRowData();
            this.FillWithDefinition(this);
        }
        public InspectionInterlayerObject(InterLayer.Measurements.DataSets.Inspections.Inspection inspectionDefinition, 
            ITreeViewData treeViewData)
            : this(inspectionDefinition)
        {
            // The tree view's XElement becomes the element that the parameterless LoadFromXML
            // reads and that UpdateXmlData writes into.
            this.treeViewData = treeViewData;
            this.baseTestsXElement = this.treeViewData.XElement;
        }

        #region PROPERTIES

        /// <summary>
        /// Gets or sets the inspection x element.
        /// </summary>
        /// <value>The inspection x element.</value>
        public XElement xInspection { get; set; }
        /// <summary>
        /// Gets or sets the level indent.
        /// </summary>
        /// <value>The level indent.</value>
        public int LevelIndent { get { return this.indent; } set { this.indent = value; } }

        #endregion

        #region METHODS

        /// <summary>
        /// Fills the entity with the inspectionDefinition.
        /// </summary>
        public void FillWithDefinition()
        {
            // Passing this as the root makes every descendant land in this object's own list; the
            // list is not cleared first, so a second call appends a second set of entries.
            this.FillWithDefinition(this);
        }

        public void LoadFromXML()
        {
            // Objects built without tree view data have no XML to read, so the user is told there
            // are no tests and nothing changes.
            if (this.treeViewData == null)
            {
                MessageHandle.ShowMessage("MSG_NO_TESTS_ON_INSPECTION");
                return;
            }
            this.LoadFromXML(this.treeViewData.XElement);
        }

        public void LoadFromXML(XElement xElement)
        {
            this.baseTestsXElement = xElement;
            // IT_BaseTest elements are read at any depth, including under an IT_BaseTests wrapper;
            // one without an Id attribute makes the Value access throw.
            foreach (var xTest in xElement.Descendants(MStructure.IT_BaseTest.ToString()))
            {
                var testcoid = xTest.Attribute(MStructure.Id.ToString()).Value;
                // Entries are matched by comparing the definition Id as a string with the
                // attribute text, and the first match wins; every list entry is cast to
                // InspectionInterlayerObject.
                var predefValues = this.predefinedValueList.FirstOrDefault(p => ((InspectionInterlayerObject)p).inspectionDefinition.Id.ToString().Equals(testcoid));
                if (predefValues != null && predefValues is InspectionInterlayerObject)
                {
                    (predefValues as InspectionInterlayerObject).baseTestsXElement = xTest;
                    // The element's text is compared with each predefined value's Index; when none
                    // matches, null is passed on to MPredefinedValue.
                    var infItem = new MPredefinedValue(((InspectionInterlayerObject)predefValues).inspectionDefinition.GetSubdivision().PredefinedValues.FirstOrDefault(sub => new MPredefinedValue(sub).Index.ToString().Equals(xTest.Value)));
                    ((InspectionInterlayerObject)predefValues).inspectionSubdivision = infItem;
                }
            }
        }

        /// <summary>
        /// Walks depth first and adds each parent before its descendants. For a root at indent 0
        /// with children A and B, where A has child A1, the list becomes A(1), A1(2), B(1).
        /// </summary>
        private void FillWithDefinition(InspectionInterlayerObject entity)
        {
            foreach (var inspection in entity.inspectionDefinition.InnerInspections)
            {
                var newEntity = inspection.ToInspectionInterlayerObject();
                newEntity.LevelIndent = entity.LevelIndent + 1;
                // Inspections without predefined values keep whatever subdivision the new object
                // already has.
                if (inspection.GetSubdivision().PredefinedValues.Count != 0)
                {
                    newEntity.inspectionSubdivision = new MPredefinedValue(inspection.GetSubdivision().PredefinedValues[0]);
                }
                this.predefinedValueList.Add(newEntity);
                this.FillWithDefinition(newEntity);
            }
        }

        public override XElement ToXML()
        {
            try
            {
                // The status is always written as eNotSet, whatever the inspection's real state
                // is.
                var inspection = new XElement(MStructure.InspectionTest.ToString(),
                   new XAttribute(MStructure.Id.ToString(), (object)this.Id));
                inspection.SetAttributeValue(MStructure.IT_Type.ToString(), (int)IT_Type.Inspection);
                inspection.SetAttributeValue(MStructure.IT_ObjectID.ToString(), (object)this.inspectionDefinition.Id);
                inspection.SetAttributeValue(MStructure.Status.ToString(), (object)GenStatus.eNotSet);
                var xBaseTests = new XElement(MStructure.IT_BaseTests.ToString());
                // One IT_BaseTest per list entry, in list order, whose Value child holds the
                // chosen value's Index; each entry's subdivision is cast to MPredefinedValue.
                foreach (var item in this.predefinedValueList)
                {
                    xBaseTests.Add(new XElement(MStructure.IT_BaseTest.ToString(),
                        new XAttribute(MStructure.Id.ToString(),
                            (object)((InspectionInterlayerObject)item).inspectionDefinition.Id),
                        new XElement(MStructure.Value.ToString(),
                            (object)((MPredefinedValue)((InspectionInterlayerObject)item).inspectionSubdivision).Index)));
                }
                inspection.Add(xBaseTests);

                return inspection;
            }
            catch (Exception e)
            {
                // The failure is logged and then passed on to the caller, so no partial element is
                // returned.
                Logger.WriteLogText("LOGGER_COULD_NOT_CREATE_INSPECTION", e);
                throw e;
            }
        }

        public InspectionInterlayerObject DeepCopy()
        {
            try
            {
                // The copy gets its own list, regenerated from the same definition rather than
                // shared with this one.
                var infItem = this.inspectionDefinition.ToInspectionInterlayerObject();
                foreach (InspectionInterlayerObject child in this.predefinedValueList)
                {
                    // Entries are paired by definition Id; a child with no counterpart in the new
                    // list is skipped.
                    var item = infItem.predefinedValueList.FirstOrDefault(i => (i as InspectionInterlayerObject).inspectionDefinition.Id == child.inspectionDefinition.Id);
                    if (item != null)
                    {
                        (item as InspectionInterlayerObject).inspectionSubdivision = child.inspectionSubdivision;
                    }
                }
                // The root's own choice is carried over as well as those of its descendants.
                infItem.inspectionSubdivision = this.inspectionSubdivision;
                return infItem;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public void UpdateXmlData()
        {
            // Does nothing unless an element was set, either through the tree view constructor or
            // through LoadFromXML.
            if (this.baseTestsXElement != null)
            {
                foreach (InspectionInterlayerObject child in this.predefinedValueList)
                {
                    try
                    {
                        // Looks under the IT_BaseTests child; if that child is missing, this
                        // throws and the catch below handles it for this child only.
                        var baseTestXElement = this.baseTestsXElement.Element(MStructure.IT_BaseTests.ToString())
                            .Elements(MStructure.IT_BaseTest.ToString()).FirstOrDefault(e => e.Attribute(MStructure.Id.ToString()) != null && (e.Attribute(MStructure.Id.ToString()).Value.Equals(child.inspectionDefinition.Id.ToString())));
                        if (baseTestXElement == null)
                        {
                            // A missing entry is appended in the same shape that ToXML produces.
                            this.baseTestsXElement.Element(MStructure.IT_BaseTests.ToString()).Add(
                                new XElement(MStructure.IT_BaseTest.ToString(),
                                    new XAttribute(MStructure.Id.ToString(), (object)child.inspectionDefinition.Id),
                                    new XElement(MStructure.Value.ToString(), (object)((MPredefinedValue)child.inspectionSubdivision).Index)));
                        }
                        else
                        {
                            // An existing entry gets the Index written into its Value child
                            // element.
                            baseTestXElement.SetElementValue(MStructure.Value.ToString(),
                                (child.inspectionSubdivision as MPredefinedValue).Index.ToString());
                        }
                        var baseTestsXElement = this.baseTestsXElement.Element(MStructure.IT_BaseTests.ToString());
                        var testXname = MStructure.IT_BaseTest.ToString();
                        var index = (child.inspectionSubdivision as MPredefinedValue).Index.ToString();
                        var idXname = MStructure.Id.ToString();
                        var id = child.inspectionDefinition.Id.ToString();
                        // This only adds an entry when neither branch above left one for this child.
                        if (!baseTestsXElement.Elements(testXname).Any(e => e.Attribute(idXname) != null && e.Attribute(idXname).Value.Equals(id)))
                        {
                            baseTestsXElement.AddElement(testXname, index, idXname, id);
                        }
                    }
                    catch (Exception)
                    {
                        // A failure for one child shows a message and the loop goes on with the
                        // next child.
                        MessageHandle.ShowMessage("MSG_CANT_UPDATE_BASE_TEST");
                    }
                }
            }
        }

        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region FIELDS
        /// <summary>
        /// Backing field for LevelIndent; it stays 0 unless FillWithDefinition sets it to the
        /// parent's value plus one.
        /// </summary>
        private int indent;
        #endregion
    }
}

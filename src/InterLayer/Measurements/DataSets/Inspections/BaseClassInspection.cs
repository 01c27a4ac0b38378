/*
 * Shared base for tree-shaped inspection records whose type parameter is the concrete subclass
 * itself, so children are handled as that subclass. It validates the parameter data type and
 * writes the inspection fields to XML on top of the base ToXmlBase output. It reads those fields
 * back from XML or from a database row, builds tree-view nodes recursively, pushes a region set
 * down a subtree and reorders children. On XML load, children are only sized as empty slots. The
 * owning list fills each slot later from the child's ParrentNode pIndex.
 */
namespace InterLayer.Measurements.DataSets.Inspections
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using System.Xml.Linq;

    using global::InterLayer.BaseClasses;
    using global::InterLayer.BaseClasses.Regions;
    using global::InterLayer.Common;
    using static global::InterLayer.InterLayer;

    using SmartHelpers;

    [Serializable]
    public class BaseClassInspection<T> : DataSetsBaseObject<T> where T : BaseClassInspection<T> {
        private global::InterLayer.Common.GlobalParameterDataType _globalParameterDataType;

        /// <summary>
        /// Null is accepted. A non-null type must have IsInspectionTestDataType set or the setter
        /// throws, and this check also runs when loading from XML or from a database row.
        /// </summary>
        public GlobalParameterDataType ParameterValueDataType { get { return this._globalParameterDataType; } set { if (value != null && !value.BoolProperties.IsInspectionTestDataType) { throw new Exception("Only VisualTestDataType allowed in public class VisualTest!"); } this._globalParameterDataType = value; } }

        public InspectionTypes InspectionType { get; set; }

        public BaseClassInspection(int id, string name)
            : base(id, name) {}
        public BaseClassInspection(int id, string name, T parrent)
            : base(id, name, parrent) {}
        public BaseClassInspection(XElement xElement) : base(xElement) {
        }
        public BaseClassInspection(DataRow row) : base(row) {
        }


        /// <summary>
        /// Reads the optional inspection fields into an object that is already constructed. The
        /// parent link comes back through the out parameters, which are both null when there is no
        /// ParrentNode. An element is skipped whenever IsObjNullOrEmpty holds for it.
        /// </summary>
        public static void FromXml<T0>(T0 visualTest, XElement xElement, out int? parrentNode, out int? inParrentPossitionIndex)
            where T0 : BaseClassInspection<T0> {
            parrentNode = null;
            inParrentPossitionIndex = null;

            if (!xElement.Element("ParameterValueType").IsObjNullOrEmpty()) {
                visualTest.ParameterValueDataType = IntLayer.ParameterDataTypes.GetById(Convert.ToInt32(xElement.Element("ParameterValueType").Value));
                // A data type without a key string clears KeyString, so a loaded key string never
                // stays on a type that cannot use it.
                if (!visualTest.ParameterValueDataType.BoolProperties.HasKeyString) {
                    visualTest.KeyString = null;
                }
            }

            if (!xElement.Element("ParrentNode").IsObjNullOrEmpty()) {
                parrentNode = Convert.ToInt32(xElement.Element("ParrentNode").Value);
                // pIndex is the child's slot in the parent's Childs list, as written by ToXml.
                if (!xElement.Element("ParrentNode").Attribute("pIndex").IsObjNullOrEmpty()) {
                    inParrentPossitionIndex = Convert.ToInt32(xElement.Element("ParrentNode").Attribute("pIndex").Value);
                }
            }

            if (!xElement.Element("InspectionType").IsObjNullOrEmpty()) {
                visualTest.InspectionType = (InspectionTypes)Convert.ToInt32(xElement.Element("InspectionType").Value);
            }

            if (!xElement.Element("NumberOfChilds").IsObjNullOrEmpty()) {
                // Creates NumberOfChilds null slots, so 3 gives [null, null, null]. The list
                // loader later replaces slot pIndex with the matching child.
                visualTest.Childs = new T0[Convert.ToInt32(xElement.Element("NumberOfChilds").Value)].ToList();
            }
        }

        /// <summary>
        /// ParameterValueDataType must be non-null here because its Id is read directly.
        /// </summary>
        public XElement ToXml(string baseElement, int possitionIndex, int groupPossitionIndex) {
            var xElement = new XElement(baseElement, new XAttribute("Id", Id));

            if (!this.ToXmlBase(xElement, possitionIndex, groupPossitionIndex)) {
                throw new Exception("Error in base.ToXmlBase - VisualTest");
            }

            xElement.Add(new XElement("ParameterValueType", ParameterValueDataType.Id));
            xElement.Add(new XElement("InspectionType", (int)InspectionType));

            if (Parrent != null) {
                // The slot is found by Id in the parent's Childs and is -1 when the parent does
                // not list this item.
                int myIdInParrent = Parrent.Childs.FindIndex(x => x.Id == Id);
                var element = new XElement("ParrentNode", Parrent.Id);
                element.Add(new XAttribute("pIndex", myIdInParrent));
                xElement.Add(element);
            }

            // NumberOfChilds is written only for items that have children, so leaf items load
            // without slots.
            if (this.Childs.Any()) {
                xElement.Add(new XElement("NumberOfChilds", this.Childs.Count));
            }

            return xElement;
        }

        /// <summary>
        /// Builds a node labelled like "Pump [Id = 7]" with this object as its Tag, then adds one
        /// node per child by recursion.
        /// </summary>
        public override CTreeNode ToTreeViewNodes(
            CTreeNode parrentNode,
            List<CTreeNode> NodesToAttach,
            DataBaseRegions regions = null,
            bool coloring = false,
            Color? overridedColor = null,
            string nodePrependix = null,
            Font baseFont = null,
            bool removeNonMatchedInRegion = false,
            bool removeInDevelopmentRegion = false) {
            // The node name is a dotted path: prefix "A" and TreeViewName "B" give "A.B".
            string tag = this.TreeViewName;
            if (!string.IsNullOrEmpty(nodePrependix)) {
                tag = nodePrependix + "." + tag;
            }
            var node = new CTreeNode(string.Format("{0} [Id = {1}]", this.Name, this.Id)) { Name = tag, Tag = this };
            if (coloring) {
                node.ForeColor = Color.Indigo;
            }

            // An explicit color wins over the Indigo coloring because it is applied afterwards.
            if (overridedColor != null) {
                node.ForeColor = (Color)overridedColor;
            }

            foreach (var child in this.Childs)
            {
                // Children always get coloring on, no name prefix and no override color, whatever
                // this call received.
                node.Nodes.Add(child.ToTreeViewNodes(null, null, regions, true));
            }

            return node;
        }

        /// <summary>
        /// Gives this item and every descendant its own clone of the region set, replacing the set
        /// each one had before.
        /// </summary>
        public void AssignRegionToNodeAndChilds(DataBaseRegions regions) {
            this.InRegions.Clear();
            this.InRegions = regions.Clone(false);
            foreach (T child in this.Childs) {
                this.AssignRegionToChilds(child, regions);
            }
        }

        internal void AssignRegionToChilds<T0>(T0 child, DataBaseRegions regions) where T0 : BaseClassInspection<T0> {
            child.InRegions.Clear();
            child.InRegions = regions.Clone(false);
            foreach (T0 var in child.Childs) {
                this.AssignRegionToChilds(var, regions);
            }
        }

        /// <summary>
        /// Sets only the two inspection columns, and the DataType id goes through the validating
        /// setter.
        /// </summary>
        public static void SetFromDataRow(T dataIn, DataRow sqlDataRow) {
            dataIn.InspectionType = (InspectionTypes)Convert.ToInt32(sqlDataRow["InspectionType"]);
            dataIn.ParameterValueDataType = IntLayer.ParameterDataTypes.GetById(Convert.ToInt32(sqlDataRow["DataType"]));
        }

        /// <summary>
        /// Swaps the item with its previous sibling, and leaves the first item or an unlisted item
        /// alone. For [A, B, C], moving C targets index 1: C is removed and reinserted at 1, giving
        /// [A, C, B].
        /// </summary>
        public void MoveChildUp(T item) {
            if (!this.Childs.Contains(item)) {
                return;
            }

            int possition = this.Childs.FindIndex(x => x.Id == item.Id);
            if (possition < 1) {
                return;
            }

            var nextItem = this.Childs[possition - 1];

            possition = this.Childs.FindIndex(x => x.Id == nextItem.Id);
            this.ChildMove(item, possition);
        }

        /// <summary>
        /// Swaps the item with its next sibling, and leaves the last item or an unlisted item
        /// alone. For [A, B, C], moving A targets B's index 1: removing A leaves [B, C], and
        /// inserting at 1 gives [B, A, C].
        /// </summary>
        public void MoveChildDown(T item) {
            if (!this.Childs.Contains(item)) {
                return;
            }

            int possition = this.Childs.FindIndex(x => x.Id == item.Id);
            if (possition == this.Childs.Count - 1) {
                return;
            }

            var nextItem = this.Childs[possition + 1];

            possition = this.Childs.FindIndex(x => x.Id == nextItem.Id);
            this.ChildMove(item, possition);
        }

        /// <summary>
        /// Removes the child with the same Id and inserts the passed object at the index, clamped
        /// to the end of the shortened list. A negative index or an unknown Id does nothing, and
        /// SingleOrDefault throws if two children share the Id.
        /// </summary>
        public void ChildMove(T parameter, int possition = -1) {
            var toChange = this.Childs.SingleOrDefault(x => x.Id == parameter.Id);
            if (toChange == null) {
                return;
            }

            if (possition < 0) {
                return;
            }

            this.Childs.Remove(toChange);
            if (possition > this.Childs.Count) {
                possition = this.Childs.Count;
            }

            this.Childs.Insert(possition, parameter);
        }
    }
}

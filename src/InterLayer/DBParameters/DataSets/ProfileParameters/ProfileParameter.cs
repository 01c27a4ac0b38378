using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml.Linq;
using InterLayer.BaseClasses;
using InterLayer.BaseClasses.Regions;
using InterLayer.Common;
using InterLayer.Common.CommonSimpleNodes;
using InterLayer.Common.UnitsAndPrefixes;
using static InterLayer.InterLayer;

namespace InterLayer.DBParameters.DataSets.ProfileParameters
{
    [Serializable]
    public class ProfileParameter : BaseBuildingBlock<ProfileParameter, SimpleNode, SimpleNodes>, IShalowCopies<ProfileParameter>
    {
        public const string XmlTagName = "ProfileParameter";

        public ProfileParameter(int id, string name)
            : base(id, name)
        {
            Init();
        }

        protected ProfileParameter(XElement xElement) : base(xElement) { Init(); }
        protected ProfileParameter(DataRow row) : base(row, null) { Init(); }

        public ProfileParameter(int id, string name, ProfileParameter parrent)
            : base(id, name, parrent)
        {
            Init();
        }

        void Init() { IsGlobal = true; }

        /// <summary>Deserialization of <seealso cref="ProfileParameter"/> from XML</summary>
        /// <param name="xElement">XML block describing current object.</param>
        /// <returns>Current object instance.</returns>
        public static ProfileParameter FromXML(XElement xElement)
        {
            var outProfile = new ProfileParameter(xElement);
            if (xElement.Element("DataBaseParameterPointer") != null)
                outProfile.p_SetParameterPointerId(Convert.ToInt32(xElement.Element("DataBaseParameterPointer").Value));

            // First we delve to indexed nodes representing hard coded ones.
            List<Tuple<int, SimpleNode>> nodesLoaded = new List<Tuple<int, SimpleNode>>();
            if (xElement.Element("Attributes") != null)
                nodesLoaded.AddRange(LoadNormalnAttributeFromXml<ProfileParameter>(outProfile, xElement.Element("Attributes"), "Attribute"));
            foreach (var loaded in nodesLoaded.Where(x => x.Item1 > -1).OrderBy(x => x.Item1))
                outProfile.Values.Add(loaded.Item2);

            // Then come those which are string based.
            foreach (var loaded in nodesLoaded.Where(x => x.Item1 <= -1).OrderBy(x => x.Item2.Id))
                outProfile.Values.Add(loaded.Item2);

            foreach (var defValEl in xElement.Elements("defaultValue"))
            {
                var nodeDef = outProfile.Values.SingleOrDefault(x => x.Id == Convert.ToInt32(defValEl.Value));
                if (nodeDef != null)
                    outProfile.DefaultValues.Add(nodeDef);
            }

            return outProfile;
        }

        /// <summary>Creation of TreeView representation of current object.</summary>
        /// <param name="regions">Regions list</param>
        /// <param name="coloring">Flag indicating need to color representation for easier recognition.</param>
        /// <param name="overridedColor">Color which should override all default implicit coloring.</param>
        /// <param name="nodePrependix">Should name of nodes be prepended by some string.</param>
        /// <param name="baseFont">Font which sholud be used to represent nodes instead of some hardcoded defaults.</param>
        /// <param name="removeNonMatchedInRegion">Flag indicating if nodes that do not match to region filter should be removed.</param>
        /// <returns>TreeView ready node structure.</returns>
        public override CTreeNode ToTreeViewNodes(
            CTreeNode parrentNode = null,
            List<CTreeNode> NodesToAttach = null, DataBaseRegions regions = null,
            bool coloring = false, Color? overridedColor = null,
            string nodePrependix = null, Font baseFont = null,
            bool removeNonMatchedInRegion = false, bool removeInDevelopmentRegion = false)
        {
            StringBuilder str = new StringBuilder();
            str.AppendFormat("{0}  [Id = {1}] ", Name, Id);

            CTreeNode departmentNode = new CTreeNode(str.ToString()) { Name = TreeViewName, Tag = this };
            if (coloring) departmentNode.ForeColor = Color.MediumBlue;
            if (this.IsGlobal)
                departmentNode.ForeColor = Color.SaddleBrown;
            if (overridedColor != null) departmentNode.ForeColor = overridedColor.Value;
            foreach (var simpleNode in Values)
            {
                CTreeNode child = new CTreeNode()
                {
                    Text = string.Format("[{0}] {1}", simpleNode.Id.ToString("000"), simpleNode.Caption),
                    Name = string.Format("{0}.{1}", simpleNode.Id, simpleNode.Name)
                };
                if (DefaultValues != null)
                    if (DefaultValues.Any(x => x.Id == simpleNode.Id))
                        child.ForeColor = Color.DarkRed;
                if (simpleNode.DataParameterChild != null)
                    SimpleNodeTypeSwitch.ToTreeViewNode(simpleNode, child, NodesToAttach, coloring, nodePrependix, null, removeNonMatchedInRegion);
                child.Tag = simpleNode;

                departmentNode.Nodes.Add(child);
            }

            return departmentNode;
        }

        /// <summary>
        /// Serialization of current object to XML.
        /// </summary>
        /// <param name="possitionIndex">possition index of object to be stored.</param>
        /// <param name="groupPossitionIndex">possition index of obejct's group (if any.)</param>
        /// <returns>XML structure with requested data.</returns>
        public XElement ToXML(int possitionIndex, int groupPossitionIndex)
        {
            XElement outNode = new XElement(XmlTagName);
            StoreToXml(this, outNode, possitionIndex, groupPossitionIndex);

            XElement attributes = new XElement("Attributes");
            outNode.Add(attributes);

            if (Values.Any())
                // Enriched attributes are written specially
                foreach (var value in Values.OrderBy(x => x.Id))
                    attributes.Add(WriteNormalAttributesToXml(value, Values.IndexOf(value)));

            if (Parrent != null) outNode.Add(new XElement("parameterParrent", Parrent.Id));
            return outNode;
        }

        /// <summary>Deserialization of object from SqLite result data.</summary>
        /// <param name="sqlDataRow">Representing main <seealso cref="ProfileParameter"/> data.</param>
        /// <param name="attributes">Collection of additional, enriched attributes.</param>
        /// <returns>Deserialized object.</returns>
        public static ProfileParameter FromDataRow(DataRow sqlDataRow, IEnumerable<DataRow> attributes)
        {
            var outObj = new ProfileParameter(sqlDataRow);
            List<SimpleNode> defaultNodes = new List<SimpleNode>();
            outObj.Values.AddRange(LoadNormalnAttributeFromSqLite(outObj, attributes, defaultNodes));

            if (defaultNodes != null && defaultNodes.Count > 0)
                outObj.DefaultValues.AddRange(defaultNodes);
            int dataTypeInt = Convert.ToInt32(sqlDataRow["DataType"].ToString());
            int defPrefInt = Convert.ToInt32(sqlDataRow["DefaultPrefix"].ToString());
            int defUnitInt = Convert.ToInt32(sqlDataRow["DefaultUnit"].ToString());
            outObj.UnitAndPrefixes = UnitAndPrefixes.CreateFromSql(defUnitInt, defPrefInt);
            outObj.ValueDataType = IntLayer.ParameterDataTypes.GetById(dataTypeInt);

            return outObj;
        }

        public ProfileParameter ShalowCopy()
        {
            var profile = (ProfileParameter)this.MemberwiseClone();
            profile.Values = new SimpleNodes();
            profile.DefaultValues = new SimpleNodes();

            profile.Values.AddRange(this.Values);
            profile.DefaultValues.AddRange(this.DefaultValues);

            return profile;
        }
    }
}

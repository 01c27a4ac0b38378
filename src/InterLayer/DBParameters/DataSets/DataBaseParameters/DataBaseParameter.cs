using static InterLayer.InterLayer;
/*
 * Models one database parameter: its attributes as SimpleNode values, the subset marked as
 * defaults, an optional pointer to another parameter, and its unit, prefix and data type. It is
 * built from XML or from a database row plus its attribute rows, written back to XML, and drawn as
 * a colour-coded tree node. Other parameters are reached only by Id through IntLayer.DbParameters,
 * so these lookups depend on that list already being loaded.
 */
namespace InterLayer.DBParameters.DataSets.DataBaseParameters
{
    using System.Xml.Linq;
    using System.Drawing;
    using System;
    using System.Collections.Generic;
    using System.Text;
    using System.Windows.Forms;
    using System.Linq;
    using System.Data;

    using global::InterLayer.BaseClasses;
    using global::InterLayer.Common.Errors;
    using global::InterLayer.BaseClasses.Regions;
    using Common.CommonSimpleNodes;

    using Common;

    [Serializable()]
    public class DataBaseParameter : BaseBuildingBlock<DataBaseParameter, SimpleNode, SimpleNodes>
    {
        /// <summary>
        /// Only the Id of the referenced parameter is kept. Each read resolves it again through
        /// IntLayer.DbParameters, so the getter returns null when no Id is set and otherwise
        /// whatever that lookup returns.
        /// </summary>
        public DataBaseParameter ParameterPointer
        {
            get
            {
                if (!_parameterPointer.HasValue)
                    return null;
                return IntLayer.DbParameters.GetById(_parameterPointer.Value);
            }
            set
            {
                p_SetParameterPointerId(value);
            }
        }

        public DataBaseParameter(int id, string name)
            : base(id, name)
        { }

        public DataBaseParameter(Int32 id, String name, DataBaseParameter parrent)
            : base(id, name, parrent)
        { }

        private DataBaseParameter(XElement xElement)
            : base(xElement)
        {

        }

        private DataBaseParameter(DataRow row)
            : base(row)
        {
        }




        /// <summary>
        /// Gives, for example, "Voltage [Id:7]".
        /// </summary>
        public override string ToString()
        {
            return String.Format("{0} [Id:{1}]",Name,Id);
        }

        /// <summary>
        /// The attributes are
        /// <para /> 1.) data base object id as id = "dbElementId"
        /// <para /> 2.) pIndex in given parameter as pIndex = "idx"
        /// <para /> 3.) <div> Name = "DataBaseParameterName" </div>
        /// <para />4.) Optional - if is a part of group of attributes = "XElement GroupGuId"
        /// <para />  4.1) in the "GroupGuId" element there is an optional attribute "pIndex".
        /// </summary>
        /// <param name="pIndex"></param>
        /// <param name="groupGuId"></param>
        /// <param name="pInexGroup"></param>
        /// <returns></returns>
        public object[] ToDataBaseObjectAttributes(int pIndex, string groupGuId, int pInexGroup)
        {

            var retObjects = new List<Object>() {
                new XAttribute("dbElementID", this.Id),
                new XAttribute("pIndex", pIndex),
                new XElement("Name", Name)};

                // The group element is added only for a non-empty group id, and pInexGroup is
                // ignored otherwise. The returned array can be passed straight to an XElement as
                // its content.
                if (!String.IsNullOrEmpty(groupGuId))
                    {
                    var gi = new XElement("GroupGuId", groupGuId);
                    gi.Add(new XAttribute("pIndex", pInexGroup));
                    retObjects.Add(gi);
                    }

            return retObjects.ToArray();
        }


        

        public override CTreeNode ToTreeViewNodes(CTreeNode parrentNode = null, List<CTreeNode> NodesToAttach = null, DataBaseRegions regions = null,
            bool coloring = false,
            Color? overridedColor = null,
            string nodePrependix = null,
            Font baseFont = null,
            bool removeNonMatchedInRegion = false,
            bool removeInDevelopmentRegion = false)
        {
            var sb = new StringBuilder();
            sb.AppendFormat("{0}  [Id = {1}] ", Name, Id);
            var treeNode = new CTreeNode(sb.ToString()) { Name = TreeViewName, Tag = this };

            // Colours are applied in order and the last match wins: MediumBlue when colouring is
            // on, ForestGreen when a pointer is set, and SaddleBrown when the parameter is global.
            if (coloring)
            {
                treeNode.ForeColor = Color.MediumBlue;
            }
            if (this.ParameterPointer != null)
            {
                treeNode.Text += String.Format(" [DbRef: {0}]", this.ParameterPointer.Id);
                // The pointed-to parameter is drawn recursively as a child node, without colouring
                // or regions, and is then turned ForestGreen.
                var z = IntLayer.DbParameters.GetById(this.ParameterPointer.Id).ToTreeViewNodes(null, null,null);
                z.ForeColor = Color.ForestGreen;
                treeNode.ForeColor = Color.ForestGreen;
                treeNode.Nodes.Add(z);
            }

            if (this.IsGlobal)
            {
                treeNode.ForeColor = Color.SaddleBrown;
            }


            foreach (SimpleNode simpleNode in Values)
            {
                // An attribute with Id 7 and caption Gain appears as "[007] Gain", with a node
                // name of "7." followed by its Name. Attributes listed in DefaultValues turn
                // DarkRed, and those with a child parameter are expanded by SimpleNodeTypeSwitch.
                var item = new CTreeNode() { Text = String.Format("[{0}] {1}", simpleNode.Id.ToString("000"), simpleNode.Caption), Name = String.Format("{0}.{1}", simpleNode.Id, simpleNode.Name) };
                if (this.DefaultValues != null && this.DefaultValues.Any(x => x.Id == simpleNode.Id))
                {
                    item.ForeColor = Color.DarkRed;
                }
                if (simpleNode.DataParameterChild != null) SimpleNodeTypeSwitch.ToTreeViewNode(simpleNode, item, NodesToAttach, coloring, nodePrependix);
                item.Tag = simpleNode;
                treeNode.Nodes.Add(item);
            }
            return treeNode;

        }

        /// <summary>
        /// The XML structure of the declared dataBase parameters
        /// </summary>
        /// <param name="possitionIndex">The struct position index</param>
        /// <param name="groupPossitionIndex"></param>
        /// <returns></returns>
        public XElement ToXml(int possitionIndex, int groupPossitionIndex)
        {
            var parameterNameElement = new XElement("DataBaseParameter");
            this.StoreToXml(this, parameterNameElement, possitionIndex, groupPossitionIndex);

            if (ParameterPointer != null)
            {
                parameterNameElement.Add(new XElement("DataBaseParameterPointer", ParameterPointer.Id));
            }

            // The Attributes element is written even when the parameter has no attributes.
            var attributeListElement = new XElement("Attributes");
            parameterNameElement.Add(attributeListElement);

            // Attributes are written sorted by Id, but each one carries its index in Values, which
            // FromXML uses to restore the original order.
            if (this.Values.Any())
                foreach (var attribut in this.Values.OrderBy(x=>x.Id))
                {
                    attributeListElement.Add(WriteNormalAttributesToXml(attribut,this.Values.IndexOf(attribut)));
                }

            // The parent is stored only by its Id.
            if (Parrent != null) parameterNameElement.Add(new XElement("parameterParrent", Parrent.Id));

            return parameterNameElement;
        }
        public static DataBaseParameter FromXML(XElement xElement)
        {
            var retParam = new DataBaseParameter(xElement);

            // The pointer is restored as an Id only, and it resolves once the referenced parameter
            // is in IntLayer.DbParameters.
            if(xElement.Element("DataBaseParameterPointer")!=null)
                retParam.p_SetParameterPointerId(Convert.ToInt32(xElement.Element("DataBaseParameterPointer").Value));
            var attributes = new List<Tuple<int,SimpleNode>>();

            
            if (xElement.Element("Attributes") != null)
            {
                attributes.AddRange(LoadNormalnAttributeFromXml(retParam, xElement.Element("Attributes")));
            }

            // Attributes with a stored index of 0 or more come first, in index order, followed by
            // those with a negative index, ordered by Id. Example: (1, Id 5), (0, Id 9) and (-1,
            // Id 2) give the order Id 9, Id 5, Id 2.
            foreach (var item in attributes.Where(x=>x.Item1 > -1).OrderBy(x=>x.Item1))
            {
                retParam.Values.Add(item.Item2,-1);
            }

            foreach (var item in attributes.Where(x=>x.Item1<=-1).OrderBy(x=>x.Item2.Id))
            {
                retParam.Values.Add(item.Item2, -1);
            }


            // Each defaultValue element names an attribute Id, and Ids with no matching attribute
            // are skipped. A non-numeric value throws FormatException, and two attributes with the
            // same Id make SingleOrDefault throw.
            foreach (XElement defValEl in xElement.Elements("defaultValue"))
            {
                var defaultValue = retParam.Values.SingleOrDefault(x => x.Id == Convert.ToInt32(defValEl.Value));

                if (defaultValue != null)
                    retParam.DefaultValues.Add(defaultValue,-1);
            }

            return retParam;
        }

        public static DataBaseParameter FromDataRow(DataRow sqlDataRow, IEnumerable<DataRow> attributes)
        {
            var retParam = new DataBaseParameter(sqlDataRow);

            // The list is handed to the attribute loader, and whatever it holds afterwards is
            // added to DefaultValues.
            var defVals = new List<SimpleNode>();
            retParam.Values.AddRange(LoadNormalnAttributeFromSqLite(retParam,attributes,defVals));
            if (defVals != null && defVals.Count > 0)
                retParam.DefaultValues.AddRange(defVals);

            // The DataType, DefaultPrefix and DefaultUnit columns must hold integers. A DBNull
            // turns into an empty string and makes Convert.ToInt32 throw FormatException.
            var dataType = Convert.ToInt32(sqlDataRow["DataType"].ToString());
            var defaultPrefix = Convert.ToInt32(sqlDataRow["DefaultPrefix"].ToString());
            var defaultUnit = Convert.ToInt32(sqlDataRow["DefaultUnit"].ToString());
            retParam.UnitAndPrefixes = Common.UnitsAndPrefixes.UnitAndPrefixes.CreateFromSql(defaultUnit,defaultPrefix);
            retParam.ValueDataType = IntLayer.ParameterDataTypes.GetById(dataType);

            return retParam;
        }
    }

}

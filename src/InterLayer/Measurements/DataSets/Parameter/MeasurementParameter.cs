/*
 * Represents one measurement parameter: a list of simple-node values, a subset of them marked as
 * default values, and an optional pointer to another parameter in the global
 * IntLayer.MeasurementParameters list. The pointer is stored by Id. ToTreeViewNodes draws the
 * parameter, its pointer target and its values as a colour-coded tree, with optional region
 * filtering. ToXml and FromXmlNode write the parameter and rebuild it with its value order and
 * default-value links. ShalowCopy returns a copy whose value lists are new collections.
 */
#region Using

using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using InterLayer.BaseClasses;
using InterLayer.BaseClasses.Regions;
using InterLayer.Common;
using InterLayer.Common.CommonSimpleNodes;
using InterLayer.Fuses;
using InterLayer.GuiRelated;
using InterLayer.LanguageSupport;
using SmartHelpers;
using TraceAndConsoleHelper;
using static InterLayer.InterLayer;

#endregion

namespace InterLayer.Measurements.DataSets.Parameter
{
    [Serializable]
    public class MeasurementParameter : BaseBuildingBlock<MeasurementParameter,SimpleNode, SimpleNodes>, IShalowCopies<MeasurementParameter>
    {
      
        #region Constructors

        public MeasurementParameter(int id, string name) : base(id, name)
        {
        }

        public MeasurementParameter(int id, string name, MeasurementParameter parrent)
            : base(id, name, parrent)
        {
        }

        public MeasurementParameter(XElement xElement) :base(xElement)
        {
        }

        public MeasurementParameter(DataRow row, Dictionary<OnInitFinishedParameterEnum, IEnumerable<DataRow>> extraDataHolder)
            : base(row, extraDataHolder)
        {
        }

        #endregion

        /// <summary>
        /// Only the target's Id is kept, and each read looks it up again in the global list. The
        /// getter returns null when no Id is set and otherwise returns whatever that list holds for
        /// the Id at the time of the call.
        /// </summary>
        public MeasurementParameter ParameterPointer
        {
            get
            {
                if (!_parameterPointer.HasValue)
                {
                    return null;
                }
                return IntLayer.MeasurementParameters.GetById(_parameterPointer.Value);
            }
            set
            {
                p_SetParameterPointerId(value);
            }
        }

        public override CTreeNode ToTreeViewNodes(CTreeNode parrentNode, List<CTreeNode> NodesToAttach, DataBaseRegions regions = null, bool coloring = false,
                                                  Color? overridedColor = null, string nodePrependix = null,Font baseFont = null, bool removeNonMatchedInRegion = false, bool removeInDevelopmentRegion = false)
        {
            // The node text is the name followed by the Id, so Name "Gain" with Id 12 gives "Gain
            // [Id = 12] ". The node's Name key is TreeViewName, prefixed with nodePrependix and a
            // dot when one is given.
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("{0}  [Id = {1}] ", Name, Id);
            CTreeNode thisParrentNode = new CTreeNode(sb.ToString()) { Name = TreeViewName };

            if (!string.IsNullOrEmpty(nodePrependix))
            {
                thisParrentNode.Name = nodePrependix + "." + thisParrentNode.Name;
            }

            thisParrentNode.Tag = this;

            // Colours are applied in order and later ones win. MediumBlue is used when coloring is
            // on, ForestGreen when a pointer is set, and SaddleBrown for a global parameter
            // regardless of the other two.
            if (coloring)
            {
                thisParrentNode.ForeColor = Color.MediumBlue;
            }

            if (ParameterPointer != null)
            {
                thisParrentNode.Text += " [DbRef: " + ParameterPointer.Id+"]";
                // The referenced parameter is rendered recursively with no parent and no attach
                // list and added as a child, so its own values appear under this node.
                var treeNode = IntLayer.MeasurementParameters.GetById(ParameterPointer.Id).ToTreeViewNodes(null, null);
                treeNode.ForeColor = Color.ForestGreen;
                thisParrentNode.ForeColor = Color.ForestGreen;
                thisParrentNode.Nodes.Add(treeNode);

            }
            if (IsGlobal)
            {
                thisParrentNode.ForeColor = Color.SaddleBrown;
            }

            foreach (var simpleNode in Values)
            {
                // Value Ids are padded to three digits, so Id 7 with caption "Low" shows as "[007]
                // Low".
                var newParrentNode = new CTreeNode
                {
                    Text = string.Format("[{0}] {1}",simpleNode.Id.ToString("000"), simpleNode.Caption),
                    Name = simpleNode.Id + "." + simpleNode.Name,
                };

                // Values that appear by Id in DefaultValues are drawn in dark red; null entries
                // there are ignored.
                if (DefaultValues != null && DefaultValues.Any(x => x != null && x.Id == simpleNode.Id))
                {
                    newParrentNode.ForeColor = Color.DarkRed;
                }

                //Remove node if DevelopRegion is in development but not head of the region (or master region)
                if (!(regions != null && removeInDevelopmentRegion) || !simpleNode.InRegions.ContainsMasterRegion(-1000))
                {
                    // A value gets here only when development nodes are not being removed (regions
                    // null or removeInDevelopmentRegion false) or when its regions lack the master
                    // region tested above. Otherwise it is left out of the tree.
                    if (regions != null && removeNonMatchedInRegion)
                    {
                        // In removal mode a value is kept only if it shares at least one region
                        // with regions, and its child is expanded with the extra true argument.
                        if (regions.ContainsAnyOfRegions(simpleNode.InRegions))
                        {
                            if (simpleNode.DataParameterChild != null)
                            {
                                SimpleNodeTypeSwitch.ToTreeViewNode(simpleNode, newParrentNode, NodesToAttach, coloring, nodePrependix, regions, true);
                            }

                            newParrentNode.Tag = simpleNode;
                            thisParrentNode.Nodes.Add(newParrentNode);
                        }
                    }
                    else
                    {
                        // Without removal every value is kept; values not contained in regions are
                        // only recoloured.
                        if (regions != null)
                        {
                            if (!simpleNode.InRegions.ContainsRegions(regions))
                            {
                                newParrentNode.ForeColor = ColorDefines.NotInRegionColor;
                            }
                        }

                        if (simpleNode.DataParameterChild != null)
                        {
                            if (regions != null)
                            {
                                SimpleNodeTypeSwitch.ToTreeViewNode(simpleNode, newParrentNode, NodesToAttach, coloring,
                                                                nodePrependix, regions);
                            }
                            else
                            {
                                SimpleNodeTypeSwitch.ToTreeViewNode(simpleNode, newParrentNode, NodesToAttach, coloring,
                                                                    nodePrependix);
                            }
                        }
                        
                        newParrentNode.Tag = simpleNode;
                        thisParrentNode.Nodes.Add(newParrentNode);
                    }
                }

                
            }

            return thisParrentNode;
        }
        #region XMLSchema

        /// <summary>
        /// StoreToXml writes the parameter's own data and both positions. The values follow under
        /// Attributes sorted by Id, each tagged with its index in Values. For example, Values [Id
        /// 5, Id 2] writes Id 2 first with index 1.
        /// </summary>
        public XElement ToXml(int possitionIndex, int groupPositionIndex)
        {
            var parametersNode = new XElement("FunctionParameter");
            
            StoreToXml(this,parametersNode,possitionIndex,groupPositionIndex);

            //handle attributes
            var attributesNode = new XElement("Attributes");
            parametersNode.Add(attributesNode);

            
            if (Values != null)
            {
                foreach (var attribute in Values.OrderBy(x=>x.Id))
                {

                    attributesNode.Add(WriteNormalAttributesToXml(attribute, Values.IndexOf(attribute)));
                }
            }

            return parametersNode;
        }

        public static MeasurementParameter FromXmlNode(XElement xElement)
        {
            var parameter = new MeasurementParameter(xElement) { Values = new SimpleNodes() };
            var nodeTupleList = new List<Tuple<int, SimpleNode>>();

            if (xElement.Element("DataBaseParameterPointer") != null)
            {
                parameter.p_SetParameterPointerId(Convert.ToInt32(xElement.Element("DataBaseParameterPointer").Value));
            }


            if (xElement.Element("Attributes") != null)
            {
                nodeTupleList.AddRange(LoadNormalnAttributeFromXml(parameter, xElement.Element("Attributes"), "Attribute"));
            }
            
            // Values whose first tuple item is zero or more are added in ascending order of that
            // item. Those with a negative item are then appended sorted by Id. For example, items
            // 1, -1, 0 on Ids 4, 9, 6 give Id 6, Id 4, Id 9.
            foreach (var sNode in nodeTupleList.Where(x=>x.Item1 > -1).OrderBy(x=>x.Item1))
            {
                parameter.Values.Add(sNode.Item2);
            }

            foreach (var sNode in nodeTupleList.Where(x => x.Item1 <= -1).OrderBy(x => x.Item2.Id))
            {
                parameter.Values.Add(sNode.Item2);
            }

            //add connections to default values
            foreach (var defValEl in xElement.Elements("defaultValue"))
            {
                // Each defaultValue element holds a value Id. An Id with no matching value is
                // skipped, and SingleOrDefault throws if two values share it.
                var sNode = parameter.Values.SingleOrDefault(x => x.Id == Convert.ToInt32(defValEl.Value));
                if (sNode != null)
                {
                    parameter.DefaultValues.Add(sNode);
                }
            }
            

            // Parrent is cleared, so the returned parameter has no parent whatever the constructor
            // set.
            parameter.Parrent = null;
            return parameter;
        }

        #endregion
        
        #region Shalow Copy
        public MeasurementParameter ShalowCopy()
        {
            // MemberwiseClone copies every field, so both lists are replaced at once to keep the
            // copy from sharing the original's collections.
            var t = (MeasurementParameter)MemberwiseClone();
            t.Values = new SimpleNodes();
            t.DefaultValues = new SimpleNodes();
            t.ClearTreeViewName();

            foreach (var value in Values)
            {
                // A value with a child is deep-copied and its child is handled by type. A
                // MeasurementParameter child is shallow-copied recursively, a FuseType child stays
                // the same shared instance, and any other child type throws.
                if (value.DataParameterChild != null)
                {
                    SimpleNode newNode = value.DeepCopy();
                    var pt = (value.DataParameterChild as MeasurementParameter);
                    if (pt != null)
                    {
                        newNode.DataParameterChild = pt.ShalowCopy();
                    }
                    else if (value.DataParameterChild is FuseType)
                    {
                        newNode.DataParameterChild = (value.DataParameterChild as FuseType);
                    }
                    else
                    {
                        throw new Exception("Implementation error in \"public MeasurementParameter ShalowCopy()\"");
                    }

                    t.Values.Add(newNode);
                }
                else
                {
                    t.Values.Add(value.ShalowCopy());
                }
            }

            // Default entries are copied from the original's DefaultValues, independently of the
            // copies placed in Values above.
            foreach (var defVal in DefaultValues)
            {
                t.DefaultValues.Add(defVal.ShalowCopy());
            }

            return t;
        }
        #endregion
        
    }
}

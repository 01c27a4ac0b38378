/*
 * Describes one measurement: the parameters, results, sub-results, graphs and area groups it uses,
 * plus result limits, each tied to a result with a comparison sign. Members are objects taken from
 * the global InterLayer.IntLayer collections. FromXml looks each stored Id up there, so those
 * collections must be loaded before any measurement is read. ToXml writes children in Id order
 * with their list position as pIndex, and FromXml re-adds them sorted by pIndex, so list order
 * survives a round trip. ToTreeViewNodes builds a display tree with region filtering. DeepClone
 * and ShalowCopy differ in how much of the child data the copy shares with the original.
 */
#region NameSpace...

using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using InterLayer.BaseClasses;
using InterLayer.BaseClasses.Formulas;
using InterLayer.BaseClasses.Regions;
using InterLayer.Common.CommonSimpleNodes;
using InterLayer.Common.Errors;
using SmartHelpers;
using SqlLitePhyInterface;
using InterLayer.AreaGroups;

using InterLayer.Measurements.DataSets.Graphs;
using InterLayer.Measurements.DataSets.Parameter;
using InterLayer.Measurements.DataSets.Result;
using InterLayer.Measurements.DataSets.Limits;
using InterLayer.DataSets.Result;
using InterLayer.GuiRelated;
using TraceAndConsoleHelper;

#endregion

namespace InterLayer.Measurements.DataSets.Measurement
{
    /// <summary>
    /// Marked serializable. DeepClone copies an instance by serializing it to a stream and reading
    /// it back.
    /// </summary>
    [Serializable]
    public class Measurement : DataSetsBaseObject<Measurement>, IShalowCopies<Measurement>
    {
        #region Id + Filtering

        public Parameter.MeasurementParameters Parameters
        {
            get
            {
                return _parameters;
            }
            set
            {
                _parameters = value;
            }
        }

        public MeasurementResults Results
        {
            get
            {
                return _results;
            }
            set
            {
                _results = value;
            }
        }

        public MeasurementResults SubResults
        {
            get
            {
                return _subResults;
            }
            set
            {
                _subResults = value;
            }
        }

        public List<MeasurementGraph> MeasurementGraphs
        {
            get
            {
                return _measurementGraphs;
            }
            set
            {
                _measurementGraphs = value;
            }
        }

        public AreaGroupsOnCient AreaGroups
        {
            get
            {
                return _areaGroups;
            }
            set
            {
                _areaGroups = value;
            }
        }

        /// <summary>
        /// Each entry pairs a result with a limit, a comparer sign and visible/editable flags.
        /// Entries are matched to their result by Result.Id, and AddResultLimitWithComparer rejects
        /// an entry that the equality comparer finds equal to one already in the list.
        /// </summary>
        public ResultsLimitWithComparers ResultLimits { get; set; }

        /// <summary>
        /// Same structure as ResultLimits, but used for SubResults; ToXml and FromXml keep the two
        /// lists apart.
        /// </summary>
        public ResultsLimitWithComparers SubResultLimits { get; set; }

        /// <summary>
        /// Null means not set. ToXml omits the ImportanceIndex element when it is null, and FromXml
        /// leaves it null when the element is absent.
        /// </summary>
        public int? ImportanceIndex { get; set; }

        public SimplifiedRegions SimpleRegions { get; set; }

        #endregion

        #region ...Base Things...

        /// <summary>
        /// The backing lists start empty, so every constructor produces a measurement with usable
        /// empty collections.
        /// </summary>
        private Parameter.MeasurementParameters _parameters = new Parameter.MeasurementParameters();
        private MeasurementResults _results = new MeasurementResults();
        private MeasurementResults _subResults = new MeasurementResults();
        private List<MeasurementGraph> _measurementGraphs = new List<MeasurementGraph>();
        /// <summary>
        /// A public field, so area groups can be reached both directly and through the AreaGroups
        /// property.
        /// </summary>
        public AreaGroupsOnCient _areaGroups = new AreaGroupsOnCient(); 
        #endregion

        /// <summary>
        /// Singular names for child elements; ToPlural turns each into its container element name.
        /// </summary>
        private const string baseElementResult = "Result";
        private const string baseElementSubResult = "SubResult";
        private const string baseElementParameter = "Parameter";
        private const string baseElementLimit = "Limit";
        private const string baseElementGraph = "Graph";
        private const string baseElementAreaGroups = "AreaGroup";

        /// <summary>
        /// Every constructor resets ImportanceIndex to null and gives both limit lists fresh empty
        /// instances.
        /// </summary>
        public Measurement(int id, string name): base(id, name) 
        {
            ImportanceIndex = null;
            ResultLimits = new ResultsLimitWithComparers();
            SubResultLimits = new ResultsLimitWithComparers();
        }

        public Measurement(XElement xElement): base(xElement)
        {
            ImportanceIndex = null;
            ResultLimits = new ResultsLimitWithComparers();
            SubResultLimits = new ResultsLimitWithComparers();
        }

        public Measurement(int id, string name, Measurement parrent) : base(id, name, parrent) 
        {
            ImportanceIndex = null;
            ResultLimits = new ResultsLimitWithComparers();
            SubResultLimits = new ResultsLimitWithComparers();
        }

        /// <summary>
        /// When extra rows are supplied, formulas are attached right after the base data is read
        /// from the row.
        /// </summary>
        public Measurement(DataRow row, Dictionary<OnInitFinishedParameterEnum, IEnumerable<DataRow>> extraDataHolder = null) : base(row) 
        {
            ImportanceIndex = null;
            ResultLimits = new ResultsLimitWithComparers();
            SubResultLimits = new ResultsLimitWithComparers();

            if (extraDataHolder != null)
            {
                OnInitFinished(extraDataHolder);
            }
        }

        #region matras 2, but in some other time...

        /// <summary>
        /// Only the Formulas key is acted on. Each row's FormulaId is looked up in the global
        /// formula list, and ids with no match are dropped without notice.
        /// </summary>
        private void OnInitFinished(Dictionary<OnInitFinishedParameterEnum, IEnumerable<DataRow>> extraDataHolder = null)
        {
            if (extraDataHolder == null) return;

            foreach (var enumValue in extraDataHolder.Keys)
            {
                if (enumValue == OnInitFinishedParameterEnum.Formulas)
                {
                    foreach (var dataRow in extraDataHolder[enumValue])
                    {
                        var id = Convert.ToInt32(dataRow["FormulaId"]);
                        var formula = InterLayer.IntLayer.Formulas.GetById(id);
                        if (formula != null)
                        {
                            Formulas.Add(formula);
                        }
                    }
                }
            }
        }

        #endregion

        public override string ToString()
        {
            // Gives, for example, "Pressure (Id:7)" for a measurement named Pressure with Id 7.
            return string.Format("{0} (Id:{1})", Name, Id);
        }

        #region ToTreeViewNodes

        /// <summary>
        /// Builds a node for this measurement with five folder nodes: Results, SubResults,
        /// Parameters, Graphs and AreaGroups. When regions is given and removeInDevelopmentRegion
        /// is set, items in master region -1000 are skipped. With removeNonMatchedInRegion, only
        /// items sharing a region with regions are kept. Otherwise items are kept, and some kinds
        /// are recoloured when they lie outside this measurement's own regions.
        /// </summary>
        public override CTreeNode ToTreeViewNodes(CTreeNode parrentNode, List<CTreeNode> NodesToAttach, DataBaseRegions regions = null, bool coloring = false, Color? overridedColor = null, string nodePrependix = null, Font baseFont = null, bool removeNonMatchedInRegion = false, bool removeInDevelopmentRegion = false)
        {
            var treeViewName = TreeViewName;

            if (!string.IsNullOrEmpty(nodePrependix))
            {
                // The prefix and the tree view name are joined with a dot; for example, prefix
                // "Root" and name "M1" give "Root.M1".
                treeViewName = nodePrependix + "." + treeViewName;
            }

            var returnNode = new CTreeNode(string.Format("{0} [Id = {1}]", Name, Id)) { Name = treeViewName, Tag = this };
                        
            if (coloring == true)
            {
                returnNode.ForeColor = Color.DarkGreen;
            }

            // Applied after the coloring flag, so an explicit colour always wins.
            if (overridedColor != null)
            {
                returnNode.ForeColor = overridedColor.Value;
            }

            #region Results & SubResults... - SimpleDatagridItems

            CTreeNode ResultsNode;

            // The folder's Name and Tag carry the same string built from the Id; for example, Id 7
            // gives "MeasurementObjects.Res.7".
            ResultsNode = new CTreeNode("Results") { Name = string.Format("MeasurementObjects.Res.{0}", Id), Tag = string.Format("MeasurementObjects.Res.{0}", Id) };
            returnNode.Nodes.Add(ResultsNode);

            /// Results
            foreach (MeasurementResult res in Results)
            {
                // Results with no regions skip all region filtering and go to the final else
                // branch.
                if (res.InRegions != null && res.InRegions.Any())
                {
                    if ((regions != null && removeInDevelopmentRegion) && res.InRegions.ContainsMasterRegion(-1000))
                    {
                        continue;
                    }

                    if (regions != null && removeNonMatchedInRegion)
                    {
                        if (regions.ContainsAnyOfRegions(res.InRegions))
                        {
                            // Selects this result's limits by Result.Id. With
                            // removeInDevelopmentRegion, limits in master region -1000 are dropped
                            // as well.
                            var resLimits = ResultLimits.Where(x => x.Result.Id == res.Id).ToList();

                            if (removeInDevelopmentRegion)
                            {                                
                                resLimits = resLimits.Where(x => !x.ResultLimit.InRegions.ContainsMasterRegion(-1000)).ToList();
                            }

                            // Coloring is passed as false in the filtered branch, while the
                            // unfiltered branch passes the caller's flag.
                            var resCNode = res.ToTreeViewNodes(null, returnNode.Name, null, resLimits, false, null, regions);
                            ResultsNode.Nodes.Add(resCNode);
                        }
                    }
                    else
                    {
                        var resLimits = ResultLimits.Where(x => x.Result.Id == res.Id).ToList();

                        if (removeInDevelopmentRegion)
                        {
                            resLimits = resLimits.Where(x => !x.ResultLimit.InRegions.ContainsMasterRegion(-1000)).ToList();
                        }
                        
                        var resCNode = res.ToTreeViewNodes(null, returnNode.Name, null, resLimits, coloring, null, regions);

                        // A result assigned to regions outside this measurement's own regions is
                        // shown in NotInRegionColor.
                        if (!res.InRegions.ContainsRegions(InRegions))
                        {
                            resCNode.ForeColor = ColorDefines.NotInRegionColor;
                        }

                        ResultsNode.Nodes.Add(resCNode);
                    }
                }
                else
                {
                    // Results without regions receive every matching limit, with no -1000 limit
                    // filter applied.
                    ResultsNode.Nodes.Add(res.ToTreeViewNodes(null, returnNode.Name, null, ResultLimits.Where(x => x.Result.Id == res.Id).ToList(), coloring));
                }
            }

            CTreeNode SubResultsNode;

            SubResultsNode = new CTreeNode("SubResults") { Name = string.Format("MeasurementObjects.SubRes.{0}", Id), Tag = string.Format("MeasurementObjects.SubRes.{0}", Id) };
            returnNode.Nodes.Add(SubResultsNode);

            /// SubResults
            foreach (var subres in SubResults)
            {
                // Follows the same rules as Results, but draws limits from SubResultLimits.
                if (subres.InRegions != null && subres.InRegions.Any())
                {
                    if ((regions != null && removeInDevelopmentRegion) && subres.InRegions.ContainsMasterRegion(-1000))
                    {
                        continue;
                    }

                    if (regions != null && removeNonMatchedInRegion)
                    {
                        if (regions.ContainsAnyOfRegions(subres.InRegions))
                        {
                            var subResLimits = SubResultLimits.Where(x => x.Result.Id == subres.Id).ToList();

                            if (removeInDevelopmentRegion)
                            {
                                subResLimits = subResLimits.Where(x => !x.ResultLimit.InRegions.ContainsMasterRegion(-1000)).ToList();
                            }

                            var subresCNode = subres.ToTreeViewNodes(null, returnNode.Name, null, subResLimits, false, null, regions);
                            SubResultsNode.Nodes.Add(subresCNode);
                        }
                    }
                    else
                    {
                        var subResLimits = SubResultLimits.Where(x => x.Result.Id == subres.Id).ToList();

                        if (removeInDevelopmentRegion)
                        {                            
                            subResLimits = subResLimits.Where(x => !x.ResultLimit.InRegions.ContainsMasterRegion(-1000)).ToList();
                        }
                        
                        var subresCNode = subres.ToTreeViewNodes(null, returnNode.Name, null, subResLimits, coloring, null, regions);

                        if (!subres.InRegions.ContainsRegions(InRegions))
                        {
                            subresCNode.ForeColor = ColorDefines.NotInRegionColor;
                        }

                        SubResultsNode.Nodes.Add(subresCNode);
                    }
                }
                else
                {
                    SubResultsNode.Nodes.Add(subres.ToTreeViewNodes(null, returnNode.Name, null, SubResultLimits.Where(x => x.Result.Id == subres.Id).ToList(), coloring));
                }
            }

            #endregion

            #region ..1..Parameters

            CTreeNode ParmsNode = new CTreeNode("Parameters") { Name = string.Format("MeasurementObjects.P.{0}", Id), Tag = string.Format("MeasurementObjects.P.{0}", Id) };
            returnNode.Nodes.Add(ParmsNode);

            foreach (var param in Parameters)
            {
                // Parameters carry no limits. The filtered branch passes coloring and
                // removeNonMatchedInRegion through to the parameter's own tree builder.
                if (param.InRegions != null && param.InRegions.Any())
                {
                    if ((regions != null && removeInDevelopmentRegion) && param.InRegions.ContainsMasterRegion(-1000))
                    {
                        continue;
                    }

                    if (regions != null && removeNonMatchedInRegion)
                    {
                        if (regions.ContainsAnyOfRegions(param.InRegions))
                        {
                            var parmCNode = param.ToTreeViewNodes(null, null, regions, coloring, null, ParmsNode.Name, null, removeNonMatchedInRegion);
                            ParmsNode.Nodes.Add(parmCNode);
                        }
                    }
                    else
                    {
                        var parmCNode = param.ToTreeViewNodes(null, null, regions, coloring, null, ParmsNode.Name);

                        if (!param.InRegions.ContainsRegions(InRegions))
                        {
                            // Parameters outside this measurement's regions are marked DeepSkyBlue
                            // rather than NotInRegionColor.
                            parmCNode.ForeColor = Color.DeepSkyBlue;
                        }

                        ParmsNode.Nodes.Add(parmCNode);
                    }
                }
                else
                {
                    ParmsNode.Nodes.Add(param.ToTreeViewNodes(null, null, regions, coloring, null, ParmsNode.Name));
                }
            }

            #endregion

            #region ..3..Graphs

            // Create graphs under Graphs Node...
            CTreeNode GraphsNode = new CTreeNode("Graphs") { Name = string.Format("MeasurementObjects.Graphs.{0}", Id), Tag = string.Format("MeasurementObjects.Graphs.{0}", Id) };
            returnNode.Nodes.Add(GraphsNode);

            foreach (var graph in MeasurementGraphs)
            {
                // This check reads InRegions before any null test, so when regions is given and
                // removeInDevelopmentRegion is set, each graph's InRegions must be non-null.
                // Graphs that are not filtered are always added, with no out-of-region
                // recolouring.
                if ((regions != null && removeInDevelopmentRegion) && graph.InRegions.ContainsMasterRegion(-1000))
                {
                    continue;
                }

                if (regions != null && graph.InRegions != null && graph.InRegions.Any() && removeNonMatchedInRegion)
                {
                    if (regions.ContainsAnyOfRegions(graph.InRegions))
                    {
                        var graphNode = graph.ToTreeViewNodes(null, null, regions, coloring, null, GraphsNode.Name, null, removeNonMatchedInRegion);
                        GraphsNode.Nodes.Add(graphNode);
                    }
                }
                else
                {
                    GraphsNode.Nodes.Add(graph.ToTreeViewNodes(null, null, regions, coloring, null, GraphsNode.Name));
                }
            }

            #endregion

            #region ..4..AreaGroups

            CTreeNode AreaGroupsNode = new CTreeNode("AreaGroups") { Name = string.Format("MeasurementObjects.AreaGroups.{0}", Id), Tag = string.Format("MeasurementObjects.AreaGroups.{0}", Id) };
            returnNode.Nodes.Add(AreaGroupsNode);

            foreach (var areaGroup in AreaGroups)
            {
                if ((regions != null && removeInDevelopmentRegion) && areaGroup.InRegions.ContainsMasterRegion(-1000))
                {
                    continue;
                }

                // Unlike the other folders, an area group's own Name is passed as the path prefix
                // instead of the folder node's Name.
                if (regions != null && areaGroup != null && areaGroup.InRegions != null && areaGroup.InRegions.Any() && removeNonMatchedInRegion)
                {
                    if (regions.ContainsAnyOfRegions(areaGroup.InRegions))
                    {
                        var areaGroupNode = areaGroup.ToTreeViewNodes(null, null, regions, coloring, null, areaGroup.Name, null, removeNonMatchedInRegion);
                        AreaGroupsNode.Nodes.Add(areaGroupNode);
                    }
                }
                else
                {
                    AreaGroupsNode.Nodes.Add(areaGroup.ToTreeViewNodes(null, null, regions, coloring, null, areaGroup.Name));
                }
            }

            #endregion

            //Return object...
            return returnNode;
        }

        # endregion

        #region ToXML, FromXML...

        /// <summary>
        /// Writes an element named baseElement with the Id; pIndex is added only when
        /// possitionIndex is above -1. Children go out in Id order, each with pIndex set to its
        /// list position. Example: Results [Id 5, Id 2] are written as Id 2 pIndex 1, then Id 5
        /// pIndex 0, and FromXml sorts them back to 5, 2.
        /// </summary>
        public XElement ToXml(string baseElement, int possitionIndex, int groupPossitionIndex)
        {
            XElement me = new XElement(baseElement, new XAttribute("Id", Id));

            if (possitionIndex > -1)
            {
                me.Add(new XAttribute("pIndex", possitionIndex));
            }
                        
            // Name, Formulas, Caption, Description
            me.Add(new XElement("Name", Name));
            me.Add(new XElement("Caption", Caption));
            me.Add(new XElement("Description", Description));
            if (ImportanceIndex != null)
            {
                me.Add(new XElement("ImportanceIndex", ImportanceIndex.Value));
            }

            if (InRegions.Any())
            {
                me.Add(InRegions.ToRegionXml("InRegions"));
            }
            if (!string.IsNullOrEmpty(ObsoleteFromVersion))
            {
                me.Add(new XElement("ObsoleteFromVersion", ObsoleteFromVersion));
            }

            if (Formulas != null && Formulas.Any())
            {
                // Formula ids are joined with '|', for example "3|8|12"; FromXml splits on the
                // same character.
                string formulasString = string.Join("|", (from x in Formulas select x.Id.ToString()).ToArray());
                me.Add(new XElement("FormulaIds", formulasString));
            }

            // Results
            XElement Results = new XElement(baseElementResult.ToPlural());

            //GenericGroup
            if (GenericGroup != null)
            {
                // The group GUID element carries the in-group position as its own pIndex
                // attribute. This is the layout BaseInspections.LoadFromXml reads.
                var element = new XElement("GroupGuId", GenericGroup.GroupGuId);
                element.Add(new XAttribute("pIndex", groupPossitionIndex));
                me.Add(element);
            }

            foreach (MeasurementResult reportNode in this.Results.OrderBy(x => x.Id))
            {
                XElement node = new XElement(baseElementResult,
                                             new XAttribute("Name", reportNode.Name),
                                             new XAttribute("Id", reportNode.Id),
                                             new XAttribute("pIndex", this.Results.IndexOf(reportNode)));

                node.Add(new XElement("Visible", reportNode.Showable));
                node.Add(new XElement("Editable", reportNode.AllowCustomValues));

                var limits = new XElement("Limits");
                // Limits are nested under their result, so only the limit id, comparer and flags
                // are stored. The result link is implied by the nesting.
                foreach (var limit in ResultLimits.Where(x => x.Result.Id == reportNode.Id))
                {
                    var limitXml = new XElement(baseElementLimit);
                    limits.Add(limitXml);
                    limitXml.Add(new XElement("LimitId", limit.ResultLimitId));
                    limitXml.Add(new XElement("Comparer", limit.Comparer));
                    limitXml.Add(new XElement("Visible", limit.Visible));
                    limitXml.Add(new XElement("Editable", limit.Editable));
                }
                node.Add(limits);

                Results.Add(node);
            }

            me.Add(Results);

            // SubResults
            XElement SubResults = new XElement(baseElementSubResult.ToPlural());

            foreach (MeasurementResult reportNode in this.SubResults.OrderBy(x => x.Id))
            {
                var subresNode = new XElement(baseElementSubResult,
                                              new XAttribute("Name", reportNode.Name),
                                              new XAttribute("Id", reportNode.Id),
                                              new XAttribute("pIndex", this.SubResults.IndexOf(reportNode)));

                subresNode.Add(new XElement("Visible", reportNode.Showable));
                subresNode.Add(new XElement("Editable", reportNode.AllowCustomValues));

                var limits = new XElement("Limits");
                foreach (var limit in SubResultLimits.Where(x => x.Result.Id == reportNode.Id))
                {
                    var limitXml = new XElement(baseElementLimit);
                    limits.Add(limitXml);
                    limitXml.Add(new XElement("LimitId", limit.ResultLimitId));
                    limitXml.Add(new XElement("Comparer", limit.Comparer));
                    limitXml.Add(new XElement("Visible", limit.Visible));
                    limitXml.Add(new XElement("Editable", limit.Editable));
                }
                subresNode.Add(limits);

                SubResults.Add(subresNode);
            }

            me.Add(SubResults);

            // Parameters
            XElement Parameters = new XElement(baseElementParameter.ToPlural());

            // Parameters, graphs and area groups are stored only as name, id and pIndex. Their
            // content is resolved by Id from the global collections when loaded.
            foreach (MeasurementParameter parm in this.Parameters.OrderBy(x => x.Id))
            {
                XElement node = new XElement(baseElementParameter,
                              new XAttribute("Name", parm.Name),
                              new XAttribute("Id", parm.Id),
                              new XAttribute("pIndex", this.Parameters.IndexOf(parm))
                             );
                Parameters.Add(node);
            }

            me.Add(Parameters);

            #region Graphs, AreaGroups

            XElement Graphs = new XElement(baseElementGraph.ToPlural());

            foreach (MeasurementGraph graph in MeasurementGraphs.OrderBy(x => x.Id))
            {
                XElement node = new XElement(baseElementGraph,
                              new XAttribute("Name", graph.Name),
                              new XAttribute("Id", graph.Id),
                              new XAttribute("pIndex", this.MeasurementGraphs.IndexOf(graph))
                             );
                Graphs.Add(node);
            }

            me.Add(Graphs);

            XElement AreaGroups = new XElement(baseElementAreaGroups.ToPlural());

            foreach (AreaGroup areaGroup in this.AreaGroups.OrderBy(x => x.Id))
            {
                XElement node = new XElement(baseElementAreaGroups,
                              new XAttribute("Name", areaGroup.Name),
                              new XAttribute("Id", areaGroup.Id),
                              new XAttribute("pIndex", this.AreaGroups.IndexOf(areaGroup))
                             );
                AreaGroups.Add(node);
            }

            me.Add(AreaGroups);

            #endregion
            
            return me;
        }

        #region FromXML

        /// <summary>
        /// The base constructor reads the common fields, and each child list is then resolved
        /// against the global collections. The Results, SubResults, Parameters and Graphs container
        /// elements must be present. The AreaGroups container is optional.
        /// </summary>
        public static Measurement FromXml(XElement element)
        {
            var newMeas = new Measurement(element);

            if (element.Element("ImportanceIndex") != null)
            {
                newMeas.ImportanceIndex = Convert.ToInt32(element.Element("ImportanceIndex").Value);
            }

            if (!element.Element("FormulaIds").IsObjNullOrEmpty())
            {
                // Each piece must parse as an integer, or Convert.ToInt32 throws. Ids with no
                // matching formula are skipped.
                foreach (var formulaId in element.Element("FormulaIds").Value.Split(new[] { '|' }))
                {
                    var formula = InterLayer.IntLayer.Formulas.GetById(Convert.ToInt32(formulaId));

                    if (formula != null)
                    {
                        newMeas.Formulas.Add(formula);
                    }
                }
            }            

            #region ..Results...

            var resListA = new List<Tuple<int, MeasurementResult>>();

            foreach (XElement resElement in element.Element(baseElementResult.ToPlural()).Elements(baseElementResult))
            {
                // Showable and AllowCustomValues below are set on the object returned by this
                // global lookup.
                var res = InterLayer.IntLayer.MeasurementResults.GetById(Convert.ToInt32(resElement.Attribute("Id").Value));
                var pIndex = -1;

                if (!resElement.Attribute("pIndex").IsObjNullOrEmpty())
                {
                    pIndex = Convert.ToInt32(resElement.Attribute("pIndex").Value);
                }
              
                // A missing result is reported through ExceptionHandler and skipped, and its
                // limits are not read.
                if (res == null)
                {
                    ExceptionHandler.ExceptionHandler.ThrowException("Measurement", "FromXML", "Res == null", false, null);
                    continue;
                }

                if (resElement.Element("Visible").Value != null)
                {
                    res.Showable = Convert.ToBoolean(resElement.Element("Visible").Value);
                }

                // When Editable is absent, AllowCustomValues keeps whatever value the result
                // object already had.
                if (resElement.Element("Editable") != null) // this field was added after first version.., so some of the saved ones will not have it..
                {
                    res.AllowCustomValues = Convert.ToBoolean(resElement.Element("Editable").Value);
                }

                foreach (XElement limit in resElement.Element("Limits").Elements(baseElementLimit))
                {
                    // A limit's Visible and Editable values fall back to the result's flags when
                    // absent. Duplicate limits are ignored by AddResultLimitWithComparer.
                    newMeas.AddResultLimitWithComparer(res.Id, Convert.ToInt32(limit.Element("LimitId").Value), limit.Element("Comparer").Value, newMeas.ResultLimits, limit.Element("Visible") != null ? Convert.ToBoolean(limit.Element("Visible").Value) : res.Showable, limit.Element("Editable") != null ? Convert.ToBoolean(limit.Element("Editable").Value) : res.AllowCustomValues, true);
                }

                resListA.Add(new Tuple<int, MeasurementResult>(pIndex, res));
            }

            // Two passes. Entries with a stored position are added sorted by it; entries without
            // one (-1) follow, sorted by Id. Example: A pIndex 1, B pIndex 0, C (-1, Id 9), D (-1,
            // Id 4) gives B, A, D, C.
            foreach (var resA in resListA.Where(x => x.Item1 > -1).OrderBy(x => x.Item1))
            {
                newMeas.Results.Add(resA.Item2, -1);
            }

            foreach (var resA in resListA.Where(x => x.Item1 <= -1).OrderBy(x => x.Item2.Id))
            {
                newMeas.Results.Add(resA.Item2, -1);
            }
            
            #endregion

            #region SubResults...

            var subResListA = new List<Tuple<int, MeasurementResult>>();

            foreach (XElement subresElement in element.Element(baseElementSubResult.ToPlural()).Elements(baseElementSubResult))
            {
                var subRes = InterLayer.IntLayer.MeasurementResults.GetById(Convert.ToInt32(subresElement.Attribute("Id").Value));
                var pIndex = -1;

                if (!subresElement.Attribute("pIndex").IsObjNullOrEmpty())
                {
                    pIndex = Convert.ToInt32(subresElement.Attribute("pIndex").Value);
                }

                if (subRes == null)
                {
                    // Sub-results follow the same reporting, flag and limit rules as results, but
                    // fill SubResultLimits.
                    ExceptionHandler.ExceptionHandler.ThrowException("Measurement", "FromXML", "SubRes == null", false, null);
                    continue;
                }

                if (subresElement.Element("Visible").Value != null)
                {
                    subRes.Showable = Convert.ToBoolean(subresElement.Element("Visible").Value);
                }

                if (subresElement.Element("Editable") != null) // this field was added after first version.., so some of the saved ones will not have it..
                {
                    subRes.AllowCustomValues = Convert.ToBoolean(subresElement.Element("Editable").Value);
                }

                foreach (XElement limit in subresElement.Element("Limits").Elements(baseElementLimit))
                {
                    newMeas.AddResultLimitWithComparer(subRes.Id, Convert.ToInt32(limit.Element("LimitId").Value), limit.Element("Comparer").Value, newMeas.SubResultLimits, limit.Element("Visible") != null ? Convert.ToBoolean(limit.Element("Visible").Value) : subRes.Showable, limit.Element("Editable") != null ? Convert.ToBoolean(limit.Element("Editable").Value) : subRes.AllowCustomValues, true);
                }

                subResListA.Add(new Tuple<int, MeasurementResult>(pIndex, subRes));
            }

            foreach (var subResA in subResListA.Where(x => x.Item1 > -1).OrderBy(x => x.Item1))
            {
                newMeas.SubResults.Add(subResA.Item2, -1);
            }

            foreach (var subResA in subResListA.Where(x => x.Item1 <= -1).OrderBy(x => x.Item2.Id))
            {
                newMeas.SubResults.Add(subResA.Item2, -1);
            }

            #endregion

            #region Parameters....

            var paramListA = new List<Tuple<int, MeasurementParameter>>();

            foreach (XElement parmElement in element.Element(baseElementParameter.ToPlural()).Elements(baseElementParameter))
            {
                var param = InterLayer.IntLayer.MeasurementParameters.GetById(Convert.ToInt32(parmElement.Attribute("Id").Value));
                
                if (param == null)
                {
                    // A missing parameter is only written to the trace output and skipped; it is
                    // not reported through ExceptionHandler.
                    TraceAndConsoleHelper.TraceAndConsoleHelper.TraceWriteLine("Measurement: {0}; Missing Parameter: {1}", newMeas.Id, Convert.ToInt32(parmElement.Attribute("Id").Value));
                    continue;
                }
                
                var pIndex = -1;

                if (!parmElement.Attribute("pIndex").IsObjNullOrEmpty())
                {
                    pIndex = Convert.ToInt32(parmElement.Attribute("pIndex").Value);
                }
                
                paramListA.Add(new Tuple<int, MeasurementParameter>(pIndex, param));
            }

            foreach (var parmA in paramListA.Where(x => x.Item1 > -1).OrderBy(x => x.Item1))
            {
                newMeas.Parameters.Add(parmA.Item2);
            }

            foreach (var parmA in paramListA.Where(x => x.Item1 <= -1).OrderBy(x => x.Item2.Id))
            {
                newMeas.Parameters.Add(parmA.Item2);
            }

            #endregion     
   
            #region MeasurementGraphs...

            var graphsA = new List<Tuple<int, MeasurementGraph>>();

            foreach (XElement graphElement in element.Element(baseElementGraph.ToPlural()).Elements(baseElementGraph))
            {
                var graph = InterLayer.IntLayer.MeasurementGraphs.GetById(Convert.ToInt32(graphElement.Attribute("Id").Value));
                                
                var pIndex = -1;

                if (!graphElement.Attribute("pIndex").IsObjNullOrEmpty())
                {
                    pIndex = Convert.ToInt32(graphElement.Attribute("pIndex").Value);
                }

                // The graph is added whatever GetById returned, with no null check as results and
                // parameters have.
                graphsA.Add(new Tuple<int, MeasurementGraph>(pIndex, graph));
            }

            foreach (var graphA in graphsA.Where(x => x.Item1 > -1).OrderBy(x => x.Item1))
            {
                newMeas.MeasurementGraphs.Add(graphA.Item2);
            }

            // Unlike the other lists, graphs without a position are not sorted by Id; they keep
            // document order.
            foreach (var graphA in graphsA.Where(x => x.Item1 <= -1))
            {
                newMeas.MeasurementGraphs.Add(graphA.Item2);
            }

            var areaGroupsA = new List<Tuple<int, AreaGroup>>();

            if (!element.Element(baseElementAreaGroups.ToPlural()).IsObjNullOrEmpty())
            {
                foreach (XElement areaGroupElement in element.Element(baseElementAreaGroups.ToPlural()).Elements(baseElementAreaGroups))
                {
                    var areaGroup = InterLayer.IntLayer.AreaGroups.GetById(Convert.ToInt32(areaGroupElement.Attribute("Id").Value));

                    var pIndex = -1;

                    if (!areaGroupElement.Attribute("pIndex").IsObjNullOrEmpty())
                    {
                        pIndex = Convert.ToInt32(areaGroupElement.Attribute("pIndex").Value);
                    }

                    areaGroupsA.Add(new Tuple<int, AreaGroup>(pIndex, areaGroup));
                }

                // Only area groups with a stored pIndex above -1 are added. An element without
                // pIndex is read but not added.
                foreach (var agA in areaGroupsA.Where(x => x.Item1 > -1).OrderBy(x => x.Item1))
                {
                    newMeas.AreaGroups.Add(agA.Item2);
                }
            }

            #endregion

            return newMeas;
        }

        #endregion

        #endregion

        /// <summary>
        /// Builds a limit from global lookups of the result and the limit. If the list has no equal
        /// entry under ResultLimitWithComparerEqualityComparer, it returns the new limit and adds
        /// it only when addToList is true. It returns null for a duplicate. With addToList false,
        /// this acts as a check that leaves the list unchanged.
        /// </summary>
        public ResultLimitWithComparer AddResultLimitWithComparer(int resultId, int resultLimitId, string sign, List<ResultLimitWithComparer> list, bool visible = true, bool editable = false, bool addToList = true)
        {
            var limit = InterLayer.IntLayer.MeasurementResultLimits.GetById(resultLimitId);

            var newLimit = new ResultLimitWithComparer(InterLayer.IntLayer.MeasurementResults.GetById(resultId), limit, sign, visible, editable);

            if (!list.Contains(newLimit, new ResultLimitWithComparerEqualityComparer()))
            {
                if (addToList)
                {
                    list.Add(newLimit);
                }
                return newLimit;
            }

            return null;
        }

        /// <summary>
        /// Same duplicate rule as the id-based overload, but uses the given objects without any
        /// global lookup.
        /// </summary>
        public ResultLimitWithComparer AddResultLimitWithComparer(global::InterLayer.Measurements.DataSets.Result.MeasurementResult result, MeasurementResultLimit limit, string sign, List<ResultLimitWithComparer> list, bool visible = true, bool editable = false, bool addToList = true)
        {
            var newLimit = new ResultLimitWithComparer(result, limit, sign, visible, editable);

            if (!list.Contains(newLimit, new ResultLimitWithComparerEqualityComparer()))
            {
                if (addToList)
                {
                    list.Add(newLimit);
                }
                return newLimit;
            }

            return null;
        }

        /// <summary>
        /// Returns true only when the equality comparer finds a matching entry in the given list.
        /// </summary>
        public bool RemoveLimitWithComparer(ResultLimitWithComparer limitWithComparer, List<ResultLimitWithComparer> list)
        {
            if (list.Contains(limitWithComparer, new ResultLimitWithComparerEqualityComparer()))
            {
                list.Remove(limitWithComparer);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Searches ResultLimits first, then SubResultLimits, and removes from the first list where
        /// a match is found.
        /// </summary>
        public bool RemoveLimitWithComparer(ResultLimitWithComparer limitWithComparer)
        {
            if (ResultLimits.Contains(limitWithComparer, new ResultLimitWithComparerEqualityComparer()))
            {
                ResultLimits.Remove(limitWithComparer);
                return true;
            }

            if (SubResultLimits.Contains(limitWithComparer, new ResultLimitWithComparerEqualityComparer()))
            {
                SubResultLimits.Remove(limitWithComparer);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Result limits come first, then sub-result limits. The list is new, so changing it does
        /// not change this measurement.
        /// </summary>
        public List<ResultLimitWithComparer> GetLimitsWithResultId(int resId)
        {
            List<ResultLimitWithComparer> returnList = new List<ResultLimitWithComparer>();

            returnList.AddRange(ResultLimits.Where(x => x.Result.Id == resId));
            returnList.AddRange(SubResultLimits.Where(x => x.Result.Id == resId));
            
            return returnList;
        }

        /// <summary>
        /// The only check is that Name holds ANSI characters only; a failure produces one
        /// WrongValue error carrying this Id.
        /// </summary>
        public override SavableErrors IsSavable()
        {
            SavableErrors returnObject = new SavableErrors();

            if (!RegexMatch.TextContainsOnlyAnsiCcharachters(Name))
            {
                returnObject.Add(new SavableError("Measurement", "Measurement", Id, -1, SavableErrorEnum.WrongValue, "Text (Name) contains illegal chars!"));
            }

            return returnObject;
        }

        public Measurement DeepClone()
        {
            // Copies the whole object graph by serializing and deserializing it.
            var serializedMeasurement = CloningHack.SerializeToStream(this);

            //Create clone
            var newMeas = (Measurement)CloningHack.DeserializeFromStream(serializedMeasurement);

            //Determine max id
            int maxId = -1;
            // The clone's Id is one more than the highest global measurement Id, or 0 when there
            // are none; for example, a maximum of 41 gives 42. The clone is not added to the
            // global collection here, so repeated calls before adding compute the same Id.
            if (InterLayer.IntLayer.Measurements.Any())
            {
                maxId = InterLayer.IntLayer.Measurements.Max(x => x.Id);
            }

            //Reset the id
            newMeas.ResetId(maxId + 1);

            //Rename
            newMeas.Name = "NewMeas" + RandomGen.RandomString(4) + "__" + newMeas.Name;

            return newMeas;
        }

        #region IShalowCopies<Measurement> Members

        public Measurement ShalowCopy()
        {
            // MemberwiseClone copies every field, including references. Each list is then replaced
            // by a new one, so adding to or removing from the copy's lists leaves the original
            // alone.
            Measurement newMeas = (Measurement)this.MemberwiseClone();

            newMeas.Parameters = new MeasurementParameters();
            
            //In TreeView... so ensure fill this new one...
            newMeas.ClearTreeViewName();

            //PARAMETERS NEED TO BE TAKEN ONE BY ONE... beacause they are instance objects for each image...
            foreach (var param in this.Parameters)
            {
                // Parameters are copied one level down: each parameter and each of its values gets
                // its own ShalowCopy.
                var nParam = param.ShalowCopy();

                // A fresh Values list, so the copied parameter does not share its value collection
                // with the original.
                nParam.Values = new SimpleNodes();

                foreach (var nParm in param.Values)
                {
                    nParam.Values.Add(nParm.ShalowCopy(), -1);
                }

                newMeas.Parameters.Add(nParam);
            }

            newMeas.Results = new MeasurementResults();
            foreach (var res in this.Results)
            {
                // Results, sub-results, graphs and area groups are re-added as the same objects,
                // so only the lists holding them are new.
                newMeas.Results.Add(res, -1);
            }

            newMeas.SubResults = new MeasurementResults();
            foreach (var subRes in this.SubResults)
            {
                newMeas.SubResults.Add(subRes, -1);
            }

            newMeas.ResultLimits = new ResultsLimitWithComparers();
            foreach (var limit in this.ResultLimits)
            {
                // Limits are copied one by one with ShalowCopy, unlike the results they refer to.
                newMeas.ResultLimits.Add(limit.ShalowCopy());
            }

            newMeas.SubResultLimits = new ResultsLimitWithComparers();
            foreach (var limit in this.SubResultLimits)
            {
                newMeas.SubResultLimits.Add(limit.ShalowCopy());
            }

            newMeas.MeasurementGraphs = new List<MeasurementGraph>();
            foreach (var graph in this.MeasurementGraphs)
            {
                newMeas.MeasurementGraphs.Add(graph);
            }

            // Replacing the list through the property also replaces the public _areaGroups field
            // copied by MemberwiseClone.
            newMeas.AreaGroups = new AreaGroupsOnCient();
            foreach (var areaGroup in this.AreaGroups)
            {
                newMeas.AreaGroups.Add(areaGroup);
            }

            return newMeas;
        }
        #endregion
    }
}

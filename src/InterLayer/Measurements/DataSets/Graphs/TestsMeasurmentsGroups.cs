/*
 * Models measurement graphs as ordered lists of streams, and each stream as an ordered list of
 * axes with a value data type, and converts both to and from XML, SQLite data rows and tree-view
 * nodes. A stream owns its axes and writes them in full inside its own XML. A graph stores only
 * stream Ids and position indexes and looks them up in the IntLayer.MeasurementGraphStreams
 * registry, so streams must be loaded there before graphs are read. List order is the persisted
 * state: it is written as pIndex or PossitionIndex and restored by sorting on that value when
 * read.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using InterLayer.AppConfiguration;
using InterLayer.BaseClasses;
using InterLayer.BaseClasses.Regions;
using InterLayer.Common;
using InterLayer.Common.Errors;
using static InterLayer.InterLayer;
using SmartHelpers;
using SqlLitePhyInterface;

namespace InterLayer.Measurements.DataSets.Graphs
{
    /// <summary>
    /// A stream of measurement values, described by a value data type and an ordered list of axes
    /// that it owns and saves with itself.
    /// </summary>
    [Serializable]
    public class MeasurementGraphStream : DataSetsBaseObject<MeasurementGraphStream>, IGlobalParameterDataTypes
    {
        public const string baseElement = "MeasurementGraphStream";
        /// <summary>
        /// Left null by every constructor; it is set by FromXml, by FromDataRow or by the caller,
        /// and IsSavable reports it while it is missing.
        /// </summary>
        public GlobalParameterDataType ValueDataType { get; set; }        

        /// <summary>
        /// List position is meaningful: ToXml stores each axis's index as pIndex, and both loaders
        /// rebuild the list in that order.
        /// </summary>
        public List<MeasurementGraphStreamAxis> StreamAxes { get; set; }

        

        public MeasurementGraphStream(int id, string name)
            : base(id, name)
        {
            this.Init();
        }

        public MeasurementGraphStream(int id, string name, MeasurementGraphStream parrent)
            : base(id, name, parrent)
        {
            this.Init();
        }

        public MeasurementGraphStream(XElement xElement): base(xElement)
        {
            this.Init();
        }

        public MeasurementGraphStream(DataRow row) : base(row)
        {
            this.Init();
        }

        /// <summary>
        /// Every constructor calls this, so StreamAxes is never null after construction, even when
        /// no axes follow.
        /// </summary>
        private void Init()
        {
            this.StreamAxes = new List<MeasurementGraphStreamAxis>();
        }

        #region TreeViewRepresentation

        /// <summary>
        /// Builds a "Name  [Id = n]" node tagged with this stream, with one child per axis; only
        /// the coloring argument is used.
        /// </summary>
        public override CTreeNode ToTreeViewNodes(CTreeNode parrentNode, List<CTreeNode> NodesToAttach, DataBaseRegions regions = null,
                                                  bool coloring = false, Color? overridedColor = new Color?(), string nodePrependix = null,
                                                  Font baseFont = null, bool removeNonMatchedInRegion = false,
                                                  bool removeInDevelopmentRegion = false)
        {
            StringBuilder strBld = new StringBuilder();
            strBld.AppendFormat("{0}  [Id = {1}] ", Name, Id);

            CTreeNode newTreeNode = new CTreeNode(strBld.ToString()) { Name = TreeViewName, Tag = this };
            if (coloring) { newTreeNode.ForeColor = Color.Coral; }

            foreach (MeasurementGraphStreamAxis streamAxis in StreamAxes)
            {
                // Axis nodes are always built with coloring on, whatever this node's coloring flag
                // is.
                newTreeNode.Nodes.Add(streamAxis.ToTreeViewNodes(null, null, null, true));
            }

            return newTreeNode;
        }

        #endregion

        #region XML

        /// <summary>
        /// Writes the stream's fields and its axes in full; the element is read back by FromXml.
        /// </summary>
        public XElement ToXml(int possitionIndex)
        {
            XElement xRootElement = new XElement(MeasurementGraphStream.baseElement, new XAttribute("Id", this.Id));

            // A negative index omits pIndex, but FromXml reads pIndex without checking for it, so
            // use -1 only for output that FromXml will not read.
            if (possitionIndex > -1) { xRootElement.Add(new XAttribute("pIndex", possitionIndex)); }

            xRootElement.Add(new XElement("Name", this.Name));
            xRootElement.Add(new XElement("Caption", this.Caption));
            xRootElement.Add(new XElement("Description", this.Description));
            xRootElement.Add(new XElement("Visible", this.Showable));
            // Throws if ValueDataType is null; IsSavable reports that state.
            xRootElement.Add(new XElement("ValueDataType", this.ValueDataType.Id));

            if (!string.IsNullOrEmpty(ObsoleteFromVersion))
            {
                xRootElement.Add(new XElement("ObsoleteFromVersion", ObsoleteFromVersion));
            }

            XElement xAxes = new XElement("Axes");
            xRootElement.Add(xAxes);

            // Elements are written in Id order, but each carries its list index as pIndex. For
            // example, StreamAxes [Id 7, Id 3] writes Id 3 with pIndex 1, then Id 7 with pIndex 0.
            // If the same axis object is in the list twice, IndexOf gives both copies the first
            // index.
            foreach (MeasurementGraphStreamAxis axis in this.StreamAxes.OrderBy(x => x.Id))
            {
                xAxes.Add(axis.ToXml(this.StreamAxes.IndexOf(axis)));
            }

            return xRootElement;
        }

        #endregion
        #region XML

        /// <summary>
        /// Rebuilds a stream from ToXml output and returns its own pIndex through possition. Id,
        /// pIndex, Name, Caption, Description, Visible and Axes are required. ObsoleteFromVersion
        /// and ValueDataType are optional.
        /// </summary>
        public static MeasurementGraphStream FromXml(XElement xElement, out int possition)
        {
            int staticId = Convert.ToInt32(xElement.Attribute("Id").Value);

            possition = Convert.ToInt32(xElement.Attribute("pIndex").Value);

            MeasurementGraphStream newGraphStream = new MeasurementGraphStream(staticId, xElement.Element("Name").Value)
            {
                Caption = xElement.Element("Caption").Value,
                Description = xElement.Element("Description").Value,
                Showable = Convert.ToBoolean(xElement.Element("Visible").Value)
            };

            if (!xElement.Element("ObsoleteFromVersion").IsObjNullOrEmpty())
            {
                newGraphStream.ObsoleteFromVersion = xElement.Element("ObsoleteFromVersion").Value;
            }


            // The type is looked up by Id in the shared ParameterDataTypes registry, so that
            // registry must be filled before this is called.
            if (!xElement.Element("ValueDataType").IsObjNullOrEmpty())
            {
                int valueDataTypeId = Convert.ToInt32(xElement.Element("ValueDataType").Value);
                newGraphStream.ValueDataType = IntLayer.ParameterDataTypes.GetById(valueDataTypeId);
            }

            List<Tuple<int, MeasurementGraphStreamAxis>> tupleList = new List<Tuple<int, MeasurementGraphStreamAxis>>();
            XElement xStreams = xElement.Element("Axes");
            // Each axis reads its own pIndex through the out argument; document order is not
            // trusted.
            foreach (XElement tempAxe in xStreams.Elements("Axis"))
            {
                int tempPossition = 0;
                MeasurementGraphStreamAxis current = MeasurementGraphStreamAxis.FromXml(tempAxe, out tempPossition);

                tupleList.Add(new Tuple<int, MeasurementGraphStreamAxis>(tempPossition, current));
            }

            // Sorting on pIndex restores the list order that ToXml recorded. OrderBy is stable, so
            // axes with equal positions keep their document order.
            foreach (Tuple<int, MeasurementGraphStreamAxis> axisTuple in tupleList.OrderBy(x => x.Item1))
            {
                newGraphStream.StreamAxes.Add(axisTuple.Item2);
            }

            return newGraphStream;
        }

        #endregion

        #region SqLite
        /// <summary>
        /// Every row in axisDataRows is treated as an axis of this stream, because no filtering
        /// happens here; the caller must pass only this stream's rows.
        /// </summary>
        public static MeasurementGraphStream FromDataRow(DataRow sqlDataRow, IEnumerable<DataRow> axisDataRows)
        {
            var graphStream = new MeasurementGraphStream(sqlDataRow)
                                  {
                                      ValueDataType =
                                          IntLayer.ParameterDataTypes.GetById(
                                              Convert.ToInt32(sqlDataRow["ValueDataType"].ToString()))
                                  };

            // PossitionIndex sets list order, the counterpart of pIndex in XML.
            foreach (var axisDataRow in axisDataRows.OrderBy(x => Convert.ToInt32(x["PossitionIndex"])))
            {
                var axis = MeasurementGraphStreamAxis.FromDataRow(axisDataRow);
                // Each axis gets its value data type from its own row's ValueDataType column,
                // looked up in the shared registry.
                axis.ValueDataType = IntLayer.ParameterDataTypes.GetById(Convert.ToInt32(axisDataRow["ValueDataType"].ToString()));

                graphStream.StreamAxes.Add(axis);
            }

            return graphStream;
        }
        #endregion

        /// <summary>
        /// Gathers all axis errors first, then adds at most one error for this stream: either
        /// ValueDataType is missing, or it is present but not flagged as a stream data type.
        /// </summary>
        public override SavableErrors IsSavable()
        {
            var errors = new SavableErrors();

            foreach (var axis in StreamAxes)
            {
                errors.AddRange(axis.IsSavable());
            }

            if (this.ValueDataType == null)
            {
                errors.Add(new SavableError(baseElement, "DataSetsBaseObject<MeasurementGraphStream>", this.Id, -1, SavableErrorEnum.MissingOrNull,
                   "ValueDataType NULL"));
            }
            else
                if (!ValueDataType.BoolProperties.IsStreamDataType)
                {
                    errors.Add(new SavableError(baseElement, "DataSetsBaseObject<MeasurementGraphStream>", Id, -1,
                        SavableErrorEnum.WrongValue,
                         String.Format("ValueDataType {0} is not StreamDataType", ValueDataType.Name)));
                }


            return errors;
        }

        /// <summary>
        /// Returns the same reference that is held in ValueDataType.
        /// </summary>
        public GlobalParameterDataType GetValueDataType()
        {
            return this.ValueDataType;
        }
    }



    /// <summary>
    /// A graph that refers to shared MeasurementGraphStream objects by Id instead of owning copies
    /// of them.
    /// </summary>
    [Serializable]
    public class MeasurementGraph : DataSetsBaseObject<MeasurementGraph>
    {
        private const string baseElement = "MeasurementGraph";

        public MeasurementGraph(int id, string name) : base(id, name)
        {
            this.InitGraph();
        }

        public MeasurementGraph(int id, string name, MeasurementGraph parrent)
            : base(id, name, parrent)
        {
            this.InitGraph();
        }

        public MeasurementGraph(XElement xElement)
            : base(xElement)
        {
            this.InitGraph();
        }

        public MeasurementGraph(DataRow row) : base(row)
        {
            this.InitGraph();
        }

        /// <summary>
        /// Calling this again replaces GraphStreams with a new empty list.
        /// </summary>
        public void InitGraph()
        {
            this.GraphStreams = new List<MeasurementGraphStream>();           
        }                

        /// <summary>
        /// List of Streams ized in this graph
        /// </summary>
        public List<MeasurementGraphStream> GraphStreams { get; set; }        

        #region TreeViewRepresentation

        /// <summary>
        /// Builds a "Name  [Id = n]" node with one child node per stream, built by that stream's
        /// own ToTreeViewNodes.
        /// </summary>
        public override CTreeNode ToTreeViewNodes(CTreeNode parrentNode, List<CTreeNode> NodesToAttach, DataBaseRegions regions = null,
                                                  bool coloring = false, Color? overridedColor = new Color?(), string nodePrependix = null,
                                                  Font baseFont = null, bool removeNonMatchedInRegion = false,
                                                  bool removeInDevelopmentRegion = false)
        {
            StringBuilder strBld = new StringBuilder();
            strBld.AppendFormat("{0}  [Id = {1}] ", Name, Id);

            CTreeNode newTreeNode = new CTreeNode(strBld.ToString()) { Name = TreeViewName, Tag = this };
            if (coloring) { newTreeNode.ForeColor = Color.Brown; }
            
            foreach (MeasurementGraphStream stream in GraphStreams)
            {
                // The stream's node-building code ignores the parent node passed in; each stream
                // node is added here explicitly.
                newTreeNode.Nodes.Add(stream.ToTreeViewNodes(newTreeNode, null, null, true));
            }

            return newTreeNode;
        }

        #endregion

        #region XML

        /// <summary>
        /// Reads the graph's fields and resolves each Stream element's Id through
        /// IntLayer.MeasurementGraphStreams, then orders the streams by pIndex. It returns the
        /// graph's own pIndex through possition, which must be present.
        /// </summary>
        public static MeasurementGraph FromXml(XElement xElement, out int possition)
        {
            int staticId = Convert.ToInt32(xElement.Attribute("Id").Value);            

            possition = Convert.ToInt32(xElement.Attribute("pIndex").Value);

            MeasurementGraph newGraphStream = new MeasurementGraph(staticId, xElement.Element("Name").Value)
            {
                Caption = xElement.Element("Caption").Value,
                Description = xElement.Element("Description").Value,
                Showable = Convert.ToBoolean(xElement.Element("Visible").Value)
            };

            if (!xElement.Element("ObsoleteFromVersion").IsObjNullOrEmpty())
            {
                newGraphStream.ObsoleteFromVersion = xElement.Element("ObsoleteFromVersion").Value;
            }


            List<Tuple<int, MeasurementGraphStream>> tupleList = new List<Tuple<int, MeasurementGraphStream>>();
            XElement xStreams = xElement.Element("Streams");
            foreach (XElement tempStream in xStreams.Elements("Stream"))
            {
                int tempPossition = Convert.ToInt32(tempStream.Attribute("pIndex").Value);

                int staticGraphStreamId = Convert.ToInt32(tempStream.Attribute("Id").Value);
                // The result is the registry's stream object, so several graphs can hold the same
                // instance.
                MeasurementGraphStream current = IntLayer.MeasurementGraphStreams.GetById(staticGraphStreamId);

                tupleList.Add(new Tuple<int, MeasurementGraphStream>(tempPossition, current));
            }

            foreach (Tuple<int, MeasurementGraphStream> streamTuple in tupleList.OrderBy(x => x.Item1))
            {
                newGraphStream.GraphStreams.Add(streamTuple.Item2);
            }

            return newGraphStream;
        }

        /// <summary>
        /// Writes the graph's fields. Streams are written only as Id and pIndex references, not in
        /// full.
        /// </summary>
        public XElement ToXml(int possitionIndex)
        {
            XElement xRootElement = new XElement(MeasurementGraph.baseElement, new XAttribute("Id", this.Id));

            if (possitionIndex > -1)
                xRootElement.Add(new XAttribute("pIndex", possitionIndex));

            xRootElement.Add(new XElement("Name", this.Name));            
            xRootElement.Add(new XElement("Caption", this.Caption));
            xRootElement.Add(new XElement("Description", this.Description));
            xRootElement.Add(new XElement("Visible", this.Showable));

            if (!string.IsNullOrEmpty(ObsoleteFromVersion))
            {
                xRootElement.Add(new XElement("ObsoleteFromVersion", ObsoleteFromVersion));
            }

            XElement xGraphStreams = new XElement("Streams");
            xRootElement.Add(xGraphStreams);

            // As with stream axes, elements are written in Id order while pIndex keeps the list
            // order that FromXml restores.
            foreach (MeasurementGraphStream stream in this.GraphStreams.OrderBy(x => x.Id))
            {
                XElement xStream = new XElement("Stream");
                xStream.Add(new XAttribute("Id", stream.Id));
                xStream.Add(new XAttribute("pIndex", this.GraphStreams.IndexOf(stream)));

                xGraphStreams.Add(xStream);
            }

            return xRootElement;
        }

        #endregion

        #region SqLite
        /// <summary>
        /// Despite the parameter name, each row names a stream through StreamId. The rows are
        /// sorted by PossitionIndex and resolved against the stream registry, so streams must
        /// already be loaded there.
        /// </summary>
        public static MeasurementGraph FromDataRow(DataRow sqlDataRow, IEnumerable<DataRow> axisDataRows)
        {
            var graph = new MeasurementGraph(sqlDataRow);
            

            foreach (var axisDataRow in axisDataRows.OrderBy(x => Convert.ToInt32(x["PossitionIndex"])))
            {
                var id = Convert.ToInt32(axisDataRow["StreamId"].ToString());
                var axis = InterLayer.IntLayer.MeasurementGraphStreams.GetById(id);

                graph.GraphStreams.Add(axis);
            }

            return graph;
        }
        #endregion
    }

}

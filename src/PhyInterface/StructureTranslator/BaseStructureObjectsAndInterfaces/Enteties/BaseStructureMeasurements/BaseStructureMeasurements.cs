/*
 * Wraps measurement graph, stream, axis and limit records from the InterLayer data store in
 * structure objects that can collect values. A graph wrapper loads or receives a MeasurementGraph
 * and builds one stream wrapper per GraphStreams entry, fetching each stream again by its Id. A
 * stream wrapper builds one axis wrapper per StreamAxes entry whose associated object is a
 * parameter or a result. Axis wrappers forward incoming DataValues to whichever of those two they
 * hold. Limit wrappers gather values that ToXml writes out as an L element.
 */
using InterLayer.BaseClasses;
using static InterLayer.InterLayer;
using InterLayer.Measurements.DataSets.Graphs;
using InterLayer.Measurements.DataSets.Limits;
using InterLayer.Measurements.DataSets.Parameter;
using InterLayer.Measurements.DataSets.Result;
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using System.Xml.Serialization;
using PhyInterface.StructureTranslator.BaseStructureObjectsAndInterfaces.Enteties.BaseStructureCommon;

namespace PhyInterface.StructureTranslator.BaseStructureObjectsAndInterfaces.Enteties.BaseStructureMeasurements
{
    public class MeasurementGraphsStructureObjects : List<MeasurementGraphsStructureObject>
    {
        public MeasurementGraphsStructureObjects() : base() { }
    }

    public class MeasurementGraphsStructureObject : BaseParameterStructureObject<MeasurementGraph>
    {
        public List<MeasurementStreamStructureObject> Streams { get; private set; }

        public MeasurementGraphsStructureObject(int baseObjectId) {
            // Looks the graph up by id through IntLayer; a missing record raises a plain Exception
            // instead of leaving BaseObject null, so every wrapper built here holds a graph.
            var dbGraph = IntLayer.MeasurementGraphs.GetById(baseObjectId);
            if (dbGraph == null) {
                throw new Exception("Implementation Exception: dbGraph NotFound");
            }

            BaseObject = dbGraph;
            Streams = new List<MeasurementStreamStructureObject>();

            // Each stream is rebuilt from its Id, so the stream wrapper does its own lookup in
            // MeasurementGraphStreams instead of using the stream object already at hand.
            foreach (var stream in dbGraph.GraphStreams) {
                Streams.Add(new MeasurementStreamStructureObject(stream.Id));
            }
        }

        /// <summary>
        /// Gives the same result as the id constructor when the caller already holds the graph;
        /// null is rejected with the same message.
        /// </summary>
        public MeasurementGraphsStructureObject(MeasurementGraph dbGraph)
        {
            if (dbGraph == null)
            {
                throw new Exception("Implementation Exception: dbGraph NotFound");
            }

            BaseObject = dbGraph;
            Streams = new List<MeasurementStreamStructureObject>();

            foreach (var stream in dbGraph.GraphStreams)
            {
                Streams.Add(new MeasurementStreamStructureObject(stream.Id));
            }
        }
    }

    public class MeasurementStreamStructureObject : BaseParameterStructureObject<MeasurementGraphStream>
    {
        public List<MeasurementAxeStructureObject> Axis { get; private set; }

        public MeasurementStreamStructureObject(int baseObjectId)
        {
            var dbGraphStream = IntLayer.MeasurementGraphStreams.GetById(baseObjectId);
            if (dbGraphStream == null)
            {
                throw new Exception("Implementation Exception: dbGraphStream NotFound");
            }

            BaseObject = dbGraphStream;
            Axis = new List<MeasurementAxeStructureObject>();

            // Axes whose associated object is neither a MeasurementParameter nor a
            // MeasurementResult get no wrapper, so Axis can hold fewer entries than StreamAxes.
            foreach (var streamAxe in dbGraphStream.StreamAxes)
            {
                if (streamAxe.AssosiatedObject is MeasurementParameter)
                {
                    Axis.Add(new MeasurementAxeStructureObject(streamAxe,
                                                               (MeasurementParameter)streamAxe.AssosiatedObject));
                }
                else if (streamAxe.AssosiatedObject is MeasurementResult)
                {
                    Axis.Add(new MeasurementAxeStructureObject(streamAxe,
                                                               (MeasurementResult)streamAxe.AssosiatedObject));
                }
            }
        }

        /// <summary>
        /// Takes the stream directly; the axis loop matches the one in the id constructor.
        /// </summary>
        public MeasurementStreamStructureObject(MeasurementGraphStream dbGraphStream)
        {
            if (dbGraphStream == null)
            {
                throw new Exception("Implementation Exception: dbGraphStream NotFound");
            }

            BaseObject = dbGraphStream;
            Axis = new List<MeasurementAxeStructureObject>();

            foreach (var streamAxe in dbGraphStream.StreamAxes)
            {
                if (streamAxe.AssosiatedObject is MeasurementParameter)
                {
                    Axis.Add(new MeasurementAxeStructureObject(streamAxe,
                                                               (MeasurementParameter)streamAxe.AssosiatedObject));
                }
                else if (streamAxe.AssosiatedObject is MeasurementResult)
                {
                    Axis.Add(new MeasurementAxeStructureObject(streamAxe,
                                                               (MeasurementResult)streamAxe.AssosiatedObject));
                }
            }
        }
    }

    /// <summary>
    /// Pairs an axis with a wrapper of its associated parameter or result; each constructor sets
    /// only one of Parameter and Result and leaves the other null.
    /// </summary>
    public class MeasurementAxeStructureObject
    {
        public MeasurementGraphStreamAxis Axe { get; private set; } // Axe Object

        public MeasurementParameterStructureObject Parameter { get; private set; } // Axe Assosiated Object
        public MeasurementResultStructureObject Result { get; private set; } // Axe Assosiated Object

        public MeasurementAxeStructureObject(MeasurementGraphStreamAxis axe,
                                             MeasurementParameter parameter)
        {
            Parameter = new MeasurementParameterStructureObject(parameter);
            Axe = axe;
        }

        public MeasurementAxeStructureObject(MeasurementGraphStreamAxis axe,
                                             MeasurementResult result)
        {
            Result = new MeasurementResultStructureObject(result);
            Axe = axe;
        }

        /// <summary>
        /// Routes a value to whichever of Parameter or Result is set; with neither set, the value
        /// is dropped.
        /// </summary>
        public void AddValue(DataValue value)
        {
            if (Parameter != null)
            {
                Parameter.addValue(value);
            }
            else if (Result != null)
            {
                Result.addValue(value);
            }
        }
    }

    /// <summary>
    /// Limit wrapper whose DataValues start empty; both constructors require the limit to exist and
    /// throw otherwise.
    /// </summary>
    public class MeasurementLimitStructureObject : BaseParameterStructureObject<MeasurementResultLimit>
    {
        public MeasurementLimitStructureObject(int baseObjectId) {
            var limit = IntLayer.MeasurementResultLimits.GetById(baseObjectId);
            if (limit == null) {
                throw new Exception("Implementation Exception: Limit NotFound");
            }

            BaseObject = limit;
            DataValues = new List<DataValue>();
        }

        public MeasurementLimitStructureObject(MeasurementResultLimit limit)
        {
            if (limit == null)
            {
                throw new Exception("Implementation Exception: Limit NotFound");
            }

            BaseObject = limit;
            DataValues = new List<DataValue>();
        }

        /// <summary>
        /// Any appended value marks the limit as set, even one that ToXml later leaves out as
        /// blank.
        /// </summary>
        public void addValue(DataValue value)
        {
            DataValues.Add(value);
            IsSet = true;
        }

        /// <summary>
        /// values must not be null; AddRange enumerates it once, and IsSet becomes true even for an
        /// empty sequence.
        /// </summary>
        public void addValues(IEnumerable<DataValue> values)
        {
            DataValues.AddRange(values);
            IsSet = true;
        }
        
        /// <summary>
        /// Builds an L element that carries the limit Id and one V child per non-blank value; a
        /// value with a unit uses its combined string, otherwise the raw Value. Example: values "5"
        /// and "   " give one V child holding 5, since the second trims to nothing and is skipped.
        /// </summary>
        public XElement ToXml()
        {
            var strobLimit = new XElement("L");
            strobLimit.Add(new XAttribute("Id", BaseObject.Id));


            foreach (var item in DataValues)
            {
                string sValue = "";
                if (item.DataValueWithUnit == null)
                {
                    sValue = item.Value.Trim();
                }
                else
                {
                    sValue = item.DataValueWithUnit.GetCombinedToString().Trim();
                }

                if (sValue.Length > 0)
                {
                    strobLimit.Add(new XElement("V", sValue.Trim()));
                }
            }

            return strobLimit;
        }
    }

    public class MeasurementLimitStructureObjects : List<MeasurementLimitStructureObject>
    {
        public MeasurementLimitStructureObjects() : base() { }
    }
}

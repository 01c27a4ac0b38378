/*
 * Wraps a loosely typed measurement definition and answers id, caption, value, default-value,
 * formula and type-label queries by testing its runtime type. Each method checks for
 * MeasurementResult, MeasurementParameter and ResultLimitWithComparer in that order, and for the
 * limit wrapper most data comes from its Limit member. Only GetTypeName also accepts
 * MeasurementGraph. Unsupported definitions make most methods throw NotSupportedException with a
 * message from StringTable, while GetValues returns an empty SimpleNodes instead. No state is kept
 * beyond the definition, which can be replaced at any time through ObjectDefinition.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using App.Holders;
using InterLayer.BaseClasses.Formulas;
using InterLayer.Common.CommonSimpleNodes;
using InterLayer.Measurements.DataSets.Graphs;
using InterLayer.Measurements.DataSets.Parameter;
using InterLayer.Measurements.DataSets.Result;

namespace Manager.Database.GUIDataHelper
{
    public class MeasurementObject
    {
        private object objectDefinition;

        public MeasurementObject(object definition)
        {
            ObjectDefinition = definition;
        }

        public object ObjectDefinition
        {
            get { return objectDefinition; }
            set { objectDefinition = value; }
        }

        /// <summary>
        /// Returns the Id of the object itself, so a ResultLimitWithComparer gives the wrapper's
        /// own Id.
        /// </summary>
        public int GetId()
        {
            if (ObjectDefinition != null)
            {
                if (ObjectDefinition is MeasurementResult)
                    return (ObjectDefinition as MeasurementResult).Id;
                if (ObjectDefinition is MeasurementParameter)
                    return (ObjectDefinition as MeasurementParameter).Id;
                if (ObjectDefinition is ResultLimitWithComparer)
                    return (ObjectDefinition as ResultLimitWithComparer).Id;
            }
            throw new NotSupportedException(string.Format(StringTable.ReadString(4678), ObjectDefinition.GetType()));
        }

        /// <summary>
        /// Parameters and limits report values only when their Values count is strictly greater
        /// than a threshold read from EmbeddedDataReader, so a count equal to the threshold gives
        /// false.
        /// </summary>
        public bool HasValues()
        {
            if (ObjectDefinition != null)
            {
                // For a result the answer does not inspect the object at all; it is true whenever
                // the stored value is nonzero.
                if (ObjectDefinition is MeasurementResult)
                    return EmbeddedDataReader.ReadInt32(2412) != 0;
                if (ObjectDefinition is MeasurementParameter)
                    return (ObjectDefinition as MeasurementParameter).Values.Count > EmbeddedDataReader.ReadInt32(2416);
                if (ObjectDefinition is ResultLimitWithComparer)
                    return (ObjectDefinition as ResultLimitWithComparer).Limit.Values.Count > EmbeddedDataReader.ReadInt32(2420);
            }
            throw new NotSupportedException(string.Format(StringTable.ReadString(4751), ObjectDefinition.GetType()));
        }

        /// <summary>
        /// Results yield a new empty collection, while parameters and limits return the Values
        /// collection held by the parameter or by the limit's Limit.
        /// </summary>
        public SimpleNodes GetValues()
        {
            if (ObjectDefinition != null)
            {
                if (ObjectDefinition is MeasurementResult)
                    return new SimpleNodes();
                if (ObjectDefinition is MeasurementParameter)
                    return (ObjectDefinition as MeasurementParameter).Values;
                if (ObjectDefinition is ResultLimitWithComparer)
                    return (ObjectDefinition as ResultLimitWithComparer).Limit.Values;
            }
            // Null or unsupported definitions end here with an empty collection rather than an
            // exception.
            return new SimpleNodes();
        }

        public string GetCaption()
        {
            if (ObjectDefinition != null)
            {
                if (ObjectDefinition is MeasurementResult)
                    return (ObjectDefinition as MeasurementResult).Caption;
                if (ObjectDefinition is MeasurementParameter)
                    return (ObjectDefinition as MeasurementParameter).Caption;
                if (ObjectDefinition is ResultLimitWithComparer)
                    return (ObjectDefinition as ResultLimitWithComparer).Limit.Caption;
            }
            throw new NotSupportedException(string.Format(StringTable.ReadString(4678), ObjectDefinition.GetType()));
        }

        public SimpleNode GetDefaultValue()
        {
            if (ObjectDefinition != null)
            {
                // Results have no default value and give null.
                if (ObjectDefinition is MeasurementResult)
                    return null;
                // The filter's second argument is true when IncludeInactive, taken as 1 or 0,
                // equals a stored value; the first node that passes is returned, or null when none
                // do.
                if (ObjectDefinition is MeasurementParameter)
                    return ((IEnumerable<SimpleNode>)(ObjectDefinition as MeasurementParameter).DefaultValues.Filter(NodeFilter.Current, (NodeFilter.IncludeInactive ? 1 : 0) == EmbeddedDataReader.ReadInt32(2424))).FirstOrDefault();
                if (ObjectDefinition is ResultLimitWithComparer)
                    return ((IEnumerable<SimpleNode>)(ObjectDefinition as ResultLimitWithComparer).Limit.DefaultValues.Filter(NodeFilter.Current, (NodeFilter.IncludeInactive ? 1 : 0) == EmbeddedDataReader.ReadInt32(2428))).FirstOrDefault();
            }
            throw new NotSupportedException(string.Format(StringTable.ReadString(4678), ObjectDefinition.GetType()));
        }

        /// <summary>
        /// The limit wrapper yields the formulas of its Limit rather than any of its own.
        /// </summary>
        internal BaseObjectFormulas GetFormulas()
        {
            if (ObjectDefinition != null)
            {
                if (ObjectDefinition is MeasurementResult)
                    return (ObjectDefinition as MeasurementResult).Formulas;
                if (ObjectDefinition is MeasurementParameter)
                    return (ObjectDefinition as MeasurementParameter).Formulas;
                if (ObjectDefinition is ResultLimitWithComparer)
                    return (ObjectDefinition as ResultLimitWithComparer).Limit.Formulas;
            }
            throw new NotSupportedException(string.Format(StringTable.ReadString(4848), ObjectDefinition.GetType()));
        }

        /// <summary>
        /// Builds a label by formatting the object's Id into a per-type format string from
        /// StringTable.
        /// </summary>
        internal string GetTypeName()
        {
            if (ObjectDefinition != null)
            {
                if (ObjectDefinition is MeasurementResult)
                    return string.Format(StringTable.ReadString(4945), (object)(ObjectDefinition as MeasurementResult).Id);
                if (ObjectDefinition is MeasurementParameter)
                    return string.Format(StringTable.ReadString(4948), (object)(ObjectDefinition as MeasurementParameter).Id);
                // Uses Limit.Id here, whereas GetId returns the wrapper's own Id for the same
                // object.
                if (ObjectDefinition is ResultLimitWithComparer)
                    return string.Format(StringTable.ReadString(4951), (object)(ObjectDefinition as ResultLimitWithComparer).Limit.Id);
                // This is the only method that also handles MeasurementGraph.
                if (ObjectDefinition is MeasurementGraph)
                    return string.Format(StringTable.ReadString(4954), (object)(ObjectDefinition as MeasurementGraph).Id);
            }
            throw new NotSupportedException(string.Format(StringTable.ReadString(4848), ObjectDefinition.GetType()));
        }
    }
}

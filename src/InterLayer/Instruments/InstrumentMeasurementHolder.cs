/*
 * Stores an instrument-specific edit of a measurement as a difference from that measurement. The
 * holder has a BaseHolderObject and a ModifiedHolderObject. ToXml compares the two and writes only
 * what the modified object lacks (parameters, values, nested values, results, sub-results, limits
 * and limit values), plus default flags removed (-1) or added (1). Items present only in the
 * modified object are not recorded. FromXml looks the measurement up by Id, builds a new holder
 * from it and replays those entries on ModifiedHolderObject, so element names and the Type codes
 * "R" and "SR" must stay identical on both sides.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Xml.Linq;
using InterLayer.BaseClasses;
using InterLayer.BaseClasses.Regions;
using InterLayer.Common.CommonSimpleNodes;
using InterLayer.Measurements.DataSets.Measurement;
using InterLayer.Measurements.DataSets.Parameter;
using InterLayer.Measurements.DataSets.Result;
using SmartHelpers;
using TraceAndConsoleHelper;
using static InterLayer.InterLayer;

namespace InterLayer.Instruments
{
    /// <summary>
    /// Needed for managing editing Instrument Measurements.
    /// </summary>
    [Serializable]
    public class InstrumentMeasurementHolder : BaseHolderBlock<Measurement>
    {
        public const string TAG = "InstrumentMeasurementHolder : BaseHolderBlock<Measurement>";

        /// <summary>
        /// Root element name used by ToXml; FromXml does not check the root name.
        /// </summary>
        public const string XmlBaseString = "ActiveMeasurement";

        public InstrumentMeasurementHolder(Measurement measurement, string holderCode)
            : base(measurement, holderCode)
        { }

        /// <summary>
        /// Creates new tree nodes which contains this Instrument's measurement's configuration.
        /// </summary>
        /// <param name="regions">Which regions to use when generating nodes.</param>
        /// <param name="overrideColor">Override color for the nodes.</param>
        /// <param name="namePrependix">Prepend some string to node's names.</param>
        /// <returns>CTreeNode</returns>
        public CTreeNode ToTreeViewNodes(DataBaseRegions regions = null, System.Drawing.Color? overrideColor = null, string namePrependix = null, bool removeNonMatchedInRegion = false, bool removeInDevelopmentRegion = false)
        {
            // The tree is built from ModifiedHolderObject, so it shows the edited configuration,
            // not the base one.
            return ModifiedHolderObject.ToTreeViewNodes(null, null, regions: regions, overridedColor: overrideColor, nodePrependix: namePrependix, removeNonMatchedInRegion: removeNonMatchedInRegion, removeInDevelopmentRegion: removeInDevelopmentRegion);
        }

        /// <summary>
        /// Creates a new xml element containing translation between base whole object and modified their difference.
        /// </summary>
        /// <returns>XElement</returns>
        public XElement ToXml()
        {
            #region Create base element

            // The root carries only the measurement Id; FromXml uses it to fetch the measurement
            // from IntLayer.Measurements.
            XElement baseElement =
                new XElement(XmlBaseString,
                             new XAttribute("Id", BaseHolderObject.Id));

            #endregion

            #region Measurement parameters

            XElement parametersToRemoveBase = new XElement("RemovedParameters");
            // Writes parameters removed entirely and changes inside kept parameters; see
            // RemoveMeasurementParametersBase.
            RemoveMeasurementParametersBase(parametersToRemoveBase);

            baseElement.Add(parametersToRemoveBase);

            #endregion

            #region Measurement results

            XElement resultsToRemove = new XElement("RemovedResults");
            baseElement.Add(resultsToRemove);

            // A result is listed when no modified result has the same Id; results added in the
            // modified object leave no entry.
            foreach (MeasurementResult results in BaseHolderObject.Results)
                if (ModifiedHolderObject.Results.All(x => x.Id != results.Id))
                    resultsToRemove.Add(new XElement("MeasurementResult", new XAttribute("Id", results.Id)));

            XElement subresutlsToRemove = new XElement("RemovedSubResults");
            baseElement.Add(subresutlsToRemove);

            // The same rule for sub-results, written into RemovedSubResults.
            foreach (MeasurementResult results in BaseHolderObject.SubResults)
                if (ModifiedHolderObject.SubResults.All(x => x.Id != results.Id))
                    subresutlsToRemove.Add(new XElement("MeasurementResult", new XAttribute("Id", results.Id)));

            #endregion

            #region Limits

            XElement parameterValuesBase = new XElement("RemovedResultsLimits");
            baseElement.Add(parameterValuesBase);

            // Both attribute containers are shared by result limits and sub-result limits; each
            // entry's Type attribute tells them apart.
            XElement defaultAttributesBaseScripts = new XElement("RemovedMeasurementResultLimitAttributes");
            XElement defaultValuesBaseScripts = new XElement("DefaultMeasurementResultLimitAttributes");
            baseElement.Add(defaultAttributesBaseScripts);
            baseElement.Add(defaultValuesBaseScripts);

            // Limits are matched by the pair (Result.Id, ResultLimitId). A limit missing from the
            // modified object is written whole into RemovedResultsLimits, while a kept one is
            // compared value by value with Type "R".
            foreach (ResultLimitWithComparer results in BaseHolderObject.ResultLimits)
            {
                if (ModifiedHolderObject.ResultLimits.Any(x => x.Result.Id == results.Result.Id && x.ResultLimitId == results.ResultLimitId))
                {
                    RemovingLimitAttributeBase(new[] { results }, ModifiedHolderObject.ResultLimits, defaultAttributesBaseScripts, defaultValuesBaseScripts, "R");
                }
                else
                {
                    parameterValuesBase.Add(new XElement("MeasurementResultLimit",
                        new XAttribute("resultId", results.Result.Id),
                        new XAttribute("limitId", results.ResultLimitId)));
                }
            }

            XElement defaultAttributesBase = new XElement("RemovedSubResultsLimits");
            baseElement.Add(defaultAttributesBase);

            foreach (ResultLimitWithComparer results in BaseHolderObject.SubResultLimits)
            {
                // The condition is phrased the other way round from the loop above, with the same
                // effect: a missing sub-result limit is written whole, and a kept one is compared
                // with Type "SR".
                if (ModifiedHolderObject.SubResultLimits.All(x => x.Result.Id != results.Result.Id || x.ResultLimitId != results.ResultLimitId))
                {
                    defaultAttributesBase.Add(new XElement("MeasurementResultLimit",
                        new XAttribute("resultId", results.Result.Id),
                        new XAttribute("limitId", results.ResultLimitId)));
                }
                else
                {
                    RemovingLimitAttributeBase(new[] { results }, ModifiedHolderObject.SubResultLimits, defaultAttributesBaseScripts, defaultValuesBaseScripts, "SR");
                }
            }

            #endregion

            // The root always has all eight child containers, even when they are empty, which
            // FromXml relies on for the required ones.
            return baseElement;
        }

        /// <summary>
        /// Removes from given element the base XElement keys which are removed in modified configuration from base one.
        /// </summary>
        /// <param name="parametersToRemoveBase">XElement root for translation.</param>
        private void RemoveMeasurementParametersBase(XElement parametersToRemoveBase)
        {
            // Each base parameter produces at most one MeasurementParameter element. Example: base
            // parameter 7 has values 1, 2, 3 and default 1; the modified one has values 1, 3 and
            // default 3. This yields a default entry for 1 (Operation -1), a value entry for 2 and
            // a default entry for 3 (Operation 1).
            foreach (var measurementParameter in BaseHolderObject.Parameters)
            {
                XElement baseElement = null;

                // A parameter absent from the modified object is written with no
                // MeasurementParameterValues child, which FromXml reads as removal of the whole
                // parameter.
                if (ModifiedHolderObject.Parameters.All(x => x.Id != measurementParameter.Id))
                {
                    baseElement = new XElement("MeasurementParameter",
                        new XAttribute("Id", measurementParameter.Id));
                    parametersToRemoveBase.Add(baseElement);
                }
                else
                {
                    // Single throws if the modified object lists the same parameter Id twice.
                    MeasurementParameter measurementParameterModified =
                        ModifiedHolderObject.Parameters.Single(x => x.Id == measurementParameter.Id);

                    // The values container exists up front, but the MeasurementParameter element
                    // is created only at the first difference, so unchanged parameters leave
                    // nothing in the output.
                    XElement parameterValues = new XElement("MeasurementParameterValues");

                    foreach (SimpleNode value in measurementParameter.Values)
                    {
                        if (measurementParameterModified.Values.All(x => x.Id != value.Id))
                        {
                            if (baseElement == null)
                            {
                                // CreateMissingParameterNode attaches parameterValues directly, so
                                // entries added to it afterwards still appear under this element.
                                baseElement = CreateMissingParameterNode(measurementParameter, parameterValues);
                                parametersToRemoveBase.Add(baseElement);
                            }

                            // A value missing from the modified parameter is recorded by Id; on
                            // load it is removed from both Values and DefaultValues.
                            XElement valueToSave = new XElement("MeasurementParameterValue",
                                new XAttribute("Id", value.Id));

                            parameterValues.Add(valueToSave);
                        }
                        else
                        {
                            SimpleNode sv = measurementParameterModified.Values.GetById(value.Id);
                            // A value kept in both can still change its default flag. Default only
                            // in the base gives Operation -1, default only in the modified gives
                            // Operation 1, and equal flags write nothing.
                            if (measurementParameter.DefaultValues.Any(x => x.Id == value.Id) && measurementParameterModified.DefaultValues.All(x => x.Id != value.Id))
                            {
                                if (baseElement == null)
                                {
                                    baseElement = CreateMissingParameterNode(measurementParameter, parameterValues);
                                    parametersToRemoveBase.Add(baseElement);
                                }

                                XElement valueToSave = new XElement("MeasurementParameterValueDefault",
                                    new XAttribute("Id", value.Id));

                                valueToSave.Add(new XAttribute("Operation", "-1"));

                                parameterValues.Add(valueToSave);
                            }
                            else if (measurementParameterModified.DefaultValues.Any(x => x.Id == value.Id) && measurementParameter.DefaultValues.All(x => x.Id != value.Id))
                            {
                                if (baseElement == null)
                                {
                                    baseElement = CreateMissingParameterNode(measurementParameter, parameterValues);
                                    parametersToRemoveBase.Add(baseElement);
                                }

                                XElement valueToSave = new XElement("MeasurementParameterValueDefault",
                                    new XAttribute("Id", value.Id));

                                valueToSave.Add(new XAttribute("Operation", "1"));

                                parameterValues.Add(valueToSave);
                            }

                            // A value whose base version has a DataParameterChild but whose
                            // modified version has none gets a MeasurementParameterValueReference
                            // entry.
                            if (value.DataParameterChild != null && sv.DataParameterChild == null)
                            {
                                if (baseElement == null)
                                {
                                    baseElement = CreateMissingParameterNode(measurementParameter, parameterValues);
                                    parametersToRemoveBase.Add(baseElement);
                                }

                                parameterValues.Add(new XElement("MeasurementParameterValueReference",
                                    new XAttribute("Id", value.Id)));
                            }

                            // When both versions have a child and the base child is a
                            // MeasurementParameter, each nested value missing from the modified
                            // child is recorded with the outer value Id, the modified child's Id
                            // and the removed nested value Id.
                            if (value.DataParameterChild != null && sv.DataParameterChild != null && value.DataParameterChild is MeasurementParameter)
                            {
                                MeasurementParameter baseValue = value.DataParameterChild as MeasurementParameter;
                                MeasurementParameter modifiedValue = sv.DataParameterChild as MeasurementParameter;

                                foreach (SimpleNode valueInt in baseValue.Values)
                                {
                                    if (modifiedValue.Values.All(x => x.Id != valueInt.Id))
                                    {
                                        if (baseElement == null)
                                        {
                                            baseElement = CreateMissingParameterNode(measurementParameter, parameterValues);
                                            parametersToRemoveBase.Add(baseElement);
                                        }

                                        XElement valueToSave = new XElement("MeasurementParameterReference",
                                            new XAttribute("Id", value.Id),
                                            new XAttribute("refParamId", modifiedValue.Id),
                                            new XAttribute("remValueId", valueInt.Id));

                                        parameterValues.Add(valueToSave);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Creates new Xelement which is used to remove any parameter from given measurements configuration.
        /// </summary>
        /// <param name="measurementParameter">The measurement parameter used.</param>
        /// <param name="missingValues">Missing values if any to add in new element.</param>
        /// <returns>MeasurementParameter missing base element</returns>
        private XElement CreateMissingParameterNode(MeasurementParameter measurementParameter, XElement missingValues)
        {
            // The returned element already contains missingValues; callers add it to the
            // RemovedParameters container themselves.
            XElement baseElement = new XElement("MeasurementParameter",
                new XAttribute("Id", measurementParameter.Id));
            baseElement.Add(missingValues);
            return baseElement;
        }

        /// <summary>
        /// Removes from given element the base XElement keys which are removed in modified configuration from base one.
        /// </summary>
        /// <param name="baseResultLimits">The base result limit list.</param>
        /// <param name="modifiedResultLimits">The modified result list.</param>
        /// <param name="modifiedParameterValues">Parameters base to modify if are missing.</param>
        /// <param name="defaultAttributes">Default attributes base to modify if are missing.</param>
        /// <param name="type">Type which indicate result 'R' or subResult 'SR'.</param>
        private void RemovingLimitAttributeBase(IEnumerable<ResultLimitWithComparer> baseResultLimits,
                                                ResultsLimitWithComparers modifiedResultLimits, XElement modifiedParameterValues, XElement defaultAttributes, string type)
        {
            // Called with one limit at a time. Values missing from the modified limit go into
            // modifiedParameterValues as RemovedLimitAttribute, and changed default flags go into
            // defaultAttributes as DefaultAttribute.
            foreach (ResultLimitWithComparer resultsLimitWithComparer in baseResultLimits)
            {
                if (modifiedResultLimits.Any(x => x.ResultLimitId == resultsLimitWithComparer.ResultLimitId && x.Result.Id == resultsLimitWithComparer.Result.Id))
                {
                    foreach (SimpleNode value in resultsLimitWithComparer.ResultLimit.Values)
                    {
                        // Single throws if the modified list holds two limits with the same key
                        // pair.
                        if (modifiedResultLimits.Single(x => x.ResultLimitId == resultsLimitWithComparer.ResultLimitId && x.Result.Id == resultsLimitWithComparer.Result.Id)
                            .ResultLimit.Values.All(x => x.Id != value.Id))
                        {
                            XElement valueToSave = RemovingLimitAttribute(resultsLimitWithComparer, value, type);

                            modifiedParameterValues.Add(valueToSave);
                        }
                        else
                        {
                            var modifiedValueDefaultValues = modifiedResultLimits
                                .Single(
                                    x => x.ResultLimitId == resultsLimitWithComparer.ResultLimitId &&
                                         x.Result.Id == resultsLimitWithComparer.Result.Id)
                                .ResultLimit.DefaultValues;

                            // The same default-flag rule as for parameter values: -1 when only the
                            // base marks the value as default, 1 when only the modified limit
                            // does.
                            if (resultsLimitWithComparer.ResultLimit.DefaultValues.Any(x => x.Id == value.Id) && modifiedValueDefaultValues.All(x => x.Id != value.Id))
                            {
                                var valueToSave = ManagingLimitAttributeDefault(resultsLimitWithComparer, value, "-1", type);
                                defaultAttributes.Add(valueToSave);
                            }
                            else if (modifiedValueDefaultValues.Any(x => x.Id == value.Id) &&
                                     resultsLimitWithComparer.ResultLimit.DefaultValues.All(x => x.Id != value.Id))
                            {
                                var valueToSave = ManagingLimitAttributeDefault(resultsLimitWithComparer, value, "1", type);
                                defaultAttributes.Add(valueToSave);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Creates CXElement for each result or subResult and its limits in results.
        /// </summary>
        /// <param name="resultsLimitWithComparer">The results limit with comparer.</param>
        /// <param name="value">The value.</param>
        /// <param name="limType">Type of limit result|subresult.</param>
        /// <returns>XElement contains attributes removed limit from to base repected result.</returns>
        private XElement RemovingLimitAttribute(ResultLimitWithComparer resultsLimitWithComparer, SimpleNode value, string limType)
        {
            // Removed limit values are identified by Name, not Id, and FromXml matches them by
            // Name.
            var valueToSave = new XElement("RemovedLimitAttribute",
                new XAttribute("LimitId", resultsLimitWithComparer.ResultLimitId),
                new XAttribute("ResultId", resultsLimitWithComparer.Result.Id),
                new XAttribute("Type", limType),
                new XElement("Value", value.Name));
            return valueToSave;
        }

        /// <summary>
        /// Creates CXElement for each result or subResult and its limits in results.
        /// </summary>
        /// <param name="resultsLimitWithComparer">The results limit with comparer.</param>
        /// <param name="value">The value.</param>
        /// <param name="sign">Sign to indicate what needs to be changed in xml.</param>
        /// <param name="limType">Type of limit result|subresult.</param>
        /// <returns>XElement contains attributes default limit from to base repected result.</returns>
        private XElement ManagingLimitAttributeDefault(ResultLimitWithComparer resultsLimitWithComparer, SimpleNode value, string sign, string limType)
        {
            // Default changes store the value Id, which FromXml parses back as an integer.
            var valueToSave = new XElement("DefaultAttribute",
                new XAttribute("LimitId", resultsLimitWithComparer.ResultLimitId),
                new XAttribute("ResultId", resultsLimitWithComparer.Result.Id),
                new XAttribute("Operation", sign),
                new XAttribute("Type", limType),
                new XElement("Value", value.Id));
            return valueToSave;
        }

        /// <summary>
        /// Gets the instrument measurement holder from given XElement reconstructs object.
        /// </summary>
        /// <param name="xElement">The x element.</param>
        /// <param name="codeForTreeView">TreeViewMeasurementCode (required for BuildMeasurementTreeView function).</param>
        /// <returns>InstrumentMeasurementHolder.</returns>
        /// <exception cref="NullReferenceException">Missing XElement attribute or XElement.</exception>
        public static InstrumentMeasurementHolder FromXml(XElement xElement, string codeForTreeView = null)
        {
            // The Id attribute is required. A measurement unknown to IntLayer.Measurements is
            // traced and null is returned, so callers must handle null.
            var id = Convert.ToInt32(xElement.Attribute("Id").Value);
            var obj = IntLayer.Measurements.GetById(Convert.ToInt32(xElement.Attribute("Id").Value));

            if (obj == null)
            {
                TraceAndConsoleHelper.TraceAndConsoleHelper.TraceWriteLine("MeasurementHolder can not load NULL measurement (measId:{0})!", id);
                return null;
            }

            #region Create base

            // Every later step edits ModifiedHolderObject, in this order: parameters, results,
            // sub-results, result limits, sub-result limits, removed limit values, then default
            // changes.
            InstrumentMeasurementHolder measurement = new InstrumentMeasurementHolder(obj, codeForTreeView);

            #endregion

            #region Modified translated object

            #region Parameters
            // The five Removed* containers for parameters, results, sub-results and both limit
            // kinds must exist; the two limit-attribute sections are optional.
            foreach (XElement node in xElement.Element("RemovedParameters").Elements("MeasurementParameter"))
            {
                int paramId = Convert.ToInt32(node.Attribute("Id").Value);
                var paramValues = node.Element("MeasurementParameterValues");
                // No values child means the whole parameter was removed.
                if (paramValues.IsObjNullOrEmpty())
                    measurement.ModifiedHolderObject.Parameters.RemoveAll(x => x.Id == paramId);
                else
                {
                    foreach (XElement val in paramValues.Elements("MeasurementParameterValue"))
                    {
                        int valId = Convert.ToInt32(val.Attribute("Id").Value);
                        // A removed value leaves both Values and DefaultValues; entries for a
                        // parameter that is no longer present are skipped.
                        if (measurement.ModifiedHolderObject.Parameters.GetById(paramId) != null)
                        {
                            (measurement.ModifiedHolderObject.Parameters.GetById(paramId)).Values.RemoveAll(x => x.Id == valId);
                            (measurement.ModifiedHolderObject.Parameters.GetById(paramId)).DefaultValues.RemoveAll(x => x.Id == valId);
                        }
                    }
                    foreach (XElement val in paramValues.Elements("MeasurementParameterValueDefault"))
                    {
                        int valId = Convert.ToInt32(val.Attribute("Id").Value);
                        int operation = Convert.ToInt32(val.Attribute("Operation").Value);
                        // Operation below 0 drops the value from the defaults, and above 0 adds
                        // the existing value back as a default at index -1; 0 does nothing. These
                        // lookups have no null check, so the parameter must exist.
                        if (operation < 0)
                        {
                            measurement.ModifiedHolderObject.Parameters.GetById(paramId).DefaultValues.RemoveAll(x => x.Id == valId);
                        }
                        else if (operation > 0)
                        {
                            measurement.ModifiedHolderObject.Parameters.GetById(paramId).DefaultValues.Add(measurement.ModifiedHolderObject.Parameters.GetById(paramId).Values.GetById(valId), -1);
                        }
                    }
                    foreach (XElement val in paramValues.Elements("MeasurementParameterValueReference"))
                    {
                        int valId = Convert.ToInt32(val.Attribute("Id").Value);
                        // The referenced value is replaced by its own DeepCopy(false), appended at
                        // index -1. Single requires exactly one value with that Id.
                        var deepCopy = measurement.ModifiedHolderObject.Parameters.GetById(paramId).Values.Single(x => x.Id == valId).DeepCopy(false);
                        (measurement.ModifiedHolderObject.Parameters.GetById(paramId).Values).RemoveAll(x => x.Id == valId);
                        (measurement.ModifiedHolderObject.Parameters.GetById(paramId).Values).Add(deepCopy, -1);
                    }
                    foreach (XElement val in paramValues.Elements("MeasurementParameterReference"))
                    {
                        int valId = Convert.ToInt32(val.Attribute("Id").Value);
                        int referenceValueId = Convert.ToInt32(val.Attribute("remValueId").Value);
                        // The nested removal is made on a clone of the whole parameter, which then
                        // replaces the parameter. The list is re-sorted by Id because the clone
                        // was appended at the end.
                        MeasurementParameter deepParameter = (ObjectCopier.Clone(measurement.ModifiedHolderObject.Parameters.GetById(paramId)));
                        ((deepParameter.Values.GetById(valId).DataParameterChild as MeasurementParameter).Values)
                            .RemoveAll(x => x.Id == referenceValueId);
                        measurement.ModifiedHolderObject.Parameters.RemoveAll(x => x.Id == paramId);
                        measurement.ModifiedHolderObject.Parameters.Add(deepParameter);
                        measurement.ModifiedHolderObject.Parameters.Sort((x, y) => x.Id.CompareTo(y.Id));
                    }

                    // Values are re-sorted by Id because replaced values were appended. For
                    // example, values 3, 5, 8 with 5 replaced become 3, 8, 5 and sort back to 3,
                    // 5, 8.
                    if (measurement.ModifiedHolderObject.Parameters.GetById(paramId) != null)
                        measurement.ModifiedHolderObject.Parameters.GetById(paramId).Values.Sort((x, y) => x.Id.CompareTo(y.Id));
                }
            }
            #endregion
            #region Results removed
            foreach (XElement node in xElement.Element("RemovedResults").Elements("MeasurementResult"))
            {
                int resultId = Convert.ToInt32(node.Attribute("Id").Value);
                // Results are removed by Id, and every result with that Id is removed.
                measurement.ModifiedHolderObject.Results.RemoveAll(x => x.Id == resultId);
            }
            #endregion

            #region SubResults removed
            foreach (XElement node in xElement.Element("RemovedSubResults").Elements("MeasurementResult"))
            {
                int resultId = Convert.ToInt32(node.Attribute("Id").Value);
                measurement.ModifiedHolderObject.SubResults.RemoveAll(x => x.Id == resultId);
            }
            #endregion
            #region Resultslimits removed
            // Limits are removed by their (resultId, limitId) pair, before limit values are
            // edited.
            foreach (XElement node in xElement.Element("RemovedResultsLimits").Elements("MeasurementResultLimit"))
            {
                int resultId = Convert.ToInt32(node.Attribute("resultId").Value);
                int limitId = Convert.ToInt32(node.Attribute("limitId").Value);
                measurement.ModifiedHolderObject.ResultLimits.RemoveAll(x => x.Result.Id == resultId && x.ResultLimitId == limitId);
            }
            #endregion
            #region SubResultslimits removed
            foreach (XElement node in xElement.Element("RemovedSubResultsLimits").Elements("MeasurementResultLimit"))
            {
                int resultId = Convert.ToInt32(node.Attribute("resultId").Value);
                int limitId = Convert.ToInt32(node.Attribute("limitId").Value);
                measurement.ModifiedHolderObject.SubResultLimits.RemoveAll(x => x.Result.Id == resultId && x.ResultLimitId == limitId);
            }
            #endregion

            #region Removed limits
            // Removed limit values are matched by Name and dropped from both Values and
            // DefaultValues. Type "R" targets ResultLimits and "SR" SubResultLimits; other types
            // are ignored. A limit removed earlier is not found, so its entry is skipped.
            if (!xElement.Element("RemovedMeasurementResultLimitAttributes").IsObjNullOrEmpty())
            {
                foreach (XElement node in xElement.Element("RemovedMeasurementResultLimitAttributes").Elements("RemovedLimitAttribute"))
                {
                    string limitType = node.Attribute("Type").Value;
                    if (limitType.Equals("R"))
                    {
                        int resultLimitId = Convert.ToInt32(node.Attribute("LimitId").Value);
                        int resultId = Convert.ToInt32(node.Attribute("ResultId").Value);

                        var limitWithComparer = measurement.ModifiedHolderObject.ResultLimits.SingleOrDefault(x => x.ResultLimitId == resultLimitId && x.Result.Id == resultId);
                        if (limitWithComparer != null && !node.Element("Value").IsObjNullOrEmpty())
                        {
                            string dataName = node.Element("Value").Value;
                            limitWithComparer.ResultLimit.Values.RemoveAll(x => x.Name.Equals(dataName));
                            limitWithComparer.ResultLimit.DefaultValues.RemoveAll(x => x.Name.Equals(dataName));
                        }
                    }
                    else if (limitType.Equals("SR"))
                    {
                        int resultLimitId = Convert.ToInt32(node.Attribute("LimitId").Value);
                        int resultId = Convert.ToInt32(node.Attribute("ResultId").Value);

                        var limitWithComparer = measurement.ModifiedHolderObject.SubResultLimits.SingleOrDefault(x => x.ResultLimitId == resultLimitId && x.Result.Id == resultId);
                        if (limitWithComparer != null && !node.Element("Value").IsObjNullOrEmpty())
                        {
                            string dataName = node.Element("Value").Value;
                            limitWithComparer.ResultLimit.Values.RemoveAll(x => x.Name.Equals(dataName));
                            limitWithComparer.ResultLimit.DefaultValues.RemoveAll(x => x.Name.Equals(dataName));
                        }
                    }
                }
            }
            #endregion
            #region Default limits
            // Operation -1 removes the value Id from the limit's defaults, and 1 adds it back from
            // Values through Single, which requires that Id exactly once; other operations are
            // ignored. SingleOrDefault throws on two limits with the same key pair.
            if (!xElement.Element("DefaultMeasurementResultLimitAttributes").IsObjNullOrEmpty())
            {
                foreach (XElement node in xElement.Element("DefaultMeasurementResultLimitAttributes").Elements("DefaultAttribute"))
                {
                    string limitType = node.Attribute("Type").Value;
                    if (limitType.Equals("R"))
                    {
                        int resultLimitId = Convert.ToInt32(node.Attribute("LimitId").Value);
                        int resultId = Convert.ToInt32(node.Attribute("ResultId").Value);
                        int operation = Convert.ToInt32(node.Attribute("Operation").Value);
                        var limitWithComparer = measurement.ModifiedHolderObject.ResultLimits.SingleOrDefault(x => x.ResultLimitId == resultLimitId && x.Result.Id == resultId);
                        if (limitWithComparer != null && !node.Element("Value").IsObjNullOrEmpty())
                        {
                            int dataId = Convert.ToInt32(node.Element("Value").Value);
                            if (operation == -1)
                            {
                                limitWithComparer.ResultLimit.DefaultValues.RemoveAll(x => x.Id == dataId);
                            }
                            else if (operation == 1)
                            {
                                limitWithComparer.ResultLimit.DefaultValues.Add(limitWithComparer.ResultLimit.Values.Single(x => x.Id == dataId), -1);
                            }
                        }
                    }
                    else if (limitType.Equals("SR"))
                    {
                        int resultLimitId = Convert.ToInt32(node.Attribute("LimitId").Value);
                        int resultId = Convert.ToInt32(node.Attribute("ResultId").Value);
                        int operation = Convert.ToInt32(node.Attribute("Operation").Value);
                        var limitWithComparer = measurement.ModifiedHolderObject.SubResultLimits.SingleOrDefault(x => x.ResultLimitId == resultLimitId && x.Result.Id == resultId);
                        if (limitWithComparer != null && !node.Element("Value").IsObjNullOrEmpty())
                        {
                            int dataId = Convert.ToInt32(node.Element("Value").Value);
                            if (operation == -1)
                            {
                                limitWithComparer.ResultLimit.DefaultValues.RemoveAll(x => x.Id == dataId);
                            }
                            else if (operation == 1)
                            {
                                limitWithComparer.ResultLimit.DefaultValues.Add(limitWithComparer.ResultLimit.Values.Single(x => x.Id == dataId), -1);
                            }
                        }
                    }
                }
            }
            #endregion

            #endregion

            // Returns the new holder with every recorded difference applied to its modified
            // object.
            return measurement;
        }
    }
}

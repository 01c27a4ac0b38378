/*
 * Turns one MeasurementData record into a MeasurementStructureObject. It first stores the
 * measurement date in parameter 1 and optionally translates the overall status. It then walks
 * every sub-function link and every function link through ConvertLinksToObjects. For each link,
 * condition and region checks run first, then string shaping, then optional enum translation and
 * unit suffixing. The value finally lands on a result, parameter, limit or graph axis.
 * CanBeSkipedOnEmpty is invoked without a null check, so it must be assigned before parsing;
 * limits are buffered and attached only after both loops finish.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using InterLayer.Common.Statuses;
using InterLayer.Measurements.DataSets.Graphs;
using InterLayer.Measurements.DataSets.Measurement;
using InterLayer.Measurements.DataSets.Limits;
using InterLayer.Measurements.DataSets.Parameter;
using InterLayer.Measurements.DataSets.Result;
using PhyInterface.StructureTranslator.BaseObjectsAndInterfaces.BaseObjects.TranslatorObjects;
using PhyInterface.StructureTranslator.BaseStructureObjectsAndInterfaces.Enteties.BaseStructureCommon;
using PhyInterface.StructureTranslator.BaseStructureObjectsAndInterfaces.Enteties.BaseStructureMeasurements;
using PhyInterface.StructureTranslator.BaseStructureObjectsAndInterfaces.Enteties.BaseStructureObjects;
using PhyInterface.StructureTranslator.Helpers;
using InterLayer.BaseClasses.Regions;
using PhyInterface.BaseStructures;

namespace PhyInterface.StructureTranslator.Instruments.Base
{
    public class ParsingToMeasurementObjects
    {
        /// <summary>
        /// Assembly passed, together with the schema file, to every GetEnumTranslatedData lookup
        /// for status, result, limit and parameter translations.
        /// </summary>
        private readonly Assembly _assembly;

        /// <summary>
        /// A true return drops a link before any condition check or conversion; both link loops in
        /// ParseToMeasurementObject consult it.
        /// </summary>
        public delegate bool DelegateCanBeSkipedOnEmpty(string value);

        public DelegateCanBeSkipedOnEmpty CanBeSkipedOnEmpty { get; set; }

        /// <summary>
        /// Hook applied to the shaped string just before the type switch, after splitting, trimming
        /// and pattern extraction; when left null, the value passes through unchanged.
        /// </summary>
        public delegate string DelegateReplaceEncodedValues(string dataIn);

        public DelegateReplaceEncodedValues ReplaceEncodedValues { get; set; }

        public ParsingToMeasurementObjects(Assembly assembly)
        {
            _assembly = assembly;
        }

        /// <summary>
        /// Builds the measurement object, fills parameter 1 with the date string, and sets the
        /// status. It converts every non-skipped link, attaches the buffered limits, and, only when
        /// an instrument is supplied, writes a generated id into parameter 0 and the object itself.
        /// </summary>
        public MeasurementStructureObject ParseToMeasurementObject(MeasurementData dataIn, string dateTimeOfMeas, string measGuId, StructureInstrument instrument, string schemaFile)
        {
            var enumTranslator = new BaseObjectTranslatorRepository();
            // Status starts as Normal and is replaced only when exactly one status link exists.
            var measurementObject = new MeasurementStructureObject(RandomGenerator.Generate(16), dataIn.NewLinkedMeasurementObjectId)
                                        {
                                            Name = dataIn.FunctionName,
                                            Status = new GeneralStatus(GenStatus.Normal)
                                        };

            TraceAndConsoleHelper.TraceAndConsoleHelper.TraceWriteLine("Count Params Id=1: {0}", measurementObject.MeasurementParameters.Count(x => x.BaseObject.Id == 1));

            // Single throws unless exactly one parameter with Id 1 exists; the date string is
            // stored as received, not parsed.
            measurementObject.MeasurementParameters.Single(x => x.BaseObject.Id == 1).addValue(new DataValue(dateTimeOfMeas, true));

            if (instrument != null)
                measurementObject.Instrument = instrument;

            TraceAndConsoleHelper.TraceAndConsoleHelper.TraceWriteLine("Entering status");
            // Zero or several status links leave the Normal default. The link value must convert
            // to an int, and enumStatuses[0] throws if no GenStatus table with ObjectId -1 exists.
            // A mapped code is replaced, for example link "3" with entry "3"→"1" gives status 1,
            // while an unmapped code is used as it is.
            if (dataIn.MeasurementStatus != null && dataIn.MeasurementStatus.Links.Count == 1)
            {
                var enumStatuses = enumTranslator.GetEnumTranslatedData(_assembly, schemaFile).Where(x => x.EnumType == BaseEnumTranslatorObjectType.GenStatus && x.ObjectId == -1).ToList();
                var status = Convert.ToInt32(dataIn.MeasurementStatus.Links[0].Value);
                if(enumStatuses[0].EnumDictionary.ContainsKey(status.ToString()))
                    status = Convert.ToInt32(enumStatuses[0].EnumDictionary[status.ToString()]);
                measurementObject.Status = new GeneralStatus(status);
            }

            // Limits from both loops are collected here and added to the measurement only after
            // all results and parameters have been assigned.
            var limits = new List<MeasurementLimitStructureObject>();

            TraceAndConsoleHelper.TraceAndConsoleHelper.TraceWriteLine("Entering SubFunctions");
            // Sub-function links are converted before function links, so values appended by
            // addValue to the same parameter keep this order.
            foreach (var sf in dataIn.SubFunctionsLinkingObjects)
            {
                foreach (LinkWithTypeAndValue linkWithTypeAndValue in sf.Links)
                {
                    string dataInString = linkWithTypeAndValue.Value;
                    if (!CanBeSkipedOnEmpty(dataInString))
                    {
                        ConvertLinksToObjects(dataIn, instrument, schemaFile, sf, dataInString, linkWithTypeAndValue, enumTranslator, measurementObject, limits);
                    }
                }
            }

            TraceAndConsoleHelper.TraceAndConsoleHelper.TraceWriteLine("Entering Functions");
            foreach (FunctObject functionObject in dataIn.FunctionObjects)
            {
                foreach (LinkWithTypeAndValue linkWithTypeAndValue in functionObject.Links)
                {
                    string dataInString = linkWithTypeAndValue.Value;

                    //Skip if empty
                    if (CanBeSkipedOnEmpty(dataInString))
                        continue;

                    // Conditions of both sub-functions and functions are evaluated against
                    // dataIn.FunctionObjects, the list passed down here.
                    ConvertLinksToObjects(dataIn, instrument, schemaFile, functionObject, dataInString, linkWithTypeAndValue, enumTranslator, measurementObject, limits);
                }
            }

            foreach (var limit in limits)
            {
                measurementObject.AddLimit(limit);
            }

            DateTime measurementDtm;
            // The TryParse result is ignored. An unparsable date leaves DateTime.MinValue, which
            // later yields the id prefix "00010101000000".
            DateTime.TryParse(dateTimeOfMeas, out measurementDtm);

            if (instrument != null)
            {
                TraceAndConsoleHelper.TraceAndConsoleHelper.TraceWriteLine("Entering measurementDtm != null && instrument != null");
                // The same string becomes both the measurement id and the value of parameter 0.
                string fileAppendix = CreateMeasurementGuId(measurementDtm, instrument.SerialNumber, measGuId);
                measurementObject.SetMeasurementId(fileAppendix);

                TraceAndConsoleHelper.TraceAndConsoleHelper.TraceWriteLine("Count Params Id=0: {0}", measurementObject.MeasurementParameters.Count(x => x.BaseObject.Id == 0));
                //Assign MeasurementGUID as Parameter Value
                var param = measurementObject.MeasurementParameters.SingleOrDefault(x => x.BaseObject.Id == 0);

                if (param == null)
                {
                    throw new Exception(string.Format("Parameter Id:{0} not defined in Measurement Id:{1}!", 0, measurementObject.BaseObject.Id));
                }
                param.addValue(new DataValue(fileAppendix, false));
            }

            return measurementObject;
        }

        /// <summary>
        /// Processes one link in a fixed order. It checks value conditions and region conditions,
        /// then applies splitting, the end trims, pattern extraction and ReplaceEncodedValues. It
        /// then dispatches on LinkedObjectType; a failed check returns without adding anything.
        /// </summary>
        private void ConvertLinksToObjects(MeasurementData dataIn, StructureInstrument instrument, string schemaFile, 
            FunctObject functionObject, string rawValue, 
            LinkWithTypeAndValue linkWithTypeAndValue, 
            BaseObjectTranslatorRepository enumTranslator, 
            MeasurementStructureObject measurementObject,
            List<MeasurementLimitStructureObject> limits)
        {
            //Conditions IEnumerator
            if (functionObject.Conditions != null && functionObject.Conditions.Any() && !SatisfieConditions(functionObject, dataIn.FunctionObjects))
            {
                return;
            }

            //Region Conditions IEnumerator
            if (functionObject.ConditionRegions != null && functionObject.ConditionRegions.Any() && (instrument == null || !SatisftieRegionCondition(functionObject, instrument.InstrumentRegion)))
            {
                return;
            }

            //Splitting Condition IEnumerator
            //This must be in separate if here because of trim end operation!!!
            if (functionObject.SplittingConditions.Any())
            {
                rawValue = ParseStrigAsConditioned(functionObject, rawValue);
            }

            if(linkWithTypeAndValue.TrimOnEndNumberOfChars.HasValue)
            {
                // Substring throws when the trim count exceeds the length. For example, "12.5V"
                // with a count of 1 becomes "12.5".
                rawValue = rawValue.Substring(0, rawValue.Length - linkWithTypeAndValue.TrimOnEndNumberOfChars.Value);
            }

            if(!string.IsNullOrEmpty(linkWithTypeAndValue.TrimOnEndString))
            {
                rawValue = rawValue.RemoveFromEnd(linkWithTypeAndValue.TrimOnEndString);
            }

            // The value is replaced by the patterns it contains, joined by single spaces in
            // condition order. For example, "ERR LOW" with patterns LOW, HIGH, ERR gives "LOW
            // ERR"; with no match the value becomes an empty string.
            if (functionObject.PatternExtractConditions.Any())
            {
                var pattern = "";
                foreach (var con in functionObject.PatternExtractConditions)
                {
                    foreach (var patstr in con.ConnditionPaterns)
                    {
                        if (rawValue.Contains(patstr))
                            pattern = pattern + patstr + " ";
                    }
                }

                pattern = pattern.Trim();

                rawValue = pattern;
            }

            if (ReplaceEncodedValues != null)
            {
                rawValue = ReplaceEncodedValues(rawValue);
            }


            // Link types without a case here are ignored without error.
            switch (linkWithTypeAndValue.LinkedObjectType)
            {
                case FunctObjectParamType.MesResult:
                case FunctObjectParamType.EnumResult_Int_Value:
                    //Create General Result Object
                    var resObject = new MeasurementResultStructureObject(linkWithTypeAndValue.LinkedObjectId);

                    // Translation applies only when exactly one MeasurementResults table exists
                    // for this result id and the trimmed value is a key. Otherwise the untrimmed
                    // raw value is kept.
                    if (linkWithTypeAndValue.RawValueNeedsToBeTranslated)
                    {
                        var enumTrans = enumTranslator.GetEnumTranslatedData(_assembly, schemaFile).Where(x => x.EnumType == BaseEnumTranslatorObjectType.MeasurementResults && x.ObjectId == resObject.BaseObject.Id).ToList();
                        if (enumTrans.Count == 1 && enumTrans[0].EnumDictionary.ContainsKey(rawValue.Trim()))
                        {
                            rawValue = enumTrans[0].EnumDictionary[rawValue.Trim()];
                        }
                    }

                    // The unit's coded value is appended after translation whenever a unit with Id
                    // above -1 is defined, so a translated value also gets the suffix.
                    if (resObject.BaseObject.UnitAndPrefixes != null && resObject.BaseObject.UnitAndPrefixes.Unit != null && resObject.BaseObject.UnitAndPrefixes.Unit.Id > -1)
                        rawValue += resObject.BaseObject.UnitAndPrefixes.Unit.CodedValue;

                    var resValue = new DataValue(rawValue, linkWithTypeAndValue.RawValueDecodingValueWithUnit);
                    resObject.addValue(resValue);

                    // Results are added immediately, unlike limits, which wait in the shared list.
                    measurementObject.AddResult(resObject);
                    break;
                
                case FunctObjectParamType.MesParameter:
                    AssignParameterConvertingLinksToObject(measurementObject, rawValue, linkWithTypeAndValue, enumTranslator, schemaFile);
                    break;

                case FunctObjectParamType.MesLimit:
                    var limObject = new MeasurementLimitStructureObject(linkWithTypeAndValue.LinkedObjectId);

                    if (linkWithTypeAndValue.RawValueNeedsToBeTranslated)
                    {
                        // Limit translation searches MeasurementResults tables, keyed by the
                        // limit's own id.
                        var enumTrans = enumTranslator.GetEnumTranslatedData(_assembly, schemaFile).Where(x => x.EnumType == BaseEnumTranslatorObjectType.MeasurementResults && x.ObjectId == limObject.BaseObject.Id).ToList();
                        if (enumTrans.Count == 1 && enumTrans[0].EnumDictionary.ContainsKey(rawValue.Trim()))
                        {
                            rawValue = enumTrans[0].EnumDictionary[rawValue.Trim()];
                        }
                    }

                    if (limObject.BaseObject.UnitAndPrefixes != null && limObject.BaseObject.UnitAndPrefixes.Unit != null && limObject.BaseObject.UnitAndPrefixes.Unit.Id > -1)
                        rawValue += limObject.BaseObject.UnitAndPrefixes.Unit.CodedValue;

                    var limValue = new DataValue(rawValue, linkWithTypeAndValue.RawValueDecodingValueWithUnit);
                    limObject.addValue(limValue);

                    // The limit is only buffered here; ParseToMeasurementObject adds it after all
                    // links are processed.
                    limits.Add(limObject);
                    break;

                case FunctObjectParamType.SubFunctionResult:
                    // Only parameter and graph subtypes are handled; any other subtype is ignored.
                    switch (linkWithTypeAndValue.SubLinkedObjectType)
                    {
                        case FunctObjectParamType.MesParameter:
                            AssignParameterConvertingLinksToObject(measurementObject, rawValue, linkWithTypeAndValue, enumTranslator, schemaFile);
                            break;
                        case FunctObjectParamType.MesGraph:
                            AssignGraphToConvertingLinksToObject(measurementObject, rawValue, linkWithTypeAndValue);
                            break;
                    }
                    break;

                case FunctObjectParamType.MesGraph:
                    AssignGraphToConvertingLinksToObject(measurementObject, rawValue, linkWithTypeAndValue);
                    break;
            }
        }

        /// <summary>
        /// StructureShemaHolder holds colon-separated graph, stream and axis ids; for example,
        /// "2:0:1" targets graph 2, stream 0, axis 1. A missing graph is created, but the stream
        /// and axis must each match exactly once or Single throws. Graph values get no translation
        /// and no unit suffix.
        /// </summary>
        private void AssignGraphToConvertingLinksToObject(MeasurementStructureObject measurementObject, string rawValue, LinkWithTypeAndValue linkWithTypeAndValue)
        {
            var splitedGraphStructureInfo = linkWithTypeAndValue.StructureShemaHolder.Split(':');
            // Convert.ToInt32 on the first segment throws if it is not numeric or if the holder
            // string has no segments.
            var gr = measurementObject.MeasurementGraphs.SingleOrDefault(x=>x.BaseObject.Id == Convert.ToInt32(splitedGraphStructureInfo[0]));

            if (gr == null)
            {
                gr = new MeasurementGraphsStructureObject(Convert.ToInt32(splitedGraphStructureInfo[0]));
                measurementObject.MeasurementGraphs.Add(gr);
            }

            var st = gr.Streams.Single(x => x.BaseObject.Id == Convert.ToInt32(splitedGraphStructureInfo[1]));

            var ax = st.Axis.Single(x => ((MeasurementGraphStreamAxis)x.Axe).Id == Convert.ToInt32(splitedGraphStructureInfo[2]));

            var grValue = new DataValue(rawValue, linkWithTypeAndValue.RawValueDecodingValueWithUnit);
            ax.AddValue(grValue);
        }

        /// <summary>
        /// The target parameter must already exist on the measurement; an unknown LinkedObjectId
        /// throws. Translation uses MeasurementParameters tables keyed by the parameter id, and the
        /// unit suffix is appended afterwards, as for results.
        /// </summary>
        private void AssignParameterConvertingLinksToObject(MeasurementStructureObject measurementObject, string rawValue, LinkWithTypeAndValue linkWithTypeAndValue, BaseObjectTranslatorRepository enumTranslator, string schemaFile)
        {
            var resParam = measurementObject.MeasurementParameters.SingleOrDefault(x => x.BaseObject.Id == linkWithTypeAndValue.LinkedObjectId);
            if (resParam == null)
            {
                throw new Exception(string.Format("Parameter Id:{0} not defined in Measurement Id:{1}!", linkWithTypeAndValue.LinkedObjectId, measurementObject.BaseObject.Id));
            }

            if (linkWithTypeAndValue.RawValueNeedsToBeTranslated)
            {
                var enumTrans = enumTranslator.GetEnumTranslatedData(_assembly, schemaFile).Where(x => x.EnumType == BaseEnumTranslatorObjectType.MeasurementParameters && x.ObjectId == resParam.BaseObject.Id).ToList();
                if (enumTrans.Count == 1 && enumTrans[0].EnumDictionary.ContainsKey(rawValue.Trim()))
                {
                    rawValue = enumTrans[0].EnumDictionary[rawValue.Trim()];
                }
            }

            if (resParam.BaseObject.UnitAndPrefixes != null && resParam.BaseObject.UnitAndPrefixes.Unit != null && resParam.BaseObject.UnitAndPrefixes.Unit.Id > -1)
                rawValue += resParam.BaseObject.UnitAndPrefixes.Unit.CodedValue;
            var paraValue = new DataValue(rawValue, linkWithTypeAndValue.RawValueDecodingValueWithUnit);

            resParam.addValue(paraValue);
        }

        /// <summary>
        /// Returns true only when every condition holds. The target is found among functObjects by
        /// ParamIndex equal to TargetId as text, and the comparison always uses the target's first
        /// link value.
        /// </summary>
        private bool SatisfieConditions(FunctObject functObject, IEnumerable<FunctObject> functObjects)
        {
            foreach (Condition condition in functObject.Conditions)
            {
                FunctObject secondParam = null;
                if (condition.SubTargetId.HasValue)
                {
                    // With SubTargetId, it picks the zero-based n-th object with that ParamIndex;
                    // an index past the matches throws.
                    List<FunctObject> paramsType = functObjects.Where(x => x.ParamIndex == condition.TargetId.ToString()).ToList();
                    secondParam = paramsType[condition.SubTargetId.Value];
                }
                else
                {
                    // Without SubTargetId, SingleOrDefault throws when several objects share the
                    // ParamIndex.
                    secondParam = functObjects.SingleOrDefault(x => x.ParamIndex == condition.TargetId.ToString());
                }
                if (secondParam == null)
                    throw new Exception("secondParam NULL in SatisfieConditions(FunctObject functObject, IEnumerable<FunctObject> functObjects)");

                // ConditionValue is the left operand. For example, ConditionValue "5", sign "<"
                // and target value "7" passes, because 5 < 7. Conditions whose value type is
                // neither int nor string are not checked and count as satisfied.
                if (condition.ConditionValueType == typeof(int))
                {
                    if (!CompareIntsWithSign(condition.ConditionValue, secondParam.Links[0].Value, condition.ConditionSign))
                        return false;
                }
                else if (condition.ConditionValueType == typeof(string))
                {
                    // A match continues to the next condition. A non-match breaks out of the
                    // switch to the return false below, and an unknown string sign fails at once.
                    switch (condition.ConditionSign)
                    {
                        case "==":
                            if (condition.ConditionValue == secondParam.Links[0].Value)
                                continue;
                            break;

                        case "CONTAINS":
                            if (secondParam.Links[0].Value.Contains(condition.ConditionValue))
                                continue;
                            break;

                        default:
                            return false;
                    }

                    return false;
                }
            }
            return true;
        }


        /// <summary>
        /// Exactly one region condition is accepted; more or fewer throw. The region Id must equal
        /// MasterRegion, and every bit set in the region's child mask must also be set in
        /// ChildRegionMask.
        /// </summary>
        private bool SatisftieRegionCondition(FunctObject functObject, DataBaseRegion region)
        {
            if (functObject.ConditionRegions.Count != 1)
            {
                throw new Exception("Not supported!");
            }

            if (region.Id != functObject.ConditionRegions[0].MasterRegion)
                return false;

            // For example, child mask 0101 with condition mask 0111 gives 0101 and passes, while
            // condition mask 0011 gives 0001 and fails.
            if ((region.ChildRegions.MaskValue & functObject.ConditionRegions[0].ChildRegionMask) != region.ChildRegions.MaskValue)
                return false;

            return true;
        }

        /// <summary>
        /// Uses only the first splitting condition; SplittingString is a regular-expression
        /// pattern. An ArrayPossitionValue past the pieces throws.
        /// </summary>
        private string ParseStrigAsConditioned(FunctObject functObject, string dataIn)
        {
            string res = dataIn;
            SplittingCondition splitCond = functObject.SplittingConditions[0];

            string splitPart = System.Text.RegularExpressions.Regex.Split(res, splitCond.SplittingString)[splitCond.ArrayPossitionValue];

            // An empty piece is returned as it is, without trimming, prefixing or cutting.
            if (!string.IsNullOrEmpty(splitPart))
            {
                if (splitCond.TrimData)
                    splitPart = splitPart.Trim();

                // The pattern text is re-added in front of the piece, before any character
                // cutting.
                if (splitCond.KeepSplittingString)
                    splitPart = splitCond.SplittingString + splitPart;

                // Each cut below is skipped when its count exceeds the current length; the cuts
                // run left keep, right keep, left removal, right removal. For example,
                // "A=12.50;B=3" split on ";" at position 0 gives "A=12.50", and RemoveLeftChars 2
                // then gives "12.50".
                if (splitCond.UseOnlyLeftChars.HasValue)
                {
                    if (splitCond.UseOnlyLeftChars.Value <= splitPart.Length)
                        splitPart = splitPart.Substring(0, splitCond.UseOnlyLeftChars.Value);
                }

                if (splitCond.UseOnlyRightChars.HasValue)
                {
                    if (splitCond.UseOnlyRightChars.Value <= splitPart.Length)
                    {
                        // Keeps the last N characters; for example, "12.50" with 3 gives ".50".
                        splitPart = splitPart.Substring(splitPart.Length - splitCond.UseOnlyRightChars.Value, splitCond.UseOnlyRightChars.Value);
                    }
                }

                if (splitCond.RemoveLeftChars.HasValue)
                {
                    if (splitCond.RemoveLeftChars.Value <= splitPart.Length)
                        splitPart = splitPart.Substring(splitCond.RemoveLeftChars.Value, splitPart.Length - splitCond.RemoveLeftChars.Value);
                }

                if (splitCond.RemoveRightChars.HasValue)
                {
                    if (splitCond.RemoveRightChars.Value <= splitPart.Length)
                        splitPart = splitPart.Substring(0, splitPart.Length - splitCond.RemoveRightChars.Value);
                }

                return splitPart;
            }
            else
                return splitPart;
        }

        /// <summary>
        /// Both strings must parse as Int32 or Convert throws. An unknown sign throws here, whereas
        /// string conditions simply fail.
        /// </summary>
        private bool CompareIntsWithSign(string first, string second, string sign)
        {
            var trueFirstVal = Convert.ToInt32(first);
            var trueSecondVal = Convert.ToInt32(second);

            switch (sign)
            {
                case "==":
                    if (trueFirstVal != trueSecondVal)
                        return false;
                    break;

                case "<":
                    if (trueFirstVal >= trueSecondVal)
                        return false;
                    break;

                case ">":
                    if (trueFirstVal <= trueSecondVal)
                        return false;
                    break;

                case "<=":
                    if (trueFirstVal > trueSecondVal)
                        return false;
                    break;

                case ">=":
                    if (trueFirstVal < trueSecondVal)
                        return false;
                    break;

                default:
                    throw new Exception("Sign not supported!");
            }

            return true;
        }

        /// <summary>
        /// Produces fourteen zero-padded digits (year, month, day, hour, minute, second), followed
        /// by measGuId and then the serial. For example, DateTime.MinValue with measGuId "X" and
        /// serial "S" gives "00010101000000XS".
        /// </summary>
        public static string CreateMeasurementGuId(DateTime measurementDtm, string serial, string measGuId)
        {
            return string.Format("{0}{1}{2}{3}{4}{5}{6}{7}", measurementDtm.Year.ToString("D4"),
                                    measurementDtm.Month.ToString("D2"), measurementDtm.Day.ToString("D2"),
                                    measurementDtm.Hour.ToString("D2"), measurementDtm.Minute.ToString("D2"), measurementDtm.Second.ToString("D2")
                                    , measGuId, serial);
        }
    }
}

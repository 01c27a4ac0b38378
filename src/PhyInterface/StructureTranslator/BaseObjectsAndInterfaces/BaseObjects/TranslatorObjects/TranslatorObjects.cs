using System;
using System.Collections.Generic;
using System.Linq;

namespace PhyInterface.StructureTranslator.BaseObjectsAndInterfaces.BaseObjects.TranslatorObjects
{
    /// <summary>
    /// The kinds of value a function parameter of the instrument carries and the kinds of object a value links to.
    /// </summary>
    public enum FunctObjectParamType
    {
        Parameter,
        Limit,
        Result,
        MeasurementStatus,
        StructureShema,
        PointerReference,
        Values,
        Graph,
        BitToValue,
        CountInfo,
        InstrumentObject,
        INFOParameter,
        MeasuredValue,
        MeasuredValueLimit,
        // the names the measurement builder reads for the links the schema parser makes
        MesParameter = Parameter,
        MesLimit = Limit,
        MesResult = Result,
        MesGraph = Graph,
        SubFunctionResult,
        EnumResult_Int_Value
    }

    /// <summary>
    /// One measuring function of the instrument as the schema file describes it, and, once filled, the values of one record.
    /// </summary>
    [Serializable]
    public class MeasurementData
    {
        public int MeasurementId { get; set; }
        public List<int> SubMeasurementId { get; set; }
        public string FunctionName { get; set; }
        public int NewLinkedMeasurementObjectId { get; set; }
        public int Welding { get; set; }
        public List<FunctObject> FunctionObjects { get; set; }
        public List<FunctObject> SubFunctionsLinkingObjects { get; set; }
        public FunctObject MeasurementStatus { get; set; }

        /// <summary>
        /// The record line the values were taken from.
        /// </summary>
        public string OriginalStringLine { get; set; }

        public MeasurementData(int measurementId, List<int> subMeasurementId)
        {
            MeasurementId = measurementId;
            SubMeasurementId = subMeasurementId ?? new List<int>();
            FunctionObjects = new List<FunctObject>();
            SubFunctionsLinkingObjects = new List<FunctObject>();
        }
    }

    /// <summary>
    /// One parameter of a function: where its value goes and the conditions under which it is taken.
    /// </summary>
    [Serializable]
    public class FunctObject
    {
        public string ParamIndex { get; set; }
        public FunctObjectParamType ParamType { get; set; }
        public string ParameterCapture { get; set; }
        public string ParameterUnit { get; set; }
        public string ParamQuantity { get; set; }

        /// <summary>
        /// The digit position of the test code the parameter is read from.
        /// </summary>
        public int DigitIndex { get; set; }

        public List<Condition> Conditions { get; set; }
        public List<IntRegion> ConditionRegions { get; set; }
        public List<PatternExtractCondition> PatternExtractConditions { get; set; }
        public List<SplittingCondition> SplittingConditions { get; set; }
        public List<LinkWithTypeAndValue> Links { get; set; }
        public List<EnumToAttributeValue> EnumsToAttributes { get; set; }

        public FunctObject(string paramIndex)
        {
            ParamIndex = paramIndex;
            Conditions = new List<Condition>();
            ConditionRegions = new List<IntRegion>();
            PatternExtractConditions = new List<PatternExtractCondition>();
            SplittingConditions = new List<SplittingCondition>();
            Links = new List<LinkWithTypeAndValue>();
            EnumsToAttributes = new List<EnumToAttributeValue>();
        }

        /// <summary>
        /// A deep copy.
        /// </summary>
        public FunctObject CloneRaw()
        {
            return (FunctObject)Helpers.RawCloning.CloneObject(this);
        }
    }

    /// <summary>
    /// A target object (by id and kind) and the raw value found for it.
    /// </summary>
    [Serializable]
    public class LinkWithTypeAndValue
    {
        public int LinkedObjectId { get; set; }
        public FunctObjectParamType LinkedObjectType { get; set; }
        public FunctObjectParamType? SubLinkedObjectType { get; set; }
        public string Value { get; set; }
        public bool RawValueNeedsToBeTranslated { get; set; }
        public bool RawValueDecodingValueWithUnit { get; set; }
        public int? TrimOnEndNumberOfChars { get; set; }
        public string TrimOnEndString { get; set; }
        public string PrefixEnding { get; set; }
        public string UnitEnding { get; set; }
        public int? HolderReference { get; set; }
        public int? HolderReferenceLeftOffset { get; set; }
        public string StructureShemaHolder { get; set; }

        public LinkWithTypeAndValue(int linkedObjectId, FunctObjectParamType linkedObjectType)
        {
            LinkedObjectId = linkedObjectId;
            LinkedObjectType = linkedObjectType;
            RawValueDecodingValueWithUnit = true;
        }
    }

    /// <summary>
    /// The value is taken only when the parameter TargetId (SubTargetId) compares with ConditionValue by ConditionSign.
    /// </summary>
    [Serializable]
    public class Condition
    {
        public int TargetId { get; set; }
        public int? SubTargetId { get; set; }
        public string ConditionValue { get; set; }
        public Type ConditionValueType { get; set; }
        public string ConditionSign { get; set; }
    }

    /// <summary>
    /// A master region id and the mask of its child regions.
    /// </summary>
    [Serializable]
    public class IntRegion
    {
        public int MasterRegion { get; set; }
        public int ChildRegionMask { get; set; }
    }

    /// <summary>
    /// Only the listed patterns found in the raw value are kept.
    /// </summary>
    [Serializable]
    public class PatternExtractCondition
    {
        public List<string> ConnditionPaterns { get; set; }

        public PatternExtractCondition(IEnumerable<string> patterns)
        {
            ConnditionPaterns = patterns.Where(x => !string.IsNullOrEmpty(x)).ToList();
        }
    }

    /// <summary>
    /// The raw value is split and one part of it kept.
    /// </summary>
    [Serializable]
    public class SplittingCondition
    {
        public string SplittingString { get; set; }
        public bool TrimData { get; set; }
        public bool KeepSplittingString { get; set; }
        public int ArrayPossitionValue { get; set; }
        public int? UseOnlyLeftChars { get; set; }
        public int? UseOnlyRightChars { get; set; }
        public int? RemoveLeftChars { get; set; }
        public int? RemoveRightChars { get; set; }
    }

    /// <summary>
    /// An instrument enum value mapped onto an attribute of the linking parameter.
    /// </summary>
    [Serializable]
    public class EnumToAttributeValue
    {
        public string OldEnumSource { get; set; }
        public int NewAttributeIdTarget { get; set; }
        public int LinkingParameterId { get; set; }
    }

    /// <summary>
    /// An autotest of the instrument and the measurements it is made of.
    /// </summary>
    [Serializable]
    public class AutoTestTraslatedData
    {
        public string Type { get; set; }
        public int AutoTestIdNumber { get; set; }
        public int NewLinkingMeasurementId { get; set; }
        public List<AutoTestMeasurementLinker> MeasurementLinkers { get; set; }

        public AutoTestTraslatedData()
        {
            MeasurementLinkers = new List<AutoTestMeasurementLinker>();
        }
    }

    [Serializable]
    public class AutoTestMeasurementLinker
    {
        public int LinkingMeasurementId { get; set; }
        public bool IsOptional { get; set; }
        public List<AutoTestMeasurementTranslatorEntity> TranslatorEntities { get; set; }

        public AutoTestMeasurementLinker()
        {
            TranslatorEntities = new List<AutoTestMeasurementTranslatorEntity>();
        }
    }

    /// <summary>
    /// An object of a measurement copied to the autotest measurement: from SourceEntityId to TargetEntityId.
    /// </summary>
    [Serializable]
    public class AutoTestMeasurementTranslatorEntity
    {
        public FunctObjectParamType LinkingType { get; set; }
        public int SourceEntityId { get; set; }
        public int TargetEntityId { get; set; }
    }

    /// <summary>
    /// An instrument region code and the program region (master id and child mask) it stands for.
    /// </summary>
    public class BaseInstrumentRegionData
    {
        public string Name { get; set; }
        public string Code { get; set; }
        public int RegionId { get; set; }
        public int ChildMasValue { get; set; }
    }
}

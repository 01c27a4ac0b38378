/*
 * Holds a value text, a prefix-and-unit text and the entry that
 * UnitsAndPrefixesHashHelpers.GetUnitAndPrefix resolves for that text. The unit is kept only when
 * that lookup succeeds, and GetCombinedToString joins value and unit with a space for output.
 * Custom serialization writes the two texts and, when the object is read back, resolves the unit
 * entry again from the text.
 */
using System;
using System.Linq.Expressions;
using System.Runtime.Serialization;
using InterLayer.Common.UnitsAndPrefixes;

namespace PhyInterface.StructureTranslator.BaseStructureObjectsAndInterfaces.Enteties.BaseStructureCommon
{
    [Serializable()]
    public class DataValueWithUnit : ISerializable
    {

        public string Value { get; protected set; }
        public string PrefixAndUnit { get; protected set; }
        public UnitsAndPrefixesHashHelpers.UnitAndPrefix BaseUnitAndPrefix { get; protected set; }
        public DataValueWithUnit(SerializationInfo info, StreamingContext context)
        {
            Value = (string)info.GetValue("Value", typeof(string));
            PrefixAndUnit = (string)info.GetValue("PrefixAndUnit", typeof(string));
            if (!string.IsNullOrEmpty(PrefixAndUnit))
                BaseUnitAndPrefix = UnitsAndPrefixesHashHelpers.GetUnitAndPrefix(PrefixAndUnit);
        }

        public DataValueWithUnit(string value, string prefixAndUnit)
        {
            // value must be non-null here. An empty prefixAndUnit, or one the lookup cannot
            // resolve, leaves PrefixAndUnit and BaseUnitAndPrefix null, so ("12.5", "xyz") with
            // "xyz" not found prints as just "12.5".
            Value = value.Trim();

            if (string.IsNullOrEmpty(prefixAndUnit)) 
                return;
            var unitAndPrefixFromString = UnitsAndPrefixesHashHelpers.GetUnitAndPrefix(prefixAndUnit);
            if (unitAndPrefixFromString == null) 
                return;

            BaseUnitAndPrefix = unitAndPrefixFromString;
            PrefixAndUnit = prefixAndUnit;
        }

        public string GetCombinedToString()
        {
            // ("12.5", "mV") with a resolved unit gives "12.5 mV"; without a unit the value is
            // returned alone.
            return string.Format("{0}{1}", Value, (PrefixAndUnit != null) ? " " + PrefixAndUnit : string.Empty);
        }

       public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            if (info == null)
                throw new System.ArgumentNullException("info");
            
            //Serialize your object.
            info.AddValue("Version", "1");

            info.AddValue("Value", Value);
            info.AddValue("PrefixAndUnit", PrefixAndUnit);

            if (BaseUnitAndPrefix == null)
                info.AddValue("BaseUnitAndPrefix", null);

        }

    }
}

/*
 * Splits a raw text value into a number part and a trailing run of letters taken as prefix and
 * unit. The constructor keeps the raw text in Value and, when decoding is requested, hands both
 * parts to DataValueWithUnit. CloneRaw repeats that decoding from the raw text with the same flag.
 */
using System;

namespace PhyInterface.StructureTranslator.BaseStructureObjectsAndInterfaces.Enteties.BaseStructureCommon
{
    [Serializable]
    public class DataValue
    {
        private bool _decodedWithValue;
        public string Value { get; protected set; }
        public DataValueWithUnit DataValueWithUnit { get; protected set; }
        public DataValue()
        {
        }

        public DataValue(string val, bool decodeValueWithUnit=true)
        {
            Value = val;
            _decodedWithValue = decodeValueWithUnit;
            if (decodeValueWithUnit)
            {
                var dataValueWithUnit = getDataValueWithUnit(val);
                // getDataValueWithUnit returns null only for null or empty text, so any other
                // input gets a DataValueWithUnit even when no letters follow the number.
                if (dataValueWithUnit != null)
                    DataValueWithUnit = dataValueWithUnit;
            }

        }

        static DataValueWithUnit getDataValueWithUnit(string value)
        {
            if (string.IsNullOrEmpty(value))
                return null;

            var possibleUnitAndValue = getPossibleUnitAndValue(value.Trim());
            string decodedValue;
            if (!string.IsNullOrEmpty(possibleUnitAndValue))
            {
                // For example, "12.5mV" yields the trailing "mV" and leaves "12.5", while "12"
                // yields "" and keeps the whole text as the value.
                decodedValue = value.Trim().Substring(0, value.Trim().Length - possibleUnitAndValue.Trim().Length);
            }
            else
            {
                decodedValue = value.Trim();
            }

            return new DataValueWithUnit(decodedValue, possibleUnitAndValue);
        }

        static string getPossibleUnitAndValue(string dataIn)
        {
            if (string.IsNullOrEmpty(dataIn))
                return "";

            var ret = "";
            for (var i = dataIn.Length-1; i >= 0; i--)
            {
                var testChar = dataIn.ToCharArray()[i];
                if (char.IsLetter(testChar))
                    ret = testChar + ret;
                else
                    return ret;
            }
            // This is reached only when every character is a letter, as in "abc"; the null unit
            // then makes the caller pass the whole text as the value.
            return null;
        }

        public DataValue CloneRaw()
        {
           return new DataValue(Value,_decodedWithValue);
        }
    }
}

/*
 * Builds two static lookup tables keyed by unit-and-prefix strings, one from coded values and one
 * from the display form. Each unit with an id above -1 is paired with every loaded prefix. The
 * tables are filled lazily on first read while empty, and ResetUnitsAndPrefixesHash empties them
 * so the next read rebuilds both from the current IntLayer lists. The conversion helpers split
 * text into a number and a unit string and resolve the unit part through the coded-value table.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SmartHelpers;
using static InterLayer.InterLayer;

namespace InterLayer.Common.UnitsAndPrefixes
{
    public class UnitsAndPrefixesHashHelpers
    {
        /// <summary>
        /// Shared by all callers without locking and keyed by UnitPrefixStr.
        /// </summary>
        private static Dictionary<string, UnitAndPrefix> _unitAndPrefixesHash = new Dictionary<string, UnitAndPrefix>();
        /// <summary>
        /// Keyed by CodedUnitPrefixStr.
        /// </summary>
        private static readonly Dictionary<string, UnitAndPrefix> _codedUnitAndPrefixesHash = new Dictionary<string, UnitAndPrefix>();

        public class UnitAndPrefix
        {
            public Unit Unit { get; private set; }
            public UnitPrefix Prefix { get; private set; }

            public bool DisplayUnitAndPrefix { get; private set; }

            public string UnitPrefixStr { get; private set; }

            public string CodedUnitPrefixStr { get; private set; }
            /// <summary>
            /// A part with id -1 adds nothing. For a prefix coded p and a unit coded u with display
            /// value U, UnitPrefixStr is pu and CodedUnitPrefixStr is pU; a prefix with id -1 gives
            /// just u and U. CodedUnitPrefixStr stays null only when both ids are -1.
            /// </summary>
            public UnitAndPrefix(Unit unit, UnitPrefix prefix)
            {
                Unit = unit;
                Prefix = prefix;
                UnitPrefixStr = "";
                if (prefix.Id > -1)
                {
                    UnitPrefixStr += prefix.CodedValue;
                    CodedUnitPrefixStr += prefix.CodedValue;
                }
                if (unit.Id > -1)
                {
                    UnitPrefixStr += unit.CodedValue;
                    CodedUnitPrefixStr +=   unit.DisplayValue;
                }
            }
            
            public override string ToString()
            {          
                return CodedUnitPrefixStr;
            }
        }
        public class ValueWithUnitAndPrefix
        {
            public double Value { get;  private set; }
            public UnitAndPrefix UnitAndPrefix { get; private set; }
            public string Mask { get; private set; }
            public ValueWithUnitAndPrefix(double value, string mask, Unit unit, UnitPrefix prefix)
            {
                Value = value;
                Mask = mask;
                UnitAndPrefix = new UnitAndPrefix(unit, prefix);
            }

            /// <summary>
            /// Formats the value with Mask as a .NET numeric format string and appends the coded
            /// unit string.
            /// </summary>
            public override string ToString()
            {
                return String.Format("{0} {1}", Value.ToString(Mask), UnitAndPrefix.UnitPrefixStr);
            }

            /// <summary>
            /// Same as ToString but uses the display-form unit string.
            /// </summary>
            public string ToDisplayString()
            {
                return String.Format("{0} {1}", Value.ToString(Mask), UnitAndPrefix.CodedUnitPrefixStr);
            }
        }
        public static Dictionary<string, UnitAndPrefix> UnitAndPrefixesHash
        {
            get
            {
                // An empty table is treated as not yet built and is rebuilt on read; ReloadHash
                // fills both tables at once.
                if (_unitAndPrefixesHash.Count == 0)
                {
                    ReloadHash();
                }
                return _unitAndPrefixesHash;
            }
        }
        public static Dictionary<string, UnitAndPrefix> CodedUnitAndPrefixesHash
        {
            get
            {
                if (_codedUnitAndPrefixesHash.Count == 0)
                {
                    ReloadHash();
                }
                return _codedUnitAndPrefixesHash;
            }
        }


        public static void ResetUnitsAndPrefixesHash()
        {
            _unitAndPrefixesHash.Clear();
            _codedUnitAndPrefixesHash.Clear();
        }

        /// <summary>
        /// Units with id -1 are skipped, so every key has a unit part. When two pairs produce the
        /// same string, the first one added keeps the key.
        /// </summary>
        private static void ReloadHash()
        {
            foreach(Unit unit in IntLayer.Units.Where(x=>x.Id>-1))
            {
                foreach (UnitPrefix unitPrefix in IntLayer.UnitPrefixes)
                {
                    UnitAndPrefix up = new UnitAndPrefix(unit, unitPrefix);
                    if (!_unitAndPrefixesHash.ContainsKey(up.UnitPrefixStr))
                    {
                        _unitAndPrefixesHash.Add(up.UnitPrefixStr, up);
                    }
                    if (!_codedUnitAndPrefixesHash.ContainsKey(up.CodedUnitPrefixStr))
                    {
                        _codedUnitAndPrefixesHash.Add(up.CodedUnitPrefixStr, up);
                    }
                }  
            }
        }

       /// <summary>
       /// Returns null for null, empty or unknown text. Only one leading space is removed, so text
       /// with more leading spaces or any trailing space does not match. The lookup uses the
       /// coded-value table and is case-sensitive.
       /// </summary>
       public static UnitAndPrefix GetUnitAndPrefix(string prefUnit)
       {
           if (string.IsNullOrEmpty(prefUnit))
           {
               return null;
           }
           if(prefUnit.StartsWith(" "))
           {
               prefUnit = prefUnit.Substring(1);
           }

           if (UnitAndPrefixesHash.ContainsKey(prefUnit))
           {
               return UnitAndPrefixesHash[prefUnit];
           }

           return null;

       }

        /// <summary>
        /// Same as GetUnitAndPrefix but looks in the display-form table.
        /// </summary>
        public static UnitAndPrefix GetCodedUnitAndPrefix(string codedPrefUnit)
        {
            if (string.IsNullOrEmpty(codedPrefUnit))
            {
                return null;
            }
            if (codedPrefUnit.StartsWith(" "))
            {
                codedPrefUnit = codedPrefUnit.Substring(1);
            }

            if (CodedUnitAndPrefixesHash.ContainsKey(codedPrefUnit))
            {
                return CodedUnitAndPrefixesHash[codedPrefUnit];
            }

            return null;

        }

        /// <summary>
        /// Splits on single spaces, so after trimming exactly one space must separate the number
        /// from the unit. For example, 1.5 pu gives value 1.5 and the pu entry, while two spaces
        /// give three parts and false. On failure unitAndPrefix is null and value is 0 or the
        /// already parsed number. textIn must not be null.
        /// </summary>
        public static bool TryConvertToDataWithUnit(string textIn, out double value,  out UnitAndPrefix unitAndPrefix)
        {
            value = 0;
            unitAndPrefix = null;
            string[] parts = textIn.Trim().Split(' ');
            if (parts.Count() != 2)
            {
                return false;
            }

            if (!parts[0].TryParseToDouble(out value))
            {
                return false;
            }
            unitAndPrefix = GetUnitAndPrefix(parts[1]);
            if (unitAndPrefix == null)
            {
                return false;
            }

            return true;
        }

        public static bool TryConvertToDataWithUnit(string textIn, string maskIn,out ValueWithUnitAndPrefix valueUnitAndPrefix)
        {
            double value = 0;
            valueUnitAndPrefix = null;
            string[] parts = textIn.Trim().Split(' ');
            if (parts.Count() != 2)
            {
                return false;
            }

            if (!parts[0].TryParseToDouble(out value))
            {
                return false;
            }
            UnitAndPrefix unitAndPrefix = GetUnitAndPrefix(parts[1]);
            if (unitAndPrefix == null)
            {
                return false;
            }
            // The new object rebuilds its UnitAndPrefix from the found unit and prefix instead of
            // reusing the table entry.
            valueUnitAndPrefix = new ValueWithUnitAndPrefix(value, maskIn, unitAndPrefix.Unit, unitAndPrefix.Prefix);
            return true;
        }
    }
}

/*
 * A measured or entered value as it is kept in project files: a number, optionally led by a
 * comparison sign such as "<" or ">", followed by a space and a unit with its prefix ("12.5 mA",
 * "<0.01 MOhm"). The unit text may be the coded form (prefix and unit codes) or the display form of
 * the unit; both are recognised. Text that holds no number is kept as it is. Conversions between
 * prefixes go through the base unit using the prefix factors (kilo = 1000, milli = 0.001).
 */
using System;
using System.Globalization;
using InterLayer.Common.UnitsAndPrefixes;
using SmartHelpers;

namespace Manager.Util
{
    public class StoredValue
    {
        private static readonly string[] Signs = { "<=", ">=", "≤", "≥", "<", ">" };

        private readonly string text;
        private string sign = string.Empty;

        public StoredValue(object value)
            : this(value, null)
        {
        }

        /// <summary>
        /// A number without a unit is taken in the given unit and its default prefix.
        /// </summary>
        public StoredValue(object value, UnitAndPrefixes unitAndPrefixes)
        {
            text = Convert.ToString(value, CultureInfo.InvariantCulture) ?? string.Empty;
            Parse(text.Trim());
            if (UnitPrefix == null && Value != null && unitAndPrefixes != null)
                UnitPrefix = Find(unitAndPrefixes);
        }

        private StoredValue(double? value, string sign, UnitsAndPrefixesHashHelpers.UnitAndPrefix unitPrefix)
        {
            Value = value;
            this.sign = sign;
            UnitPrefix = unitPrefix;
            text = ToString();
        }

        /// <summary>
        /// The number in the value's own prefix; null when the text holds no number.
        /// </summary>
        public double? Value { get; private set; }

        public UnitsAndPrefixesHashHelpers.UnitAndPrefix UnitPrefix { get; set; }

        public UnitsAndPrefixesHashHelpers.UnitAndPrefix Unit
        {
            get { return UnitPrefix; }
            set { UnitPrefix = value; }
        }

        public bool IsFloat
        {
            get { return Value != null; }
        }

        /// <summary>
        /// The number in the base unit (without prefix).
        /// </summary>
        public double FloatValue
        {
            get { return ToBaseNumberValue(); }
        }

        private void Parse(string input)
        {
            string number = input;
            int space = input.LastIndexOf(' ');
            if (space > 0)
            {
                UnitsAndPrefixesHashHelpers.UnitAndPrefix unit = FindUnit(input.Substring(space + 1));
                if (unit != null)
                {
                    UnitPrefix = unit;
                    number = input.Substring(0, space).Trim();
                }
            }
            foreach (string s in Signs)
            {
                if (number.StartsWith(s, StringComparison.Ordinal))
                {
                    sign = s;
                    number = number.Substring(s.Length).Trim();
                    break;
                }
            }
            if (number.TryParseToDouble(out double parsed))
            {
                Value = parsed;
                return;
            }
            sign = string.Empty;
            // A unit alone, with no number yet, keeps its unit; other text is kept as it is.
            UnitPrefix = space < 0 && input.Length > 0 ? FindUnit(input) : null;
        }

        private static UnitsAndPrefixesHashHelpers.UnitAndPrefix FindUnit(string unitText)
        {
            return UnitsAndPrefixesHashHelpers.GetUnitAndPrefix(unitText) ?? UnitsAndPrefixesHashHelpers.GetCodedUnitAndPrefix(unitText);
        }

        private static UnitsAndPrefixesHashHelpers.UnitAndPrefix Find(UnitAndPrefixes unitAndPrefixes)
        {
            string prefix = unitAndPrefixes.DefaultPrefix != null && unitAndPrefixes.DefaultPrefix.Id > -1 ? unitAndPrefixes.DefaultPrefix.CodedValue : string.Empty;
            return UnitsAndPrefixesHashHelpers.GetUnitAndPrefix(prefix + unitAndPrefixes.Unit.CodedValue);
        }

        private static double FactorOf(UnitsAndPrefixesHashHelpers.UnitAndPrefix unitPrefix)
        {
            return unitPrefix == null || unitPrefix.Prefix == null || unitPrefix.Prefix.Id < 0 ? 1.0 : unitPrefix.Prefix.Factor;
        }

        public double ToBaseNumberValue()
        {
            return (Value ?? 0) * FactorOf(UnitPrefix);
        }

        /// <summary>
        /// The number expressed in the given unit's default prefix. A value without a unit is
        /// taken as already being in that prefix.
        /// </summary>
        public double ToDouble(UnitAndPrefixes unitAndPrefixes)
        {
            if (UnitPrefix == null || unitAndPrefixes == null)
                return Value ?? 0;
            double factor = unitAndPrefixes.DefaultPrefix != null && unitAndPrefixes.DefaultPrefix.Id > -1 ? unitAndPrefixes.DefaultPrefix.Factor : 1.0;
            return ToBaseNumberValue() / factor;
        }

        /// <summary>
        /// The same value in the given unit's default prefix; text without a number is returned
        /// unchanged.
        /// </summary>
        public StoredValue ConvertToNewPrefix(UnitAndPrefixes unitAndPrefixes)
        {
            if (Value == null || unitAndPrefixes == null)
                return this;
            return new StoredValue(ToDouble(unitAndPrefixes), sign, Find(unitAndPrefixes));
        }

        /// <summary>
        /// The number (with its sign) without unit, in invariant form.
        /// </summary>
        public string ToStringWithoutPrefUnit()
        {
            if (Value == null)
                return UnitPrefix == null ? text : string.Empty;
            return sign + Value.Value.ToString(CultureInfo.InvariantCulture);
        }

        public string ToStringWithoutUnit()
        {
            return ToStringWithoutPrefUnit();
        }

        /// <summary>
        /// The number in the base unit, in invariant form, as the formula interpreter reads it.
        /// </summary>
        public string ToBasicString()
        {
            return Value == null ? text : ToBaseNumberValue().ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The stored form: invariant number and coded unit.
        /// </summary>
        public override string ToString()
        {
            if (Value == null)
                return UnitPrefix == null ? text : UnitPrefix.UnitPrefixStr;
            string number = sign + Value.Value.ToString(CultureInfo.InvariantCulture);
            return UnitPrefix == null || string.IsNullOrEmpty(UnitPrefix.UnitPrefixStr) ? number : number + " " + UnitPrefix.UnitPrefixStr;
        }

        /// <summary>
        /// The display form: number in the given culture and the unit as it is displayed.
        /// </summary>
        public string ToString(IFormatProvider provider)
        {
            if (Value == null)
                return UnitPrefix == null ? text : UnitPrefix.CodedUnitPrefixStr;
            string number = sign + Value.Value.ToString(provider);
            return UnitPrefix == null || string.IsNullOrEmpty(UnitPrefix.CodedUnitPrefixStr) ? number : number + " " + UnitPrefix.CodedUnitPrefixStr;
        }

        /// <summary>
        /// Display form of stored text.
        /// </summary>
        public static string Format(string text, CultureInfo culture)
        {
            return new StoredValue(text).ToString(culture);
        }

        /// <summary>
        /// Product of the numbers in the first value's unit and prefix; null when either has no
        /// number.
        /// </summary>
        public static StoredValue operator *(StoredValue a, StoredValue b)
        {
            if (a == null || b == null || a.Value == null || b.Value == null)
                return null;
            return new StoredValue(a.Value * b.Value, string.Empty, a.UnitPrefix);
        }

        public static StoredValue operator /(StoredValue a, StoredValue b)
        {
            if (a == null || b == null || a.Value == null || b.Value == null)
                return null;
            return new StoredValue(a.Value / b.Value, string.Empty, a.UnitPrefix);
        }
    }
}

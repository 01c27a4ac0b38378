/*
 * Number conversions of text from the lists, which may use either a comma or a point as the
 * decimal separator; numbers are written back in invariant (US) form.
 */
using System;
using System.Globalization;

namespace SmartHelpers
{
    public static class SmartConverter
    {
        public static bool TryParseToDouble(this string text, out double value)
        {
            value = 0;
            if (text == null)
                return false;
            return double.TryParse(text.Trim().Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out value);
        }

        public static double ToDouble(this string text)
        {
            return double.Parse(text.Trim().Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture);
        }

        public static int ToInt32(this string text)
        {
            return int.Parse(text.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture);
        }
    }

    public static class SmartWriter
    {
        /// <summary>
        /// Rewrites the leading number of a value such as "0,5 s" in invariant form ("0.5 s");
        /// text that does not start with a number is only trimmed.
        /// </summary>
        public static string ConvertDoubleAndTrim(string text)
        {
            if (text == null)
                return null;
            string[] parts = text.Trim().Split(new[] { ' ' }, 2);
            if (!parts[0].TryParseToDouble(out double value))
                return text.Trim();
            parts[0] = value.ToString(CultureInfo.InvariantCulture);
            return string.Join(" ", parts);
        }
    }

    public static class EnumUtils
    {
        /// <summary>
        /// Parses an enum value given by name or by number.
        /// </summary>
        public static T ParseStringInt<T>(string text) where T : struct
        {
            if (int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out int number))
                return (T)Enum.ToObject(typeof(T), number);
            return (T)Enum.Parse(typeof(T), text, true);
        }
    }
}

/*
 * Text checks for names and masks entered into the lists.
 */
using System.Linq;
using System.Text.RegularExpressions;

namespace SmartHelpers
{
    public static class RegexMatch
    {
        /// <summary>
        /// A decimal-value display mask such as "0", "0.0" or "#0.000".
        /// </summary>
        public static bool TextMatchesDecimalValueMask(string text)
        {
            return text != null && Regex.IsMatch(text, @"^[#0]+([.,][#0]+)?$");
        }

        /// <summary>
        /// True when every character is printable Latin-1 (single-byte) text, so the text can be
        /// written where only single-byte text is allowed.
        /// </summary>
        public static bool TextContainsOnlyAnsiCcharachters(this string text)
        {
            return text != null && Regex.IsMatch(text, @"^[\u0020-\u007E\u00A0-\u00FF]*$");
        }

        /// <summary>
        /// True when the text holds only characters from the given ranges or characters, each
        /// written as in a regex character class (for example "a-z", "0-9", "-").
        /// </summary>
        public static bool TextContainsOnlyCharachters(string text, params string[] allowed)
        {
            if (text == null)
                return false;
            string set = string.Concat(allowed.Select(a => a == "-" ? @"\-" : a));
            return Regex.IsMatch(text, "^[" + set + "]*$");
        }
    }
}

using System;
using System.Net;

namespace Reports
{
    public static class StringExtensions
    {
        public static int ToInt(this string value)
        {
            return Int32.Parse(value);
        }

        /// <summary>
        /// The caption with its character references (such as "&amp;#937;" or "&amp;le;") turned
        /// into the characters they stand for.
        /// </summary>
        public static string ConvertToSpecialCharacter(this string value)
        {
            return WebUtility.HtmlDecode(value);
        }
    }
}

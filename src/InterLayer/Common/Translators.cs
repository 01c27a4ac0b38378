/*
 * Converts limit captions between the internal word "Percent" and the shown "%" sign, in both
 * directions.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;

namespace InterLayer.Common
{
    public class Translators
    {
        /// <summary>
        /// translates from inner representation to external representation, " Percent" => " %"
        /// </summary>
        public static string TranslateLimitToCaption(string val)
        {
            // " Percent/gradC" does not end with " Percent", so the second branch is still
            // reachable. For example, "5 Percent" becomes "5 %". Regex.Replace swaps every
            // occurrence in the string, not only the ending.
            if(val.EndsWith(" Percent"))
            {
                return Regex.Replace(val, " Percent", " %");
            }
            else if (val.EndsWith(" Percent/gradC"))
            {
                return Regex.Replace(val, " Percent/gradC", " %/gradC");
            }

            return val;
        }

        /// <summary>
        /// translates the external representation into the interlayer representation, " %" => " Percent"
        /// </summary>
        public static string TranslateLimitToName(string val)
        {
            // " %/gradC" does not end with " %", so the per-degree case falls through to the
            // second check, which turns "2 %/gradC" into "2 Percent/gradC".
            if (val.EndsWith(" %"))
            {
                return Regex.Replace(val, " %", " Percent");
            }
            else if (val.EndsWith(" %/gradC"))
            {
                return Regex.Replace(val, " %/gradC", " Percent/gradC");
            }

            return val;
        }
    }
}

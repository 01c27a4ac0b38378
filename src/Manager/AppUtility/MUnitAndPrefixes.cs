/*
 * Builds two string forms of a UnitAndPrefixes value from the prefix returned by ChangePrefixType
 * and the unit type returned by GetUnitTypeBasedOffice.
 */
using System;
using App.Resources;
using InterLayer.Common.UnitsAndPrefixes;
using NLog;

namespace Manager.AppUtility
{

    public static class MUnitAndPrefixes
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// convert unitandprefixes to coded string
        /// </summary>
        public static string GetCodedUnitAndPrefixes(this UnitAndPrefixes unitAndPrefix)
        {
            try
            {
                // Both parts are cast to int and joined by a comma, so prefix 3 and unit type 5
                // give "3,5".
                return (
                        ((int)unitAndPrefix.ChangePrefixType()) +
                        "," +
                        ((int)unitAndPrefix.GetUnitTypeBasedOffice())).ToString();
            }
            catch(Exception ex)
            {
                // Any exception is logged and yields an empty string instead of propagating.
                Logger.Error(StringTable.ReadString(2797) + ex.Message);
                return "";
            }
        }

        public static string GetDispalyUnitAndPrefixes(this UnitAndPrefixes unitAndPrefix)
        {
            // The prefix keeps its own string form, no separator is added, and exceptions reach
            // the caller.
            return unitAndPrefix.ChangePrefixType() + ((int)unitAndPrefix.GetUnitTypeBasedOffice()).ToString();
        }
    }
}

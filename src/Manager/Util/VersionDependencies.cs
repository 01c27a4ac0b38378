/*
 * Supplies the company and application names shown by the program, with defaults in static fields
 * that build-time symbols can override.
 */
using System.Diagnostics;

namespace Manager.Util
{
    public static class VersionDependencies
    {
        /// <summary>
        /// Gets the name of the company that implements MEMControl etc..
        /// </summary>
        /// <returns></returns>
        public static string GetCompanyName() { getCAName(); getMIVATORName(); return name; }
        private static string name = "Elsalix";

        /// <summary>
        /// Gets the name of the application that implements MEMControl etc..
        /// </summary>
        /// <returns></returns>
        public static string getAppName() { getCAAppName(); getMIVATORAppName(); return appName; }
        private static string appName = "PATLink PRO";

        /// <summary>
        /// Gets the name of the application pro etc...
        /// </summary>
        /// <returns></returns>
        public static string getProName() { getCAProName(); return proName; }
        private static string proName = "PRO";

        /// <summary>
        /// Gets the long name of the application, like: Computerm MEM control lite
        /// </summary>
        /// <returns></returns>
        public static string getLongAppName() { return GetCompanyName() + " " + getAppName() + " " + getProName(); }

        [Conditional("CA")]
        private static void getCAName() { name = "MiriFen"; }
        [Conditional("MIVATOR")]
        private static void getMIVATORName() { name = "Mivator"; }
        [Conditional("CA")]
        private static void getCAProName() { proName = string.Empty; }
        [Conditional("CA")]
        private static void getCAAppName() { appName = "CA Link"; }
        [Conditional("MIVATOR")]
        private static void getMIVATORAppName() { appName = "MultiLink"; }
    }
}

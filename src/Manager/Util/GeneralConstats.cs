/*
 * Holds the settings key isFixedLogo as a read-only static string rather than a compile-time
 * constant.
 */
namespace Manager.Util
{
    public static class GeneralConstats
    {
        /// <summary>
        /// this parameter indicate that user filled logo in setting -> if user wrote filename in field ->true, else false
        /// </summary>
        public static readonly string isFixedLogo = "isFixedLogo";
    }
}

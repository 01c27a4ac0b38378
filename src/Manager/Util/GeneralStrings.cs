/*
 * Fixed texts written to the log.
 */
namespace Manager.Util
{
    public static class GeneralStrings
    {
        public const string CrashErrorMessage_class = "An unexpected error occurred while reading the data.";
    }
}

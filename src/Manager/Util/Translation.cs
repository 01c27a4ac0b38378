/*
 * Tooltip texts of the feature sets.
 */
namespace Manager.Util
{
    public static class Translation
    {
        public const string CBProInfoBulle = "CB Pro";
        public const string CBProPlus = "CB Pro Plus";
    }
}

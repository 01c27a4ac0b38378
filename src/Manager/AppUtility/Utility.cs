using System.Text.RegularExpressions;

namespace Manager.AppUtility
{
    public static class Utility
    {
        /// <summary>
        /// True when the whole value matches the pattern (callers pass patterns made with Regex.Escape).
        /// </summary>
        public static bool isEqual(string value, string pattern)
        {
            return value != null && Regex.IsMatch(value, "^(?:" + pattern + ")$");
        }
    }
}

/*
 * Checks with a regular expression whether text has the shape of an email address.
 */
using System.Text.RegularExpressions;
namespace Manager.Util
{
    public static class Validation
    {
        private static readonly string emailRegex = "^[a-zA-Z0-9_\\-\\.]+@[a-zA-Z0-9_\\-]+\\.+[a-zA-Z0-9_\\-\\.]+\\z";

        public static bool IsValidEmailAddress(string email)
        {
            if (string.IsNullOrEmpty(email)) return false;

            Regex re = new Regex(emailRegex);
            return re.IsMatch(email);
        }
    }
}

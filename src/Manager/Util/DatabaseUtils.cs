using System;

namespace Manager.Util
{
    public static class DatabaseUtils
    {
        /// <summary>
        /// A new unique key for a database element.
        /// </summary>
        public static string GetUniqueKey()
        {
            return Guid.NewGuid().ToString();
        }
    }
}

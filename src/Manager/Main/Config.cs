using System;
using ResourceDealer;
using System.Reflection;

namespace Manager.Main
{
    public static class Config
    {
        /// <summary>
        /// Gets the extended version name.
        /// </summary>
        public static string ExtendedVersion => Assembly.GetExecutingAssembly().GetName().Version.ToString();
    }
}

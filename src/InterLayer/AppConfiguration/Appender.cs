/*
 * Extension method that joins a directory prefix in front of a path with Path.Combine, or returns
 * the path unchanged when the prefix is null or empty.
 */
using System.IO;

namespace InterLayer.AppConfiguration
{
    public static class Appender
    {
        public static string AppendPath(this string dataIn, string prepend)
        {
            if (string.IsNullOrEmpty(prepend))
            {
                return dataIn;
            }
            else
            {
                // The prefix is the first argument, so "a.xml".AppendPath("cfg") gives "cfg"
                // joined with "a.xml".
                return Path.Combine(prepend, dataIn);
            }
        }
    }
}

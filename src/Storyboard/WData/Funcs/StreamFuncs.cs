using System;
using System.IO;

namespace Storyboard.WData.Funcs
{
    public static class StreamFuncs
    {
        /// <summary>
        /// The text is stored base-64 encoded; it is decoded into a new stream positioned at 0.
        /// </summary>
        public static MemoryStream ToMemoryStream(string base64)
        {
            if (String.IsNullOrEmpty(base64))
                return null;
            return new MemoryStream(Convert.FromBase64String(base64));
        }

        public static string ToBase64String(MemoryStream stream)
        {
            if (stream == null)
                return null;
            return Convert.ToBase64String(stream.ToArray());
        }
    }
}

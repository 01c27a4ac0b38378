/*
 * String extensions that escape carriage returns and line feeds as XML character references, and
 * turn those references back into line breaks.
 */
namespace InterLayer.Helpers
{
    public static class XmlTextEncoder
    {
        public static string XmlEncode(this string dataIn)
        {
            // Null and empty input both give an empty string.
            if (string.IsNullOrEmpty(dataIn)) return string.Empty;
            var data = dataIn.Replace("\n", "&#10;")
                     .Replace("\r", "&#13;");
            return data;
        }

        public static string XmlDecode(this string dataIn)
        {
            if (string.IsNullOrEmpty(dataIn)) return string.Empty;
            var data = dataIn.Replace("&#10;", "\n")
                     .Replace("&#13;", "\r");
            return data;
        }
    }
}

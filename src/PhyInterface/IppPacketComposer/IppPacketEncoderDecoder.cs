/*
 * Converts data between bytes and the text form the Ipp instrument exchanges. Text behind a 1=
 * header carries characters, some escaped as # plus two hex digits. Text behind 3= carries each
 * byte as two hex digits. The two decode methods read such text back as a string or as bytes.
 * EncodeDataForTheInstrument produces the escaped body or the hex body, using the same escapes the
 * decoder reverses.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PhyInterface.StructureTranslator.Helpers;
using PhyInterface.StructureTranslator.BaseObjectsAndInterfaces.Ipp.IppInterfaces;
using System.Text.RegularExpressions;
using System.Text;


namespace PhyInterface.IppPacketComposer
{
    /// <summary>
    /// Helps encoding package data for the Ipp instrument. 
    /// </summary>

    public class IppPacketEncoderDecoder : IIppPacketEncoderInterfaces
    {
        #region public methods

        public string DecodeDataFromTheInstrumentInString(string dataIn)
        {
            string tmpString = "";

            // Input without the 1= header returns an empty string.
            if (dataIn.StartsWith("1=", StringComparison.Ordinal))
            {
               tmpString= dataIn.TrimStartOnEq("1=");
                // Finds every # followed by two word characters; each match is replaced by the
                // character with that hex code, and all other text is copied unchanged.
                var matches = Regex.Matches(tmpString, @"[#]\w{2}");
                var decoded = new StringBuilder();
                int last = 0;
                foreach (Match match in matches)
                {
                    char c = (char)Convert.ToInt32(match.Value.TrimStart(new char[] {'#'}), 16);
                    // Copies the text between the previous match and this one, then the decoded
                    // character; last then moves past the three-character escape.
                    decoded.Append(tmpString, last, match.Index - last).Append(c);
                    last = match.Index + match.Length;
                }
                // Appends the tail after the last match. For example, "A#0DB" becomes "A", '\r',
                // "B".
                tmpString = decoded.Append(tmpString, last, tmpString.Length - last).ToString();
            }

            return tmpString;
        }
        

        public ByteArrayBuilder DecodeDataFromTheInstrumentInByte(string dataIn)
        {
            // Only the first two characters select the format; 1= yields the unescaped text as
            // UTF-8 bytes, 3= yields hex pairs, and any other header throws
            // NotImplementedException.
            string headerData = dataIn.Substring(0, 2);
            if (headerData == "1=")
            {
                var tmpString = dataIn.TrimStartOnEq("1=");
                var matches = Regex.Matches(tmpString, @"[#]\w{2}");
                var decoded = new StringBuilder();
                int last = 0;
                foreach (Match match in matches)
                {
                    char c = (char)Convert.ToInt32(match.Value.TrimStart(new char[] { '#' }), 16);
                    decoded.Append(tmpString, last, match.Index - last).Append(c);
                    last = match.Index + match.Length;
                }
                tmpString = decoded.Append(tmpString, last, tmpString.Length - last).ToString();
                return new ByteArrayBuilder(System.Text.Encoding.UTF8.GetBytes(tmpString));

            }
            if (headerData == "3=")
            {
                var dataTmp = dataIn.TrimStartOnEq("3=");
                // Takes every even position and parses two characters there as one hex byte; for
                // example, "0AFF" gives the bytes 0x0A and 0xFF.
                return new ByteArrayBuilder(Enumerable.Range(0, dataTmp.Length)
                                 .Where(x => x % 2 == 0)
                                 .Select(x => Convert.ToByte(dataTmp.Substring(x, 2), 16))
                                 .ToArray());
            }

            throw new NotImplementedException();
        }

        /// <summary>
        /// Only Ascii and Hex are handled; any other encoding throws.
        /// </summary>
        public string EncodeDataForTheInstrument(byte[] dataIn, IppTransferEncoding encoding)
        {
            if (encoding == IppTransferEncoding.Ascii)
                return EncodeAsciiDataForTheInstrument(dataIn);

            if (encoding == IppTransferEncoding.Hex)
                return EncodeHexDataForTheInstrument(dataIn);

            throw new Exception("Not supported!");
        }
        #endregion


        #region private methods

        private static string EncodeAsciiDataForTheInstrument(byte[] dataIn)
        {
            var retString = Encoding.UTF8.GetString(dataIn);

            // '#' is replaced first so that the '#' of the later escapes is not escaped again; for
            // example, "a#b" becomes "a#23b", which the decoder turns back into "a#b".
            retString = retString.Replace("#", "#23")
                                .Replace("`", "#60")
                                .Replace("\r", "#0D")
                                .Replace("~", "#7E")
                                .Replace("^", "#5E")
                                .Replace("\0", "#00")
                                .Replace("ÿ", "#FF")
                                .Replace("þ", "#FE")
                                .Replace("ý", "#FD");

            return retString;
        }

        private static string EncodeHexDataForTheInstrument(IEnumerable<byte> dataIn)
        {
            // Each byte becomes two uppercase hex digits with no separator, so the bytes 0x0A and
            // 0xFF give "0AFF", the form the 3= decoder reads.
            return string.Join("", dataIn.Select(c => c.ToString("X2")));
        }

        #endregion

    }
}

/*
 * Maps an instrument's display-language name to the Windows code page its text uses, so instrument
 * text can be decoded or encoded correctly. The table is built once on first use and shared by
 * every caller. GetEncodingByLanguage is the only lookup. It needs an exact, case-sensitive match
 * on the language name.
 */
using System.Collections.Generic;
using System.Text;

namespace PhyInterface.BaseStructures
{
    public class InstrumentTextEncodings
    {
        static Dictionary<string, Encoding> _encodings;

        public static Dictionary<string, Encoding> XeEncodings
        {
            get
            {
                // The table is built lazily on the first read. An empty table also triggers a
                // rebuild, so callers always see the full set of entries.
                if (_encodings == null || _encodings.Count == 0)
                {
                    SetEncodings();
                }
                return _encodings;
            }
        }

        private static void SetEncodings()
        {
            _encodings = new Dictionary<string, Encoding>
            {
                {"ENGLISH", Encoding.GetEncoding(1252)},
                {"SLOVENSKO", Encoding.GetEncoding(1250)},
                {"DEUTSCH", Encoding.GetEncoding(1252)},
                {"ESPANOL", Encoding.GetEncoding(1252)},
                {"FRANCAIS", Encoding.GetEncoding(1252)},
                {"DANSK", Encoding.GetEncoding(1252)},
                {"NORSK", Encoding.GetEncoding(1252)},
                {"SVENSKA", Encoding.GetEncoding(1252)},
                {"HUNGARIAN", Encoding.GetEncoding(1250)},
                {"NEDERLANDS", Encoding.GetEncoding(1252)},
                {"SUOMI", Encoding.GetEncoding(1252)},
                {"POLSKI", Encoding.GetEncoding(1250)},
                {"ITALIANO", Encoding.GetEncoding(1252)},
                {"ČESKY", Encoding.GetEncoding(1250)},
                {"ÍSLENSKA", Encoding.GetEncoding(1252)},
                {"úéřáň", Encoding.GetEncoding(1255)},
                {"ĐÓŃŃĘČÉ", Encoding.GetEncoding(1251)},
                {"ĹËËÇÍÉĘÁ", Encoding.GetEncoding(1253)}
            };

        }

        public static Encoding GetEncodingByLanguage(string language)
        {
            // An unknown language returns null rather than throwing, so callers must check for
            // null. A null language makes ContainsKey throw ArgumentNullException.
            if (!XeEncodings.ContainsKey(language))  // you never know
            {
                return null;
            }
            return XeEncodings[language];
        }
    }
}

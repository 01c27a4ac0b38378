/*
 * Reports UTF-8 instead of the StringWriter default of UTF-16, so an XmlWriter writing to it
 * declares utf-8 in the XML declaration.
 */
using System.Text;
using System.IO;

namespace Manager.Util
{
    public class Utf8StringWriter : StringWriter
    {
        /// <summary>
        /// Encoding
        /// </summary>
        public override Encoding Encoding
        {
            get
            {
                return Encoding.UTF8;
            }
        }
    }
}

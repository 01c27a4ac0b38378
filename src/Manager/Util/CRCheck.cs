/*
 * Integrity checksum of the XML files the program writes (project files, autotest templates,
 * report templates and stored reports). The checksum is a CRC-32 of the document's unformatted
 * text without the root's Id attribute, which is where the checksum itself is stored; so it can be
 * computed before the attribute is set and checked after loading, whatever the formatting. Text
 * that is not XML is checked as it is. The stored form is the CRC as eight upper-case hex digits.
 */
using System;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using Ionic.Crc;

namespace Manager.Util
{
    public class CRCheck
    {
        private const string CrcSeparator = "\n#CRC:";

        /// <summary>
        /// The text the checksum covers: the XML without formatting and without the root's Id
        /// attribute.
        /// </summary>
        public string getContentForElsalixReportCrcChecking(string text)
        {
            XElement root;
            try
            {
                root = XElement.Parse(text, LoadOptions.None);
            }
            catch (XmlException)
            {
                return text;
            }
            return ContentOf(root);
        }

        private static string ContentOf(XElement element)
        {
            var copy = new XElement(element);
            copy.SetAttributeValue(MStructure.Id.ToString(), null);
            return copy.ToString(SaveOptions.DisableFormatting);
        }

        private string Crc(string content)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(content);
            var crc = new CRC32();
            crc.SlurpBlock(bytes, 0, bytes.Length);
            return crc.Crc32Result.ToString("X8");
        }

        /// <summary>
        /// Checksum of a document's text.
        /// </summary>
        public string Check(string text)
        {
            return Crc(getContentForElsalixReportCrcChecking(text));
        }

        public string CRCForString(string text)
        {
            return Check(text);
        }

        public string GetCRCString(string text)
        {
            return Check(text);
        }

        public string ComputeReportCRC(string text)
        {
            return Check(text);
        }

        public string OnlyCalc(string text)
        {
            return Check(text);
        }

        public string CalcThisTree(string text)
        {
            return Check(text);
        }

        /// <summary>
        /// Checksum of the element named rootName in the text (the root itself or its first
        /// descendant of that name).
        /// </summary>
        public string getCRC(string text, string rootName)
        {
            XElement root;
            try
            {
                root = XElement.Parse(text, LoadOptions.None);
            }
            catch (XmlException)
            {
                return Crc(text);
            }
            XElement element = root.Name.LocalName == rootName ? root : root.Descendants().FirstOrDefault(e => e.Name.LocalName == rootName) ?? root;
            return Crc(ContentOf(element));
        }

        /// <summary>
        /// The form in which a checksum is stored in the root's Id attribute.
        /// </summary>
        public string ToString(string crc)
        {
            return (crc ?? string.Empty).Trim().ToUpperInvariant();
        }

        public string StringForString(string crc)
        {
            return ToString(crc);
        }

        public string GetCRCId(string crc)
        {
            return ToString(crc);
        }

        public string getCRCHostID(string crc)
        {
            return ToString(crc);
        }

        /// <summary>
        /// True when the stored value matches the computed checksum.
        /// </summary>
        public bool IsValid(string stored, string crc)
        {
            return stored != null && crc != null && ToString(stored) == ToString(crc);
        }

        public bool IsEqual(string stored, string crc)
        {
            return IsValid(stored, crc);
        }

        public bool checkCRCHostID(string stored, string crc)
        {
            return IsValid(stored, crc);
        }

        /// <summary>
        /// Checks the stored value against the checksum of the given content.
        /// </summary>
        public bool CheckReportContentWithCrc(string stored, string content)
        {
            return IsValid(stored, Crc(content));
        }

        /// <summary>
        /// Appends the checksum of the text to it.
        /// </summary>
        public string AddCrcString(string text)
        {
            return text + CrcSeparator + Check(text);
        }

        /// <summary>
        /// Takes the checksum that AddCrcString appended off the text and returns it.
        /// </summary>
        public string RemoveCrcString(string text)
        {
            int index = text.LastIndexOf(CrcSeparator, StringComparison.Ordinal);
            return index < 0 ? string.Empty : text.Substring(index + CrcSeparator.Length);
        }
    }
}

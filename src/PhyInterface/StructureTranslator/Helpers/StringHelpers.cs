using System;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using System.Xml.Linq;

namespace PhyInterface.StructureTranslator.Helpers
{
    public static class StringHelpers
    {
        /// <summary>
        /// Turns the written escapes \r and \n into the line characters; real line characters stay.
        /// </summary>
        public static string EncodeNewLine(this string text)
        {
            if (text == null)
            {
                return null;
            }

            return text.Replace("\\r", "\r").Replace("\\n", "\n");
        }

        /// <summary>
        /// As EncodeNewLine, for values read from xml, where line characters are also written as character references.
        /// </summary>
        public static string EncodeNewLineFromXml(this string text)
        {
            if (text == null)
            {
                return null;
            }

            return text.Replace("&#13;", "\r").Replace("&#xD;", "\r").Replace("&#10;", "\n").Replace("&#xA;", "\n").EncodeNewLine();
        }

        /// <summary>
        /// Removes the leading prefix and the '=' that may follow it: "FILEDATA=1=.." gives "1=..".
        /// </summary>
        public static string TrimStartOnEq(this string text, string prefix)
        {
            if (text == null)
            {
                return null;
            }

            if (!string.IsNullOrEmpty(prefix) && text.StartsWith(prefix, StringComparison.Ordinal))
            {
                text = text.Substring(prefix.Length);
            }

            if (text.StartsWith("="))
            {
                text = text.Substring(1);
            }

            return text;
        }

        /// <summary>
        /// Removes the ending when the text ends with it.
        /// </summary>
        public static string RemoveFromEnd(this string text, string ending)
        {
            if (text == null || string.IsNullOrEmpty(ending) || !text.EndsWith(ending, StringComparison.Ordinal))
            {
                return text;
            }

            return text.Substring(0, text.Length - ending.Length);
        }

        public static T ToEnum<T>(this string value) where T : struct
        {
            return EnumHelper.ToEnum<T>(value);
        }

        /// <summary>
        /// True for null, for an empty or blank string, and for an xml element or attribute without a value.
        /// </summary>
        public static bool IsObjNullOrEmpty(this object obj)
        {
            if (obj == null)
            {
                return true;
            }

            var s = obj as string;
            if (s != null)
            {
                return string.IsNullOrWhiteSpace(s);
            }

            var element = obj as XElement;
            if (element != null)
            {
                return element.IsEmpty || string.IsNullOrWhiteSpace(element.Value);
            }

            var attribute = obj as XAttribute;
            if (attribute != null)
            {
                return string.IsNullOrWhiteSpace(attribute.Value);
            }

            return false;
        }

        /// <summary>
        /// Deep copy through binary serialization; the type must be serializable.
        /// </summary>
        public static object CloneObject(this object obj)
        {
            return RawCloning.CloneObject(obj);
        }
    }

    public static class EnumHelper
    {
        public static T ToEnum<T>(string value) where T : struct
        {
            return (T)Enum.Parse(typeof(T), value.Trim(), true);
        }
    }

    public static class RawCloning
    {
        public static object CloneObject(object obj)
        {
            if (obj == null)
            {
                return null;
            }

            using (var stream = new MemoryStream())
            {
                var formatter = new BinaryFormatter();
                formatter.Serialize(stream, obj);
                stream.Position = 0;
                return formatter.Deserialize(stream);
            }
        }
    }

    public static class RandomGenerator
    {
        private static readonly Random Random = new Random();
        private const string UpperAndDigits = "ABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789";
        private const string LowerCase = "abcdefghijklmnopqrstuvwxyz";

        /// <summary>
        /// A random text id of the given length, of letters and digits; lower-case letters only when asked.
        /// </summary>
        public static string Generate(int length, bool withLowerCase = true)
        {
            var chars = withLowerCase ? UpperAndDigits + LowerCase : UpperAndDigits;
            var sb = new StringBuilder(length);
            lock (Random)
            {
                for (var i = 0; i < length; i++)
                {
                    sb.Append(chars[Random.Next(chars.Length)]);
                }
            }

            return sb.ToString();
        }
    }

    public static class DateTimeHelpers
    {
        /// <summary>
        /// Whole months from the first date to the second.
        /// </summary>
        public static int MonthDifference(DateTime from, DateTime to)
        {
            return (to.Year - from.Year) * 12 + to.Month - from.Month;
        }
    }
}

/*
 * MD5 digests, as lower-case hex text, of a stream or of an XML element's unformatted text. The
 * lists write the digest into their header.
 */
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Linq;

namespace SmartHelpers
{
    public static class Md5Calculations
    {
        public static string CalculateHash(this XElement element)
        {
            using (var stream = new MemoryStream(Encoding.UTF8.GetBytes(element.ToString(SaveOptions.DisableFormatting))))
            {
                return CalculateHash(stream);
            }
        }

        public static string CalculateHash(Stream stream)
        {
            using (MD5 md5 = MD5.Create())
            {
                byte[] hash = md5.ComputeHash(stream);
                var sb = new StringBuilder(hash.Length * 2);
                foreach (byte b in hash)
                    sb.Append(b.ToString("x2"));
                return sb.ToString();
            }
        }
    }
}

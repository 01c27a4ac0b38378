/*
 * Decodes UTF-16 strings from a byte array that the static constructor loads once from a second
 * manifest resource. The strings use the same 1-, 2- or 4-byte length prefix as
 * EmbeddedBlobReader.ReadBlock. StringResources passes fixed offsets here to get its resource base
 * name and keys.
 */
using System; using System.IO; using System.Reflection; using System.Text;
#pragma warning disable 1591

namespace App.Localization
{
internal sealed class InternedStringPool
{
    internal static readonly byte[] Data;

    static InternedStringPool()
    {
        if (Data == null)
        {
            String resourceName = "QXBwbGljYXRpb25TdHJ1Y3R1cmVUcmFuc2xhdG9yJA==";
            byte[] nameBytes = Convert.FromBase64String(resourceName);
            resourceName = Encoding.UTF8.GetString(nameBytes, 0, nameBytes.Length);
            Stream resourceStream = Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceName);
            Data = BlobDecoder.Decode(97L, resourceStream);
        }
    }
    
    //Embeded string
    internal static string ReadString(int offset)
    {
        int length = 0;
        // The prefix rules are the same as in ReadBlock, and afterwards offset points at the first
        // text byte.
        if ((Data[offset] & 0x80) == 0)
        {
            length = Data[offset];
            ++offset;
        }
        else if ((Data[offset] & 0x40) == 0)
        {
            length = (Data[offset] & 0x7F) << 8;
            length |= Data[offset + 1];
            offset += 2;
        }
        else
        {
            length =
                (Data[offset] & 0x3F) << 24;
            length |= Data[offset + 1] <<
                                                 16;
            length |= Data[offset + 2] << 8;
            length |= Data[offset + 3];
            offset += 4;
        }

        if (length < 1)
        {
            return string.Empty;
        }

        // length counts bytes, not characters: Encoding.Unicode is UTF-16 little-endian, so a
        // length of 10 gives 5 characters.
        string value = Encoding.Unicode.GetString(Data,
                                                                                            offset,
                                                                                            length);
        // Interning means repeated reads of equal text return one shared instance, even though
        // each call decodes again.
        return string.Intern(value);
    }
}
}

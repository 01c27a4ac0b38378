/*
 * Reads numbers and length-prefixed byte blocks from one shared byte array, which the static
 * constructor fills once from a manifest resource of the executing assembly passed through
 * BlobDecoder.Decode. Each reader takes an absolute byte offset into that array, so callers must
 * already know its layout.
 */
using System; using System.IO; using System.Reflection; using System.Text;
#pragma warning disable 1591

namespace App.Localization
{
internal sealed class EmbeddedBlobReader
{
    internal static readonly byte[] Data;
    
    internal readonly int Marker;

    /// <summary>
    /// Runs once, before the first static member is used. The resource name is stored as Base64 and
    /// is turned into UTF-8 text before the lookup.
    /// </summary>
    static EmbeddedBlobReader()
    {
        if (Data == null)
        {
            String resourceName = "QXBwbGljYXRpb25TdHJ1Y3R1cmVUcmFuc2xhdG9yJQ==";
            byte[] nameBytes = Convert.FromBase64String(resourceName);
            resourceName = Encoding.UTF8.GetString(nameBytes, 0, nameBytes.Length);
            Stream resourceStream = Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceName);
            Data = BlobDecoder.Decode(97L, resourceStream);
        }
    }
    
    //Embeded int
    internal static int ReadInt32(int offset)
    {
        // BitConverter uses the machine's byte order, and it throws if offset plus the value's
        // size goes past the end of Data.
        return BitConverter.ToInt32(Data, offset);
    }
    
    //Embeded long
    internal static long ReadInt64(int offset)
    {
        return BitConverter.ToInt64(Data, offset);
    }
    
    //Embeded float
    internal static float ReadSingle(int offset)
    {
        return BitConverter.ToSingle(Data, offset);
    }
    
    //Embeded double
    internal static double ReadDouble(int offset)
    {
        return BitConverter.ToDouble(Data, offset);
    }
    
    //Embeded array
    internal static void ReadBlock(Array target, int offset)
    {
        int length = 0;
        // The prefix is 1, 2 or 4 bytes, chosen by the top bits. With 0xxxxxxx it holds 0 to 127,
        // with 10xxxxxx plus one more byte it holds 14 bits, and with 11xxxxxx plus three more
        // bytes it holds 30 bits; for example, 0x81 0x02 gives (1<<8)|2 = 258.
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

        // A zero length leaves target unchanged.
        if (length < 1)
        {
            return;
        }

        // Copies length bytes into target starting at its index 0, so target must be a primitive
        // array with room for that many bytes.
        Buffer.BlockCopy(Data, offset,
                                                    target, 0, length);
    }
}
}

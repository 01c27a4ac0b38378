/*
 * Declares the text encodings used for instrument file transfer and the contract that decodes
 * instrument text and encodes outgoing bytes.
 */
using PhyInterface.StructureTranslator.Helpers;

namespace PhyInterface.StructureTranslator.BaseObjectsAndInterfaces.Ipp.IppInterfaces
{
    public enum IppTransferEncoding
    {
        Ascii = 1,
        Base64 = 2,
        Hex = 3,
        /// <summary>
        /// Alias of Ascii, sharing the value 1.
        /// </summary>
        A7Bit = Ascii,
    }

    public interface IIppPacketEncoderInterfaces
    {
        string DecodeDataFromTheInstrumentInString(string dataIn);
        ByteArrayBuilder DecodeDataFromTheInstrumentInByte(string dataIn);
        string EncodeDataForTheInstrument(byte[] dataIn, IppTransferEncoding encoding);
    }
}

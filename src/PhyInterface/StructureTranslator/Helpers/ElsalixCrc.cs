using System.Text;

namespace PhyInterface.StructureTranslator.Helpers
{
    /// <summary>
    /// The check sum written after ";!" on the instrument's record lines: CRC-16 (as the IPP frames use) over the encoded line, as four upper-case hex digits.
    /// </summary>
    public static class ElsalixCrc
    {
        public static string ReturnInHex(string line, Encoding encoding)
        {
            return new global::Ipp.Crc16().CalculateCrc16(encoding.GetBytes(line)).ToString("X4");
        }
    }
}

/*
 * The constructor fills a 256-entry table once, and CalculateCrc16 then passes each buffer byte
 * through GetCrc16, which shifts the running value down a byte and xors in a table entry.
 */
using System;
using System.Collections.Generic;

namespace Ipp
{
    public class Crc16
    {
        private UInt16[] crc16Table;
        private void GenerateCrc16Table()
        {
            crc16Table = new UInt16[256];
            UInt16 polynomial = 0x8408;
            // Each entry is its index shifted right eight times, xoring in the polynomial whenever
            // a 1 bit falls off.
            for (UInt16 i = 0; i < 256; ++i)
            {
                UInt16 value = i;
                for (UInt16 j = 8; j >= 1; --j)
                {
                    if ((value & 1) == 1)
                        value = (UInt16)((value >> 1) ^ polynomial);
                    else
                        value >>= 1;
                }
                crc16Table[i] = value;
            }
        }
        private UInt16 GetCrc16(UInt16 oldCrc, byte data)
        {
            // The table index is the running value's low byte xored with the data byte.
            return (UInt16)((oldCrc >> 8 & 0xffffff) ^
                crc16Table[(oldCrc ^ data) & 0xff]);
        }
        public UInt16 CalculateCrc16(IList<byte> buffer)
        {
            UInt16 crc = 0xffff;
            // For an empty buffer the loop is skipped and the result is 0xffff ^ 0xffff = 0.
            for (int i = 0; i < buffer.Count; ++i)
            {
                crc = GetCrc16(crc, buffer[i]);
            }
            crc ^= 0xffff;
            return crc;
        }

        private void Initialize() { GenerateCrc16Table(); }
        public Crc16() { Initialize(); }
    }
}

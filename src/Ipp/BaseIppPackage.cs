/*
 * Builds and parses framed packets of single-byte fields: a '~' start byte, a command byte from
 * the subclass, four address bytes (from device, to device, source port, destination port), a
 * packet id character, subclass data, an optional '!' with four hex CRC digits, and a '^' end
 * byte. Serialize writes that frame from the fields and the abstract Command and AdditionalData
 * members. The byte-array constructor reads the header back and records whether the CRC matched,
 * did not match, or was absent. Subclasses parse their own data after the base constructor has
 * run, and they decide DemandAcknowledge and GetContent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Ipp
{ 
    public abstract class BaseIppPackage : IIppPackage
    {
        /// <summary>
        /// The parsing constructor checks this constant directly; subclasses raise the limit
        /// through MinPackageSize and must recheck it themselves.
        /// </summary>
        private const int MIN_PACKAGE_SIZE = 8;
        
        private char fromDevice;
        private char toDevice;
        private char srcPort;
        private char dstPort;
        private PacketTypeId packetId;
        private CrcStatusType crcStatus;

        /// <summary>
        /// '!' marks where the four CRC digits begin; NoAck frames carry neither the separator nor
        /// the digits.
        /// </summary>
        private const char CRC_SEPARATOR_VALUE = '!';
        public const char PACKAGE_START_VALUE = '~';
        public const char PACKAGE_END_VALUE = '^';

        protected abstract char Command { get; }
        
        protected abstract byte[] AdditionalData { get; }

        public class ParseException : Exception
        {
            private byte[] serializedPackage;

            public ParseException(byte[] serializedPackage)
                : base("Error parsing ipp package!")
            {
                this.serializedPackage = serializedPackage;
            }
        }

        public class CrcException : Exception
        {
            private byte[] serializedPackage;

            public CrcException(byte[] serializedPackage)
                : base("Error calculating crc!")
            {
                this.serializedPackage = serializedPackage;
            }
        }

        /// <summary>
        /// Maps Zero, One and NoAck to '0', '1' and 'N'. None has no wire character, so serializing
        /// a package whose PacketId is None throws ArgumentException.
        /// </summary>
        private char fromPacketId(PacketTypeId value)
        {
            if (packetId == PacketTypeId.One)
            {
                return '1';
            }
            else if (packetId == PacketTypeId.Zero)
            {
                return '0';
            }
            else if (packetId == PacketTypeId.NoAck)
            {
                return 'N';
            }
            else
            {
                throw new ArgumentException("Unknown packet id!");
            }
        }

        /// <summary>
        /// An unknown id byte throws ArgumentException rather than ParseException, so a caller
        /// catching only ParseException will not see it.
        /// </summary>
        private PacketTypeId toPacketId(char value)
        {
            if (value == '1')
            {
                return PacketTypeId.One;
            }
            else if (value == '0')
            {
                return PacketTypeId.Zero;
            }
            else if (value == 'N')
            {
                return PacketTypeId.NoAck;
            }
            else
            {
                throw new ArgumentException("Unknown packet id!");
            }
        }

        protected virtual int MinPackageSize
        {
            get
            {
                return MIN_PACKAGE_SIZE;
            }
        }

        /// <summary>
        /// The CRC travels as text: the Crc16 result is formatted as uppercase hex padded to at
        /// least four digits and then taken as UTF-8 bytes, so 0x1A2B gives the bytes of "1A2B".
        /// </summary>
        protected byte[] GetCrc16(IList<byte> data)
        {
            var crc16 = new Crc16();
            uint crcValue = crc16.CalculateCrc16(data);
            return Encoding.UTF8.GetBytes(crcValue.ToString("X4"));
        }

        public BaseIppPackage(char fromDevice, char toDevice, char srcPort, char dstPort)
        {
            this.fromDevice = fromDevice;
            this.toDevice = toDevice;
            this.srcPort = srcPort;
            this.dstPort = dstPort;
            // New packages start with id Zero and CRC status Valid; only the parsing constructor
            // ever sets Invalid or Missing.
            this.packetId = PacketTypeId.Zero;
            this.crcStatus = CrcStatusType.Valid;
        }

        public BaseIppPackage(byte[] serializedPackage)
        {
            // The length must exceed 8, which guarantees that indexes 0 through 6 and the CRC
            // separator index all exist.
            if (serializedPackage.Length <= MIN_PACKAGE_SIZE)
            {
                throw new ParseException(serializedPackage);
            }
            if ((serializedPackage[0] != PACKAGE_START_VALUE) || (serializedPackage[serializedPackage.Length - 1] != PACKAGE_END_VALUE))
            {
                throw new ParseException(serializedPackage);
            }

            // Byte 1 holds the command and is not read here; the header fields come from fixed
            // positions 2 to 6.
            fromDevice = (char)serializedPackage[2];
            toDevice = (char)serializedPackage[3];
            srcPort = (char)serializedPackage[4];
            dstPort = (char)serializedPackage[5];
            packetId = toPacketId((char)serializedPackage[6]);

            // The CRC tail is '!', four digits, then '^'. In a 20-byte frame the separator sits at
            // 14, the digits at 15 to 18 and the end byte at 19.
            int crcSeparatorIndex = serializedPackage.Length - 1 - 5;
            // NoAck frames are never checked, even when a '!' happens to sit six bytes from the
            // end; they and frames without a separator get Missing.
            if ((serializedPackage[crcSeparatorIndex] == CRC_SEPARATOR_VALUE) && (packetId != PacketTypeId.NoAck))
            {
                var data = serializedPackage.ToList();
                var validCrc = data.GetRange(serializedPackage.Length - 1 - 4, 4);
                // Everything before the separator is checked, start byte included (indexes 0 to 13
                // in the 20-byte example), which is the same range Serialize hashes.
                var checkableData = data.GetRange(0, data.Count - 1 - 5);
                var calculatedCrc = GetCrc16(checkableData).ToList();

                if (validCrc.SequenceEqual(calculatedCrc))
                {
                    crcStatus = CrcStatusType.Valid;
                }
                else
                {
                    crcStatus = CrcStatusType.Invalid;
                }
            }
            else
            {
                crcStatus = CrcStatusType.Missing;
            }
        }

        public char FromDevice
        {
            get
            {
                return fromDevice;
            }
        }

        public char ToDevice
        {
            get
            {
                return toDevice;
            }
        }

        public char SrcPort
        {
            get
            {
                return srcPort;
            }
        }

        public char DstPort
        {
            get
            {
                return dstPort;
            }
        }

        public PacketTypeId PacketId
        {
            get
            {
                return packetId;
            }
            set
            {
                packetId = value;
            }
        }

        /// <summary>
        /// None is the default value and has no wire character.
        /// </summary>
        public enum PacketTypeId
        {
            None = 0,
            Zero = 1,
            One = 2,
            NoAck = 3,
        }

        public enum CrcStatusType
        {
            Valid = 0,
            Invalid = 1,
            Missing = 2,
        }

        public CrcStatusType CrcStatus
        {
            get
            {
                return crcStatus;
            }
        }
        
        /// <summary>
        /// The CRC covers the start byte through AdditionalData and goes in before the end byte,
        /// matching the range the parsing constructor checks. AdditionalData is read twice, so a
        /// getter that builds a new array builds it twice.
        /// </summary>
        public byte[] Serialize()
        {
            List<byte> serializedValues = new List<byte>();

            serializedValues.Add((byte)PACKAGE_START_VALUE);
            serializedValues.Add((byte)Command);
            serializedValues.Add((byte)fromDevice);
            serializedValues.Add((byte)toDevice);
            serializedValues.Add((byte)srcPort);
            serializedValues.Add((byte)dstPort);
            serializedValues.Add((byte)fromPacketId(packetId));

            if (AdditionalData != null)
            {
                serializedValues.AddRange(AdditionalData);
            }

            if (packetId != PacketTypeId.NoAck)
            {
                byte[] crc = GetCrc16(serializedValues);

                serializedValues.Add((byte)CRC_SEPARATOR_VALUE);
                serializedValues.AddRange(crc);
            }

            serializedValues.Add((byte)PACKAGE_END_VALUE);

            return serializedValues.ToArray();
        }

        /// <summary>
        /// Subclasses decide both the payload they expose and whether the package expects an
        /// acknowledgement.
        /// </summary>
        public abstract IList<byte> GetContent();

        public abstract bool DemandAcknowledge { get; }
    }
}

/*
 * Extends the base frame with a data section made of an encoding character ('A', 'H' or '6'), a
 * '{', the encoded content and a '}'. Three nested encoders handle this: one escapes marker bytes,
 * one writes plain hex, and one uses Base64. getEncoder picks one of them from the Encoding value,
 * both when AdditionalData serializes and when the parsing constructor decodes. The parsing
 * constructor lets the base class check the frame and CRC first. It extracts content only when the
 * CRC status is not Invalid.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Ipp
{
    public abstract class DataIppPackage : BaseIppPackage
    {
        private const char DATA_START_VALUE = '{';
        private const char DATA_END_VALUE = '}';
        private const char HEX_INDICATOR_VALUE = '#';

        /// <summary>
        /// This enum hides System.Text.Encoding inside the class, which is why the nested encoders
        /// spell out System.Text.Encoding.UTF8.
        /// </summary>
        public enum Encoding
        {
            Utf8 = 0,
            Hex = 1,
            Base64 = 2,
        }

        private IList<byte> content;
        private Encoding encoding;

        private char fromEncoding(Encoding value)
        {
            switch (value)
            {
                case Encoding.Utf8:
                    return 'A';
                case Encoding.Hex:
                    return 'H';
                case Encoding.Base64:
                    return '6';
            }
            throw new ArgumentException("Unknown encoding!");
        }

        private Encoding toEnconding(char value)
        {
            switch (value)
            {
                case 'A':
                    return Encoding.Utf8;
                case 'H':
                    return Encoding.Hex;
                case '6':
                    return Encoding.Base64;
            }
            throw new ArgumentException("Unknown encoding!");
        }

        /// <summary>
        /// This is built fresh on every read: the encoding character, '{', the encoded content
        /// (nothing when content is null), then '}'. With Hex encoding, the bytes 0x01 0xFF give
        /// the characters "H{01FF}".
        /// </summary>
        protected override byte[] AdditionalData
        {
            get
            {
                List<byte> additonalData = new List<byte>();

                additonalData.Add((byte)fromEncoding(encoding));
                additonalData.Add((byte)DATA_START_VALUE);

                IEncoder encoder = getEncoder(encoding);
                if (content != null)
                {
                    additonalData.AddRange(encoder.Encode(content));
                }
            
                additonalData.Add((byte)DATA_END_VALUE);

                return additonalData.ToArray();
            }
        }

        /// <summary>
        /// The data section adds three bytes to the base frame: the encoding character and the two
        /// braces.
        /// </summary>
        protected override int MinPackageSize
        {
            get
            {
                return base.MinPackageSize + 3;
            }
        }

        public override bool DemandAcknowledge
        {
            get
            {
                return !(this.PacketId == PacketTypeId.NoAck);
            }
        }
        
        public interface IEncoder
        {
            IList<byte> Encode(IList<byte> value);
            IList<byte> Decode(IList<byte> value);
        }

        /// <summary>
        /// Utf8 maps to AsciiEncoder, and any value outside the enum also falls back to it instead
        /// of throwing.
        /// </summary>
        private IEncoder getEncoder(Encoding encoding)
        {
            switch (encoding)
            {
                case Encoding.Utf8:
                    return new AsciiEncoder();
                case Encoding.Hex:
                    return new HexEncoder();
                case Encoding.Base64:
                    return new Base64Encoder();
            }
            return new AsciiEncoder();
        }

        /// <summary>
        /// Most bytes stay as they are. The frame, brace and '#' markers, the textual line
        /// terminator and the values 253 to 255 are each written as '#' plus two uppercase hex
        /// digits, so '~' (0x7E) becomes "#7E". Because '#' itself is escaped, Decode can treat
        /// every '#' as the start of an escape.
        /// </summary>
        public class AsciiEncoder : IEncoder
        {
            private readonly byte[] specialValues = { (byte)PACKAGE_START_VALUE, (byte)PACKAGE_END_VALUE, (byte)TextualIppPackage.LineTerminator, (byte)HEX_INDICATOR_VALUE, 255, 254, 253, (byte)DATA_START_VALUE, (byte)DATA_END_VALUE };

            public IList<byte> Encode(IList<byte> values)
            {
                List<byte> newValues = new List<byte>(values.Count);

                for (int i = 0; i < values.Count; i++)
                {
                    if (specialValues.Contains(values[i]))
                    {
                        // dopln hex indikator
                        newValues.Add((byte)HEX_INDICATOR_VALUE);
                        newValues.AddRange(System.Text.Encoding.UTF8.GetBytes(values[i].ToString("X2")));
                    }
                    else
                    {
                        newValues.Add(values[i]);
                    }
                }

                return newValues;
            }

            /// <summary>
            /// Each '#' is expected to be followed by two hex digits, so "#7E" decodes back to the
            /// single byte 0x7E.
            /// </summary>
            public IList<byte> Decode(IList<byte> values)
            {
                List<byte> newValues = new List<byte>(values.Count);

                for (int i = 0; i < values.Count; i++)
                {
                    if (values[i] == HEX_INDICATOR_VALUE)
                    {
                        StringBuilder hexSb = new StringBuilder();
                        // musime se premacknout o jeden dal..
                        i = i + 1;
                        hexSb.Append((char)values[i]);
                        i = i + 1;
                        hexSb.Append((char)values[i]);

                        int value = Convert.ToInt32(hexSb.ToString(), 16);
                        newValues.Add(Convert.ToByte(value));
                    }
                    else
                    {
                        newValues.Add(values[i]);
                    }
                }
                return newValues;
            }
        }

        /// <summary>
        /// Every byte becomes two uppercase hex digits, so 0x0A becomes "0A", and the output never
        /// contains braces or frame markers.
        /// </summary>
        public class HexEncoder : IEncoder
        {
            public IList<byte> Encode(IList<byte> values)
            {
                List<byte> newValues = new List<byte>(values.Count);
                for (int i = 0; i < values.Count; i++)
                {
                    newValues.AddRange(System.Text.Encoding.UTF8.GetBytes(values[i].ToString("X2")));
                }
                return newValues;
            }

            /// <summary>
            /// Input is read in pairs, so it must hold an even count of hex digits.
            /// </summary>
            public IList<byte> Decode(IList<byte> values)
            {
                List<byte> newValues = new List<byte>(values.Count);
                for (int i = 0; i < values.Count; i = i + 2)
                {
                    int value = Convert.ToInt32(new string(new char[] { (char)values[i], (char)values[i + 1] }), 16);
                    newValues.Add(Convert.ToByte(value));
                }
                return newValues;
            }
        }


        public class Base64Encoder : IEncoder
        {
            public IList<byte> Encode(IList<byte> values)
            {
                // Base64 writes four characters for each started group of three bytes, so this
                // rounds floor(4n/3) up to a multiple of four. For 5 bytes: 6.67, then 6, then 8
                // characters. For 2 bytes: 2.67, then 2, then 4.
                long charCount = (long)(4 / 3.0 * (double)values.Count);
                if (charCount % 4 != 0)
                {
                    charCount = charCount + (4 - (charCount % 4));
                }
                char[] result = new char[charCount];
                Convert.ToBase64CharArray(values.ToArray(), 0, values.Count, result, 0);
                return System.Text.Encoding.UTF8.GetBytes(result);
            }

            public IList<byte> Decode(IList<byte> values)
            {
                // Base64 text is ASCII, so decoding the bytes as UTF-8 yields one char per byte,
                // and values.Count equals the character count.
                return Convert.FromBase64CharArray(System.Text.Encoding.UTF8.GetChars(values.ToArray()), 0, values.Count);
            }
        }

        /// <summary>
        /// This is null when the package was built with null content, or was parsed with an empty
        /// data section or an Invalid CRC.
        /// </summary>
        public override IList<byte> GetContent()
        {
            return content;
        }

        public DataIppPackage(char fromDevice, char toDevice, char srcPort, char dstPort, IList<byte> content, Encoding encoding)
            : base(fromDevice, toDevice, srcPort, dstPort)
        {
            // The caller's list is stored by reference, so later changes to it show up in later
            // Serialize calls.
            this.content = content;
            this.encoding = encoding;
        }

        public DataIppPackage(byte[] serializedPackage)
            : base(serializedPackage)
        {
            // This runs after the base constructor, so the 11-byte limit applies only after the
            // 8-byte check, the start and end markers and the packet id have passed.
            if (serializedPackage.Length <= MinPackageSize)
            {
                throw new ParseException(serializedPackage);
            }

            if (this.CrcStatus != CrcStatusType.Invalid)
            {
                // Byte 7 is the first byte after the base header; an unknown encoding character
                // throws ArgumentException.
                encoding = toEnconding((char)serializedPackage[7]);

                List<byte> contentData = new List<byte>(serializedPackage.Length);

                // Bytes are collected after a '{' and the scan stops at the first '}'. '{' bytes
                // are skipped wherever they occur, and a '}' seen before any '{' ends the scan
                // with nothing collected. Encoded content holds no braces, because each encoder
                // either escapes them or never produces them.
                bool readFlag = false;
                for (int i = 0; i < serializedPackage.Length; i++)
                {
                    if (serializedPackage[i] == DATA_START_VALUE)
                    {
                        readFlag = true;
                        continue;
                    }
                    else if (serializedPackage[i] == DATA_END_VALUE)
                    {
                        break;
                    }
                    if (readFlag)
                    {
                        contentData.Add(serializedPackage[i]);
                    }
                }
                // An empty "{}" section gives null content rather than an empty list.
                if (contentData.Count > 0)
                {
                    IEncoder encoder = this.getEncoder(encoding);
                    content = encoder.Decode(contentData);
                }
                else
                {
                    content = null;
                }
            }
            else
            {
                // With an Invalid CRC the data section is ignored: content stays null and encoding
                // defaults to Utf8.
                content = null;
                encoding = Encoding.Utf8;
            }
        }
    }
}

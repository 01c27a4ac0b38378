using System.Collections.Generic;

namespace PhyInterface.StructureTranslator.Helpers
{
    /// <summary>
    /// Collects bytes received or read in blocks.
    /// </summary>
    public class ByteArrayBuilder
    {
        private readonly List<byte> _data = new List<byte>();

        public ByteArrayBuilder()
        {
        }

        public ByteArrayBuilder(byte[] data)
        {
            if (data != null)
            {
                _data.AddRange(data);
            }
        }

        public int Length
        {
            get { return _data.Count; }
        }

        /// <summary>
        /// Appends the bytes; with clear set, the bytes replace what was held.
        /// </summary>
        public ByteArrayBuilder Append(byte[] data, bool clear)
        {
            if (clear)
            {
                _data.Clear();
            }

            if (data != null)
            {
                _data.AddRange(data);
            }

            return this;
        }

        public byte[] ToArray()
        {
            return _data.ToArray();
        }
    }
}

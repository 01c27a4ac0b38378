/*
 * Copies an object graph by a binary round trip in memory. SerializeToStream writes the object
 * into a new MemoryStream, and DeserializeFromStream reads a new graph back from that stream.
 */
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;

namespace InterLayer
{
    public class CloningHack
    {
       public static MemoryStream SerializeToStream(object o)
        {
            MemoryStream stream = new MemoryStream();
            IFormatter formatter = new BinaryFormatter();
            formatter.Serialize(stream, o);
            return stream;
        }

        public static object DeserializeFromStream(MemoryStream stream)
        {
            IFormatter formatter = new BinaryFormatter();
            // After writing, the position sits at the end, so the stream is rewound before
            // reading.
            stream.Seek(0, SeekOrigin.Begin);
            return formatter.Deserialize(stream);
        }
    }
}

/*
 * Deep copy of a serializable object graph through binary serialization.
 */
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace SmartHelpers
{
    /// <summary>
    /// Round-trips source through in-memory binary serialization, so the result shares no objects
    /// with the source; every type reached must be serializable.
    /// </summary>
    public static class ObjectCopier
    {
        public static T Clone<T>(T source)
        {
            if (ReferenceEquals(source, null))
                return default(T);
            var formatter = new BinaryFormatter();
            using (var stream = new MemoryStream())
            {
                formatter.Serialize(stream, source);
                // Rewinds so Deserialize reads from the first byte.
                stream.Position = 0;
                return (T)formatter.Deserialize(stream);
            }
        }
    }
}

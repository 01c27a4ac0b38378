using System.IO;

namespace Manager.Util
{
    public static class MStream
    {
        /// <summary>
        /// Copies the rest of one stream into another.
        /// </summary>
        public static void CopyStream(Stream input, Stream output)
        {
            byte[] buffer = new byte[32768];
            int read;
            while ((read = input.Read(buffer, 0, buffer.Length)) > 0)
            {
                output.Write(buffer, 0, read);
            }
        }
    }
}

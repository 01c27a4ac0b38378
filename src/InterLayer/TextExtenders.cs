/*
 * Formats an int as a zero-padded name of at least eight digits. For example, 42 becomes
 * "00000042", 123456789 keeps all nine digits, and -5 becomes "-00000005".
 */
namespace InterLayer
{
    public static class TextExtenders
    {
        /// <summary>
        /// Pad with zeros so that it is 8 characters long
        /// </summary>
        /// <param name="dataIn"></param>
        /// <returns></returns>
        public static string ToTreeViewName(this int dataIn)
        {
            return dataIn.ToString("00000000");
        }
    }
}

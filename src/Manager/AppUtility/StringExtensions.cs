namespace Manager.AppUtility
{
    public static class StringExtensions
    {
        /// <summary>
        /// The number the text holds, or 0 when it holds none.
        /// </summary>
        public static int GetIntOrDefault(this string value)
        {
            int result;
            return int.TryParse(value, out result) ? result : 0;
        }
    }
}

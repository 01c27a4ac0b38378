/*
 * Random keys for new groups and tree nodes.
 */
using System;
using System.Text;

namespace SmartHelpers.Randomizer
{
    public static class StringRandomizer
    {
        private const string Upper = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";
        private const string Lower = "abcdefghijklmnopqrstuvwxyz";
        private const string Digits = "0123456789";
        private static readonly Random Random = new Random();

        /// <summary>
        /// Upper-case letters only.
        /// </summary>
        public static string RandomString(int length)
        {
            return Build(Upper, length);
        }

        /// <summary>
        /// Upper- and lower-case letters, and digits too when withNumbers is set.
        /// </summary>
        public static string RandomStringUpperLower(int length, bool withNumbers)
        {
            return Build(Upper + Lower + (withNumbers ? Digits : string.Empty), length);
        }

        private static string Build(string alphabet, int length)
        {
            var sb = new StringBuilder(length);
            lock (Random)
            {
                for (int i = 0; i < length; i++)
                    sb.Append(alphabet[Random.Next(alphabet.Length)]);
            }
            return sb.ToString();
        }
    }
}

/*
 * Builds random strings from one shared Random that is seeded from the clock.
 */
using System;
using System.Linq;
using System.Text;

namespace InterLayer
{
    public class RandomGen
    {
        /// <summary>
        /// The long tick count is cast to int without overflow checking, so only its low 32 bits
        /// become the seed.
        /// </summary>
        private static Random random = new Random((int)DateTime.Now.Ticks);
        public const int TreeViewNameSize = 32;
        //generates a random string with the given length
        public static string RandomString(int size)
        {
            if (random == null)
            {
                random = new Random((int)DateTime.Now.Ticks);
            }
            StringBuilder builder = new StringBuilder();
            char ch;
            for (int i = 0; i < size; i++)
            {
                // NextDouble returns a value r in [0,1), so Math.Floor(26*r+65) lies in 65..90 and
                // Convert.ToChar turns it into A..Z. For example, r=0.5 gives 78, which is 'N'.
                ch = Convert.ToChar(Convert.ToInt32(Math.Floor(26 * random.NextDouble() + 65)));
                builder.Append(ch);
            }
            return builder.ToString();
        }
    }
}

/*
 * String extensions that turn text into Base64 of its UTF-8 bytes and back; decoding throws
 * FormatException when the input is not valid Base64.
 */
namespace InterLayer.Helpers
{
    using System;
    using System.Text;

    public static class Base64Encoders
    {
        public static string Base64Encode(this string plainText)
        {
            var plainStringBytes = System.Text.Encoding.UTF8.GetBytes(plainText);
            return System.Convert.ToBase64String(plainStringBytes);
        }

        public static string Base64Decode(this string base64EncodedData)
        {
            var base64EncodedBytes = System.Convert.FromBase64String(base64EncodedData);
            return System.Text.Encoding.UTF8.GetString(base64EncodedBytes);
        }

    }
}

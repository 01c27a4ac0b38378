/*
 * Picture helpers: pictures kept in files and archives are stored as JPEG, in reports as Base64
 * text of the encoded image.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;

namespace Manager.Util
{
    public static class MImage
    {
        /// <summary>
        /// A copy scaled to fit inside width x height, keeping its proportions.
        /// </summary>
        public static Image Resize(Image image, int width, int height)
        {
            double scale = Math.Min((double)width / image.Width, (double)height / image.Height);
            int newWidth = Math.Max(1, (int)Math.Round(image.Width * scale));
            int newHeight = Math.Max(1, (int)Math.Round(image.Height * scale));
            var result = new Bitmap(newWidth, newHeight);
            using (Graphics graphics = Graphics.FromImage(result))
            {
                graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
                graphics.DrawImage(image, 0, 0, newWidth, newHeight);
            }
            return result;
        }

        /// <summary>
        /// The image encoded in the given format, in a stream positioned at its start.
        /// </summary>
        public static Stream ToStream(Image image, ImageFormat format)
        {
            var stream = new MemoryStream();
            image.Save(stream, format);
            stream.Position = 0;
            return stream;
        }

        public static string ImageToBase64(Image image, ImageFormat format)
        {
            using (var stream = new MemoryStream())
            {
                image.Save(stream, format);
                return Convert.ToBase64String(stream.ToArray());
            }
        }

        public static Image Base64ToImage(string base64)
        {
            byte[] bytes = Convert.FromBase64String(base64);
            using (var stream = new MemoryStream(bytes))
            {
                // A copy, so the image does not depend on the stream closed here.
                return new Bitmap(Image.FromStream(stream));
            }
        }
    }

    public static class MAssembly
    {
        /// <summary>
        /// The simple name of the assembly that defines the type; report plug-ins use it as their
        /// certificate name.
        /// </summary>
        public static string GetAssemblyName(Type type)
        {
            return type.Assembly.GetName().Name;
        }
    }
}

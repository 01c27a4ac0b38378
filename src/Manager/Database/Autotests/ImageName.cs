using System;
using System.Drawing;
using System.IO;

namespace Manager.Database.Autotests
{
    /// <summary>
    /// The picture of an autotest (or of a step command) and the name it is kept under in the
    /// template's image folder.
    /// </summary>
    public class ImageName
    {
        public ImageName()
        {
        }

        /// <summary>
        /// Loads the picture from the file; a file that is not a picture throws.
        /// </summary>
        public ImageName(string fileName)
        {
            rName = Path.GetFileName(fileName);
            using (Image image = System.Drawing.Image.FromFile(fileName))
            {
                rStream = new Bitmap(image);
            }
        }

        public Image rStream { get; set; }

        public string rName { get; set; }

        public Image Image
        {
            get { return rStream; }
        }
    }

    /// <summary>
    /// Ids of new autotests.
    /// </summary>
    internal static class IdGenerator
    {
        public static string CreateUniqueId()
        {
            return Guid.NewGuid().ToString().Replace("-", "");
        }
    }
}

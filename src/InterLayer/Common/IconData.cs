/*
 * Wraps the file of an icon in one settable FileInfo property.
 */
using System.IO;
using InterLayer.Common.Errors;

namespace InterLayer.Common
{
    public class IconData
    {
        public FileInfo IconFile { get; set; }
    }
}

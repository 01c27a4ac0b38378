using System.Drawing;

namespace Manager.Util.IconPack
{
    public static class IconHelper
    {
        /// <summary>
        /// The image of the icon whose size comes closest to the asked size.
        /// </summary>
        public static Icon GetBestFitIcon(Icon icon, Size size)
        {
            return new Icon(icon, size);
        }
    }
}

/*
 * Holds one shared public color, parsed once from an HTML hex string.
 */
using System.Drawing;

namespace InterLayer.GuiRelated
{
    public class ColorDefines
    {

        public static Color NotInRegionColor = ColorTranslator.FromHtml("#87CEEB");
    }
}

/*
 * Converts a boolean to bar item visibility: true gives Always and false gives Never.
 */
using DevExpress.XtraBars;
namespace Manager.DevHelper
{
    public static class XtraHelper
    {
        public static BarItemVisibility GetVisibility(bool enabled)
        {
            if (enabled)
            {
                return BarItemVisibility.Always;
            }
            return BarItemVisibility.Never;
        }
    }

}

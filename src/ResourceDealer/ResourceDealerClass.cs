/*
 * Supplies the application's embedded home icon and turns enum types or values into display text
 * through EnumToHumanReadableConverter. Every lookup passes this assembly's resource manager, so
 * translations come from its resources. All members are static and share no state.
 */
using Manager.Util;
using Manager.Util.IconPack;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;

namespace ResourceDealer
{
    public class ResourceDealerClass
    {
        public static Icon GetIcon()
        {
            return Properties.Resources.home;
        }

        public static Bitmap GetIconBitmap()
        {
            // Asks IconHelper for the home icon image that best fits 64 by 64 pixels before
            // converting it to a bitmap.
            return IconHelper.GetBestFitIcon(Properties.Resources.home, new Size(64, 64)).ToBitmap();
        }

        public static List<HumanReadablePair> GetHumanReadablePreparedDatasource(Type enumType)
        {
            return EnumToHumanReadableConverter.Convert(enumType, Properties.Resources.ResourceManager);
        }
        
        public static List<HumanReadablePair> GetHumanReadablePreparedDatasourceInt(Type enumType)
        {
            return EnumToHumanReadableConverter.Convert(enumType, Properties.Resources.ResourceManager, CultureInfo.CurrentCulture, true);
        }

        public static string GetTranslation(object enumInstance)
        {
            // Translates one value, not a whole enum type.
            return EnumToHumanReadableConverter.StringFor(enumInstance, Properties.Resources.ResourceManager);
        }
    }
}

/*
 * Gathers the dealer-specific settings: the functions, database regions, starting region and UI
 * cultures that this deployment allows. Region filtering and the single-region start both read
 * shared static state in InterLayer and Licenses, so each method stands alone and needs no call
 * order.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Diagnostics;

namespace Manager.AppUtility
{
    public static class DealerSpecificProperties
    {
        public const string MESMKopaKoda = "20660213";

        /// <summary>
        /// Here we do the filter out process of any functions not supported by deployment title
        /// </summary>
        /// <param name="items"></param>
        public static IEnumerable<InterLayer.Measurements.DataSets.Measurement.Measurement> RemoveUnSupportedFunctions(IEnumerable<InterLayer.Measurements.DataSets.Measurement.Measurement> items)
        {
            // Every item is passed through unchanged, so callers get back the same sequence they
            // gave.
            return items;
        }

        public static InterLayer.BaseClasses.Regions.DataBaseRegions GetSupportedRegions()
        {
            InterLayer.BaseClasses.Regions.DataBaseRegions regions = new InterLayer.BaseClasses.Regions.DataBaseRegions();
            // With a debugger attached, every region is returned unfiltered, so development sees
            // all of them.
            if (Debugger.IsAttached)
            {
                return (InterLayer.BaseClasses.Regions.DataBaseRegions.GetRegions());
            }
            foreach (InterLayer.BaseClasses.Regions.DataBaseRegion reg in InterLayer.BaseClasses.Regions.DataBaseRegions.GetRegions())
            {
                // Only the four listed ids are kept, in the order GetRegions yields them; any
                // other region is dropped.
                switch (reg.RegionId)
                {
                    case 65539:     // None
                    case 131074:    // US
                    case 196609:    // MESMKopaKoda
                    case 262145:    // IntlCDMA
                        regions.Add(reg);
                        break;
                }
            }
            return regions;
        }

        /// <summary>
        /// A dealer that supports a single region starts in it
        /// </summary>
        public static void SetCurrentRegion()
        {
            // The current region changes only when the license marks exactly one region; otherwise
            // it is left as it is.
            if (Licenses.DealerSpecificExtraPrivileges.isOnlyOneRegionSet)
            {
                Constants.SetCurrentRegion(Licenses.DealerSpecificExtraPrivileges.GetOnlyOneRegion());
            }
        }

        public static List<CultureInfo> GetSupportedCultures()
        {
            // Each call builds a fresh list of twelve cultures in this fixed order, so callers may
            // change it freely.
            List<CultureInfo> list = new List<CultureInfo>();
            list.Add(CultureInfo.GetCultureInfo(1044));
            list.Add(CultureInfo.GetCultureInfo(2057));
            list.Add(CultureInfo.GetCultureInfo(1053));
            list.Add(CultureInfo.GetCultureInfo(2070));
            list.Add(CultureInfo.GetCultureInfo(1035));
            list.Add(CultureInfo.GetCultureInfo(1036));
            list.Add(CultureInfo.GetCultureInfo(1031));
            list.Add(CultureInfo.GetCultureInfo(1040));
            list.Add(CultureInfo.GetCultureInfo(1046));
            list.Add(CultureInfo.GetCultureInfo(3082));
            list.Add(CultureInfo.GetCultureInfo(1041));
            list.Add(CultureInfo.GetCultureInfo(1049));
            return list;
        }
    }
}

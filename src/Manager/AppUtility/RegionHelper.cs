using System.Linq;
using InterLayer.BaseClasses.Regions;

namespace Manager.AppUtility
{
    public static class RegionHelper
    {
        /// <summary>
        /// Determines the acceptable result based on the mask
        /// </summary>
        /// <param name="inRegions">The in regions.</param>
        /// <param name="maskValue">The mask value.</param>
        /// <returns>True if acceptable and False if it not</returns>
        public static bool CheckValueRegionIsAcceptable(DataBaseRegions inRegions, long maskValue)
        {
            return inRegions.Any(c => c.MaskValue == maskValue);
        }

        /// <summary>
        /// Equals the specified region.
        /// </summary>
        /// <param name="thisRegion">This region.</param>
        /// <param name="region">The region.</param>
        /// <returns>True if region is equal to this region</returns>
        public static bool Equal(this DataBaseRegion thisRegion, DataBaseRegion region)
        {
            return thisRegion.ParentRegion == null
                ? region.ParentRegion == null ? thisRegion.RegionId == region.RegionId : false
                : region.ParentRegion == null
                    ? false
                    : thisRegion.RegionId == region.RegionId
                        ? thisRegion.ParentRegion.RegionId == region.ParentRegion.RegionId ? true : false
                        : false;
        }

        /// <summary>
        /// Determines whether the current region has the other region as its parent
        /// </summary>
        /// <param name="thisRegion">This region</param>
        /// <param name="currentRegion">Current region</param>
        /// <returns>True if this region has this current region as its parent if not returns False</returns>
        public static bool HasRegion(this DataBaseRegion thisRegion, DataBaseRegion currentRegion)
        {
            return thisRegion.ParentRegions != null
                ? thisRegion.ParentRegions.Any(c => c.RegionId == currentRegion.RegionId)
                    ? true
                    : false
                : false;
        }

        /// <summary>
        /// Determines whether the regions hold the region the user works in
        /// </summary>
        /// <param name="inRegions">The in regions.</param>
        /// <returns>False while no region is chosen or when the regions do not hold it</returns>
        public static bool IsVisibleInCurrentRegion(this DataBaseRegions inRegions)
        {
            return Constants.CurrentChildRegion != null && inRegions != null && inRegions.ContainsRegion(Constants.CurrentChildRegion);
        }
    }
}

using System;
using System.Text.RegularExpressions;
using AppUtility.Licenses;
using InterLayer.BaseClasses.Regions;
using InterLayer.PersianClasses.Regions;
using Util;


namespace Manager.AppUtility.Licenses
{

    public class DealerSpecificExtraPrivileges : IDisposable
    {
        public static readonly bool isOnlyOneRegionSet;

        bool disposed=false;
        public DealerSpecificExtraPrivileges()
        {

        }

        internal bool IsFeatureEnabled(FeatureName feat)
        {
            return false;
        }

        public bool isSupportedInstrument(string instProfilCode)
        {
            bool rs = false;
            if (
                   Utility.isEqual(instProfilCode, Regex.Escape(@".")) ||
                   Utility.isEqual(instProfilCode, Regex.Escape(@"|"))
               )
            {
                rs = true;
            }

            return rs;
        }


        static DealerSpecificExtraPrivileges()
        {
        }

        public static DataBaseRegion GetOnlyOneRegion()
        {
            try
            {
                return Regions.PersianRegions.home.RegionDataBaseList.GetByRegionDataBaseId(
                    Regions.PersianRegions.home.RegionDataBaseList.RegionDataBaseId);
            }
            catch
            {
                throw new Exception(Regex.Escape(@"خطا در بارگزاری پایگاه داده"));
            }
       }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposed)
            {
                return;
            }
            disposed = true;
        }
    }
}

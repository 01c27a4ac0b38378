/*
 * Answers dealer-specific privilege checks: feature queries always return false, instrument codes
 * are compared against two escaped symbols, and the single region is taken from the
 * supported-region tree. Instances keep only a disposed flag.
 */
using System;
using System.Text.RegularExpressions;
using AppUtility.Licenses;
using InterLayer.BaseClasses.Regions;


namespace Manager.AppUtility.Licenses
{

    public class DealerSpecificExtraPrivileges : IDisposable
    {
        public static readonly bool isOnlyOneRegionSet;

        bool disposed=false;
        public DealerSpecificExtraPrivileges()
        {

        }

        public static DealerSpecificExtraPrivileges Instance
        {
            // Each read builds a new object, so callers share no instance state through this
            // property.
            get { return new DealerSpecificExtraPrivileges(); }
        }

        internal bool IsFeatureEnabled(FeatureName feat)
        {
            return false;
        }

        public bool isSupportedInstrument(string instProfilCode)
        {
            bool rs = false;
            // Regex.Escape turns "." into "\." and "|" into "\|", so the code is compared with
            // those two-character strings, not the bare symbols.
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
                // Any failure here, such as an empty region or child list, is replaced by a
                // generic exception that drops the original cause.
                return DealerSpecificProperties.GetSupportedRegions()[0].ChildRegions[0];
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

        /// <summary>
        /// The flag makes repeated calls return early; nothing is released.
        /// </summary>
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

/*
 * Decides whether a feature, fixed at construction, is licensed for one instrument or for every
 * serial and profile code pair in a stored list. An enabled dealer privilege from
 * DealerSpecificExtraPrivileges grants the feature outright. Otherwise the license keys for each
 * serial come from FeatureSetList.GetLKeys. A key matches only when a hash of the serial and the
 * key's profile code equals its set's first certificate name, and four characters of that profile
 * code equal the instrument's code. The report variant skips the dealer check and adds certificate
 * id and name checks. It ORs results over keys, and both list checks AND results over pairs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Manager.AppUtility.Licenses;
using Manager.AppUtility;
using Manager.Util;

namespace AppUtility.Licenses
{
    public class LicenseTable : IDisposable
    {
        private static FeatureSetList _lList;

        private FeatureName _featurename;

        private bool _disposed = false;

        /// <summary>
        /// Item1 is the serial and Item2 the instrument profile code. The first constructor stores
        /// the caller's list itself, so the null-serial removal in the list checks changes the
        /// caller's list as well.
        /// </summary>
        private List<Tuple<string, string>> serialProfilCodeTupleList = new List<Tuple<string, string>>();

        public LicenseTable(List<Tuple<string, string>> _serialProfilCodeTupleList, FeatureName featureName)
        {
            this.serialProfilCodeTupleList = _serialProfilCodeTupleList;
            _featurename = featureName;
        }

        /// <summary>
        /// With no pair list, the list check returns false unless the dealer privilege applies, and
        /// the report check returns false.
        /// </summary>
        public LicenseTable(FeatureName featureName)
        {
            _featurename = featureName;
        }

        /// <summary>
        /// Returns true on the dealer privilege, or when any key for the serial has an allowed
        /// entry for this feature in the current region and passes the hash and code checks; a null
        /// key list gives false.
        /// </summary>
        public bool PreveriNaborDovoljenj(string serijska, string instrumentProfilCode)
        {
            bool license = false;
            if (_lList == null)
            {
                _lList = FeatureSetList.Instance;
            }

            try
            {
                using (DealerSpecificExtraPrivileges dealersLicense = DealerSpecificExtraPrivileges.Instance)
                {
                    license = dealersLicense.IsFeatureEnabled(_featurename);
                }

                if (license == false)
                {
                    var keyList = FeatureSetList.GetLKeys(serijska);

                    using (SysHashRoot sha256 = SysHashRoot.Create())
                    {
                        if (keyList != null)
                        {
                            foreach (var key in keyList)
                            {
                                if (key.SetList != null)
                                {
                                    // IsFeatureInCurrentRegion keeps only entries for this table's
                                    // feature in the current child region.
                                    foreach (var feature in key.SetList.Features.Where(IsFeatureInCurrentRegion))
                                    {
                                        if (feature.FeatureMode == FeatureSetEnums.Mode.Allow)
                                        {
                                            // Substring(12, 4) reads characters 12 to 15, so the
                                            // profile code needs at least 16 characters, and the
                                            // set needs at least one certificate name for the hash
                                            // comparison.
                                            if (sha256.ComputeHashToString(serijska, key.ProfilCode) == key.SetList.SupportedCertificateNames[0] && key.ProfilCode.Substring(12, 4).Equals(instrumentProfilCode))
                                            {
                                                return true;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                    license = false;
                }
            }
            catch (Exception ex)
            {

                throw ex;
            }

            return license;
        }

        /// <summary>
        /// The dealer privilege answers for all pairs at once. Otherwise the result starts true and
        /// is ANDed with each pair's check, and an empty list gives false. Example: pairs A (true)
        /// and B (false) give true &amp; false = false. The non-short-circuit &amp; still checks
        /// every pair after one fails.
        /// </summary>
        public bool PreveriNaborDovoljenj()
        {
            bool d = false;
            serialProfilCodeTupleList.RemoveAll((c) => c.Item1 == null);

            using (DealerSpecificExtraPrivileges dealersLicense = DealerSpecificExtraPrivileges.Instance)
            {
                d = dealersLicense.IsFeatureEnabled(_featurename);
            }

            if (d == false)
            {
                d = true;
                if (serialProfilCodeTupleList.Count == 0)
                {
                    d = false;
                }
                else
                {
                    foreach (var tuple in serialProfilCodeTupleList)
                    {
                        d = d & PreveriNaborDovoljenj(tuple.Item1, tuple.Item2);
                    }
                }
            }

            return d;
        }

        public bool PreveriNaborDovoljenjZaReport(int certId, string certificateName)
        {
            // Pairs without a serial are dropped first, so they neither pass nor fail the AND
            // below.
            serialProfilCodeTupleList.RemoveAll(c => c.Item1 == null);

            bool d = true;
            if (serialProfilCodeTupleList.Count == 0)
            {
                d = false;
            }
            else
            {
                foreach (var tuple in serialProfilCodeTupleList)
                {
                    d = d & PreveriNaborDovoljenjZaReport(certId, certificateName, tuple);
                }
            }

            return d;
        }

        /// <summary>
        /// ORs over every key of the serial that has a set, so one matching key is enough. A null
        /// key list returns false without logging. Any exception logs "Certifiers issue" and
        /// returns false.
        /// </summary>
        private bool PreveriNaborDovoljenjZaReport(int certId, string certificateName, Tuple<string, string> tuple)
        {
            bool d = false;
            try
            {
                var keyList = FeatureSetList.GetLKeys(tuple.Item1);

                using (SysHashRoot sha256 = SysHashRoot.Create())
                {
                    if (keyList != null)
                    {
                        foreach (var key in keyList.ToList())
                        {
                            if (key.SetList != null)
                            {
                                d = d | PreveriNaborDovoljenjZaReport(certId, certificateName, tuple, sha256, key);
                            }
                        }
                    }
                    else
                    {
                        return false;
                    }
                }

            }
            catch
            {
                MLogger.WriteError("Certifiers issue");
                return false;
            }

            return d;
        }


        /// <summary>
        /// Looks only at entries for this table's feature, with no region or mode filter. An entry
        /// passes when the hash matches, characters 12 to 15 of the profile code equal Item2, and
        /// the set lists both certId and certificateName. None of these depend on the entry, so
        /// every entry gives the same result. A hash mismatch stops with false, and a key with no
        /// such entry gives false.
        /// </summary>
        private bool PreveriNaborDovoljenjZaReport(int certId, string certificateName, Tuple<string, string> tuple, SysHashRoot sha256, LicenseKey key)
        {
            bool d = false;
            foreach (var feature in key.SetList.Features.Where(c => c.FeatureName == _featurename))
            {
                if (sha256.ComputeHashToString(tuple.Item1, key.ProfilCode) == key.SetList.SupportedCertificateNames[0])
                {
                    if (key.ProfilCode.Substring(12, 4).Equals(tuple.Item2))
                    {
                        if (key.SetList.SupportedCertificatesIds.Contains(certId))
                        {
                            if (key.SetList.SupportedCertificateNames.Contains(certificateName))
                            {
                                d = true;
                            }
                        }
                    }
                }
                else
                {
                    d = false;
                    break;
                }
            }

            return d;
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Only records disposal; a second call returns at once.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (_disposed == true)
            {
                return;
            }

            _disposed = true;
        }

        /// <summary>
        /// For other features it returns false without reading RegionScopeId; for this feature,
        /// RegionScopeId must equal Constants.CurrentChildRegion.Id.
        /// </summary>
        private bool IsFeatureInCurrentRegion(Feature feature)
        {
            if (feature.FeatureName == _featurename)
            {
                return feature.RegionScopeId == Constants.CurrentChildRegion.Id;
            }

            return false;
        }
    }
}

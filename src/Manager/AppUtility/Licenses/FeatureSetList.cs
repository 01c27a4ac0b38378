/*
 * Holds the program-wide FeatureSetList: a lazily created instance whose constructor fills
 * featureSets with three built sets, plus a license collection looked up by serial. FeatureSets
 * and ListFeatureSet expose the same field, and only ListFeatureSet can replace it.
 */
using System.Collections.Generic;
using System.ComponentModel;
using AppUtility.Licenses;

namespace Manager.AppUtility.Licenses
{
    public partial class FeatureSetList
    {
        #region ==== Fields =====================================

        private List<FeatureSet> featureSets;

        private readonly string[] strlicenseList = new string[5];

        #endregion

        #region ==== Constructors ===============================

        public FeatureSetList()
        {
            InitializeFeatureSets();
        }

        #endregion

        private static FeatureSetList instance;

        private readonly LicenseCollection licenses = new LicenseCollection();

        /// <summary>
        /// Created on first access and reused afterwards; creating it builds all three feature
        /// sets.
        /// </summary>
        public static FeatureSetList Instance { get { return instance ?? (instance = new FeatureSetList()); } }

        public List<FeatureSet> FeatureSets { get { return featureSets; } }

        public LicenseCollection Licenses { get { return licenses; } }

        /// <summary>
        /// Returns the license keys for a serial, or null when the Licenses lookup gives null.
        /// </summary>
        public static BindingList<LicenseKey> GetLKeys(string serial)
        {
            InstrumentLicense license = Instance.Licenses[serial];
            return license != null ? license.LicenseKeys : null;
        }

        public List<FeatureSet> ListFeatureSet { get { return featureSets; } set { featureSets = value; } }

        private void InitializeFeatureSets()
        {
            featureSets = new List<FeatureSet>();
            // The order of these calls fixes list positions: the ERP4 default at 0, the
            // CreateDefaultFeatureSet set at 1, and the BuildFeatureSet10 set at 2.
            featureSets.Add(BuildDefaultFeatureSet());
            featureSets.Add(CreateDefaultFeatureSet());
            featureSets.Add(BuildFeatureSet10());
        }
    }
}

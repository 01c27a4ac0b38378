using System.Collections.Generic;
using AppUtility.Licenses;

namespace Manager.AppUtility.Licenses
{
    public partial class FeatureSetList
    {
        #region ==== Fields =====================================

        private List<FeatureSet> featureSets;

        #endregion

        #region ==== Constructors ===============================

        public FeatureSetList()
        {
            InitializeFeatureSets();
        }

        #endregion

        public List<FeatureSet> ListFeatureSet { get { return featureSets; } set { featureSets = value; } }

        private void InitializeFeatureSets()
        {
            featureSets = new List<FeatureSet>();
            featureSets.Add(BuildDefaultFeatureSet());
            featureSets.Add(CreateFeatureSet3());
            featureSets.Add(BuildFeatureSet3());
            featureSets.Add(BuildFeatureSet11());
            featureSets.Add(BuildFeatureSet6());
            featureSets.Add(BuildFeatureSet5());
            featureSets.Add(CreateDefaultFeatureSet());
            featureSets.Add(BuildDefaultFeatureSet3());
            featureSets.Add(CreateFeatureSet2());
            featureSets.Add(BuildFeatureSet9());
            featureSets.Add(BuildFeatureSet());
            featureSets.Add(BuildDefaultFeatureSet2());
            featureSets.Add(BuildFeatureSet4());
            featureSets.Add(CreateFeatureSet4());
            featureSets.Add(BuildFeatureSet7());
            featureSets.Add(CreateDefaultFeatureSet3());
            featureSets.Add(CreateFeatureSet());
            featureSets.Add(BuildFeatureSet10());
            featureSets.Add(CreateFeatureSet5());
            featureSets.Add(CreateFeatureSet6());
            featureSets.Add(BuildFeatureSet2());
            featureSets.Add(CreateDefaultFeatureSet2());
            featureSets.Add(BuildFeatureSet8());
        }
    }
}

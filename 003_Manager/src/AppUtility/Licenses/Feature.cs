namespace AppUtility.Licenses
{
    public class Feature
    {
        private FeatureName _featureName;

        private int _regionScopeId;

        private FeatureSetEnums.Mode _featureMode;

        public Feature()
        {
        }

        public Feature(FeatureName featureName, int scopeid)
            : this()
        {
            _featureName = featureName;
            _regionScopeId = scopeid;
        }

        public FeatureName FeatureName { get => _featureName; set => _featureName = value; }

        public int RegionScopeId { get => _regionScopeId; set => _regionScopeId = value; }

        public FeatureSetEnums.Mode FeatureMode { get => _featureMode; set => _featureMode = value; }
    }
}

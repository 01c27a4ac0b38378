/*
 * Holds one licensed feature: its name, an integer region scope and an allow-or-deny mode.
 * FeatureMode, Mode and AddModeAuto all read or write the same field, so setting any one of them
 * changes what the other two report.
 */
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

        /// <summary>
        /// Takes the scope as a FeatureName and passes its underlying integer value on as the scope
        /// id.
        /// </summary>
        public Feature(FeatureName featureName, FeatureName scopeid)
            : this(featureName, (int)scopeid)
        {
        }

        public static Feature New(FeatureName featureName, bool allowed)
        {
            // Features built this way always get scope 0; only the allow flag varies.
            Feature feature = new Feature(featureName, 0);
            feature.FeatureMode = allowed ? FeatureSetEnums.Mode.Allow : FeatureSetEnums.Mode.Denied;
            return feature;
        }

        public FeatureName FeatureName { get => _featureName; set => _featureName = value; }

        public int RegionScopeId { get => _regionScopeId; set => _regionScopeId = value; }

        public FeatureSetEnums.Mode FeatureMode { get => _featureMode; set => _featureMode = value; }

        public FeatureSetEnums.Mode Mode { get => _featureMode; set => _featureMode = value; }

        public void AddModeAuto(FeatureSetEnums.Mode mode)
        {
            _featureMode = mode;
        }
    }
}

/*
 * Builds one license feature set from fixed offsets in a resource blob. It reads the profile and
 * type, adds two supported modes, appends a run of feature records, and ends with the deactivated
 * feature IDs and names.
 */
using System.Collections.Generic;
using App.Resources;
namespace Manager.AppUtility.Licenses {
    public partial class FeatureSetList {
        private global::AppUtility.Licenses.FeatureSet BuildFeatureSet5() {
            global::AppUtility.Licenses.FeatureSet result = new global::AppUtility.Licenses.FeatureSet((global::AppUtility.Licenses.FeatureSetEnums.FeatureSetProfil)ResourceReader.ReadInt32(3660), (global::AppUtility.Licenses.FeatureSetEnums.FeatureSetType)ResourceReader.ReadInt32(3664));
            result.SupportedModi.Add(StringTable.ReadString(5913));
            result.SupportedModi.Add(StringTable.ReadString(5926));
            // Reads 25 records of three 32-bit ints (feature name, a value, modes) at offsets
            // 3668, 3680 … 3956. The last record ends at 3967, just before the length read at
            // 3968.
            for (int offset = 3668; offset <= 3964; offset += 12) {
                global::AppUtility.Licenses.Features features = result.Features;
                global::AppUtility.Licenses.Feature subFeature = new global::AppUtility.Licenses.Feature((global::AppUtility.Licenses.FeatureName)ResourceReader.ReadInt32(offset), ResourceReader.ReadInt32(offset + 4));
                subFeature.FeatureModes = (global::AppUtility.Licenses.FeatureSetEnums.Mode)ResourceReader.ReadInt32(offset + 8);
                features.Add(subFeature);
            }
            List<int> deActivatedFeaturesIDs = result.DeActivatedFeaturesIDs;
            // The array length comes from the resource. Only one slot is set, and the others keep
            // 0 but are still appended.
            int[] newDeActivaedFeaturesIDs = new int[ResourceReader.ReadInt32(3968)];
            newDeActivaedFeaturesIDs[ResourceReader.ReadInt32(3972)] = ResourceReader.ReadInt32(3976);
            deActivatedFeaturesIDs.AddRange(newDeActivaedFeaturesIDs);
            List<string> deactivatedFeatures = result.DeactivatedFeatures;
            // Same pattern for names: unset slots stay null and are added to the list too.
            string[] newDeActivaedFeatures = new string[ResourceReader.ReadInt32(3980)];
            newDeActivaedFeatures[ResourceReader.ReadInt32(3984)] = StringTable.ReadString(5935);
            deactivatedFeatures.AddRange(newDeActivaedFeatures);
            return result;
        }
    }
}

/*
 * Builds a default FeatureSet from resource data: a profile and type read as integers, two strings
 * from the string table, 25 features decoded from fixed-size records, and two arrays sized by
 * stored counts.
 */
using App.Resources;
using AppUtility.Licenses;
using AppUtility.Licenses.FeatureSetEnums;
using ToolsEx;

namespace Manager.AppUtility.Licenses {
    public partial class FeatureSetList {
        private const int SysFeatureCount = 25;
        private const int FirstFeatureKey = 9508;
        private const int FeatureKeyStride = 12;

        private FeatureSet CreateDefaultFeatureSet2() {
            FeatureSet ret = StaticHolder118.Create((FeatureSetProfil)ResourceReader.ReadInt32(9500), (FeatureSetType)ResourceReader.ReadInt32(9504));
            HollowLantern.Invoke(ret, StringTable.ReadString(6669));
            SingletonHolder082.Invoke(ret, StringTable.ReadString(6688));

            for (int i = 0; i < SysFeatureCount; i++) {
                // Record i starts at 9508 + 12*i; i = 24 gives 9796, so the last record's three
                // 4-byte fields end at 9808, the offset read next.
                int key = FirstFeatureKey + i * FeatureKeyStride;
                Features sysFeatures = SingletonHolder021.Invoke(ret);
                Feature feature = EmberAnchor.Create((FeatureName)ResourceReader.ReadInt32(key), ResourceReader.ReadInt32(key + 4));
                StaticHolder71.Invoke(feature, (Mode)ResourceReader.ReadInt32(key + 8));
                StaticHolder134.Invoke(sysFeatures, feature);
            }

            // Both arrays are only allocated at the stored lengths, so their elements stay
            // default.
            DuskyTimber.Invoke(SingletonHolder074.Invoke(ret), new int[ResourceReader.ReadInt32(9808)]);
            StaticHolder80.Invoke(EmberTimber.Invoke(ret), new string[ResourceReader.ReadInt32(9812)]);

            return ret;
        }
    }
}

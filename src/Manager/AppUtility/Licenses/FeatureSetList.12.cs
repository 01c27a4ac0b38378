/*
 * Builds one fixed feature set entirely from integers and strings stored in the resource data
 * rather than from literals in code. The method reads a profile and a type, adds two string
 * entries, then appends 25 Feature records, each made from three integer reads: name, enabled flag
 * and mode. Finally it sizes two text arrays. Every read uses a hard-coded offset, so the result
 * is only correct while the resource layout matches these positions.
 */
using App.Resources;
using AppUtility.Licenses;

namespace Manager.AppUtility.Licenses
{
    /// <summary>
    /// Only BuildFeatureSet7 appears here, and it reads no instance state, so each call yields a
    /// set built solely from resource values.
    /// </summary>
    public class FeatureSetList
    {
        /// <summary>
        /// Private and parameterless, and it returns a new FeatureSet on each call. Its integer
        /// offsets run contiguously and advance by 4 between reads: profile and type at 6888 and
        /// 6892, features from 6896 with a stride of 12, and the two array lengths at 7196 and
        /// 7200.
        /// </summary>
        private FeatureSet BuildFeatureSet7()
        {
            // Casting the raw integers to the enums performs no range check, so a stored value
            // that names no defined member still produces a FeatureSet without error.
            var featureSet = new FeatureSet((FeatureSetEnums.FeatureSetProfil) ResourceReader.ReadInt32(6888), (FeatureSetEnums.FeatureSetType) ResourceReader.ReadInt32(6892));
            // These two entries come from StringTable by their own indexes and are not part of the
            // integer offset sequence read from ResourceReader.
            featureSet.AddFeature(StringTable.ReadString(6402));
            featureSet.AddFeature(StringTable.ReadString(6421));

            // Every block re-reads featureSet.Set into a fresh local and adds one Feature. For
            // block i, where this block is i = 0, the name is at 6896 + 12*i, the flag at +4 and
            // the mode at +8.
            Features cFeatures = featureSet.Set;
            // Any nonzero stored integer, including a negative one, makes the enabled flag true.
            // Only zero gives false.
            Feature feature = new Feature((FeatureName) ResourceReader.ReadInt32(6896), ResourceReader.ReadInt32(6900) != 0);
            // Mode is assigned before Add, so the feature is complete when it goes into the
            // collection.
            feature.Mode = (FeatureSetEnums.Mode) ResourceReader.ReadInt32(6904);
            // Features are appended in increasing offset order, starting with this one built from
            // 6896, 6900 and 6904.
            cFeatures.Add(feature);

            Features cFeatures1 = featureSet.Set;
            Feature feature1 = new Feature((FeatureName) ResourceReader.ReadInt32(6908), ResourceReader.ReadInt32(6912) != 0);
            feature1.Mode = (FeatureSetEnums.Mode) ResourceReader.ReadInt32(6916);
            cFeatures1.Add(feature1);

            Features cFeatures2 = featureSet.Set;
            // A worked check of the stride: block i = 2 gives 6896 + 24 = 6920 for the name, 6924
            // for the flag and 6928 for the mode.
            Feature feature2 = new Feature((FeatureName) ResourceReader.ReadInt32(6920), ResourceReader.ReadInt32(6924) != 0);
            feature2.Mode = (FeatureSetEnums.Mode) ResourceReader.ReadInt32(6928);
            cFeatures2.Add(feature2);

            Features cFeatures3 = featureSet.Set;
            Feature feature3 = new Feature((FeatureName) ResourceReader.ReadInt32(6932), ResourceReader.ReadInt32(6936) != 0);
            feature3.Mode = (FeatureSetEnums.Mode) ResourceReader.ReadInt32(6940);
            cFeatures3.Add(feature3);

            Features cFeatures4 = featureSet.Set;
            Feature feature4 = new Feature((FeatureName) ResourceReader.ReadInt32(6944), ResourceReader.ReadInt32(6948) != 0);
            feature4.Mode = (FeatureSetEnums.Mode) ResourceReader.ReadInt32(6952);
            cFeatures4.Add(feature4);

            Features cFeatures5 = featureSet.Set;
            Feature feature5 = new Feature((FeatureName) ResourceReader.ReadInt32(6956), ResourceReader.ReadInt32(6960) != 0);
            feature5.Mode = (FeatureSetEnums.Mode) ResourceReader.ReadInt32(6964);
            cFeatures5.Add(feature5);

            Features cFeatures6 = featureSet.Set;
            Feature feature6 = new Feature((FeatureName) ResourceReader.ReadInt32(6968), ResourceReader.ReadInt32(6972) != 0);
            feature6.Mode = (FeatureSetEnums.Mode) ResourceReader.ReadInt32(6976);
            cFeatures6.Add(feature6);

            Features cFeatures7 = featureSet.Set;
            Feature feature7 = new Feature((FeatureName) ResourceReader.ReadInt32(6980), ResourceReader.ReadInt32(6984) != 0);
            feature7.Mode = (FeatureSetEnums.Mode) ResourceReader.ReadInt32(6988);
            cFeatures7.Add(feature7);

            Features cFeatures8 = featureSet.Set;
            Feature feature8 = new Feature((FeatureName) ResourceReader.ReadInt32(6992), ResourceReader.ReadInt32(6996) != 0);
            feature8.Mode = (FeatureSetEnums.Mode) ResourceReader.ReadInt32(7000);
            cFeatures8.Add(feature8);

            Features cFeatures9 = featureSet.Set;
            Feature feature9 = new Feature((FeatureName) ResourceReader.ReadInt32(7004), ResourceReader.ReadInt32(7008) != 0);
            feature9.Mode = (FeatureSetEnums.Mode) ResourceReader.ReadInt32(7012);
            cFeatures9.Add(feature9);

            Features cFeatures10 = featureSet.Set;
            // Block i = 10 gives 6896 + 120 = 7016 for the name, with the flag at 7020 and the
            // mode at 7024.
            Feature feature10 = new Feature((FeatureName) ResourceReader.ReadInt32(7016), ResourceReader.ReadInt32(7020) != 0);
            feature10.Mode = (FeatureSetEnums.Mode) ResourceReader.ReadInt32(7024);
            cFeatures10.Add(feature10);

            Features cFeatures11 = featureSet.Set;
            Feature feature11 = new Feature((FeatureName) ResourceReader.ReadInt32(7028), ResourceReader.ReadInt32(7032) != 0);
            feature11.Mode = (FeatureSetEnums.Mode) ResourceReader.ReadInt32(7036);
            cFeatures11.Add(feature11);

            Features cFeatures12 = featureSet.Set;
            Feature feature12 = new Feature((FeatureName) ResourceReader.ReadInt32(7040), ResourceReader.ReadInt32(7044) != 0);
            feature12.Mode = (FeatureSetEnums.Mode) ResourceReader.ReadInt32(7048);
            cFeatures12.Add(feature12);

            Features cFeatures13 = featureSet.Set;
            Feature feature13 = new Feature((FeatureName) ResourceReader.ReadInt32(7052), ResourceReader.ReadInt32(7056) != 0);
            feature13.Mode = (FeatureSetEnums.Mode) ResourceReader.ReadInt32(7060);
            cFeatures13.Add(feature13);

            Features cFeatures14 = featureSet.Set;
            Feature feature14 = new Feature((FeatureName) ResourceReader.ReadInt32(7064), ResourceReader.ReadInt32(7068) != 0);
            feature14.Mode = (FeatureSetEnums.Mode) ResourceReader.ReadInt32(7072);
            cFeatures14.Add(feature14);

            Features cFeatures15 = featureSet.Set;
            Feature feature15 = new Feature((FeatureName) ResourceReader.ReadInt32(7076), ResourceReader.ReadInt32(7080) != 0);
            feature15.Mode = (FeatureSetEnums.Mode) ResourceReader.ReadInt32(7084);
            cFeatures15.Add(feature15);

            Features cFeatures16 = featureSet.Set;
            Feature feature16 = new Feature((FeatureName) ResourceReader.ReadInt32(7088), ResourceReader.ReadInt32(7092) != 0);
            feature16.Mode = (FeatureSetEnums.Mode) ResourceReader.ReadInt32(7096);
            cFeatures16.Add(feature16);

            Features cFeatures17 = featureSet.Set;
            Feature feature17 = new Feature((FeatureName) ResourceReader.ReadInt32(7100), ResourceReader.ReadInt32(7104) != 0);
            feature17.Mode = (FeatureSetEnums.Mode) ResourceReader.ReadInt32(7108);
            cFeatures17.Add(feature17);

            Features cFeatures18 = featureSet.Set;
            Feature feature18 = new Feature((FeatureName) ResourceReader.ReadInt32(7112), ResourceReader.ReadInt32(7116) != 0);
            feature18.Mode = (FeatureSetEnums.Mode) ResourceReader.ReadInt32(7120);
            cFeatures18.Add(feature18);

            Features cFeatures19 = featureSet.Set;
            Feature feature19 = new Feature((FeatureName) ResourceReader.ReadInt32(7124), ResourceReader.ReadInt32(7128) != 0);
            feature19.Mode = (FeatureSetEnums.Mode) ResourceReader.ReadInt32(7132);
            cFeatures19.Add(feature19);

            Features cFeatures20 = featureSet.Set;
            Feature feature20 = new Feature((FeatureName) ResourceReader.ReadInt32(7136), ResourceReader.ReadInt32(7140) != 0);
            feature20.Mode = (FeatureSetEnums.Mode) ResourceReader.ReadInt32(7144);
            cFeatures20.Add(feature20);

            Features cFeatures21 = featureSet.Set;
            Feature feature21 = new Feature((FeatureName) ResourceReader.ReadInt32(7148), ResourceReader.ReadInt32(7152) != 0);
            feature21.Mode = (FeatureSetEnums.Mode) ResourceReader.ReadInt32(7156);
            cFeatures21.Add(feature21);

            Features cFeatures22 = featureSet.Set;
            Feature feature22 = new Feature((FeatureName) ResourceReader.ReadInt32(7160), ResourceReader.ReadInt32(7164) != 0);
            feature22.Mode = (FeatureSetEnums.Mode) ResourceReader.ReadInt32(7168);
            cFeatures22.Add(feature22);

            Features cFeatures23 = featureSet.Set;
            Feature feature23 = new Feature((FeatureName) ResourceReader.ReadInt32(7172), ResourceReader.ReadInt32(7176) != 0);
            feature23.Mode = (FeatureSetEnums.Mode) ResourceReader.ReadInt32(7180);
            cFeatures23.Add(feature23);

            Features cFeatures24 = featureSet.Set;
            // This is the last block, i = 24: 6896 + 288 = 7184, with the flag at 7188 and the
            // mode at 7192. The next offset, 7196, is the first one read by the array sizing
            // below.
            Feature feature24 = new Feature((FeatureName) ResourceReader.ReadInt32(7184), ResourceReader.ReadInt32(7188) != 0);
            feature24.Mode = (FeatureSetEnums.Mode) ResourceReader.ReadInt32(7192);
            cFeatures24.Add(feature24);

            // Only the array length is read here, not its contents, so the elements start at zero.
            // A negative stored value makes the array creation throw OverflowException, and the
            // method then returns no set.
            featureSet.SetFature.BlockTexts = new int[ResourceReader.ReadInt32(7196)];

            // NonPersistTexts is sized the same way from offset 7200. Its elements start as null,
            // a stored zero gives an empty array, and a negative value throws just as above.
            featureSet.NonPersistFeature.NonPersistTexts = new string[ResourceReader.ReadInt32(7200)];
            // The caller receives the fully populated set, and this method keeps no reference to
            // it.
            return featureSet;
        }
    }
}

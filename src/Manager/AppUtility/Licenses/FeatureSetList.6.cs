/*
 * Builds one license feature set entirely from values stored in resources: a profile and type, a
 * minimum and maximum resolution string, twenty-five features and the sizes of two arrays. Every
 * integer comes from ResourceReader.ReadInt32, and the argument rises by 4 for each read, from
 * 4928 through 5240. The order of the statements therefore fixes which stored value lands where.
 * CreateFeatureSet2 is a private member of the partial FeatureSetList class and hands the finished
 * object to its caller.
 */
namespace Manager.AppUtility.Licenses
{
    using global::AppUtility.Licenses;
    using global::App.Resources;

    public partial class FeatureSetList
    {
        /// <summary>
        /// Makes a new FeatureSet on every call and caches nothing between calls, so each caller
        /// gets its own Features contents and arrays.
        /// </summary>
        private FeatureSet CreateFeatureSet2()
        {
            // The first two reads feed the constructor. An explicit cast to an enum in C# never
            // checks that the integer is a defined member, so whatever value is stored becomes the
            // profile and type as is.
            var featureSet = new FeatureSet((FeatureSetEnums.FeatureSetProfil)ResourceReader.ReadInt32(4928), (FeatureSetEnums.FeatureSetType)ResourceReader.ReadInt32(4932));
            // The resolution bounds are read by index from a separate StringTable and are not
            // parsed here. Any check or comparison of them happens wherever MinResolution and
            // MaxResolution are used.
            featureSet.MinResolution = StringTable.ReadString(6139);
            featureSet.MaxResolution = StringTable.ReadString(6158);

            var features1 = featureSet.Features;
            // Each feature takes three consecutive reads: a FeatureName, a second integer passed
            // to the constructor, and a Mode given through set. For this first block those reads
            // are 4936, 4940 and 4944, and the next block starts 12 higher at 4948.
            var feature1 = new Feature((FeatureName)ResourceReader.ReadInt32(4936), ResourceReader.ReadInt32(4940));
            // set is called after construction and before Add, so the feature already carries its
            // mode when it enters the collection.
            feature1.set((FeatureSetEnums.Mode)ResourceReader.ReadInt32(4944));
            // Features is read again from the property for every block, and the feature is added
            // to what it returns. Additions happen in read order, so the collection's order
            // follows the resource order.
            features1.Add(feature1);

            // The blocks below repeat this pattern with the read argument 12 higher each time.
            // Inserting or removing a block shifts every later read unless all following arguments
            // are changed to match.
            var features = featureSet.Features;
            var feature4 = new Feature((FeatureName)ResourceReader.ReadInt32(4948), ResourceReader.ReadInt32(4952));
            feature4.set((FeatureSetEnums.Mode)ResourceReader.ReadInt32(4956));
            features.Add(feature4);

            var features2 = featureSet.Features;
            var feature5 = new Feature((FeatureName)ResourceReader.ReadInt32(4960), ResourceReader.ReadInt32(4964));
            feature5.set((FeatureSetEnums.Mode)ResourceReader.ReadInt32(4968));
            features2.Add(feature5);

            var features3 = featureSet.Features;
            var feature6 = new Feature((FeatureName)ResourceReader.ReadInt32(4972), ResourceReader.ReadInt32(4976));
            feature6.set((FeatureSetEnums.Mode)ResourceReader.ReadInt32(4980));
            features3.Add(feature6);

            var features4 = featureSet.Features;
            var feature7 = new Feature((FeatureName)ResourceReader.ReadInt32(4984), ResourceReader.ReadInt32(4988));
            feature7.set((FeatureSetEnums.Mode)ResourceReader.ReadInt32(4992));
            features4.Add(feature7);

            var features5 = featureSet.Features;
            var feature8 = new Feature((FeatureName)ResourceReader.ReadInt32(4996), ResourceReader.ReadInt32(5000));
            feature8.set((FeatureSetEnums.Mode)ResourceReader.ReadInt32(5004));
            features5.Add(feature8);

            var features6 = featureSet.Features;
            var feature9 = new Feature((FeatureName)ResourceReader.ReadInt32(5008), ResourceReader.ReadInt32(5012));
            feature9.set((FeatureSetEnums.Mode)ResourceReader.ReadInt32(5016));
            features6.Add(feature9);

            var features7 = featureSet.Features;
            var feature10 = new Feature((FeatureName)ResourceReader.ReadInt32(5020), ResourceReader.ReadInt32(5024));
            feature10.set((FeatureSetEnums.Mode)ResourceReader.ReadInt32(5028));
            features7.Add(feature10);

            var features8 = featureSet.Features;
            var feature11 = new Feature((FeatureName)ResourceReader.ReadInt32(5032), ResourceReader.ReadInt32(5036));
            feature11.set((FeatureSetEnums.Mode)ResourceReader.ReadInt32(5040));
            features8.Add(feature11);

            var features9 = featureSet.Features;
            var feature12 = new Feature((FeatureName)ResourceReader.ReadInt32(5044), ResourceReader.ReadInt32(5048));
            feature12.set((FeatureSetEnums.Mode)ResourceReader.ReadInt32(5052));
            features9.Add(feature12);

            var features10 = featureSet.Features;
            var feature13 = new Feature((FeatureName)ResourceReader.ReadInt32(5056), ResourceReader.ReadInt32(5060));
            feature13.set((FeatureSetEnums.Mode)ResourceReader.ReadInt32(5064));
            features10.Add(feature13);

            var features11 = featureSet.Features;
            var feature14 = new Feature((FeatureName)ResourceReader.ReadInt32(5068), ResourceReader.ReadInt32(5072));
            feature14.set((FeatureSetEnums.Mode)ResourceReader.ReadInt32(5076));
            features11.Add(feature14);

            var features12 = featureSet.Features;
            var feature15 = new Feature((FeatureName)ResourceReader.ReadInt32(5080), ResourceReader.ReadInt32(5084));
            feature15.set((FeatureSetEnums.Mode)ResourceReader.ReadInt32(5088));
            features12.Add(feature15);

            var features13 = featureSet.Features;
            var feature16 = new Feature((FeatureName)ResourceReader.ReadInt32(5092), ResourceReader.ReadInt32(5096));
            feature16.set((FeatureSetEnums.Mode)ResourceReader.ReadInt32(5100));
            features13.Add(feature16);

            var features14 = featureSet.Features;
            var feature17 = new Feature((FeatureName)ResourceReader.ReadInt32(5104), ResourceReader.ReadInt32(5108));
            feature17.set((FeatureSetEnums.Mode)ResourceReader.ReadInt32(5112));
            features14.Add(feature17);

            var features15 = featureSet.Features;
            var feature18 = new Feature((FeatureName)ResourceReader.ReadInt32(5116), ResourceReader.ReadInt32(5120));
            feature18.set((FeatureSetEnums.Mode)ResourceReader.ReadInt32(5124));
            features15.Add(feature18);

            var features16 = featureSet.Features;
            var feature19 = new Feature((FeatureName)ResourceReader.ReadInt32(5128), ResourceReader.ReadInt32(5132));
            feature19.set((FeatureSetEnums.Mode)ResourceReader.ReadInt32(5136));
            features16.Add(feature19);

            var features17 = featureSet.Features;
            var feature20 = new Feature((FeatureName)ResourceReader.ReadInt32(5140), ResourceReader.ReadInt32(5144));
            feature20.set((FeatureSetEnums.Mode)ResourceReader.ReadInt32(5148));
            features17.Add(feature20);

            var features18 = featureSet.Features;
            var feature21 = new Feature((FeatureName)ResourceReader.ReadInt32(5152), ResourceReader.ReadInt32(5156));
            feature21.set((FeatureSetEnums.Mode)ResourceReader.ReadInt32(5160));
            features18.Add(feature21);

            var features19 = featureSet.Features;
            var feature22 = new Feature((FeatureName)ResourceReader.ReadInt32(5164), ResourceReader.ReadInt32(5168));
            feature22.set((FeatureSetEnums.Mode)ResourceReader.ReadInt32(5172));
            features19.Add(feature22);

            var features20 = featureSet.Features;
            var feature23 = new Feature((FeatureName)ResourceReader.ReadInt32(5176), ResourceReader.ReadInt32(5180));
            feature23.set((FeatureSetEnums.Mode)ResourceReader.ReadInt32(5184));
            features20.Add(feature23);

            var features21 = featureSet.Features;
            var feature24 = new Feature((FeatureName)ResourceReader.ReadInt32(5188), ResourceReader.ReadInt32(5192));
            feature24.set((FeatureSetEnums.Mode)ResourceReader.ReadInt32(5196));
            features21.Add(feature24);

            var features22 = featureSet.Features;
            var feature25 = new Feature((FeatureName)ResourceReader.ReadInt32(5200), ResourceReader.ReadInt32(5204));
            feature25.set((FeatureSetEnums.Mode)ResourceReader.ReadInt32(5208));
            features22.Add(feature25);

            var features23 = featureSet.Features;
            var feature26 = new Feature((FeatureName)ResourceReader.ReadInt32(5212), ResourceReader.ReadInt32(5216));
            feature26.set((FeatureSetEnums.Mode)ResourceReader.ReadInt32(5220));
            features23.Add(feature26);

            var features24 = featureSet.Features;
            // This is the last feature block. Its name read is at 4936 + 12 × 24 = 5224, which
            // makes it the twenty-fifth feature, with its mode at 5232.
            var feature27 = new Feature((FeatureName)ResourceReader.ReadInt32(5224), ResourceReader.ReadInt32(5228));
            feature27.set((FeatureSetEnums.Mode)ResourceReader.ReadInt32(5232));
            features24.Add(feature27);

            // Only the length of NumberFeatures comes from resources; its elements start as 0 and
            // are not filled here. A negative stored value makes the array creation throw
            // OverflowException.
            featureSet.NumberFeatures = new int[ResourceReader.ReadInt32(5236)];
            // BooleanFeatures is likewise only sized here. Its element type is string, so every
            // slot starts as null until something else fills it.
            featureSet.BooleanFeatures = new string[ResourceReader.ReadInt32(5240)];

            // The object is only handed out at this point, so if any earlier read or array
            // creation throws, the exception propagates and no partly built set reaches the
            // caller.
            return featureSet;
        }
    }
}

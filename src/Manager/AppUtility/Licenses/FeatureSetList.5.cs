/*
 * Builds and returns one FeatureSet whose every value (profile, type, feature names, feature
 * integers, modes, numbers and strings) is read from ResourceReader integer keys and StringTable
 * string keys instead of being written inline. One featureSet object is created first and passed
 * to every later call, either directly or through the Features and list objects fetched from it.
 * The body then repeats one four-step pattern twenty-five times, attaching one Feature per pass.
 * Last, it fills one integer list and one string list from arrays it builds. The method reads and
 * writes no fields, so the only state its steps share is that featureSet object.
 */
namespace Manager.AppUtility.Licenses
{
    using Manager.AppUtility.Licenses;
    using App.Resources;
    
    
    public partial class FeatureSetList
    {
        
        /// <summary>
        /// Takes no arguments, so its result depends only on the data behind ResourceReader and
        /// StringTable and on the helpers it calls. Changing the value behind one key changes one
        /// value of the built set without editing any other line.
        /// </summary>
        private global::AppUtility.Licenses.FeatureSet BuildDefaultFeatureSet3()
        {
            // The integers from keys 4596 and 4600 are cast straight to FeatureSetProfil and
            // FeatureSetType. A C# enum cast does not check that the value is a defined member, so
            // an out-of-range resource value reaches Create unchanged. Every later step needs this
            // object, so this line must stay first.
            global::AppUtility.Licenses.FeatureSet featureSet = StaticHolder118.Create(((global::AppUtility.Licenses.FeatureSetEnums.FeatureSetProfil)(ResourceReader.ReadInt32(4596))), ((global::AppUtility.Licenses.FeatureSetEnums.FeatureSetType)(ResourceReader.ReadInt32(4600))));
            // HollowLantern and SingletonHolder082 each receive the set plus one string, from
            // StringTable keys 6078 and 6093. Both calls run, in this order, before any feature is
            // attached.
            HollowLantern.Invoke(featureSet, StringTable.ReadString(6078));
            SingletonHolder082.Invoke(featureSet, StringTable.ReadString(6093));
            // Start of the repeated block. Each block fetches a Features object from the set
            // through SingletonHolder021, builds a Feature from a FeatureName and an integer,
            // gives it a Mode, and passes it to StaticHolder134 with the fetched Features. Keys
            // advance by 12 per block: block n reads 4604+12(n-1), 4608+12(n-1) and 4612+12(n-1).
            // For example, block 25 reads 4892, 4896 and 4900.
            global::AppUtility.Licenses.Features features1 = SingletonHolder021.Invoke(featureSet);
            // Only the FeatureName argument is cast, and that cast is unchecked. The second
            // argument is passed to EmberAnchor.Create as a raw int.
            global::AppUtility.Licenses.Feature feature1 = EmberAnchor.Create(((global::AppUtility.Licenses.FeatureName)(ResourceReader.ReadInt32(4604))), ResourceReader.ReadInt32(4608));
            // The Mode is set before the next line hands the feature to StaticHolder134, so the
            // feature already carries its mode when it is passed on.
            StaticHolder71.Invoke(feature1, ((global::AppUtility.Licenses.FeatureSetEnums.Mode)(ResourceReader.ReadInt32(4612))));
            StaticHolder134.Invoke(features1, feature1);
            // SingletonHolder021 is called again for each block instead of reusing features1. Each
            // of the twenty-five locals is used only inside its own block.
            global::AppUtility.Licenses.Features features2 = SingletonHolder021.Invoke(featureSet);
            global::AppUtility.Licenses.Feature feature2 = EmberAnchor.Create(((global::AppUtility.Licenses.FeatureName)(ResourceReader.ReadInt32(4616))), ResourceReader.ReadInt32(4620));
            StaticHolder71.Invoke(feature2, ((global::AppUtility.Licenses.FeatureSetEnums.Mode)(ResourceReader.ReadInt32(4624))));
            StaticHolder134.Invoke(features2, feature2);
            global::AppUtility.Licenses.Features features3 = SingletonHolder021.Invoke(featureSet);
            global::AppUtility.Licenses.Feature feature3 = EmberAnchor.Create(((global::AppUtility.Licenses.FeatureName)(ResourceReader.ReadInt32(4628))), ResourceReader.ReadInt32(4632));
            StaticHolder71.Invoke(feature3, ((global::AppUtility.Licenses.FeatureSetEnums.Mode)(ResourceReader.ReadInt32(4636))));
            StaticHolder134.Invoke(features3, feature3);
            global::AppUtility.Licenses.Features features4 = SingletonHolder021.Invoke(featureSet);
            global::AppUtility.Licenses.Feature feature4 = EmberAnchor.Create(((global::AppUtility.Licenses.FeatureName)(ResourceReader.ReadInt32(4640))), ResourceReader.ReadInt32(4644));
            StaticHolder71.Invoke(feature4, ((global::AppUtility.Licenses.FeatureSetEnums.Mode)(ResourceReader.ReadInt32(4648))));
            StaticHolder134.Invoke(features4, feature4);
            global::AppUtility.Licenses.Features features5 = SingletonHolder021.Invoke(featureSet);
            global::AppUtility.Licenses.Feature feature5 = EmberAnchor.Create(((global::AppUtility.Licenses.FeatureName)(ResourceReader.ReadInt32(4652))), ResourceReader.ReadInt32(4656));
            StaticHolder71.Invoke(feature5, ((global::AppUtility.Licenses.FeatureSetEnums.Mode)(ResourceReader.ReadInt32(4660))));
            StaticHolder134.Invoke(features5, feature5);
            global::AppUtility.Licenses.Features features6 = SingletonHolder021.Invoke(featureSet);
            global::AppUtility.Licenses.Feature feature6 = EmberAnchor.Create(((global::AppUtility.Licenses.FeatureName)(ResourceReader.ReadInt32(4664))), ResourceReader.ReadInt32(4668));
            StaticHolder71.Invoke(feature6, ((global::AppUtility.Licenses.FeatureSetEnums.Mode)(ResourceReader.ReadInt32(4672))));
            StaticHolder134.Invoke(features6, feature6);
            global::AppUtility.Licenses.Features features7 = SingletonHolder021.Invoke(featureSet);
            global::AppUtility.Licenses.Feature feature7 = EmberAnchor.Create(((global::AppUtility.Licenses.FeatureName)(ResourceReader.ReadInt32(4676))), ResourceReader.ReadInt32(4680));
            StaticHolder71.Invoke(feature7, ((global::AppUtility.Licenses.FeatureSetEnums.Mode)(ResourceReader.ReadInt32(4684))));
            StaticHolder134.Invoke(features7, feature7);
            global::AppUtility.Licenses.Features features8 = SingletonHolder021.Invoke(featureSet);
            global::AppUtility.Licenses.Feature feature8 = EmberAnchor.Create(((global::AppUtility.Licenses.FeatureName)(ResourceReader.ReadInt32(4688))), ResourceReader.ReadInt32(4692));
            StaticHolder71.Invoke(feature8, ((global::AppUtility.Licenses.FeatureSetEnums.Mode)(ResourceReader.ReadInt32(4696))));
            StaticHolder134.Invoke(features8, feature8);
            global::AppUtility.Licenses.Features features9 = SingletonHolder021.Invoke(featureSet);
            global::AppUtility.Licenses.Feature feature9 = EmberAnchor.Create(((global::AppUtility.Licenses.FeatureName)(ResourceReader.ReadInt32(4700))), ResourceReader.ReadInt32(4704));
            StaticHolder71.Invoke(feature9, ((global::AppUtility.Licenses.FeatureSetEnums.Mode)(ResourceReader.ReadInt32(4708))));
            StaticHolder134.Invoke(features9, feature9);
            global::AppUtility.Licenses.Features features10 = SingletonHolder021.Invoke(featureSet);
            global::AppUtility.Licenses.Feature feature10 = EmberAnchor.Create(((global::AppUtility.Licenses.FeatureName)(ResourceReader.ReadInt32(4712))), ResourceReader.ReadInt32(4716));
            StaticHolder71.Invoke(feature10, ((global::AppUtility.Licenses.FeatureSetEnums.Mode)(ResourceReader.ReadInt32(4720))));
            StaticHolder134.Invoke(features10, feature10);
            global::AppUtility.Licenses.Features features11 = SingletonHolder021.Invoke(featureSet);
            global::AppUtility.Licenses.Feature feature11 = EmberAnchor.Create(((global::AppUtility.Licenses.FeatureName)(ResourceReader.ReadInt32(4724))), ResourceReader.ReadInt32(4728));
            StaticHolder71.Invoke(feature11, ((global::AppUtility.Licenses.FeatureSetEnums.Mode)(ResourceReader.ReadInt32(4732))));
            StaticHolder134.Invoke(features11, feature11);
            global::AppUtility.Licenses.Features features12 = SingletonHolder021.Invoke(featureSet);
            global::AppUtility.Licenses.Feature feature12 = EmberAnchor.Create(((global::AppUtility.Licenses.FeatureName)(ResourceReader.ReadInt32(4736))), ResourceReader.ReadInt32(4740));
            StaticHolder71.Invoke(feature12, ((global::AppUtility.Licenses.FeatureSetEnums.Mode)(ResourceReader.ReadInt32(4744))));
            StaticHolder134.Invoke(features12, feature12);
            global::AppUtility.Licenses.Features features13 = SingletonHolder021.Invoke(featureSet);
            global::AppUtility.Licenses.Feature feature13 = EmberAnchor.Create(((global::AppUtility.Licenses.FeatureName)(ResourceReader.ReadInt32(4748))), ResourceReader.ReadInt32(4752));
            StaticHolder71.Invoke(feature13, ((global::AppUtility.Licenses.FeatureSetEnums.Mode)(ResourceReader.ReadInt32(4756))));
            StaticHolder134.Invoke(features13, feature13);
            global::AppUtility.Licenses.Features features14 = SingletonHolder021.Invoke(featureSet);
            global::AppUtility.Licenses.Feature feature14 = EmberAnchor.Create(((global::AppUtility.Licenses.FeatureName)(ResourceReader.ReadInt32(4760))), ResourceReader.ReadInt32(4764));
            StaticHolder71.Invoke(feature14, ((global::AppUtility.Licenses.FeatureSetEnums.Mode)(ResourceReader.ReadInt32(4768))));
            StaticHolder134.Invoke(features14, feature14);
            global::AppUtility.Licenses.Features features15 = SingletonHolder021.Invoke(featureSet);
            global::AppUtility.Licenses.Feature feature15 = EmberAnchor.Create(((global::AppUtility.Licenses.FeatureName)(ResourceReader.ReadInt32(4772))), ResourceReader.ReadInt32(4776));
            StaticHolder71.Invoke(feature15, ((global::AppUtility.Licenses.FeatureSetEnums.Mode)(ResourceReader.ReadInt32(4780))));
            StaticHolder134.Invoke(features15, feature15);
            global::AppUtility.Licenses.Features features16 = SingletonHolder021.Invoke(featureSet);
            global::AppUtility.Licenses.Feature feature16 = EmberAnchor.Create(((global::AppUtility.Licenses.FeatureName)(ResourceReader.ReadInt32(4784))), ResourceReader.ReadInt32(4788));
            StaticHolder71.Invoke(feature16, ((global::AppUtility.Licenses.FeatureSetEnums.Mode)(ResourceReader.ReadInt32(4792))));
            StaticHolder134.Invoke(features16, feature16);
            global::AppUtility.Licenses.Features features17 = SingletonHolder021.Invoke(featureSet);
            global::AppUtility.Licenses.Feature feature17 = EmberAnchor.Create(((global::AppUtility.Licenses.FeatureName)(ResourceReader.ReadInt32(4796))), ResourceReader.ReadInt32(4800));
            StaticHolder71.Invoke(feature17, ((global::AppUtility.Licenses.FeatureSetEnums.Mode)(ResourceReader.ReadInt32(4804))));
            StaticHolder134.Invoke(features17, feature17);
            global::AppUtility.Licenses.Features features18 = SingletonHolder021.Invoke(featureSet);
            global::AppUtility.Licenses.Feature feature18 = EmberAnchor.Create(((global::AppUtility.Licenses.FeatureName)(ResourceReader.ReadInt32(4808))), ResourceReader.ReadInt32(4812));
            StaticHolder71.Invoke(feature18, ((global::AppUtility.Licenses.FeatureSetEnums.Mode)(ResourceReader.ReadInt32(4816))));
            StaticHolder134.Invoke(features18, feature18);
            global::AppUtility.Licenses.Features features19 = SingletonHolder021.Invoke(featureSet);
            global::AppUtility.Licenses.Feature feature19 = EmberAnchor.Create(((global::AppUtility.Licenses.FeatureName)(ResourceReader.ReadInt32(4820))), ResourceReader.ReadInt32(4824));
            StaticHolder71.Invoke(feature19, ((global::AppUtility.Licenses.FeatureSetEnums.Mode)(ResourceReader.ReadInt32(4828))));
            StaticHolder134.Invoke(features19, feature19);
            global::AppUtility.Licenses.Features features20 = SingletonHolder021.Invoke(featureSet);
            global::AppUtility.Licenses.Feature feature20 = EmberAnchor.Create(((global::AppUtility.Licenses.FeatureName)(ResourceReader.ReadInt32(4832))), ResourceReader.ReadInt32(4836));
            StaticHolder71.Invoke(feature20, ((global::AppUtility.Licenses.FeatureSetEnums.Mode)(ResourceReader.ReadInt32(4840))));
            StaticHolder134.Invoke(features20, feature20);
            global::AppUtility.Licenses.Features features21 = SingletonHolder021.Invoke(featureSet);
            global::AppUtility.Licenses.Feature feature21 = EmberAnchor.Create(((global::AppUtility.Licenses.FeatureName)(ResourceReader.ReadInt32(4844))), ResourceReader.ReadInt32(4848));
            StaticHolder71.Invoke(feature21, ((global::AppUtility.Licenses.FeatureSetEnums.Mode)(ResourceReader.ReadInt32(4852))));
            StaticHolder134.Invoke(features21, feature21);
            global::AppUtility.Licenses.Features features22 = SingletonHolder021.Invoke(featureSet);
            global::AppUtility.Licenses.Feature feature22 = EmberAnchor.Create(((global::AppUtility.Licenses.FeatureName)(ResourceReader.ReadInt32(4856))), ResourceReader.ReadInt32(4860));
            StaticHolder71.Invoke(feature22, ((global::AppUtility.Licenses.FeatureSetEnums.Mode)(ResourceReader.ReadInt32(4864))));
            StaticHolder134.Invoke(features22, feature22);
            global::AppUtility.Licenses.Features features23 = SingletonHolder021.Invoke(featureSet);
            global::AppUtility.Licenses.Feature feature23 = EmberAnchor.Create(((global::AppUtility.Licenses.FeatureName)(ResourceReader.ReadInt32(4868))), ResourceReader.ReadInt32(4872));
            StaticHolder71.Invoke(feature23, ((global::AppUtility.Licenses.FeatureSetEnums.Mode)(ResourceReader.ReadInt32(4876))));
            StaticHolder134.Invoke(features23, feature23);
            global::AppUtility.Licenses.Features features24 = SingletonHolder021.Invoke(featureSet);
            global::AppUtility.Licenses.Feature feature24 = EmberAnchor.Create(((global::AppUtility.Licenses.FeatureName)(ResourceReader.ReadInt32(4880))), ResourceReader.ReadInt32(4884));
            StaticHolder71.Invoke(feature24, ((global::AppUtility.Licenses.FeatureSetEnums.Mode)(ResourceReader.ReadInt32(4888))));
            StaticHolder134.Invoke(features24, feature24);
            // Last of the twenty-five feature blocks. Another block following the +12 pattern
            // would read 4904, 4908 and 4912, which the number array below already reads. Adding a
            // block therefore means choosing keys that do not overlap these.
            global::AppUtility.Licenses.Features features25 = SingletonHolder021.Invoke(featureSet);
            global::AppUtility.Licenses.Feature feature25 = EmberAnchor.Create(((global::AppUtility.Licenses.FeatureName)(ResourceReader.ReadInt32(4892))), ResourceReader.ReadInt32(4896));
            StaticHolder71.Invoke(feature25, ((global::AppUtility.Licenses.FeatureSetEnums.Mode)(ResourceReader.ReadInt32(4900))));
            StaticHolder134.Invoke(features25, feature25);
            // SingletonHolder074 supplies the List<int> that DuskyTimber fills from the array
            // built below.
            System.Collections.Generic.List<int> numbers = SingletonHolder074.Invoke(featureSet);
            // The array length comes from key 4904. A negative value makes this line throw
            // OverflowException. Only one slot is assigned below, so any other slots keep the int
            // default of 0 and are passed on as zeros.
            int[] numberValues = new int[ResourceReader.ReadInt32(4904)];
            // The index comes from key 4908 and the value from key 4912. The index must be below
            // the length from key 4904: with a length of 1 it must be 0. Otherwise
            // IndexOutOfRangeException is thrown before either list is touched.
            numberValues[ResourceReader.ReadInt32(4908)] = ResourceReader.ReadInt32(4912);
            // DuskyTimber receives the list and the whole array, including any unassigned zero
            // slots.
            DuskyTimber.Invoke(numbers, numberValues);
            // EmberTimber supplies the List<string> that StaticHolder80 fills from the string
            // array built below, following the same pattern as the integer list.
            System.Collections.Generic.List<string> names = EmberTimber.Invoke(featureSet);
            // The length comes from key 4916. Slots that the next two lines do not assign stay
            // null.
            string[] nameValues = new string[ResourceReader.ReadInt32(4916)];
            // The two slot indices come from keys 4920 and 4924. If both keys hold the same index,
            // the string from key 6102 overwrites the one from key 5935 in that slot, and only one
            // slot is filled.
            nameValues[ResourceReader.ReadInt32(4920)] = StringTable.ReadString(5935);
            nameValues[ResourceReader.ReadInt32(4924)] = StringTable.ReadString(6102);
            // StaticHolder80 receives the names list and the whole array, including any null
            // slots.
            StaticHolder80.Invoke(names, nameValues);
            // Returns the object created at the top of the method, after every call above has
            // received it or an object fetched from it. The method keeps no other reference to it.
            return featureSet;
        }
    }
}

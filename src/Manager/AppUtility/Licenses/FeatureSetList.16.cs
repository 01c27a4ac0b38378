/*
 * Builds one FeatureSet entirely from stored values: ResourceReader supplies integers at fixed
 * arguments and StringTable supplies strings. The integers are cast to enums or used as plain
 * numbers, and the strings fill the validity fields. Twenty-five features are added in order, then
 * two calls receive values taken from the set together with arrays whose lengths are also read
 * from ResourceReader. The finished set is returned to the caller.
 */
using App.Resources;
using AppUtility.Licenses;

namespace Manager.AppUtility.Licenses
{
    public partial class FeatureSetList
    {
        /// <summary>
        /// Each call builds and returns a new FeatureSet. Every value comes from ResourceReader or
        /// StringTable, so the result depends only on what those readers return for these fixed
        /// arguments.
        /// </summary>
        private FeatureSet CreateFeatureSet5()
        {
            // Casting an int to an enum does not check that the value is a defined member, so any
            // stored integer is accepted for the profile and the type.
            var featureSet = new FeatureSet((FeatureSetEnums.FeatureSetProfil)ResourceReader.ReadInt32(8200), (FeatureSetEnums.FeatureSetType)ResourceReader.ReadInt32(8204));

            // Both validity strings are assigned as read, with no parsing or range check in this
            // method.
            featureSet.ValidFrom = StringTable.ReadString(6540);
            featureSet.ValidTo = StringTable.ReadString(6559);

            // Each feature reads three integers in steps of four: the name, a number, and the
            // Mode. The next feature starts twelve higher, so feature k uses 8208 + 12k. For
            // example, k = 1 gives 8220, 8224 and 8228 on the next line.
            featureSet.Features.Add(new Feature((FeatureName)ResourceReader.ReadInt32(8208), ResourceReader.ReadInt32(8212)) { Mode = (FeatureSetEnums.Mode)ResourceReader.ReadInt32(8216) });
            featureSet.Features.Add(new Feature((FeatureName)ResourceReader.ReadInt32(8220), ResourceReader.ReadInt32(8224)) { Mode = (FeatureSetEnums.Mode)ResourceReader.ReadInt32(8228) });
            featureSet.Features.Add(new Feature((FeatureName)ResourceReader.ReadInt32(8232), ResourceReader.ReadInt32(8236)) { Mode = (FeatureSetEnums.Mode)ResourceReader.ReadInt32(8240) });
            featureSet.Features.Add(new Feature((FeatureName)ResourceReader.ReadInt32(8244), ResourceReader.ReadInt32(8248)) { Mode = (FeatureSetEnums.Mode)ResourceReader.ReadInt32(8252) });
            featureSet.Features.Add(new Feature((FeatureName)ResourceReader.ReadInt32(8256), ResourceReader.ReadInt32(8260)) { Mode = (FeatureSetEnums.Mode)ResourceReader.ReadInt32(8264) });
            featureSet.Features.Add(new Feature((FeatureName)ResourceReader.ReadInt32(8268), ResourceReader.ReadInt32(8272)) { Mode = (FeatureSetEnums.Mode)ResourceReader.ReadInt32(8276) });
            featureSet.Features.Add(new Feature((FeatureName)ResourceReader.ReadInt32(8280), ResourceReader.ReadInt32(8284)) { Mode = (FeatureSetEnums.Mode)ResourceReader.ReadInt32(8288) });
            featureSet.Features.Add(new Feature((FeatureName)ResourceReader.ReadInt32(8292), ResourceReader.ReadInt32(8296)) { Mode = (FeatureSetEnums.Mode)ResourceReader.ReadInt32(8300) });
            featureSet.Features.Add(new Feature((FeatureName)ResourceReader.ReadInt32(8304), ResourceReader.ReadInt32(8308)) { Mode = (FeatureSetEnums.Mode)ResourceReader.ReadInt32(8312) });
            featureSet.Features.Add(new Feature((FeatureName)ResourceReader.ReadInt32(8316), ResourceReader.ReadInt32(8320)) { Mode = (FeatureSetEnums.Mode)ResourceReader.ReadInt32(8324) });
            featureSet.Features.Add(new Feature((FeatureName)ResourceReader.ReadInt32(8328), ResourceReader.ReadInt32(8332)) { Mode = (FeatureSetEnums.Mode)ResourceReader.ReadInt32(8336) });
            featureSet.Features.Add(new Feature((FeatureName)ResourceReader.ReadInt32(8340), ResourceReader.ReadInt32(8344)) { Mode = (FeatureSetEnums.Mode)ResourceReader.ReadInt32(8348) });
            // This line follows the same pattern for k = 12: 8208 + 144 = 8352, then 8356 and
            // 8360.
            featureSet.Features.Add(new Feature((FeatureName)ResourceReader.ReadInt32(8352), ResourceReader.ReadInt32(8356)) { Mode = (FeatureSetEnums.Mode)ResourceReader.ReadInt32(8360) });
            featureSet.Features.Add(new Feature((FeatureName)ResourceReader.ReadInt32(8364), ResourceReader.ReadInt32(8368)) { Mode = (FeatureSetEnums.Mode)ResourceReader.ReadInt32(8372) });
            featureSet.Features.Add(new Feature((FeatureName)ResourceReader.ReadInt32(8376), ResourceReader.ReadInt32(8380)) { Mode = (FeatureSetEnums.Mode)ResourceReader.ReadInt32(8384) });
            featureSet.Features.Add(new Feature((FeatureName)ResourceReader.ReadInt32(8388), ResourceReader.ReadInt32(8392)) { Mode = (FeatureSetEnums.Mode)ResourceReader.ReadInt32(8396) });
            featureSet.Features.Add(new Feature((FeatureName)ResourceReader.ReadInt32(8400), ResourceReader.ReadInt32(8404)) { Mode = (FeatureSetEnums.Mode)ResourceReader.ReadInt32(8408) });
            featureSet.Features.Add(new Feature((FeatureName)ResourceReader.ReadInt32(8412), ResourceReader.ReadInt32(8416)) { Mode = (FeatureSetEnums.Mode)ResourceReader.ReadInt32(8420) });
            featureSet.Features.Add(new Feature((FeatureName)ResourceReader.ReadInt32(8424), ResourceReader.ReadInt32(8428)) { Mode = (FeatureSetEnums.Mode)ResourceReader.ReadInt32(8432) });
            featureSet.Features.Add(new Feature((FeatureName)ResourceReader.ReadInt32(8436), ResourceReader.ReadInt32(8440)) { Mode = (FeatureSetEnums.Mode)ResourceReader.ReadInt32(8444) });
            featureSet.Features.Add(new Feature((FeatureName)ResourceReader.ReadInt32(8448), ResourceReader.ReadInt32(8452)) { Mode = (FeatureSetEnums.Mode)ResourceReader.ReadInt32(8456) });
            featureSet.Features.Add(new Feature((FeatureName)ResourceReader.ReadInt32(8460), ResourceReader.ReadInt32(8464)) { Mode = (FeatureSetEnums.Mode)ResourceReader.ReadInt32(8468) });
            featureSet.Features.Add(new Feature((FeatureName)ResourceReader.ReadInt32(8472), ResourceReader.ReadInt32(8476)) { Mode = (FeatureSetEnums.Mode)ResourceReader.ReadInt32(8480) });
            featureSet.Features.Add(new Feature((FeatureName)ResourceReader.ReadInt32(8484), ResourceReader.ReadInt32(8488)) { Mode = (FeatureSetEnums.Mode)ResourceReader.ReadInt32(8492) });
            // The last feature, k = 24, uses 8496, 8500 and 8504. With 8508 and 8512 below, every
            // ResourceReader argument in this method forms one unbroken run from 8200 to 8512 in
            // steps of four.
            featureSet.Features.Add(new Feature((FeatureName)ResourceReader.ReadInt32(8496), ResourceReader.ReadInt32(8500)) { Mode = (FeatureSetEnums.Mode)ResourceReader.ReadInt32(8504) });

            // The array length is read from 8508, and its elements start as zero. A negative
            // stored length makes the array creation throw OverflowException before DuskyTimber is
            // called.
            DuskyTimber.Invoke(SingletonHolder074.Invoke(featureSet), new int[ResourceReader.ReadInt32(8508)]);
            // The length comes from 8512, and every string element starts as null. As on the line
            // above, a negative stored length throws OverflowException.
            StaticHolder80.Invoke(EmberTimber.Invoke(featureSet), new string[ResourceReader.ReadInt32(8512)]);

            return featureSet;
        }
    }
}

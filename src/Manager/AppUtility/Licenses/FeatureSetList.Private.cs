/*
 * Builds one FeatureSet entirely from values stored at fixed positions in ResourceReader and
 * StringTable. BuildFeatureSet3 creates the set from two enum values and passes it two strings
 * through HollowLantern and SingletonHolder082. It then repeats one pattern twenty-five times: get
 * a value from SingletonHolder021 for fSet, create an EmberAnchor from a FeatureName and an
 * integer, apply a Mode to it through StaticHolder71, and hand it with that value to
 * StaticHolder134. Finally it passes two arrays whose lengths are read from the resources, and
 * returns fSet. The ResourceReader positions rise in steps of 4 from 2692 to 3004 with no gaps or
 * repeats.
 */
using App.Resources;
using AppUtility.Licenses;

namespace Manager.AppUtility.Licenses
{
    public partial class FeatureSetList
    {
        /// <summary>
        /// Takes no arguments, so the set's content is fixed by the hard-coded positions below;
        /// changing what this set holds means changing the stored resources or those positions.
        /// </summary>
        private FeatureSet BuildFeatureSet3()
        {
            // The two integers are cast straight to enums, and a C# enum cast never checks that
            // the value names a defined member, so an out-of-range stored value passes through
            // here unchanged rather than failing.
            var fSet = StaticHolder118.Create(
                (FeatureSetEnums.FeatureSetProfil)ResourceReader.ReadInt32(2692),
                (FeatureSetEnums.FeatureSetType)ResourceReader.ReadInt32(2696));

            // Both string calls take fSet itself and run before any entry is added, whereas every
            // entry below goes through the value SingletonHolder021 returns.
            HollowLantern.Invoke(fSet,
                StringTable.ReadString(5696));

            SingletonHolder082.Invoke(fSet,
                StringTable.ReadString(5713));

            // Each entry uses three consecutive positions: for entry n, starting at 1, the
            // FeatureName is read at 2688 + 12n, the integer at 2692 + 12n and the Mode at 2696 +
            // 12n, so n = 1 gives 2700, 2704 and 2708, and n = 25 gives 2988, 2992 and 2996.
            var fs1 = SingletonHolder021.Invoke(fSet);
            // As with the set's own enums, the FeatureName and Mode casts accept any integer, so a
            // bad stored value is not caught here.
            var f1 = EmberAnchor
                .Create((FeatureName)ResourceReader.ReadInt32(2700), ResourceReader.ReadInt32(2704));
            // The Mode is applied before the anchor is passed on, so StaticHolder134 receives f1
            // after StaticHolder71 has already run on it.
            StaticHolder71.Invoke(f1,
                (FeatureSetEnums.Mode)ResourceReader.ReadInt32(2708));
            // fs1 and f1 are not used again, so the entries share only fSet;
            // SingletonHolder021.Invoke(fSet) is called afresh for every entry rather than reusing
            // fs1.
            StaticHolder134.Invoke(fs1, f1);

            // Adding, removing or reordering an entry shifts the positions: each entry takes the
            // next 12 after the one above, and the two array lengths read the 8 positions that
            // follow entry 25.
            var fs2 = SingletonHolder021.Invoke(fSet);
            var f2 = EmberAnchor
                .Create((FeatureName)ResourceReader.ReadInt32(2712), ResourceReader.ReadInt32(2716));
            StaticHolder71.Invoke(f2,
                (FeatureSetEnums.Mode)ResourceReader.ReadInt32(2720));
            StaticHolder134.Invoke(fs2, f2);

            var fs3 = SingletonHolder021.Invoke(fSet);
            var f3 = EmberAnchor
                .Create((FeatureName)ResourceReader.ReadInt32(2724), ResourceReader.ReadInt32(2728));
            StaticHolder71.Invoke(f3,
                (FeatureSetEnums.Mode)ResourceReader.ReadInt32(2732));
            StaticHolder134.Invoke(fs3, f3);

            var fs4 = SingletonHolder021.Invoke(fSet);
            var f4 = EmberAnchor
                .Create((FeatureName)ResourceReader.ReadInt32(2736), ResourceReader.ReadInt32(2740));
            StaticHolder71.Invoke(f4,
                (FeatureSetEnums.Mode)ResourceReader.ReadInt32(2744));
            StaticHolder134.Invoke(fs4, f4);

            var fs5 = SingletonHolder021.Invoke(fSet);
            var f5 = EmberAnchor
                .Create((FeatureName)ResourceReader.ReadInt32(2748), ResourceReader.ReadInt32(2752));
            StaticHolder71.Invoke(f5,
                (FeatureSetEnums.Mode)ResourceReader.ReadInt32(2756));
            StaticHolder134.Invoke(fs5, f5);

            var fs6 = SingletonHolder021.Invoke(fSet);
            var f6 = EmberAnchor
                .Create((FeatureName)ResourceReader.ReadInt32(2760), ResourceReader.ReadInt32(2764));
            StaticHolder71.Invoke(f6,
                (FeatureSetEnums.Mode)ResourceReader.ReadInt32(2768));
            StaticHolder134.Invoke(fs6, f6);

            var fs7 = SingletonHolder021.Invoke(fSet);
            var f7 = EmberAnchor
                .Create((FeatureName)ResourceReader.ReadInt32(2772), ResourceReader.ReadInt32(2776));
            StaticHolder71.Invoke(f7,
                (FeatureSetEnums.Mode)ResourceReader.ReadInt32(2780));
            StaticHolder134.Invoke(fs7, f7);

            var fs8 = SingletonHolder021.Invoke(fSet);
            var f8 = EmberAnchor
                .Create((FeatureName)ResourceReader.ReadInt32(2784), ResourceReader.ReadInt32(2788));
            StaticHolder71.Invoke(f8,
                (FeatureSetEnums.Mode)ResourceReader.ReadInt32(2792));
            StaticHolder134.Invoke(fs8, f8);

            var fs9 = SingletonHolder021.Invoke(fSet);
            var f9 = EmberAnchor
                .Create((FeatureName)ResourceReader.ReadInt32(2796), ResourceReader.ReadInt32(2800));
            StaticHolder71.Invoke(f9,
                (FeatureSetEnums.Mode)ResourceReader.ReadInt32(2804));
            StaticHolder134.Invoke(fs9, f9);

            var fs10 = SingletonHolder021.Invoke(fSet);
            var f10 = EmberAnchor
                .Create((FeatureName)ResourceReader.ReadInt32(2808), ResourceReader.ReadInt32(2812));
            StaticHolder71.Invoke(f10,
                (FeatureSetEnums.Mode)ResourceReader.ReadInt32(2816));
            StaticHolder134.Invoke(fs10, f10);

            var fs11 = SingletonHolder021.Invoke(fSet);
            var f11 = EmberAnchor
                .Create((FeatureName)ResourceReader.ReadInt32(2820), ResourceReader.ReadInt32(2824));
            StaticHolder71.Invoke(f11,
                (FeatureSetEnums.Mode)ResourceReader.ReadInt32(2828));
            StaticHolder134.Invoke(fs11, f11);

            var fs12 = SingletonHolder021.Invoke(fSet);
            var f12 = EmberAnchor
                .Create((FeatureName)ResourceReader.ReadInt32(2832), ResourceReader.ReadInt32(2836));
            StaticHolder71.Invoke(f12,
                (FeatureSetEnums.Mode)ResourceReader.ReadInt32(2840));
            StaticHolder134.Invoke(fs12, f12);

            var fs13 = SingletonHolder021.Invoke(fSet);
            var f13 = EmberAnchor
                .Create((FeatureName)ResourceReader.ReadInt32(2844), ResourceReader.ReadInt32(2848));
            StaticHolder71.Invoke(f13,
                (FeatureSetEnums.Mode)ResourceReader.ReadInt32(2852));
            StaticHolder134.Invoke(fs13, f13);

            var fs14 = SingletonHolder021.Invoke(fSet);
            var f14 = EmberAnchor
                .Create((FeatureName)ResourceReader.ReadInt32(2856), ResourceReader.ReadInt32(2860));
            StaticHolder71.Invoke(f14,
                (FeatureSetEnums.Mode)ResourceReader.ReadInt32(2864));
            StaticHolder134.Invoke(fs14, f14);

            var fs15 = SingletonHolder021.Invoke(fSet);
            var f15 = EmberAnchor
                .Create((FeatureName)ResourceReader.ReadInt32(2868), ResourceReader.ReadInt32(2872));
            StaticHolder71.Invoke(f15,
                (FeatureSetEnums.Mode)ResourceReader.ReadInt32(2876));
            StaticHolder134.Invoke(fs15, f15);

            var fs16 = SingletonHolder021.Invoke(fSet);
            var f16 = EmberAnchor
                .Create((FeatureName)ResourceReader.ReadInt32(2880), ResourceReader.ReadInt32(2884));
            StaticHolder71.Invoke(f16,
                (FeatureSetEnums.Mode)ResourceReader.ReadInt32(2888));
            StaticHolder134.Invoke(fs16, f16);

            var fs17 = SingletonHolder021.Invoke(fSet);
            var f17 = EmberAnchor
                .Create((FeatureName)ResourceReader.ReadInt32(2892), ResourceReader.ReadInt32(2896));
            StaticHolder71.Invoke(f17,
                (FeatureSetEnums.Mode)ResourceReader.ReadInt32(2900));
            StaticHolder134.Invoke(fs17, f17);

            var fs18 = SingletonHolder021.Invoke(fSet);
            var f18 = EmberAnchor
                .Create((FeatureName)ResourceReader.ReadInt32(2904), ResourceReader.ReadInt32(2908));
            StaticHolder71.Invoke(f18,
                (FeatureSetEnums.Mode)ResourceReader.ReadInt32(2912));
            StaticHolder134.Invoke(fs18, f18);

            var fs19 = SingletonHolder021.Invoke(fSet);
            var f19 = EmberAnchor
                .Create((FeatureName)ResourceReader.ReadInt32(2916), ResourceReader.ReadInt32(2920));
            StaticHolder71.Invoke(f19,
                (FeatureSetEnums.Mode)ResourceReader.ReadInt32(2924));
            StaticHolder134.Invoke(fs19, f19);

            var fs20 = SingletonHolder021.Invoke(fSet);
            var f20 = EmberAnchor
                .Create((FeatureName)ResourceReader.ReadInt32(2928), ResourceReader.ReadInt32(2932));
            StaticHolder71.Invoke(f20,
                (FeatureSetEnums.Mode)ResourceReader.ReadInt32(2936));
            StaticHolder134.Invoke(fs20, f20);

            var fs21 = SingletonHolder021.Invoke(fSet);
            var f21 = EmberAnchor
                .Create((FeatureName)ResourceReader.ReadInt32(2940), ResourceReader.ReadInt32(2944));
            StaticHolder71.Invoke(f21,
                (FeatureSetEnums.Mode)ResourceReader.ReadInt32(2948));
            StaticHolder134.Invoke(fs21, f21);

            var fs22 = SingletonHolder021.Invoke(fSet);
            var f22 = EmberAnchor
                .Create((FeatureName)ResourceReader.ReadInt32(2952), ResourceReader.ReadInt32(2956));
            StaticHolder71.Invoke(f22,
                (FeatureSetEnums.Mode)ResourceReader.ReadInt32(2960));
            StaticHolder134.Invoke(fs22, f22);

            var fs23 = SingletonHolder021.Invoke(fSet);
            var f23 = EmberAnchor
                .Create((FeatureName)ResourceReader.ReadInt32(2964), ResourceReader.ReadInt32(2968));
            StaticHolder71.Invoke(f23,
                (FeatureSetEnums.Mode)ResourceReader.ReadInt32(2972));
            StaticHolder134.Invoke(fs23, f23);

            var fs24 = SingletonHolder021.Invoke(fSet);
            var f24 = EmberAnchor
                .Create((FeatureName)ResourceReader.ReadInt32(2976), ResourceReader.ReadInt32(2980));
            StaticHolder71.Invoke(f24,
                (FeatureSetEnums.Mode)ResourceReader.ReadInt32(2984));
            StaticHolder134.Invoke(fs24, f24);

            var fs25 = SingletonHolder021.Invoke(fSet);
            var f25 = EmberAnchor
                .Create((FeatureName)ResourceReader.ReadInt32(2988), ResourceReader.ReadInt32(2992));
            StaticHolder71.Invoke(f25,
                (FeatureSetEnums.Mode)ResourceReader.ReadInt32(2996));
            StaticHolder134.Invoke(fs25, f25);

            // The int array gets the length read at 3000, with every element left at 0; a stored 0
            // gives an empty array, and a negative value makes the array creation throw
            // OverflowException before DuskyTimber is called.
            DuskyTimber.Invoke(SingletonHolder074.Invoke(fSet),
                new int[ResourceReader.ReadInt32(3000)]);
            // The string array's length comes from 3004 and every element starts as null, so
            // StaticHolder80 receives empty slots; the value passed with it comes from
            // EmberTimber, not SingletonHolder074.
            StaticHolder80.Invoke(EmberTimber.Invoke(fSet),
                new string[ResourceReader.ReadInt32(3004)]);

            // The returned object is the one StaticHolder118.Create produced, since no step above
            // replaces fSet; nothing here catches exceptions, so a failing read or array creation
            // ends the build without returning a partial set.
            return fSet;
        }
    }
}

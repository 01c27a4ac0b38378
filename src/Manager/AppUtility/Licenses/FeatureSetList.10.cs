/*
 * Builds one FeatureSet object from fixed offsets in ResourceReader, which supply its profile,
 * type, per-feature values and two array lengths, plus two strings from StringTable. The set is
 * created first, then two calls apply the strings to it. Twenty-five identical blocks follow; each
 * obtains a Features value from the set, builds a Feature, sets its mode and hands it to that
 * Features value. Two arrays sized from the resource data are attached at the end, and the set is
 * returned. Every later step takes either the set or an object made just before it, so no step can
 * run before the set exists.
 */
using App.Resources;
using AppUtility.Licenses;

namespace Manager.AppUtility.Licenses
{
	public partial class FeatureSetList
	{
		/// <summary>
		/// Private builder of this partial class that takes no arguments and reads all its input
		/// from the two readers, so its result depends only on the integers at offsets 6232 to 6544
		/// and the two string entries.
		/// </summary>
		private FeatureSet BuildFeatureSet4()
		{
			// The two integers are cast straight to the enums, and a C# enum cast does not check
			// that the value names a defined member, so an unexpected number passes through here
			// unchanged and only later code could reject it.
			FeatureSet standard = StaticHolder118.Create((FeatureSetEnums.FeatureSetProfil)ResourceReader.ReadInt32(6232), (FeatureSetEnums.FeatureSetType)ResourceReader.ReadInt32(6236));
			// Both strings come from StringTable, a reader separate from ResourceReader, so their
			// offsets are not part of the integer offsets that advance by four through this
			// method.
			HollowLantern.Invoke(standard, StringTable.ReadString(6313));
			SingletonHolder082.Invoke(standard, StringTable.ReadString(6332));
			// Start of the first of twenty-five blocks. Each block calls SingletonHolder021.Invoke
			// on the set again rather than reusing an earlier result. It builds a Feature from a
			// FeatureName and an integer, applies a Mode through StaticHolder71, then passes the
			// Features value and the Feature to StaticHolder134, reading three integers per block.
			Features featuresInG1 = SingletonHolder021.Invoke(standard);
			// In block k the name, the integer value and the mode are read at 6240 + 12 × (k − 1),
			// then that offset plus 4 and plus 8; here k = 1 gives 6240, 6244 and 6248.
			Feature featureInG1 = EmberAnchor.Create((FeatureName)ResourceReader.ReadInt32(6240), ResourceReader.ReadInt32(6244));
			// As with the enums above, the cast does not range-check the mode.
			StaticHolder71.Invoke(featureInG1, (FeatureSetEnums.Mode)ResourceReader.ReadInt32(6248));
			// The Feature is fully configured before this call, so StaticHolder134 receives it
			// with its mode already set.
			StaticHolder134.Invoke(featuresInG1, featureInG1);
			Features featuresInG2 = SingletonHolder021.Invoke(standard);
			Feature featureInG2 = EmberAnchor.Create((FeatureName)ResourceReader.ReadInt32(6252), ResourceReader.ReadInt32(6256));
			StaticHolder71.Invoke(featureInG2, (FeatureSetEnums.Mode)ResourceReader.ReadInt32(6260));
			StaticHolder134.Invoke(featuresInG2, featureInG2);
			Features featuresInG3 = SingletonHolder021.Invoke(standard);
			Feature featureInG3 = EmberAnchor.Create((FeatureName)ResourceReader.ReadInt32(6264), ResourceReader.ReadInt32(6268));
			StaticHolder71.Invoke(featureInG3, (FeatureSetEnums.Mode)ResourceReader.ReadInt32(6272));
			StaticHolder134.Invoke(featuresInG3, featureInG3);
			Features featuresInG4 = SingletonHolder021.Invoke(standard);
			Feature featureInG4 = EmberAnchor.Create((FeatureName)ResourceReader.ReadInt32(6276), ResourceReader.ReadInt32(6280));
			StaticHolder71.Invoke(featureInG4, (FeatureSetEnums.Mode)ResourceReader.ReadInt32(6284));
			StaticHolder134.Invoke(featuresInG4, featureInG4);
			Features featuresInG5 = SingletonHolder021.Invoke(standard);
			Feature featureInG5 = EmberAnchor.Create((FeatureName)ResourceReader.ReadInt32(6288), ResourceReader.ReadInt32(6292));
			StaticHolder71.Invoke(featureInG5, (FeatureSetEnums.Mode)ResourceReader.ReadInt32(6296));
			StaticHolder134.Invoke(featuresInG5, featureInG5);
			Features featuresInG6 = SingletonHolder021.Invoke(standard);
			Feature featureInG6 = EmberAnchor.Create((FeatureName)ResourceReader.ReadInt32(6300), ResourceReader.ReadInt32(6304));
			StaticHolder71.Invoke(featureInG6, (FeatureSetEnums.Mode)ResourceReader.ReadInt32(6308));
			StaticHolder134.Invoke(featuresInG6, featureInG6);
			Features featuresInG7 = SingletonHolder021.Invoke(standard);
			Feature featureInG7 = EmberAnchor.Create((FeatureName)ResourceReader.ReadInt32(6312), ResourceReader.ReadInt32(6316));
			StaticHolder71.Invoke(featureInG7, (FeatureSetEnums.Mode)ResourceReader.ReadInt32(6320));
			StaticHolder134.Invoke(featuresInG7, featureInG7);
			Features featuresInG8 = SingletonHolder021.Invoke(standard);
			Feature featureInG8 = EmberAnchor.Create((FeatureName)ResourceReader.ReadInt32(6324), ResourceReader.ReadInt32(6328));
			StaticHolder71.Invoke(featureInG8, (FeatureSetEnums.Mode)ResourceReader.ReadInt32(6332));
			StaticHolder134.Invoke(featuresInG8, featureInG8);
			Features featuresInG9 = SingletonHolder021.Invoke(standard);
			Feature featureInG9 = EmberAnchor.Create((FeatureName)ResourceReader.ReadInt32(6336), ResourceReader.ReadInt32(6340));
			StaticHolder71.Invoke(featureInG9, (FeatureSetEnums.Mode)ResourceReader.ReadInt32(6344));
			StaticHolder134.Invoke(featuresInG9, featureInG9);
			Features featuresInG10 = SingletonHolder021.Invoke(standard);
			Feature featureInG10 = EmberAnchor.Create((FeatureName)ResourceReader.ReadInt32(6348), ResourceReader.ReadInt32(6352));
			StaticHolder71.Invoke(featureInG10, (FeatureSetEnums.Mode)ResourceReader.ReadInt32(6356));
			StaticHolder134.Invoke(featuresInG10, featureInG10);
			Features featuresInG11 = SingletonHolder021.Invoke(standard);
			Feature featureInG11 = EmberAnchor.Create((FeatureName)ResourceReader.ReadInt32(6360), ResourceReader.ReadInt32(6364));
			StaticHolder71.Invoke(featureInG11, (FeatureSetEnums.Mode)ResourceReader.ReadInt32(6368));
			StaticHolder134.Invoke(featuresInG11, featureInG11);
			Features featuresInG12 = SingletonHolder021.Invoke(standard);
			Feature featureInG12 = EmberAnchor.Create((FeatureName)ResourceReader.ReadInt32(6372), ResourceReader.ReadInt32(6376));
			StaticHolder71.Invoke(featureInG12, (FeatureSetEnums.Mode)ResourceReader.ReadInt32(6380));
			StaticHolder134.Invoke(featuresInG12, featureInG12);
			Features featuresInG13 = SingletonHolder021.Invoke(standard);
			Feature featureInG13 = EmberAnchor.Create((FeatureName)ResourceReader.ReadInt32(6384), ResourceReader.ReadInt32(6388));
			StaticHolder71.Invoke(featureInG13, (FeatureSetEnums.Mode)ResourceReader.ReadInt32(6392));
			StaticHolder134.Invoke(featuresInG13, featureInG13);
			Features featuresInG14 = SingletonHolder021.Invoke(standard);
			Feature featureInG14 = EmberAnchor.Create((FeatureName)ResourceReader.ReadInt32(6396), ResourceReader.ReadInt32(6400));
			StaticHolder71.Invoke(featureInG14, (FeatureSetEnums.Mode)ResourceReader.ReadInt32(6404));
			StaticHolder134.Invoke(featuresInG14, featureInG14);
			Features featuresInG15 = SingletonHolder021.Invoke(standard);
			Feature featureInG15 = EmberAnchor.Create((FeatureName)ResourceReader.ReadInt32(6408), ResourceReader.ReadInt32(6412));
			StaticHolder71.Invoke(featureInG15, (FeatureSetEnums.Mode)ResourceReader.ReadInt32(6416));
			StaticHolder134.Invoke(featuresInG15, featureInG15);
			Features featuresInG16 = SingletonHolder021.Invoke(standard);
			Feature featureInG16 = EmberAnchor.Create((FeatureName)ResourceReader.ReadInt32(6420), ResourceReader.ReadInt32(6424));
			StaticHolder71.Invoke(featureInG16, (FeatureSetEnums.Mode)ResourceReader.ReadInt32(6428));
			StaticHolder134.Invoke(featuresInG16, featureInG16);
			Features featuresInG17 = SingletonHolder021.Invoke(standard);
			Feature featureInG17 = EmberAnchor.Create((FeatureName)ResourceReader.ReadInt32(6432), ResourceReader.ReadInt32(6436));
			StaticHolder71.Invoke(featureInG17, (FeatureSetEnums.Mode)ResourceReader.ReadInt32(6440));
			StaticHolder134.Invoke(featuresInG17, featureInG17);
			Features featuresInG18 = SingletonHolder021.Invoke(standard);
			Feature featureInG18 = EmberAnchor.Create((FeatureName)ResourceReader.ReadInt32(6444), ResourceReader.ReadInt32(6448));
			StaticHolder71.Invoke(featureInG18, (FeatureSetEnums.Mode)ResourceReader.ReadInt32(6452));
			StaticHolder134.Invoke(featuresInG18, featureInG18);
			Features featuresInG19 = SingletonHolder021.Invoke(standard);
			Feature featureInG19 = EmberAnchor.Create((FeatureName)ResourceReader.ReadInt32(6456), ResourceReader.ReadInt32(6460));
			StaticHolder71.Invoke(featureInG19, (FeatureSetEnums.Mode)ResourceReader.ReadInt32(6464));
			StaticHolder134.Invoke(featuresInG19, featureInG19);
			Features featuresInG20 = SingletonHolder021.Invoke(standard);
			Feature featureInG20 = EmberAnchor.Create((FeatureName)ResourceReader.ReadInt32(6468), ResourceReader.ReadInt32(6472));
			StaticHolder71.Invoke(featureInG20, (FeatureSetEnums.Mode)ResourceReader.ReadInt32(6476));
			StaticHolder134.Invoke(featuresInG20, featureInG20);
			Features featuresInG21 = SingletonHolder021.Invoke(standard);
			Feature featureInG21 = EmberAnchor.Create((FeatureName)ResourceReader.ReadInt32(6480), ResourceReader.ReadInt32(6484));
			StaticHolder71.Invoke(featureInG21, (FeatureSetEnums.Mode)ResourceReader.ReadInt32(6488));
			StaticHolder134.Invoke(featuresInG21, featureInG21);
			Features featuresInG22 = SingletonHolder021.Invoke(standard);
			Feature featureInG22 = EmberAnchor.Create((FeatureName)ResourceReader.ReadInt32(6492), ResourceReader.ReadInt32(6496));
			StaticHolder71.Invoke(featureInG22, (FeatureSetEnums.Mode)ResourceReader.ReadInt32(6500));
			StaticHolder134.Invoke(featuresInG22, featureInG22);
			Features featuresInG23 = SingletonHolder021.Invoke(standard);
			Feature featureInG23 = EmberAnchor.Create((FeatureName)ResourceReader.ReadInt32(6504), ResourceReader.ReadInt32(6508));
			StaticHolder71.Invoke(featureInG23, (FeatureSetEnums.Mode)ResourceReader.ReadInt32(6512));
			StaticHolder134.Invoke(featuresInG23, featureInG23);
			Features featuresInG24 = SingletonHolder021.Invoke(standard);
			Feature featureInG24 = EmberAnchor.Create((FeatureName)ResourceReader.ReadInt32(6516), ResourceReader.ReadInt32(6520));
			StaticHolder71.Invoke(featureInG24, (FeatureSetEnums.Mode)ResourceReader.ReadInt32(6524));
			StaticHolder134.Invoke(featuresInG24, featureInG24);
			Features featuresInG25 = SingletonHolder021.Invoke(standard);
			// Last block: k = 25 gives 6240 + 12 × 24 = 6528, then 6532 and 6536, matching the
			// reads here; the trailing integers continue at 6540.
			Feature featureInG25 = EmberAnchor.Create((FeatureName)ResourceReader.ReadInt32(6528), ResourceReader.ReadInt32(6532));
			StaticHolder71.Invoke(featureInG25, (FeatureSetEnums.Mode)ResourceReader.ReadInt32(6536));
			StaticHolder134.Invoke(featuresInG25, featureInG25);
			// The integer at 6540 is used only as an array length. C# fills the new int array with
			// zeros, a zero value yields an empty array, and a negative value makes the allocation
			// throw OverflowException before DuskyTimber runs.
			DuskyTimber.Invoke(SingletonHolder074.Invoke(standard), new int[ResourceReader.ReadInt32(6540)]);
			// The same sizing rule applies with the integer at 6544, but every element of the new
			// string array starts as null, so StaticHolder80 receives only null entries.
			StaticHolder80.Invoke(EmberTimber.Invoke(standard), new string[ResourceReader.ReadInt32(6544)]);
			// The set is returned only after all twenty-five blocks and both arrays have been
			// applied to it; an exception from a reader or a helper call ends the method with no
			// set returned.
			return standard;
		}
	}

}

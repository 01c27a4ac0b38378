/*
 * Assembles one FeatureSet whose profile, type, features, preferences and comments come from Int32
 * values at fixed offsets in ResourceReader and from StringTable strings.
 */
using System.Collections.Generic;
using AppUtility.Licenses;
using App.Resources;

namespace Manager.AppUtility.Licenses
{
	/// <summary>
	/// Class to create FeatureSet objects
	/// </summary>
	public partial class FeatureSetList
	{
		private FeatureSet BuildFeatureSet8()
		{
			// Object to return
			FeatureSet featureset = new FeatureSet((FeatureSetEnums.FeatureSetProfil)ResourceReader.ReadInt32(9172), (FeatureSetEnums.FeatureSetType)ResourceReader.ReadInt32(9176));

			// Set language
			featureset.SetDefaultLanguageAccordingToDatabase(StringTable.ReadString(6645));
			featureset.SetDefaultSkinAccordingToDatabase(StringTable.ReadString(6660));

			// Create features, each in its own group
			for (int offset = 9180; offset <= 9468; offset += 12)
			{
				Features features = featureset.AddFeatures();
				Feature feature = new Feature((FeatureName)ResourceReader.ReadInt32(offset), ResourceReader.ReadInt32(offset + 4));
				feature.SetFeatureMode((FeatureSetEnums.Mode)ResourceReader.ReadInt32(offset + 8));
				features.AddFeature(feature);
			}

			// Only one slot is filled, but every other preference stays 0 and is still added.
			int[] preferences = new int[ResourceReader.ReadInt32(9480)];
			preferences[ResourceReader.ReadInt32(9484)] = ResourceReader.ReadInt32(9488);
			featureset.Preferences.AddRange(preferences);

			// Unfilled comment slots stay null and are added as null entries.
			string[] comments = new string[ResourceReader.ReadInt32(9492)];
			comments[ResourceReader.ReadInt32(9496)] = StringTable.ReadString(5935);
			featureset.CommentList.AddRange(comments);

			return featureset;
		}
	}
}

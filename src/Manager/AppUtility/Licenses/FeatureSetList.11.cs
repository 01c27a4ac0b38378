/*
 * Builds one license feature set from values read at fixed offsets of the resource data. It reads
 * the profile and type, sets two strings, and adds 25 feature entries. It then passes a command-id
 * array and a column-name array to lists taken from the set.
 */
using App.Resources;

namespace Manager.AppUtility.Licenses
{
	public partial class FeatureSetList
	{
		private global::AppUtility.Licenses.FeatureSet CreateFeatureSet4()
		{
			// Entries are packed 12 bytes apart: the feature name at +0, its number at +4 and its
			// mode at +8. For example, i = 24 starts at 6844 and ends at 6856, where the command
			// array length is read.
			const int firstFeatureEntry = 6556;
			const int featureEntrySize = 12;
			const int featureCount = 25;

			global::AppUtility.Licenses.FeatureSet featureset = StaticHolder118.Create((global::AppUtility.Licenses.FeatureSetEnums.FeatureSetProfil)ResourceReader.ReadInt32(6548), (global::AppUtility.Licenses.FeatureSetEnums.FeatureSetType)ResourceReader.ReadInt32(6552));
			HollowLantern.Invoke(featureset, StringTable.ReadString(6341));
			SingletonHolder082.Invoke(featureset, StringTable.ReadString(6356));
			for (int i = 0; i < featureCount; i++)
			{
				int entry = firstFeatureEntry + i * featureEntrySize;
				global::AppUtility.Licenses.Features featureNode = SingletonHolder021.Invoke(featureset);
				global::AppUtility.Licenses.Feature featureNodeChild = EmberAnchor.Create((global::AppUtility.Licenses.FeatureName)ResourceReader.ReadInt32(entry), ResourceReader.ReadInt32(entry + 4));
				StaticHolder71.Invoke(featureNodeChild, (global::AppUtility.Licenses.FeatureSetEnums.Mode)ResourceReader.ReadInt32(entry + 8));
				StaticHolder134.Invoke(featureNode, featureNodeChild);
			}
			System.Collections.Generic.List<int> freeFeatureSetLinkToCommandLineApiCommands = SingletonHolder074.Invoke(featureset);
			// Both the length and the indices come from the resources. An index outside the length
			// throws IndexOutOfRangeException, and slots that are not set stay 0.
			int[] freeCommands = new int[ResourceReader.ReadInt32(6856)];
			freeCommands[ResourceReader.ReadInt32(6860)] = ResourceReader.ReadInt32(6864);
			freeCommands[ResourceReader.ReadInt32(6868)] = ResourceReader.ReadInt32(6872);
			DuskyTimber.Invoke(freeFeatureSetLinkToCommandLineApiCommands, freeCommands);
			System.Collections.Generic.List<string> linkedLicenseColumns = EmberTimber.Invoke(featureset);
			// Slots not assigned below stay null.
			string[] commandLicenseColumns = new string[ResourceReader.ReadInt32(6876)];
			commandLicenseColumns[ResourceReader.ReadInt32(6880)] = StringTable.ReadString(5935);
			commandLicenseColumns[ResourceReader.ReadInt32(6884)] = StringTable.ReadString(6365);
			StaticHolder80.Invoke(linkedLicenseColumns, commandLicenseColumns);
			return featureset;
		}
	}
}

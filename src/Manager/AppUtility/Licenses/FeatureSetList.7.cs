/*
 * Builds a FeatureSet whose profile, type, feature entries, project limits and project headers are
 * all read from fixed offsets through ResourceReader and StringTable. BuildFeatureSet9 creates the
 * set and passes each feature record to AddFeature.
 */
using App.Resources;
using AppUtility.Licenses;
using System.Collections.Generic;

namespace Manager.AppUtility.Licenses
{
    public class FeatureSetList
    {
        private FeatureSet BuildFeatureSet9()
        {
            FeatureSet f = new FeatureSet((FeatureSetEnums.FeatureSetProfil)ResourceReader.ReadInt32(5244), (FeatureSetEnums.FeatureSetType)ResourceReader.ReadInt32(5248));

            // Price
            f.Price = StringTable.ReadString(6167);

            //Description
            f.Description = StringTable.ReadString(6182);

            //Features
            #region Project
            for (int resourceIndex = 5252; resourceIndex <= 5540; resourceIndex += 12)
            {
                // Offsets run 5252, 5264 … 5540, so this reads 25 records of 12 bytes each.
                AddFeature(f, resourceIndex);
            }
            #endregion

            #region ETC
            List<int> listMaxProjects = f.MaxProjects;
            // The length is read from the resource, so both indexes below must be smaller than it.
            // Slots that are not assigned stay 0 and are still appended.
            int[] maxProjects = new int[ResourceReader.ReadInt32(5552)];
            maxProjects[ResourceReader.ReadInt32(5556)] = ResourceReader.ReadInt32(5560);
            maxProjects[ResourceReader.ReadInt32(5564)] = ResourceReader.ReadInt32(5568);
            listMaxProjects.AddRange(maxProjects);

            List<string> listHeadersProjects = f.HeadersProjects;
            // Header slots that are not assigned stay null and are appended as null entries.
            string[] headersProjects = new string[ResourceReader.ReadInt32(5572)];
            headersProjects[ResourceReader.ReadInt32(5576)] = StringTable.ReadString(5935);
            headersProjects[ResourceReader.ReadInt32(5580)] = StringTable.ReadString(6191);
            headersProjects[ResourceReader.ReadInt32(5584)] = StringTable.ReadString(6226);
            listHeadersProjects.AddRange(headersProjects);
            #endregion

            return f;
        }

        private static void AddFeature(FeatureSet f, int resourceIndex)
        {
            Features features = f.Features;
            // Each record holds three integers, read as the feature name, a value at +4 and the
            // mode at +8.
            Feature feature = new Feature((FeatureName)ResourceReader.ReadInt32(resourceIndex), ResourceReader.ReadInt32(resourceIndex + 4));
            feature.FeatureMode = (FeatureSetEnums.Mode)ResourceReader.ReadInt32(resourceIndex + 8);
            features.Add(feature);
        }
    }
}

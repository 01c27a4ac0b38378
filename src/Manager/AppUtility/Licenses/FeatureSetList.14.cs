/*
 * Builds one unlocked feature set for the Mass profile. It creates a FeatureSet, reads its name
 * and description from the string table, and fills its Features collection with order-state
 * features. Each Feature is created in the Features.Mode.Off state, tagged with the application
 * modes it applies in, and then added. The last feature is the exception: its name, state and mode
 * are read as integers from ResourceReader instead of being written in code.
 */
using System.Collections.Generic;
using App.Resources;
using AppUtility.Licenses;

namespace Manager.AppUtility.Licenses
{
    public partial class FeatureSetList
    {
        /// <summary>
        /// Every call constructs and returns a new FeatureSet, so two calls give two independent
        /// sets.
        /// </summary>
        private FeatureSet CreateFeatureSet()
        {
            // The profile and lock type are fixed when the set is constructed. The rest of the
            // method only fills in text and collections.
            FeatureSet featureSet = new FeatureSet(FeatureSetEnums.FeatureSetProfil.Mass, FeatureSetEnums.FeatureSetType.UnLocked);

            // Name and description are looked up by numeric id, so changing their wording means
            // editing the string table rather than this code.
            featureSet.Name = StringTable.ReadString(6461);
            featureSet.Description = StringTable.ReadString(6478);

            // Both orderlist here and orderstate below are taken from featureSet.Features, so
            // every Add in this method targets the collection that property returns.
            Features orderlist = featureSet.Features;
            Feature orderCreateDisainLayer = new Feature(FeatureName.OrderCreateDisainLayer, Features.Mode.Off);
            // The design-layer feature is tagged with OrderState alone, unlike the edit features
            // below, which also carry Main.
            orderCreateDisainLayer.Add(FeatureSetEnums.Mode.OrderState);
            orderlist.Add(orderCreateDisainLayer);

            Features orderstate = featureSet.Features;
            // Creating an order state is likewise tagged with OrderState only.
            Feature orderStateCreate = new Feature(FeatureName.OrderStateCreate, Features.Mode.Off);
            orderStateCreate.Add(FeatureSetEnums.Mode.OrderState);
            orderstate.Add(orderStateCreate);

            Feature orderStateEdit = new Feature(FeatureName.OrderStateEdit, Features.Mode.Off);
            // Main and OrderState are combined with bitwise OR, so one Add call tags the feature
            // for both modes. Every edit feature and the delete feature below repeat this exact
            // pattern.
            orderStateEdit.Add(FeatureSetEnums.Mode.Main | FeatureSetEnums.Mode.OrderState);
            orderstate.Add(orderStateEdit);

            Feature orderStateEditDateFrom = new Feature(FeatureName.OrderStateEditDateFrom, Features.Mode.Off);
            orderStateEditDateFrom.Add(FeatureSetEnums.Mode.Main | FeatureSetEnums.Mode.OrderState);
            orderstate.Add(orderStateEditDateFrom);

            Feature orderStateEditDateTo = new Feature(FeatureName.OrderStateEditDateTo, Features.Mode.Off);
            orderStateEditDateTo.Add(FeatureSetEnums.Mode.Main | FeatureSetEnums.Mode.OrderState);
            orderstate.Add(orderStateEditDateTo);

            Feature orderStateEditDocument = new Feature(FeatureName.OrderStateEditDocument, Features.Mode.Off);
            orderStateEditDocument.Add(FeatureSetEnums.Mode.Main | FeatureSetEnums.Mode.OrderState);
            orderstate.Add(orderStateEditDocument);

            Feature orderStateEditLayer = new Feature(FeatureName.OrderStateEditLayer, Features.Mode.Off);
            orderStateEditLayer.Add(FeatureSetEnums.Mode.Main | FeatureSetEnums.Mode.OrderState);
            orderstate.Add(orderStateEditLayer);

            Feature orderStateEditStructure = new Feature(FeatureName.OrderStateEditStructure, Features.Mode.Off);
            orderStateEditStructure.Add(FeatureSetEnums.Mode.Main | FeatureSetEnums.Mode.OrderState);
            orderstate.Add(orderStateEditStructure);

            Feature orderStateEditParent = new Feature(FeatureName.OrderStateEditParent, Features.Mode.Off);
            orderStateEditParent.Add(FeatureSetEnums.Mode.Main | FeatureSetEnums.Mode.OrderState);
            orderstate.Add(orderStateEditParent);

            Feature orderStateEditMessage = new Feature(FeatureName.OrderStateEditMessage, Features.Mode.Off);
            orderStateEditMessage.Add(FeatureSetEnums.Mode.Main | FeatureSetEnums.Mode.OrderState);
            orderstate.Add(orderStateEditMessage);

            Feature orderStateEditState = new Feature(FeatureName.OrderStateEditState, Features.Mode.Off);
            orderStateEditState.Add(FeatureSetEnums.Mode.Main | FeatureSetEnums.Mode.OrderState);
            orderstate.Add(orderStateEditState);

            Feature orderStateEditConstruction = new Feature(FeatureName.OrderStateEditConstruction, Features.Mode.Off);
            orderStateEditConstruction.Add(FeatureSetEnums.Mode.Main | FeatureSetEnums.Mode.OrderState);
            orderstate.Add(orderStateEditConstruction);

            // The nine deadline features are identical apart from their FeatureName. Adding a
            // tenth takes a new FeatureName member plus another block like these.
            Feature orderStateEditDeadline1 = new Feature(FeatureName.OrderStateEditDeadline1, Features.Mode.Off);
            orderStateEditDeadline1.Add(FeatureSetEnums.Mode.Main | FeatureSetEnums.Mode.OrderState);
            orderstate.Add(orderStateEditDeadline1);

            Feature orderStateEditDeadline2 = new Feature(FeatureName.OrderStateEditDeadline2, Features.Mode.Off);
            orderStateEditDeadline2.Add(FeatureSetEnums.Mode.Main | FeatureSetEnums.Mode.OrderState);
            orderstate.Add(orderStateEditDeadline2);

            Feature orderStateEditDeadline3 = new Feature(FeatureName.OrderStateEditDeadline3, Features.Mode.Off);
            orderStateEditDeadline3.Add(FeatureSetEnums.Mode.Main | FeatureSetEnums.Mode.OrderState);
            orderstate.Add(orderStateEditDeadline3);

            Feature orderStateEditDeadline4 = new Feature(FeatureName.OrderStateEditDeadline4, Features.Mode.Off);
            orderStateEditDeadline4.Add(FeatureSetEnums.Mode.Main | FeatureSetEnums.Mode.OrderState);
            orderstate.Add(orderStateEditDeadline4);

            Feature orderStateEditDeadline5 = new Feature(FeatureName.OrderStateEditDeadline5, Features.Mode.Off);
            orderStateEditDeadline5.Add(FeatureSetEnums.Mode.Main | FeatureSetEnums.Mode.OrderState);
            orderstate.Add(orderStateEditDeadline5);

            Feature orderStateEditDeadline6 = new Feature(FeatureName.OrderStateEditDeadline6, Features.Mode.Off);
            orderStateEditDeadline6.Add(FeatureSetEnums.Mode.Main | FeatureSetEnums.Mode.OrderState);
            orderstate.Add(orderStateEditDeadline6);

            Feature orderStateEditDeadline7 = new Feature(FeatureName.OrderStateEditDeadline7, Features.Mode.Off);
            orderStateEditDeadline7.Add(FeatureSetEnums.Mode.Main | FeatureSetEnums.Mode.OrderState);
            orderstate.Add(orderStateEditDeadline7);

            Feature orderStateEditDeadline8 = new Feature(FeatureName.OrderStateEditDeadline8, Features.Mode.Off);
            orderStateEditDeadline8.Add(FeatureSetEnums.Mode.Main | FeatureSetEnums.Mode.OrderState);
            orderstate.Add(orderStateEditDeadline8);

            Feature orderStateEditDeadline9 = new Feature(FeatureName.OrderStateEditDeadline9, Features.Mode.Off);
            orderStateEditDeadline9.Add(FeatureSetEnums.Mode.Main | FeatureSetEnums.Mode.OrderState);
            orderstate.Add(orderStateEditDeadline9);

            Feature orderStateEditMotiveNumber = new Feature(FeatureName.OrderStateEditMotiveNumber, Features.Mode.Off);
            orderStateEditMotiveNumber.Add(FeatureSetEnums.Mode.Main | FeatureSetEnums.Mode.OrderState);
            orderstate.Add(orderStateEditMotiveNumber);

            Feature orderStateEditLocalizationCode = new Feature(FeatureName.OrderStateEditLocalizationCode, Features.Mode.Off);
            orderStateEditLocalizationCode.Add(FeatureSetEnums.Mode.Main | FeatureSetEnums.Mode.OrderState);
            orderstate.Add(orderStateEditLocalizationCode);

            // Delete uses the same Off state and Main | OrderState tagging as the edit features.
            Feature orderStateDelete = new Feature(FeatureName.OrderStateDelete, Features.Mode.Off);
            orderStateDelete.Add(FeatureSetEnums.Mode.Main | FeatureSetEnums.Mode.OrderState);
            orderstate.Add(orderStateDelete);

            // This feature's name, initial state and mode come from ResourceReader at fixed ids
            // and are cast to their types, so its behaviour depends on the resource data. An
            // integer outside the FeatureName or Mode enums still casts without error and is added
            // as is.
            Feature orderStateFeature = new Feature((FeatureName)ResourceReader.ReadInt32(7840), ResourceReader.ReadInt32(7844));
            orderStateFeature.Add((FeatureSetEnums.Mode)ResourceReader.ReadInt32(7848));
            orderstate.Add(orderStateFeature);

            // Both arrays are empty, so these AddRange calls put no feature-set ids and no mode
            // names into the set. The set is defined by its features alone.
            int[] featuresets = new int[] { };
            featureSet.FeatureSets.AddRange(featuresets);
            string[] modes = new string[] { };
            featureSet.Modes.AddRange(modes);

            // This method keeps no reference to the set it returns.
            return featureSet;
        }
    }
}

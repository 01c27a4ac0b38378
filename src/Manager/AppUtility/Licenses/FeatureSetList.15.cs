/*
 * Builds one fixed feature set of profile RotorWing and type OEM. It adds two aircraft
 * registrations, then 25 features, each with a number and a mode: fourteen are enabled and eleven
 * disabled. It ends with two certificate ids and two certificate names. Every feature follows the
 * same four steps: read set.Features, create the Feature, set its Mode, add it. Each call creates
 * a new FeatureSet from the same literals.
 */
using System.Collections.Generic;
using AppUtility.Licenses;
using static AppUtility.Licenses.FeatureSetEnums;

namespace Manager.AppUtility.Licenses
{
    public partial class FeatureSetList
    {
        /// <summary>
        /// InitializeFeatureSets calls this once per FeatureSetList, as the third set after the
        /// ERP4 default and the set CreateDefaultFeatureSet returns.
        /// </summary>
        private FeatureSet BuildFeatureSet10()
        {
            // Profile and type are fixed at construction; every later step only adds to the set's
            // collections.
            FeatureSet set = new FeatureSet(FeatureSetProfil.RotorWing, FeatureSetType.OEM);

            // The two registrations are added in this order, and nothing here checks their format
            // or whether they repeat.
            set.AircraftRegistrations.Add("N12345");
            set.AircraftRegistrations.Add("N24784");

            // The same pattern runs through all 25 blocks: the number beside the name is passed as
            // written, and Mode is set before the feature is added.
            Features oemMainFeatures = set.Features;
            Feature oemMainFeature = new Feature(FeatureName.AircraftOperations, 1523);
            oemMainFeature.Mode = Mode.Enabled;
            oemMainFeatures.Add(oemMainFeature);

            Features oemStateRegFeatures = set.Features;
            // The numbers repeat within this set: 2341 goes to StateRegulations here and to
            // OilConsumption below, and 3452 and 23410 each go to two features as well.
            Feature oemStateRegFeature = new Feature(FeatureName.StateRegulations, 2341);
            oemStateRegFeature.Mode = Mode.Enabled;
            oemStateRegFeatures.Add(oemStateRegFeature);

            Features oemPartFeatures = set.Features;
            Feature oemPartFeature = new Feature(FeatureName.PartsOrdering, 11234);
            oemPartFeature.Mode = Mode.Enabled;
            oemPartFeatures.Add(oemPartFeature);

            Features oemOilRecordFeatures = set.Features;
            Feature oemOilRecordFeature = new Feature(FeatureName.OilConsumption, 2341);
            oemOilRecordFeature.Mode = Mode.Enabled;
            oemOilRecordFeatures.Add(oemOilRecordFeature);

            Features oemCompConfigFeatures = set.Features;
            Feature oemCompConfigFeature = new Feature(FeatureName.CompUnitConfiguration, 77245);
            oemCompConfigFeature.Mode = Mode.Enabled;
            oemCompConfigFeatures.Add(oemCompConfigFeature);

            Features oemEquipFeatures = set.Features;
            Feature oemEquipFeature = new Feature(FeatureName.ExternalLoads, 3452);
            oemEquipFeature.Mode = Mode.Enabled;
            oemEquipFeatures.Add(oemEquipFeature);

            Features oemDocFeatures = set.Features;
            Feature oemDocFeature = new Feature(FeatureName.Documentation, 3452);
            oemDocFeature.Mode = Mode.Enabled;
            oemDocFeatures.Add(oemDocFeature);

            Features oemWorkFeatures = set.Features;
            Feature oemWorkFeature = new Feature(FeatureName.WorkOrders, 4343);
            oemWorkFeature.Mode = Mode.Enabled;
            oemWorkFeatures.Add(oemWorkFeature);

            Features oemRecordFeatures = set.Features;
            // Local names do not always match the feature they hold: oemRecordFeature holds
            // AogReporting and oemEquipFeature holds ExternalLoads, so go by the FeatureName
            // argument.
            Feature oemRecordFeature = new Feature(FeatureName.AogReporting, 4512);
            oemRecordFeature.Mode = Mode.Enabled;
            oemRecordFeatures.Add(oemRecordFeature);

            Features oemPurchOrderFeatures = set.Features;
            Feature oemPurchOrderFeature = new Feature(FeatureName.PurchOrdering, 1405);
            oemPurchOrderFeature.Mode = Mode.Enabled;
            oemPurchOrderFeatures.Add(oemPurchOrderFeature);

            Features oemTaskManFeatures = set.Features;
            Feature oemTaskManFeature = new Feature(FeatureName.TaskManagement, 87451);
            oemTaskManFeature.Mode = Mode.Enabled;
            oemTaskManFeatures.Add(oemTaskManFeature);

            // AerotaxRep is enabled while AerotaxRepFlex, added right after it, is disabled; they
            // are separate features with their own numbers.
            Features oemAerotaxHelicopterFeatures = set.Features;
            Feature oemAerotaxHelicopterFeature = new Feature(FeatureName.AerotaxRep, 5612);
            oemAerotaxHelicopterFeature.Mode = Mode.Enabled;
            oemAerotaxHelicopterFeatures.Add(oemAerotaxHelicopterFeature);

            Features oemAerotaxFlexFeatures = set.Features;
            Feature oemAerotaxFlexFeature = new Feature(FeatureName.AerotaxRepFlex, 5511);
            oemAerotaxFlexFeature.Mode = Mode.Disabled;
            oemAerotaxFlexFeatures.Add(oemAerotaxFlexFeature);

            // PlanningTool and AircraftOverview are the last enabled features; every feature from
            // LifeLimitReinforce through IMEM is disabled.
            Features oemPlanningFeatures = set.Features;
            Feature oemPlanningFeature = new Feature(FeatureName.PlanningTool, 22351);
            oemPlanningFeature.Mode = Mode.Enabled;
            oemPlanningFeatures.Add(oemPlanningFeature);

            Features oemAircStateFeatures = set.Features;
            Feature oemAircStateFeature = new Feature(FeatureName.AircraftOverview, 55123);
            oemAircStateFeature.Mode = Mode.Enabled;
            oemAircStateFeatures.Add(oemAircStateFeature);

            // Disabled features are still added to the set, with Mode.Disabled, rather than left
            // out.
            Features oemREinforceFeatures = set.Features;
            Feature oemREinforceFeature = new Feature(FeatureName.LifeLimitReinforce, 23410);
            oemREinforceFeature.Mode = Mode.Disabled;
            oemREinforceFeatures.Add(oemREinforceFeature);

            Features oemAnomalyFeatures = set.Features;
            Feature oemAnomalyFeature = new Feature(FeatureName.AnomalyIdentification, 24315);
            oemAnomalyFeature.Mode = Mode.Disabled;
            oemAnomalyFeatures.Add(oemAnomalyFeature);

            Features oemSupplierFeatures = set.Features;
            Feature oemSupplierFeature = new Feature(FeatureName.SupplierPortalSrv, 36345);
            oemSupplierFeature.Mode = Mode.Disabled;
            oemSupplierFeatures.Add(oemSupplierFeature);

            Features oemAutomFeatures = set.Features;
            Feature oemAutomFeature = new Feature(FeatureName.AutomatedData, 54123);
            oemAutomFeature.Mode = Mode.Disabled;
            oemAutomFeatures.Add(oemAutomFeature);

            Features oemArchiveFeatures = set.Features;
            Feature oemArchiveFeature = new Feature(FeatureName.FleetArchive, 65231);
            oemArchiveFeature.Mode = Mode.Disabled;
            oemArchiveFeatures.Add(oemArchiveFeature);

            Features oemJobCardFeatures = set.Features;
            Feature oemJobCardFeature = new Feature(FeatureName.JobCards, 30651);
            oemJobCardFeature.Mode = Mode.Disabled;
            oemJobCardFeatures.Add(oemJobCardFeature);

            Features oemCoreProcessFeatures = set.Features;
            Feature oemCoreProcessFeature = new Feature(FeatureName.CoreProcessing, 31235);
            oemCoreProcessFeature.Mode = Mode.Disabled;
            oemCoreProcessFeatures.Add(oemCoreProcessFeature);

            Features oemPrepaymentFeatures = set.Features;
            Feature oemPrepaymentFeature = new Feature(FeatureName.PrepaymentManagement, 23410);
            oemPrepaymentFeature.Mode = Mode.Disabled;
            oemPrepaymentFeatures.Add(oemPrepaymentFeature);

            Features oemCharterFeatures = set.Features;
            Feature oemCharterFeature = new Feature(FeatureName.CharterPortal, 46341);
            oemCharterFeature.Mode = Mode.Disabled;
            oemCharterFeatures.Add(oemCharterFeature);

            Features oemIMEMFeatures = set.Features;
            // IMEM closes the feature list; adding another feature means one more four-line block
            // of the same shape before the certificate lists.
            Feature oemIMEMFeature = new Feature(FeatureName.IMEM, 51235);
            oemIMEMFeature.Mode = Mode.Disabled;
            oemIMEMFeatures.Add(oemIMEMFeature);

            // AddRange appends ids 10 and 241 after any ids the set already holds.
            List<int> oemOperatorIds = set.SupportedCertificatesIds;
            int[] operatorIds = new int[] { 10, 241 };
            oemOperatorIds.AddRange(operatorIds);

            // Two names are appended to SupportedCertificateNames in the same way, so each
            // certificate list grows by two.
            List<string> oemCtrlNumbers = set.SupportedCertificateNames;
            string[] ctrlNumbers = new string[] { "INTERN", "MAP17" };
            oemCtrlNumbers.AddRange(ctrlNumbers);

            // The set is returned as built; nothing here validates its features or certificates.
            return set;
        }
    }
}

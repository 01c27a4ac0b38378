/*
 * Builds the default ERP4 feature set of type ERP. It adds two license strings from strlicenseList
 * and 25 features, all set to Mode.On, then appends 54 entries to each certificate list. Each
 * feature's second argument comes from AppUtility.Licenses.FeatureName through the
 * FeatureNameValue alias, so every name used must exist in that enum too. InitializeFeatureSets
 * puts this set first in the list.
 */
using AppUtility.Licenses;
using FeatureNameValue = AppUtility.Licenses.FeatureName;
using static AppUtility.Licenses.FeatureSetEnums;

namespace Manager.AppUtility.Licenses
{
    /// <summary>
    /// 类FeatureSetList 是FeatureSet的列表。
    /// </summary>
    public partial class FeatureSetList
    {
        /// <summary>
        /// 创建一个ERP4特征模块集合。
        /// </summary>
        private FeatureSet BuildDefaultFeatureSet()
        {
            // Uses the ERP4 profile and ERP type, unlike the RotorWing OEM set that
            // BuildFeatureSet10 builds.
            FeatureSet featureSet = new FeatureSet(FeatureSetProfil.ERP4, FeatureSetType.ERP);
            // Adds slots 1 and 4 of the five-slot strlicenseList, in that order; an index above 4
            // would throw IndexOutOfRangeException.
            featureSet.Licenses.Add(strlicenseList[1]);
            featureSet.Licenses.Add(strlicenseList[4]);
            // features1 through features25 each read set.Features again, so the number in a local
            // name only marks its position in this method.
            Features features1 = featureSet.Features;
            // BuildFeatureSet10 passes a number as the second argument; here it is the
            // FeatureNameValue member of the same name, and every mode is Mode.On rather than
            // Enabled or Disabled.
            Feature feature1 = new Feature(FeatureName.Atp, FeatureNameValue.Atp);
            feature1.Mode = Mode.On;
            features1.Add(feature1);


            Features features2 = featureSet.Features;
            // The prefixes are not grouped: CstHmm is added second, while the other Cst features
            // come last, and MrpPsp sits well apart from MrpApp, MrpHmm and MrpDst.
            Feature feature2 = new Feature(FeatureName.CstHmm, FeatureNameValue.CstHmm);
            feature2.Mode = Mode.On;
            features2.Add(feature2);

            Features features3 = featureSet.Features;
            Feature feature3 = new Feature(FeatureName.Drs, FeatureNameValue.Drs);
            feature3.Mode = Mode.On;
            features3.Add(feature3);

            Features features4 = featureSet.Features;
            Feature feature4 = new Feature(FeatureName.MrpPsp, FeatureNameValue.MrpPsp);
            feature4.Mode = Mode.On;
            features4.Add(feature4);

            Features features5 = featureSet.Features;
            Feature feature5 = new Feature(FeatureName.NavSrv, FeatureNameValue.NavSrv);
            feature5.Mode = Mode.On;
            features5.Add(feature5);

            Features features6 = featureSet.Features;
            Feature feature6 = new Feature(FeatureName.WsScm, FeatureNameValue.WsScm);
            feature6.Mode = Mode.On;
            features6.Add(feature6);

            Features features7 = featureSet.Features;
            Feature feature7 = new Feature(FeatureName.Oa, FeatureNameValue.Oa);
            feature7.Mode = Mode.On;
            features7.Add(feature7);

            Features features8 = featureSet.Features;
            Feature feature8 = new Feature(FeatureName.WsEst, FeatureNameValue.WsEst);
            feature8.Mode = Mode.On;
            features8.Add(feature8);

            Features features9 = featureSet.Features;
            Feature feature9 = new Feature(FeatureName.WsFst, FeatureNameValue.WsFst);
            feature9.Mode = Mode.On;
            features9.Add(feature9);

            Features features10 = featureSet.Features;
            // IncludeHr is placed among the Ws features; only the order of these Add calls decides
            // where each feature enters the collection.
            Feature feature10 = new Feature(FeatureName.IncludeHr, FeatureNameValue.IncludeHr);
            feature10.Mode = Mode.On;
            features10.Add(feature10);

            Features features11 = featureSet.Features;
            Feature feature11 = new Feature(FeatureName.WsWev, FeatureNameValue.WsWev);
            feature11.Mode = Mode.On;
            features11.Add(feature11);

            Features features12 = featureSet.Features;
            Feature feature12 = new Feature(FeatureName.ErpApp, FeatureNameValue.ErpApp);
            feature12.Mode = Mode.On;
            features12.Add(feature12);

            Features features13 = featureSet.Features;
            Feature feature13 = new Feature(FeatureName.BomDst, FeatureNameValue.BomDst);
            feature13.Mode = Mode.On;
            features13.Add(feature13);

            Features features14 = featureSet.Features;
            Feature feature14 = new Feature(FeatureName.IntPlm, FeatureNameValue.IntPlm);
            feature14.Mode = Mode.On;
            features14.Add(feature14);

            Features features15 = featureSet.Features;
            Feature feature15 = new Feature(FeatureName.IntOob, FeatureNameValue.IntOob);
            feature15.Mode = Mode.On;
            features15.Add(feature15);

            Features features16 = featureSet.Features;
            Feature feature16 = new Feature(FeatureName.IntSnd, FeatureNameValue.IntSnd);
            feature16.Mode = Mode.On;
            features16.Add(feature16);

            Features features17 = featureSet.Features;
            Feature feature17 = new Feature(FeatureName.IntWlk, FeatureNameValue.IntWlk);
            feature17.Mode = Mode.On;
            features17.Add(feature17);

            Features features18 = featureSet.Features;
            Feature feature18 = new Feature(FeatureName.MrpApp, FeatureNameValue.MrpApp);
            feature18.Mode = Mode.On;
            features18.Add(feature18);

            Features features19 = featureSet.Features;
            Feature feature19 = new Feature(FeatureName.MrpHmm, FeatureNameValue.MrpHmm);
            feature19.Mode = Mode.On;
            features19.Add(feature19);

            Features features20 = featureSet.Features;
            Feature feature20 = new Feature(FeatureName.MrpDst, FeatureNameValue.MrpDst);
            feature20.Mode = Mode.On;
            features20.Add(feature20);

            Features features21 = featureSet.Features;
            Feature feature21 = new Feature(FeatureName.CstApp, FeatureNameValue.CstApp);
            feature21.Mode = Mode.On;
            features21.Add(feature21);

            Features features22 = featureSet.Features;
            Feature feature22 = new Feature(FeatureName.CstDst, FeatureNameValue.CstDst);
            feature22.Mode = Mode.On;
            features22.Add(feature22);

            Features features23 = featureSet.Features;
            Feature feature23 = new Feature(FeatureName.CstDir, FeatureNameValue.CstDir);
            feature23.Mode = Mode.On;
            features23.Add(feature23);

            Features features24 = featureSet.Features;
            Feature feature24 = new Feature(FeatureName.CstEst, FeatureNameValue.CstEst);
            feature24.Mode = Mode.On;
            features24.Add(feature24);

            Features features25 = featureSet.Features;
            // CstFac is the 25th and last feature; a new one needs another block here, before the
            // certificate lists.
            Feature feature25 = new Feature(FeatureName.CstFac, FeatureNameValue.CstFac);
            feature25.Mode = Mode.On;
            features25.Add(feature25);

            // Appends 54 ids and 54 names, each at its type's default value (0 and null), so both
            // certificate lists grow by the same count.
            featureSet.SupportedCertificatesIds.AddRange(new int[54]);
            featureSet.SupportedCertificateNames.AddRange(new string[54]);
            // No feature in the returned set has any mode other than On.
            return featureSet;
        }
    }
}

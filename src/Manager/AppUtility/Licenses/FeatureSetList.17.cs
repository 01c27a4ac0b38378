/*
 * Builds the licence feature set for the PaaS データ補正２ product. It creates the set and attaches two
 * description strings. For each feature it calls Features.AddToList(featureSet) again, then
 * creates the feature, gives it one mode and registers it with Features.AddAvailable. The first
 * twelve features use named constants, and all but one of them use Mode.Activate. The last
 * thirteen take their name, display value and mode from ResourceReader.ReadInt32 at consecutive
 * offsets. Finally it appends two UI sequence IDs and two application names to the lists obtained
 * from the set, and returns the set.
 */
using System.Collections.Generic;
using App.Resources;
using AppUtility.Licenses;

namespace Manager.AppUtility.Licenses
{
    public partial class FeatureSetList
    {
        /// <summary>
        /// Every call runs the full build again from FeatureSet.Of, so features are registered in
        /// the order written below.
        /// </summary>
        private FeatureSet CreateFeatureSet6()
        {
            // パ〜サ〜な”デ〜タ補正２”
            FeatureSet featureSet = FeatureSet.Of(FeatureSetEnums.FeatureSetProfil.データ補正２, FeatureSetEnums.FeatureSetType.PaaS);
            // The two descriptions are added as two separate calls, the product name first and
            // then the explanatory text.
            featureSet.AddDescription(ImpLicenseStrings.SOFT_PROFIL_DECAP2);
            featureSet.AddDescription(ImpLicenseStrings.LICENSE_PROFIL_DESC_DECAP);

            #region "機能リスト"
            // この商品で有効な機能
            Features availables = Features.AddToList(featureSet);

            // 隊列データ補正
            Feature 隊列補正 = Feature.Of(FeatureName.隊列データ補正, ImpLicenseStrings.CA_NAME_CAP_7111);
            // Each feature gets exactly one mode through Add before AddAvailable is called with
            // it.
            隊列補正.Add(FeatureSetEnums.Mode.Activate);
            Features.AddAvailable(availables, 隊列補正);

            // 隊列データ補正(周期リスト)
            availables = Features.AddToList(featureSet);
            Feature 隊列補正周期リスト = Feature.Of(FeatureName.隊列補正周期リスト, ImpLicenseStrings.CA_NAME_CAP_7117);
            隊列補正周期リスト.Add(FeatureSetEnums.Mode.Activate);
            Features.AddAvailable(availables, 隊列補正周期リスト);

            // 隊列データ補正(座標系)
            availables = Features.AddToList(featureSet);
            Feature 隊列補正座標系 = Feature.Of(FeatureName.隊列補正座標系, ImpLicenseStrings.CA_NAME_CAP_7116);
            隊列補正座標系.Add(FeatureSetEnums.Mode.Activate);
            Features.AddAvailable(availables, 隊列補正座標系);

            // 隊列データ補正(ジャンプ)
            availables = Features.AddToList(featureSet);
            Feature 隊列補正ジャンプリスト = Feature.Of(FeatureName.隊列補正ジャンプリスト, ImpLicenseStrings.CA_NAME_CAP_7118);
            隊列補正ジャンプリスト.Add(FeatureSetEnums.Mode.Activate);
            Features.AddAvailable(availables, 隊列補正ジャンプリスト);

            // データ補正
            availables = Features.AddToList(featureSet);
            Feature データ補正 = Feature.Of(FeatureName.データ補正, ImpLicenseStrings.CA_NAME_CAP_7211);
            データ補正.Add(FeatureSetEnums.Mode.Activate);
            Features.AddAvailable(availables, データ補正);

            // データ直接補正
            availables = Features.AddToList(featureSet);
            Feature データ直接補正 = Feature.Of(FeatureName.データ直接補正, ImpLicenseStrings.CA_NAME_CAP_7212);
            データ直接補正.Add(FeatureSetEnums.Mode.Activate);
            Features.AddAvailable(availables, データ直接補正);

            // データ補正後処理
            availables = Features.AddToList(featureSet);
            Feature データ補正後処理 = Feature.Of(FeatureName.データ補正後処理, ImpLicenseStrings.CA_NAME_CAP_7214);
            データ補正後処理.Add(FeatureSetEnums.Mode.Activate);
            Features.AddAvailable(availables, データ補正後処理);

            // データ補正 ヘルプ
            availables = Features.AddToList(featureSet);
            Feature ヘルプ = Feature.Of(FeatureName.データ補正ヘルプ, ImpLicenseStrings.CA_NAME_CAP_7210);
            ヘルプ.Add(FeatureSetEnums.Mode.Activate);
            Features.AddAvailable(availables, ヘルプ);

            // 連続技（最多分類数）
            availables = Features.AddToList(featureSet);
            Feature 連続技最多分類数 = Feature.Of(FeatureName.連続技最多分類数, ImpLicenseStrings.CA_NAME_CAP_9011);
            // This is the only named feature whose mode is not Activate. The mode is read as an
            // int at offset 8628 and cast to Mode, and a C# enum cast does not check that the
            // value is a defined member.
            連続技最多分類数.Add((FeatureSetEnums.Mode)ResourceReader.ReadInt32(8628));
            Features.AddAvailable(availables, 連続技最多分類数);

            // 連続技良否評価
            availables = Features.AddToList(featureSet);
            Feature 連続技良否評価 = Feature.Of(FeatureName.連続技良否評価, ImpLicenseStrings.CA_NAME_CAP_9012);
            連続技良否評価.Add(FeatureSetEnums.Mode.Activate);
            Features.AddAvailable(availables, 連続技良否評価);

            // 連続技使用回数
            availables = Features.AddToList(featureSet);
            Feature 連続技使用回数 = Feature.Of(FeatureName.連続技使用回数, ImpLicenseStrings.CA_NAME_CAP_9013);
            連続技使用回数.Add(FeatureSetEnums.Mode.Activate);
            Features.AddAvailable(availables, 連続技使用回数);

            // ArTable 連携
            availables = Features.AddToList(featureSet);
            // The display string here is CA_NAME_CAP_7211, the same one passed for the データ補正
            // feature.
            Feature arTableLink = Feature.Of(FeatureName.ArTable連携, ImpLicenseStrings.CA_NAME_CAP_7211);
            arTableLink.Add(FeatureSetEnums.Mode.Activate);
            Features.AddAvailable(availables, arTableLink);

            availables = Features.AddToList(featureSet);
            // From here on, each feature reads three ints in a row. For example, 8668 is the name,
            // 8672 the display value and 8676 the mode, so each feature advances the offset by 12.
            // The second argument is an int here rather than a string, so a different Feature.Of
            // overload is chosen.
            Feature feature13 = Feature.Of((FeatureName)ResourceReader.ReadInt32(8668), ResourceReader.ReadInt32(8672));
            feature13.Add((FeatureSetEnums.Mode)ResourceReader.ReadInt32(8676));
            Features.AddAvailable(availables, feature13);

            availables = Features.AddToList(featureSet);
            // This block continues the stride with 8680, 8684 and 8688. Inserting or removing a
            // block means shifting every following offset by 12.
            Feature feature14 = Feature.Of((FeatureName)ResourceReader.ReadInt32(8680), ResourceReader.ReadInt32(8684));
            feature14.Add((FeatureSetEnums.Mode)ResourceReader.ReadInt32(8688));
            Features.AddAvailable(availables, feature14);

            availables = Features.AddToList(featureSet);
            // The name read here is cast to FeatureName without any check, just like the mode.
            Feature feature15 = Feature.Of((FeatureName)ResourceReader.ReadInt32(8692), ResourceReader.ReadInt32(8696));
            feature15.Add((FeatureSetEnums.Mode)ResourceReader.ReadInt32(8700));
            Features.AddAvailable(availables, feature15);

            availables = Features.AddToList(featureSet);
            Feature feature16 = Feature.Of((FeatureName)ResourceReader.ReadInt32(8704), ResourceReader.ReadInt32(8708));
            feature16.Add((FeatureSetEnums.Mode)ResourceReader.ReadInt32(8712));
            Features.AddAvailable(availables, feature16);

            availables = Features.AddToList(featureSet);
            Feature feature17 = Feature.Of((FeatureName)ResourceReader.ReadInt32(8716), ResourceReader.ReadInt32(8720));
            feature17.Add((FeatureSetEnums.Mode)ResourceReader.ReadInt32(8724));
            Features.AddAvailable(availables, feature17);

            availables = Features.AddToList(featureSet);
            // This block uses the offsets 8728, 8732 and 8736, which follow the same stride.
            Feature feature18 = Feature.Of((FeatureName)ResourceReader.ReadInt32(8728), ResourceReader.ReadInt32(8732));
            feature18.Add((FeatureSetEnums.Mode)ResourceReader.ReadInt32(8736));
            Features.AddAvailable(availables, feature18);

            availables = Features.AddToList(featureSet);
            Feature feature19 = Feature.Of((FeatureName)ResourceReader.ReadInt32(8740), ResourceReader.ReadInt32(8744));
            feature19.Add((FeatureSetEnums.Mode)ResourceReader.ReadInt32(8748));
            Features.AddAvailable(availables, feature19);

            availables = Features.AddToList(featureSet);
            Feature feature20 = Feature.Of((FeatureName)ResourceReader.ReadInt32(8752), ResourceReader.ReadInt32(8756));
            feature20.Add((FeatureSetEnums.Mode)ResourceReader.ReadInt32(8760));
            Features.AddAvailable(availables, feature20);

            availables = Features.AddToList(featureSet);
            // This block uses the offsets 8764, 8768 and 8772.
            Feature feature21 = Feature.Of((FeatureName)ResourceReader.ReadInt32(8764), ResourceReader.ReadInt32(8768));
            feature21.Add((FeatureSetEnums.Mode)ResourceReader.ReadInt32(8772));
            Features.AddAvailable(availables, feature21);

            availables = Features.AddToList(featureSet);
            Feature feature22 = Feature.Of((FeatureName)ResourceReader.ReadInt32(8776), ResourceReader.ReadInt32(8780));
            feature22.Add((FeatureSetEnums.Mode)ResourceReader.ReadInt32(8784));
            Features.AddAvailable(availables, feature22);

            availables = Features.AddToList(featureSet);
            Feature feature23 = Feature.Of((FeatureName)ResourceReader.ReadInt32(8788), ResourceReader.ReadInt32(8792));
            feature23.Add((FeatureSetEnums.Mode)ResourceReader.ReadInt32(8796));
            Features.AddAvailable(availables, feature23);

            availables = Features.AddToList(featureSet);
            // This block uses the offsets 8800, 8804 and 8808.
            Feature feature24 = Feature.Of((FeatureName)ResourceReader.ReadInt32(8800), ResourceReader.ReadInt32(8804));
            feature24.Add((FeatureSetEnums.Mode)ResourceReader.ReadInt32(8808));
            Features.AddAvailable(availables, feature24);

            availables = Features.AddToList(featureSet);
            // This is the final resource-driven feature, ending at offset 8820, which makes
            // thirteen such features from 8668 onward.
            Feature feature25 = Feature.Of((FeatureName)ResourceReader.ReadInt32(8812), ResourceReader.ReadInt32(8816));
            feature25.Add((FeatureSetEnums.Mode)ResourceReader.ReadInt32(8820));
            Features.AddAvailable(availables, feature25);

            #endregion

            #region "使用可能UIリスト"

            // The two sequence IDs are appended after whatever entries the list returned by UIList
            // already holds.
            List<int> availableView = FeatureSet.UIList(featureSet);
            availableView.AddRange(new int[] {
                ConstUI.E_SEQ_ID_CAP_FACE,
                ConstUI.E_SEQ_ID_CAP_COMPORT,
            });

            #endregion

            #region "使用可能アプリケーション名称リスト"

            // The two application names are appended after any names already in the list returned
            // by AppNameList, in the same way as the UI IDs above.
            List<string> availableApplic = FeatureSet.AppNameList(featureSet);
            availableApplic.AddRange(new string[] {
                ImpLicenseStrings.UI_NAME_DEFORM,
                ImpLicenseStrings.UI_NAME_CONNECT
            });

            #endregion

            // The set is returned after all descriptions, features and list entries have been
            // added.
            return featureSet;
        }
    }
}

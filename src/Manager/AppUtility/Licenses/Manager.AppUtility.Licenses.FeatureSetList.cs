/*
 * Builds the default licence feature set for the CB type with the Standard profile and hands it
 * back to the rest of FeatureSetList. CreateDefaultFeatureSet gets one FeatureSet from
 * FeatureSet.New, sets its two tooltip texts from Util.Translation, and then runs one block per
 * feature. Each block creates a Feature, marks it Included through AddModeAuto and adds it to
 * fs.Features. The method ends by appending certificate ids and certificate names to the set's
 * lists. The method is private, so only code of this partial class can call it, and all of its
 * state lives in the returned object.
 */
using AppUtility.Licenses;
namespace Manager.AppUtility.Licenses
{
    /// <summary>
    /// Licences list.
    /// </summary>
    public partial class FeatureSetList
    {
        /// <summary>
        /// Licences list return
        /// </summary>
        private global::AppUtility.Licenses.FeatureSet CreateDefaultFeatureSet()
        {
            // Every later line works on this one object from FeatureSet.New, and the same object
            // is returned at the end. The profile (Standard) and the type (CB) are fixed here, so
            // a set for another profile or type needs its own factory call rather than a change
            // further down.
            global::AppUtility.Licenses.FeatureSet fs = global::AppUtility.Licenses.FeatureSet.New(FeatureSetEnums.FeatureSetProfil.Standard,
FeatureSetEnums.FeatureSetType.CB);
            // The simple and extended tooltip texts come from Util.Translation rather than from
            // literals, so what the user sees follows the translation tables.
            fs.InfoBulleSimple = Util.Translation.CBProInfoBulle;
            fs.InfoBullePlus = Util.Translation.CBProPlus;

            // Each block below follows the same four steps: read fs.Features, create a Feature
            // with FeatureName.X and false, call AddModeAuto(FeatureSetEnums.Mode.Included), then
            // Add it. The mode is set before Add, so each feature goes into the collection already
            // marked Included.
            global::AppUtility.Licenses.Features fb_Parameter = fs.Features;
            global::AppUtility.Licenses.Feature fb_Parameter_CBAlarme = global::AppUtility.Licenses.Feature.New(FeatureName.CBAlarme, false);
            fb_Parameter_CBAlarme.AddModeAuto(FeatureSetEnums.Mode.Included);
            fb_Parameter.Add(fb_Parameter_CBAlarme);

            // The block reads fs.Features again instead of reusing fb_Parameter. Because no local
            // is shared between blocks, a block can be moved or deleted without touching its
            // neighbours.
            global::AppUtility.Licenses.Features fb_Parameter_Feature = fs.Features;
            global::AppUtility.Licenses.Feature fb_Parameter_Features_CBFrameDetection = global::AppUtility.Licenses.Feature.New(FeatureName.CBFrameDetection, false);
            fb_Parameter_Features_CBFrameDetection.AddModeAuto(FeatureSetEnums.Mode.Included);
            fb_Parameter_Feature.Add(fb_Parameter_Features_CBFrameDetection);

                // The deeper indentation and the long local names do not build any hierarchy. Like
                // the first two features, this one is added straight to fs.Features, so the
                // collection is flat.
                global::AppUtility.Licenses.Features fb_Parameter_Feature_CBLeftBehindRemoving = fs.Features;
                global::AppUtility.Licenses.Feature fb_Parameter_Feature_CBLeftBehindRemoving_CBLeftBehindProMode = global::AppUtility.Licenses.Feature.New(FeatureName.CBLeftBehindProMode, false);
                fb_Parameter_Feature_CBLeftBehindRemoving_CBLeftBehindProMode.AddModeAuto(FeatureSetEnums.Mode.Included);
                fb_Parameter_Feature_CBLeftBehindRemoving.Add(fb_Parameter_Feature_CBLeftBehindRemoving_CBLeftBehindProMode);

                // From here on, most features come in pairs with the ProMode entry first:
                // LeftBehind, MotionDetection, ObjectAppearing, DisAppear, Background, Stability
                // and Counting. To add a new pair, copy one pair and change only the FeatureName
                // values.
                global::AppUtility.Licenses.Features fb_Parameter_Feature_CBLeftBehind = fs.Features;
                global::AppUtility.Licenses.Feature fb_Parameter_Feature_CBLeftBehind_CBLeftBehindMode = global::AppUtility.Licenses.Feature.New(FeatureName.CBLeftBehindMode, false);
                fb_Parameter_Feature_CBLeftBehind_CBLeftBehindMode.AddModeAuto(FeatureSetEnums.Mode.Included);
                fb_Parameter_Feature_CBLeftBehind.Add(fb_Parameter_Feature_CBLeftBehind_CBLeftBehindMode);

                global::AppUtility.Licenses.Features fb_Parameter_Feature_CBMotionDetection = fs.Features;
                global::AppUtility.Licenses.Feature fb_Parameter_Feature_CBMotionDetection_CBMotionDetectionProMode = global::AppUtility.Licenses.Feature.New(FeatureName.CBMotionDetectionProMode, false);
                fb_Parameter_Feature_CBMotionDetection_CBMotionDetectionProMode.AddModeAuto(FeatureSetEnums.Mode.Included);
                fb_Parameter_Feature_CBMotionDetection.Add(fb_Parameter_Feature_CBMotionDetection_CBMotionDetectionProMode);

                global::AppUtility.Licenses.Features fb_Parameter_Feature_CBMotionDetection_1 = fs.Features;
                global::AppUtility.Licenses.Feature fb_Parameter_Feature_CBMotionDetection_CBMotionDetectionMode = global::AppUtility.Licenses.Feature.New(FeatureName.CBMotionDetectionMode, false);
                fb_Parameter_Feature_CBMotionDetection_CBMotionDetectionMode.AddModeAuto(FeatureSetEnums.Mode.Included);
                fb_Parameter_Feature_CBMotionDetection_1.Add(fb_Parameter_Feature_CBMotionDetection_CBMotionDetectionMode);
                global::AppUtility.Licenses.Features fb_Parameter_Feature_CBFrameDetection_1 = fs.Features;
                // The feature created here is FeatureName.VPPrimaryObject, whatever the local name
                // says. Only the argument passed to Feature.New decides which feature ends up in
                // the set.
                global::AppUtility.Licenses.Feature fb_Parameter_Feature_CBFrameDetection_CBPrimaryObject = global::AppUtility.Licenses.Feature.New(FeatureName.VPPrimaryObject, false);
                fb_Parameter_Feature_CBFrameDetection_CBPrimaryObject.AddModeAuto(FeatureSetEnums.Mode.Included);
                fb_Parameter_Feature_CBFrameDetection_1.Add(fb_Parameter_Feature_CBFrameDetection_CBPrimaryObject);

                global::AppUtility.Licenses.Features fb_Parameter_Feature_CBFrameDetection_CBSecondPrimaryObject = fs.Features;
                // VPSecondaryObject, like VPPrimaryObject above, keeps its VP prefix even though
                // the set is built as type CB. The set holds whichever FeatureName values are
                // passed here, regardless of prefix.
                global::AppUtility.Licenses.Feature fb_Parameter_Feature_CBFrameDetection_CBSecondPrimaryObject_VPSecondaryObject = global::AppUtility.Licenses.Feature.New(FeatureName.VPSecondaryObject, false);
                fb_Parameter_Feature_CBFrameDetection_CBSecondPrimaryObject_VPSecondaryObject.AddModeAuto(FeatureSetEnums.Mode.Included);
                fb_Parameter_Feature_CBFrameDetection_CBSecondPrimaryObject.Add(fb_Parameter_Feature_CBFrameDetection_CBSecondPrimaryObject_VPSecondaryObject);

                global::AppUtility.Licenses.Features fb_Parameter_Feature_CBAppearing = fs.Features;
                global::AppUtility.Licenses.Feature fb_Parameter_Feature_CBAppearing_CBObjectAppearingProMode = global::AppUtility.Licenses.Feature.New(FeatureName.CBObjectAppearingProMode, false);
                fb_Parameter_Feature_CBAppearing_CBObjectAppearingProMode.AddModeAuto(FeatureSetEnums.Mode.Included);
                fb_Parameter_Feature_CBAppearing.Add(fb_Parameter_Feature_CBAppearing_CBObjectAppearingProMode);
                
                global::AppUtility.Licenses.Features fb_Parameter_Feature_CBAppearing_1 = fs.Features;
                global::AppUtility.Licenses.Feature fb_Parameter_Feature_CBAppearing_CBObjectAppearingMode = global::AppUtility.Licenses.Feature.New(FeatureName.CBObjectAppearingMode, false);
                fb_Parameter_Feature_CBAppearing_CBObjectAppearingMode.AddModeAuto(FeatureSetEnums.Mode.Included);
                fb_Parameter_Feature_CBAppearing_1.Add(fb_Parameter_Feature_CBAppearing_CBObjectAppearingMode);

                global::AppUtility.Licenses.Features fb_Parameter_Feature_CBDisappearing = fs.Features;
                // This pair keeps the usual order, with VPDisAppearProMode added before
                // VPDisAppearMode, and both use the VP prefix.
                global::AppUtility.Licenses.Feature fb_Parameter_Feature_CBDisappearing_VPDisAppearProMode = global::AppUtility.Licenses.Feature.New(FeatureName.VPDisAppearProMode, false);
                fb_Parameter_Feature_CBDisappearing_VPDisAppearProMode.AddModeAuto(FeatureSetEnums.Mode.Included);
                fb_Parameter_Feature_CBDisappearing.Add(fb_Parameter_Feature_CBDisappearing_VPDisAppearProMode);

                global::AppUtility.Licenses.Features fb_Parameter_Feature_CBDisappearing_1 = fs.Features;
                global::AppUtility.Licenses.Feature fb_Parameter_Feature_CBDisappearing_VPDisAppearMode = global::AppUtility.Licenses.Feature.New(FeatureName.VPDisAppearMode, false);
                fb_Parameter_Feature_CBDisappearing_VPDisAppearMode.AddModeAuto(FeatureSetEnums.Mode.Included);
                fb_Parameter_Feature_CBDisappearing_1.Add(fb_Parameter_Feature_CBDisappearing_VPDisAppearMode);
                global::AppUtility.Licenses.Features fb_Parameter_Feature_CBAlarme_1 = fs.Features;
                // This block creates FeatureName.CBA1B1AlmMode, not a disappearing feature, even
                // though the local name ends in CBDisappearing. When searching the code for a
                // feature, search the FeatureName argument, not the variable names.
                global::AppUtility.Licenses.Feature fb_Parameter_Feature_CBAlarme_CBDisappearing = global::AppUtility.Licenses.Feature.New(FeatureName.CBA1B1AlmMode, false);
                fb_Parameter_Feature_CBAlarme_CBDisappearing.AddModeAuto(FeatureSetEnums.Mode.Included);
                fb_Parameter_Feature_CBAlarme_1.Add(fb_Parameter_Feature_CBAlarme_CBDisappearing);
                
                global::AppUtility.Licenses.Features fb_Parameter_Feature_CBClassification = fs.Features;
                // The classifier mode has no Pro or plain partner in this method and is added on
                // its own.
                global::AppUtility.Licenses.Feature fb_Parameter_Feature_CBClassification_CBClassifierMode = global::AppUtility.Licenses.Feature.New(FeatureName.CBClassifierMode, false);
                fb_Parameter_Feature_CBClassification_CBClassifierMode.AddModeAuto(FeatureSetEnums.Mode.Included);
                fb_Parameter_Feature_CBClassification.Add(fb_Parameter_Feature_CBClassification_CBClassifierMode);

                global::AppUtility.Licenses.Features fb_Parameter_Feature_CBHeightWidthProMode = fs.Features;
                // HeightWidth and Ripping have only ProMode entries here, with no matching plain
                // Mode feature.
                global::AppUtility.Licenses.Feature fb_Parameter_Feature_CBHeightWidthProMode_CBHeightWidthProMode = global::AppUtility.Licenses.Feature.New(FeatureName.CBHeightWidthProMode, false);
                fb_Parameter_Feature_CBHeightWidthProMode_CBHeightWidthProMode.AddModeAuto(FeatureSetEnums.Mode.Included);
                fb_Parameter_Feature_CBHeightWidthProMode.Add(fb_Parameter_Feature_CBHeightWidthProMode_CBHeightWidthProMode);

                global::AppUtility.Licenses.Features fb_Parameter_Feature_CBRippingAlarmProMode = fs.Features;
                global::AppUtility.Licenses.Feature fb_Parameter_Feature_CBRippingAlarmProMode_CBRippingAlarmProMode = global::AppUtility.Licenses.Feature.New(FeatureName.CBRippingAlarmProMode, false);
                fb_Parameter_Feature_CBRippingAlarmProMode_CBRippingAlarmProMode.AddModeAuto(FeatureSetEnums.Mode.Included);
                fb_Parameter_Feature_CBRippingAlarmProMode.Add(fb_Parameter_Feature_CBRippingAlarmProMode_CBRippingAlarmProMode);
                global::AppUtility.Licenses.Features fb_Parameter_Feature_CBAlarmArea = fs.Features;
                // AlarmArea has a ProMode entry and a separate InstanceMax feature, each added in
                // its own block.
                global::AppUtility.Licenses.Feature fb_Parameter_Feature_CBAlarmArea_CBAlarmAreaProMode = global::AppUtility.Licenses.Feature.New(FeatureName.CBAlarmAreaProMode, false);
                fb_Parameter_Feature_CBAlarmArea_CBAlarmAreaProMode.AddModeAuto(FeatureSetEnums.Mode.Included);
                fb_Parameter_Feature_CBAlarmArea.Add(fb_Parameter_Feature_CBAlarmArea_CBAlarmAreaProMode);

                global::AppUtility.Licenses.Features fb_Parameter_Feature_CBAlarmArea_CBAlarmAreaInstance = fs.Features;
                // Nothing in this block sets a numeric maximum. CBAlarmAreaInstanceMax is created
                // and marked Included exactly like every other feature, with the same false
                // argument.
                global::AppUtility.Licenses.Feature fb_Parameter_Feature_CBAlarmArea_CBAlarmAreaInstance_CBAlarmAreaInstanceMax = global::AppUtility.Licenses.Feature.New(FeatureName.CBAlarmAreaInstanceMax, false);
                fb_Parameter_Feature_CBAlarmArea_CBAlarmAreaInstance_CBAlarmAreaInstanceMax.AddModeAuto(FeatureSetEnums.Mode.Included);
                fb_Parameter_Feature_CBAlarmArea_CBAlarmAreaInstance.Add(fb_Parameter_Feature_CBAlarmArea_CBAlarmAreaInstance_CBAlarmAreaInstanceMax);

                global::AppUtility.Licenses.Features fb_Parameter_Feature_CBMotionAreaProMode = fs.Features;
                // Motion area has only a ProMode entry. Its local name ends in _1 even though no
                // other local here shares its base name.
                global::AppUtility.Licenses.Feature fb_Parameter_Feature_CBMotionAreaProMode_CBMotionAreaProMode_1 = global::AppUtility.Licenses.Feature.New(FeatureName.CBMotionAreaProMode, false);
                fb_Parameter_Feature_CBMotionAreaProMode_CBMotionAreaProMode_1.AddModeAuto(FeatureSetEnums.Mode.Included);
                fb_Parameter_Feature_CBMotionAreaProMode.Add(fb_Parameter_Feature_CBMotionAreaProMode_CBMotionAreaProMode_1);

                global::AppUtility.Licenses.Features fb_Parameter_Feature_CBBackgroundProMode = fs.Features;
                global::AppUtility.Licenses.Feature fb_Parameter_Feature_CBBackgroundProMode_CBBackgroundProMode_1 = global::AppUtility.Licenses.Feature.New(FeatureName.CBBackgroundProMode, false);
                fb_Parameter_Feature_CBBackgroundProMode_CBBackgroundProMode_1.AddModeAuto(FeatureSetEnums.Mode.Included);
                fb_Parameter_Feature_CBBackgroundProMode.Add(fb_Parameter_Feature_CBBackgroundProMode_CBBackgroundProMode_1);

                global::AppUtility.Licenses.Features fb_Parameter_Feature_CBBackgroundMode = fs.Features;
                // The plain background mode follows its ProMode counterpart, which keeps the
                // Pro-then-plain order of the other pairs.
                global::AppUtility.Licenses.Feature fb_Parameter_Feature_CBBackgroundMode_CBBackgroundMode = global::AppUtility.Licenses.Feature.New(FeatureName.CBBackgroundMode, false);
                fb_Parameter_Feature_CBBackgroundMode_CBBackgroundMode.AddModeAuto(FeatureSetEnums.Mode.Included);
                fb_Parameter_Feature_CBBackgroundMode.Add(fb_Parameter_Feature_CBBackgroundMode_CBBackgroundMode);

                global::AppUtility.Licenses.Features fb_Parameter_Feature_Stability = fs.Features;
                global::AppUtility.Licenses.Feature fb_Parameter_Feature_Stability_CBStabilityProMode = global::AppUtility.Licenses.Feature.New(FeatureName.CBStabilityProMode, false);
                fb_Parameter_Feature_Stability_CBStabilityProMode.AddModeAuto(FeatureSetEnums.Mode.Included);
                fb_Parameter_Feature_Stability.Add(fb_Parameter_Feature_Stability_CBStabilityProMode);

                global::AppUtility.Licenses.Features fb_Parameter_Feature_Stability_1 = fs.Features;
                // The Stability pair follows the same pattern. Its second block reuses the base
                // name with _1 added, only to keep the two locals apart.
                global::AppUtility.Licenses.Feature fb_Parameter_Feature_Stability_CBStabilityMode = global::AppUtility.Licenses.Feature.New(FeatureName.CBStabilityMode, false);
                fb_Parameter_Feature_Stability_CBStabilityMode.AddModeAuto(FeatureSetEnums.Mode.Included);
                fb_Parameter_Feature_Stability_1.Add(fb_Parameter_Feature_Stability_CBStabilityMode);

                global::AppUtility.Licenses.Features fb_Parameter_Feature_CBCounting = fs.Features;
                global::AppUtility.Licenses.Feature fb_Parameter_Feature_CBCounting_CBCountingTypeProMode = global::AppUtility.Licenses.Feature.New(FeatureName.CBCountingTypeProMode, false);
                fb_Parameter_Feature_CBCounting_CBCountingTypeProMode.AddModeAuto(FeatureSetEnums.Mode.Included);
                fb_Parameter_Feature_CBCounting.Add(fb_Parameter_Feature_CBCounting_CBCountingTypeProMode);

                global::AppUtility.Licenses.Features fb_Parameter_Feature_CBCounting_1 = fs.Features;
                // This is the last of 25 Feature.New calls. Each of them passes false and marks
                // the feature Included. Whether two calls with the same name would give two
                // entries depends on Features.Add, so keep the FeatureName values distinct when
                // adding blocks.
                global::AppUtility.Licenses.Feature fb_Parameter_Feature_CBCounting_CBCountingTypeMode = global::AppUtility.Licenses.Feature.New(FeatureName.CBCountingTypeMode, false);
                fb_Parameter_Feature_CBCounting_CBCountingTypeMode.AddModeAuto(FeatureSetEnums.Mode.Included);
                fb_Parameter_Feature_CBCounting_1.Add(fb_Parameter_Feature_CBCounting_CBCountingTypeMode);

            // The ten ids 1 through 10 are appended with AddRange to whatever
            // SupportedCertificatesIds already holds after FeatureSet.New. Nothing here checks for
            // duplicates, so calling this code twice on the same list would repeat the ids.
            fs.SupportedCertificatesIds.AddRange(new int[] { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10 });
            // The two names are appended verbatim as string literals. This list is filled
            // separately from the id list and has two entries against ten ids, and no code in this
            // method links a name to an id.
            fs.SupportedCertificateNames.AddRange(new string[]{                   
                      "12:00,2",
                      "12:10,2"
                  });
            // The caller receives the fully built set. No step after FeatureSet.New can return
            // early, so the set always has its tooltips, all 25 feature additions and both
            // certificate lists filled when it comes back.
            return fs;
        }
    }
}

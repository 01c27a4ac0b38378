/*
 * Builds one FeatureSet whose data all comes from FeatureCatalog's ResourceReader and StringTable;
 * the only literals in the method are the arguments passed to those reads. The set's profile and
 * type are read first, and its name and description come from the string table. It then gets
 * twenty-five groups, each holding a single Feature built from three consecutive integer reads.
 * ResourceReader arguments start at 3344 and each later read adds 4, ending at 3656. The last two
 * reads set the sizes of the index and label arrays, which are created holding only default
 * values.
 */
using AppUtility.Licenses;
using App.Resources;

namespace Manager.AppUtility.Licenses
{
    public partial class FeatureSetList
    {
        /// <summary>
        /// Each call constructs a new FeatureSet and reads every value again, so a caller that
        /// needs the same instance must keep the returned object rather than call again.
        /// </summary>
        private FeatureSet BuildFeatureSet6()
        {
            // These casts do not check their input: C# keeps an integer that matches no defined
            // member of FeatureSetProfil or FeatureSetType as an undefined enum value. A wrong
            // read here shows up only where the enum is later compared or switched on.
            FeatureSet featureSet = new FeatureSet((FeatureSetEnums.FeatureSetProfil)FeatureCatalog.ResourceReader.ReadInt32(3344), (FeatureSetEnums.FeatureSetType)FeatureCatalog.ResourceReader.ReadInt32(3348));

            // Name and description come from StringTable, a source separate from the integer
            // reads. Their arguments (5873, 5904) therefore follow their own numbering and are not
            // part of the step-by-4 sequence used everywhere else.
            featureSet.SetName(FeatureCatalog.StringTable.ReadString(5873));
            featureSet.SetDescription(FeatureCatalog.StringTable.ReadString(5904));

            #region Features

            // AddFeatures is called once per block, so each feature sits in a Features group of
            // its own. The result is twenty-five groups of one feature each, not one group of
            // twenty-five.
            Features features01 = featureSet.AddFeatures();
            // The three reads for a block are consecutive. For feature01 the name comes from 3352,
            // the second constructor argument from 3356 and the mode from 3360; the next block
            // starts at 3364, 12 past this one.
            Feature feature01 = new Feature((FeatureName)FeatureCatalog.ResourceReader.ReadInt32(3352), FeatureCatalog.ResourceReader.ReadInt32(3356));
            // The mode is set before the feature is added, so every group in this method receives
            // a feature whose mode is already filled in.
            feature01.SetMode((FeatureSetEnums.Mode)FeatureCatalog.ResourceReader.ReadInt32(3360));
            features01.AddFeature(feature01);

            // Blocks differ only in their read arguments. To append a block after feature25, start
            // it at 3652 and move the two collection-size reads below up by 12 each. Otherwise the
            // new feature and the array sizes would read the same values.
            Features features02 = featureSet.AddFeatures();
            Feature feature02 = new Feature((FeatureName)FeatureCatalog.ResourceReader.ReadInt32(3364), FeatureCatalog.ResourceReader.ReadInt32(3368));
            feature02.SetMode((FeatureSetEnums.Mode)FeatureCatalog.ResourceReader.ReadInt32(3372));
            features02.AddFeature(feature02);

            Features features03 = featureSet.AddFeatures();
            Feature feature03 = new Feature((FeatureName)FeatureCatalog.ResourceReader.ReadInt32(3376), FeatureCatalog.ResourceReader.ReadInt32(3380));
            feature03.SetMode((FeatureSetEnums.Mode)FeatureCatalog.ResourceReader.ReadInt32(3384));
            features03.AddFeature(feature03);

            Features features04 = featureSet.AddFeatures();
            Feature feature04 = new Feature((FeatureName)FeatureCatalog.ResourceReader.ReadInt32(3388), FeatureCatalog.ResourceReader.ReadInt32(3392));
            feature04.SetMode((FeatureSetEnums.Mode)FeatureCatalog.ResourceReader.ReadInt32(3396));
            features04.AddFeature(feature04);

            Features features05 = featureSet.AddFeatures();
            Feature feature05 = new Feature((FeatureName)FeatureCatalog.ResourceReader.ReadInt32(3400), FeatureCatalog.ResourceReader.ReadInt32(3404));
            feature05.SetMode((FeatureSetEnums.Mode)FeatureCatalog.ResourceReader.ReadInt32(3408));
            features05.AddFeature(feature05);

            Features features06 = featureSet.AddFeatures();
            Feature feature06 = new Feature((FeatureName)FeatureCatalog.ResourceReader.ReadInt32(3412), FeatureCatalog.ResourceReader.ReadInt32(3416));
            feature06.SetMode((FeatureSetEnums.Mode)FeatureCatalog.ResourceReader.ReadInt32(3420));
            features06.AddFeature(feature06);

            Features features07 = featureSet.AddFeatures();
            Feature feature07 = new Feature((FeatureName)FeatureCatalog.ResourceReader.ReadInt32(3424), FeatureCatalog.ResourceReader.ReadInt32(3428));
            feature07.SetMode((FeatureSetEnums.Mode)FeatureCatalog.ResourceReader.ReadInt32(3432));
            features07.AddFeature(feature07);

            Features features08 = featureSet.AddFeatures();
            Feature feature08 = new Feature((FeatureName)FeatureCatalog.ResourceReader.ReadInt32(3436), FeatureCatalog.ResourceReader.ReadInt32(3440));
            feature08.SetMode((FeatureSetEnums.Mode)FeatureCatalog.ResourceReader.ReadInt32(3444));
            features08.AddFeature(feature08);

            Features features09 = featureSet.AddFeatures();
            Feature feature09 = new Feature((FeatureName)FeatureCatalog.ResourceReader.ReadInt32(3448), FeatureCatalog.ResourceReader.ReadInt32(3452));
            feature09.SetMode((FeatureSetEnums.Mode)FeatureCatalog.ResourceReader.ReadInt32(3456));
            features09.AddFeature(feature09);

            // Block n starts at 3352 + 12 × (n − 1). For feature10 that is 3352 + 108 = 3460,
            // which matches the line below.
            Features features10 = featureSet.AddFeatures();
            Feature feature10 = new Feature((FeatureName)FeatureCatalog.ResourceReader.ReadInt32(3460), FeatureCatalog.ResourceReader.ReadInt32(3464));
            feature10.SetMode((FeatureSetEnums.Mode)FeatureCatalog.ResourceReader.ReadInt32(3468));
            features10.AddFeature(feature10);

            Features features11 = featureSet.AddFeatures();
            Feature feature11 = new Feature((FeatureName)FeatureCatalog.ResourceReader.ReadInt32(3472), FeatureCatalog.ResourceReader.ReadInt32(3476));
            feature11.SetMode((FeatureSetEnums.Mode)FeatureCatalog.ResourceReader.ReadInt32(3480));
            features11.AddFeature(feature11);

            Features features12 = featureSet.AddFeatures();
            Feature feature12 = new Feature((FeatureName)FeatureCatalog.ResourceReader.ReadInt32(3484), FeatureCatalog.ResourceReader.ReadInt32(3488));
            feature12.SetMode((FeatureSetEnums.Mode)FeatureCatalog.ResourceReader.ReadInt32(3492));
            features12.AddFeature(feature12);

            Features features13 = featureSet.AddFeatures();
            Feature feature13 = new Feature((FeatureName)FeatureCatalog.ResourceReader.ReadInt32(3496), FeatureCatalog.ResourceReader.ReadInt32(3500));
            feature13.SetMode((FeatureSetEnums.Mode)FeatureCatalog.ResourceReader.ReadInt32(3504));
            features13.AddFeature(feature13);

            Features features14 = featureSet.AddFeatures();
            Feature feature14 = new Feature((FeatureName)FeatureCatalog.ResourceReader.ReadInt32(3508), FeatureCatalog.ResourceReader.ReadInt32(3512));
            feature14.SetMode((FeatureSetEnums.Mode)FeatureCatalog.ResourceReader.ReadInt32(3516));
            features14.AddFeature(feature14);

            Features features15 = featureSet.AddFeatures();
            Feature feature15 = new Feature((FeatureName)FeatureCatalog.ResourceReader.ReadInt32(3520), FeatureCatalog.ResourceReader.ReadInt32(3524));
            feature15.SetMode((FeatureSetEnums.Mode)FeatureCatalog.ResourceReader.ReadInt32(3528));
            features15.AddFeature(feature15);

            Features features16 = featureSet.AddFeatures();
            Feature feature16 = new Feature((FeatureName)FeatureCatalog.ResourceReader.ReadInt32(3532), FeatureCatalog.ResourceReader.ReadInt32(3536));
            feature16.SetMode((FeatureSetEnums.Mode)FeatureCatalog.ResourceReader.ReadInt32(3540));
            features16.AddFeature(feature16);

            Features features17 = featureSet.AddFeatures();
            Feature feature17 = new Feature((FeatureName)FeatureCatalog.ResourceReader.ReadInt32(3544), FeatureCatalog.ResourceReader.ReadInt32(3548));
            feature17.SetMode((FeatureSetEnums.Mode)FeatureCatalog.ResourceReader.ReadInt32(3552));
            features17.AddFeature(feature17);

            Features features18 = featureSet.AddFeatures();
            Feature feature18 = new Feature((FeatureName)FeatureCatalog.ResourceReader.ReadInt32(3556), FeatureCatalog.ResourceReader.ReadInt32(3560));
            feature18.SetMode((FeatureSetEnums.Mode)FeatureCatalog.ResourceReader.ReadInt32(3564));
            features18.AddFeature(feature18);

            Features features19 = featureSet.AddFeatures();
            Feature feature19 = new Feature((FeatureName)FeatureCatalog.ResourceReader.ReadInt32(3568), FeatureCatalog.ResourceReader.ReadInt32(3572));
            feature19.SetMode((FeatureSetEnums.Mode)FeatureCatalog.ResourceReader.ReadInt32(3576));
            features19.AddFeature(feature19);

            Features features20 = featureSet.AddFeatures();
            Feature feature20 = new Feature((FeatureName)FeatureCatalog.ResourceReader.ReadInt32(3580), FeatureCatalog.ResourceReader.ReadInt32(3584));
            feature20.SetMode((FeatureSetEnums.Mode)FeatureCatalog.ResourceReader.ReadInt32(3588));
            features20.AddFeature(feature20);

            Features features21 = featureSet.AddFeatures();
            Feature feature21 = new Feature((FeatureName)FeatureCatalog.ResourceReader.ReadInt32(3592), FeatureCatalog.ResourceReader.ReadInt32(3596));
            feature21.SetMode((FeatureSetEnums.Mode)FeatureCatalog.ResourceReader.ReadInt32(3600));
            features21.AddFeature(feature21);

            Features features22 = featureSet.AddFeatures();
            Feature feature22 = new Feature((FeatureName)FeatureCatalog.ResourceReader.ReadInt32(3604), FeatureCatalog.ResourceReader.ReadInt32(3608));
            feature22.SetMode((FeatureSetEnums.Mode)FeatureCatalog.ResourceReader.ReadInt32(3612));
            features22.AddFeature(feature22);

            Features features23 = featureSet.AddFeatures();
            Feature feature23 = new Feature((FeatureName)FeatureCatalog.ResourceReader.ReadInt32(3616), FeatureCatalog.ResourceReader.ReadInt32(3620));
            feature23.SetMode((FeatureSetEnums.Mode)FeatureCatalog.ResourceReader.ReadInt32(3624));
            features23.AddFeature(feature23);

            Features features24 = featureSet.AddFeatures();
            Feature feature24 = new Feature((FeatureName)FeatureCatalog.ResourceReader.ReadInt32(3628), FeatureCatalog.ResourceReader.ReadInt32(3632));
            feature24.SetMode((FeatureSetEnums.Mode)FeatureCatalog.ResourceReader.ReadInt32(3636));
            features24.AddFeature(feature24);

            // feature25 is the last block. Its reads at 3640, 3644 and 3648 are the last feature
            // values before the collection sizes at 3652 and 3656.
            Features features25 = featureSet.AddFeatures();
            Feature feature25 = new Feature((FeatureName)FeatureCatalog.ResourceReader.ReadInt32(3640), FeatureCatalog.ResourceReader.ReadInt32(3644));
            feature25.SetMode((FeatureSetEnums.Mode)FeatureCatalog.ResourceReader.ReadInt32(3648));
            features25.AddFeature(feature25);

            #endregion

            // new int[n] sets every slot to zero, so GetPdlCollection receives an array of the
            // read length with no indexes filled in. A read of 0 gives an empty array, and a
            // negative read makes the array creation throw OverflowException, so the method
            // returns nothing.
            featureSet.GetPdlCollection().SetIndexes(new int[FeatureCatalog.ResourceReader.ReadInt32(3652)]);
            // Each label slot starts as null. As with the index array, a read of 0 gives an empty
            // array rather than null, and a negative read throws before the set is returned.
            featureSet.GetLabelCollection().SetLabels(new string[FeatureCatalog.ResourceReader.ReadInt32(3656)]);

            // The returned set holds every group created above, because each Features group was
            // obtained through featureSet.AddFeatures rather than built separately.
            return featureSet;
        }
    }
}

/*
 * Builds a default license feature set of the small, perpetual unmensurated kind: two modules, six
 * fixed feature limits, a run of further features read from packed resource records, and one
 * resolver entry with its argument. Each feature gets a mode before it is added, and the finished
 * set is returned to the caller.
 */
using System.Collections.Generic;
using App.Resources;
using AppUtility.Errors;
using AppUtility.Ibu;
using AppUtility.Licenses;
using AppUtility.Logs;
using AppUtility.Requests;
using AppUtility.Responses;
using AppUtility.Sessions;
using Common.WebFactory.ExceptionRenderer;
using InterLayer;
using Manager.AppUtility.Logs;
using Manager.AppUtility.Messages;
using Manager.AppUtility.Programs;
using Manager.AppUtility.Properties;
using Util.BaseType;
using ResourceDealer;
using Util.Compress;
using Util.Crypto;
using Util.Date;
using Util.DbExtender;
using Util.Exceptions;
using Util.Generic;
using Util.Mail;
using Util.Sms;
using Util.File;
using Util.Lock;
using Util.Network;
using Util.Print;
using Util.Rand;
using Util.Transaction;
using Util.WebFactory;
using Util.Xml;
namespace Manager.AppUtility.Licenses
{
    // 构造功能列表
    public class FeatureSetList
    {
        /// <summary>
        /// Constructs a new FeatureSet on every call, so a caller changing the result does not
        /// affect later calls.
        /// </summary>
        private FeatureSet BuildDefaultFeatureSet2()
        {
            FeatureSet unmensuratedFeatureSet = new FeatureSet(FeatureSetEnums.FeatureSetProfil.UnmensuratedSmall,
                FeatureSetEnums.FeatureSetType.UnmensuratedPerpetual);

            unmensuratedFeatureSet.AddModule(Ibasa.FeatureSetModuleForDlphin);
            unmensuratedFeatureSet.AddModule(Ibasa.FeatureSetModuleForBook);

            #region 用户数

            Features users = unmensuratedFeatureSet.Features;
            // The six fixed limits below share one pattern: construct with a name and count, set
            // Independent mode, then add the feature to the set's Features collection.
            Feature userFeature = new Feature(FeatureName.TotalUsers, 200);
            userFeature.SetMode(FeatureSetEnums.Mode.Independent);
            users.Add(userFeature);

            #endregion 用户数

            #region 课程数

            Features courses = unmensuratedFeatureSet.Features;
            Feature courseFeature = new Feature(FeatureName.TotalCourses, 200);
            courseFeature.SetMode(FeatureSetEnums.Mode.Independent);
            courses.Add(courseFeature);

            #endregion 课程数

            #region 班级数

            Features classes = unmensuratedFeatureSet.Features;
            Feature classFeature = new Feature(FeatureName.TotalClasses, 200);
            classFeature.SetMode(FeatureSetEnums.Mode.Independent);
            classes.Add(classFeature);

            #endregion 班级数

            #region 数字资源数

            Features resources = unmensuratedFeatureSet.Features;
            Feature resourceFeature = new Feature(FeatureName.TotalResources, 1000);
            resourceFeature.SetMode(FeatureSetEnums.Mode.Independent);
            resources.Add(resourceFeature);

            #endregion 数字资源数

            #region 文件存储空间

            Features uploads = unmensuratedFeatureSet.Features;
            Feature totalUploadFeature = new Feature(FeatureName.TotalUpload, 2048);
            totalUploadFeature.SetMode(FeatureSetEnums.Mode.Independent);
            uploads.Add(totalUploadFeature);

            #endregion 文件存储空间

            #region 可读取文件大小

            Features filesizes = unmensuratedFeatureSet.Features;
            Feature singlefileFeature = new Feature(FeatureName.SingleFileSize, 100);
            singlefileFeature.SetMode(FeatureSetEnums.Mode.Independent);
            filesizes.Add(singlefileFeature);

            #endregion 可读取文件大小

            // Each pass reads one record of three Int32 values at key, key+4 and key+8; keys run
            // 5984, 5996, … up to 6200, which is 5984 + 18×12, so 19 records are read, and the
            // bound is inclusive.
            for (int key = 5984; key <= 6200; key += 12)
            {
                Features others = unmensuratedFeatureSet.Features;
                // The first value is cast to FeatureName and the second is the limit; a C# enum
                // cast does not check that the value is a defined member.
                Feature otherFeature = new Feature((FeatureName)ResourceReader.ReadInt32(key), ResourceReader.ReadInt32(key + 4));
                // The third value becomes the mode, so unlike the fixed features above, these may
                // use modes other than Independent.
                otherFeature.SetMode((FeatureSetEnums.Mode)ResourceReader.ReadInt32(key + 8));
                others.Add(otherFeature);
            }

            // One resolver id and one argument string are appended to their two lists in matching
            // order.
            List<int> resolversID = unmensuratedFeatureSet.ResolversID;
            resolversID.AddRange(new[] { 1 });
            List<string> resolversAgument = unmensuratedFeatureSet.ResolversAgument;
            resolversAgument.AddRange(new[] { "ysxDog:ipdog" });

            return unmensuratedFeatureSet;
        }
    }
}

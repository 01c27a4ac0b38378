/*
 * Tests of licence checking and of the static ApplicationSettings. A made-up key must not be
 * accepted, and a LicenseTable with no keys or a made-up one must refuse a feature. Settings
 * written by Serialize must come back from TryDeserialize after the in-memory values were changed.
 * The settings tests share static state and the file at Schema.PathOf("UserAccesories.xml").
 */
using System;
using System.Collections.Generic;
using System.IO;
using AppUtility.Licenses;
using Manager.Util;
using Xunit;

namespace Manager.Tests
{
    public class LicenceAndSettingsTests
    {
        [Fact]
        public void LicenceKey_MadeUp_IsRefused()
        {
            // An IOException from the check counts as a refusal, so only a result of 1 fails the
            // test.
            int verdict;
            try
            {
                using (var check = new SysHashRoot())
                    verdict = check.AliJeKljucPravilen("12345678", "ABCD-EFGH-IJKL-MNOP");
            }
            catch (IOException)
            {
                verdict = 0;
            }

            Assert.NotEqual(1, verdict);
        }

        [Theory]
        [InlineData(FeatureName.EXPORT)]
        [InlineData(FeatureName.Instrument)]
        public void LicenseTable_WithoutValidKey_RefusesFeature(FeatureName feature)
        {
            // Schema.Folder is read only so that its getter runs first; the value is discarded.
            var _ = Schema.Folder;
            Assert.False(new LicenseTable(new List<Tuple<string, string>>(), feature).PreveriNaborDovoljenj());
            Assert.False(new LicenseTable(new List<Tuple<string, string>> { Tuple.Create("12345678", "0001") }, feature).PreveriNaborDovoljenj());
        }

        [Fact]
        public void ApplicationSettings_SurviveSerializeAndDeserialize()
        {
            var _ = Schema.Folder;
            Manager.AppUtility.ApplicationSettings.SerializationFilePath = Schema.PathOf("UserAccesories.xml");
            Manager.AppUtility.ApplicationSettings.Operator = "J. Smith";
            Manager.AppUtility.ApplicationSettings.Location = "Lab 2";
            Manager.AppUtility.ApplicationSettings.RecentlyUsedFiles.Add("/home/user/house.mpf");
            Manager.AppUtility.ApplicationSettings.Serialize();

            // The values are cleared first, so the assertions can pass only if TryDeserialize
            // reads them back from the file.
            Manager.AppUtility.ApplicationSettings.Operator = null;
            Manager.AppUtility.ApplicationSettings.Location = null;
            Manager.AppUtility.ApplicationSettings.RecentlyUsedFiles.Clear();
            Manager.AppUtility.ApplicationSettings.TryDeserialize();

            Assert.Equal("J. Smith", Manager.AppUtility.ApplicationSettings.Operator);
            Assert.Equal("Lab 2", Manager.AppUtility.ApplicationSettings.Location);
            Assert.Contains("/home/user/house.mpf", Manager.AppUtility.ApplicationSettings.RecentlyUsedFiles);
        }

        [Fact]
        public void ApplicationSettings_DeserializedAgain_ReadsAutotestChoices()
        {
            var _ = Schema.Folder;
            Manager.AppUtility.ApplicationSettings.SerializationFilePath = Schema.PathOf("UserAccesories.xml");
            Manager.AppUtility.ApplicationSettings.LastUsedAutotestCollection[7] = "Socket test";
            Manager.AppUtility.ApplicationSettings.AutotestGroupPicker[7] = "/home/user/Sockets.atmpx";
            Manager.AppUtility.ApplicationSettings.Serialize();

            // Entry 7 is changed after Serialize, so the assertion proves it was restored from the
            // file; entry 7 of LastUsedAutotestCollection is written but not checked.
            Manager.AppUtility.ApplicationSettings.AutotestGroupPicker[7] = "/home/user/Other.atmpx";
            Manager.AppUtility.ApplicationSettings.TryDeserialize();

            Assert.Equal("/home/user/Sockets.atmpx", Manager.AppUtility.ApplicationSettings.AutotestGroupPicker[7]);
        }
    }
}

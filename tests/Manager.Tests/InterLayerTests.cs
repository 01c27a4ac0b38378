using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using InterLayer.AppConfiguration;
using InterLayer.BaseClasses;
using InterLayer.Common.Errors;
using InterLayer.Common.UnitsAndPrefixes;
using InterLayer.DBParameters.DataSets.DataBaseParameters;
using InterLayer.LanguageSupport;
using Xunit;
using static InterLayer.InterLayer;

namespace Manager.Tests
{
    public class InterLayerTests
    {
        private static readonly FieldInfo ConfigField = typeof(global::InterLayer.InterLayer).GetField("_genAppConfig", BindingFlags.NonPublic | BindingFlags.Static);

        private static int[] IdsOf(object list)
        {
            return ((IEnumerable)list).Cast<object>().Select(x => (int)x.GetType().GetProperty("Id").GetValue(x, null)).OrderBy(x => x).ToArray();
        }

        private static ILoadFromTheList NewList(string typeName)
        {
            return (ILoadFromTheList)Activator.CreateInstance(typeof(global::InterLayer.InterLayer).Assembly.GetTypes().Single(t => t.Name == typeName && typeof(ILoadFromTheList).IsAssignableFrom(t)));
        }

        /// <summary>Runs the action with the program's configuration switched to the shipped SQLite database.</summary>
        private static void WithDataBaseConfig(Action action)
        {
            var xmlConfig = AppConfigInstance;
            var dbConfig = new GeneralApplicationConfig(null, null, "InterLayerConfig.DataBase.xml");
            dbConfig.Load();
            ConfigField.SetValue(null, dbConfig);
            try { action(); }
            finally { ConfigField.SetValue(null, xmlConfig); }
        }

        [Theory]
        [InlineData("DataBaseParameters", "DataBaseParameters.xml")]
        [InlineData("ProfileParameters", "ProfileParameters.xml")]
        [InlineData("DataBaseRegions", "DataBaseRegions.xml")]
        [InlineData("DataBaseBaseObjects", "DataBaseBaseObjects.xml")]
        [InlineData("MeasurementParameters", "MeasurementParameters.xml")]
        [InlineData("MeasurementResults", "MeasurementResults.xml")]
        [InlineData("MeasurementResultLimits", "MeasurementResultLimits.xml")]
        [InlineData("MeasurementGraphs", "MeasurementGraphs.xml")]
        [InlineData("MeasurementGraphStreams", "MeasurementGraphStreams.xml")]
        [InlineData("Measurements", "Measurements.xml")]
        [InlineData("Units", "AppRules.xml")]
        [InlineData("UnitPrefixes", "AppRules.xml")]
        [InlineData("Certificates", "Certificates.xml")]
        [InlineData("FuseTypes", "FuseTypes.xml")]
        [InlineData("Languages", "Languages.xml")]
        [InlineData("LanguageReservedWords", "ReservedWords.xml")]
        [InlineData("Instruments", "Instruments.xml")]
        [InlineData("InstrumentVariants", "InstrumentVariants.xml")]
        [InlineData("DataDisplayFormulas", "Formulas.xml")]
        public void List_LoadedFromXmlAndFromSqlite_HasSameIds(string listType, string xmlFile)
        {
            Environment.CurrentDirectory = Schema.Folder;
            var fromXml = NewList(listType);
            fromXml.LoadList(Path.Combine("BaseStructures", xmlFile));
            var fromDb = NewList(listType);
            WithDataBaseConfig(() => fromDb.LoadFromSqLite(AppConfigInstance.DataBaseAppConfig.PathToTheDataBase));

            Assert.NotEmpty(IdsOf(fromXml));
            Assert.Equal(IdsOf(fromXml), IdsOf(fromDb));
        }

        [Fact]
        public void List_FailingIsSavable_IsNotWritten_ValidListIsWritten()
        {
            Environment.CurrentDirectory = Schema.Folder;
            string file = AppConfigInstance.XmlAppConfig.BaseStructures.XMLDataBaseParametersFilePath;
            var list = new DataBaseParameters();
            list.LoadList(file);
            var first = list.First();
            list.Add(new DataBaseParameter(list.GetNewObjectSavingId(), first.Name.ToUpperInvariant()));
            string before = File.ReadAllText(file);
            File.SetLastWriteTimeUtc(file, new DateTime(2000, 1, 1));

            Assert.Contains(list.SaveList(), e => e.SavError == SavableErrorEnum.Duplicates);
            Assert.Equal(new DateTime(2000, 1, 1), File.GetLastWriteTimeUtc(file));

            list.RemoveAt(list.Count - 1);
            Assert.Empty(list.SaveList());
            var reloaded = new DataBaseParameters();
            reloaded.LoadList(file);
            Assert.Equal(IdsOf(list), IdsOf(reloaded));
        }

        [Fact]
        public void UnitText_WithPrefix_ConvertsToBaseUnit()
        {
            Environment.CurrentDirectory = Schema.Folder;
            Assert.True(UnitsAndPrefixesHashHelpers.TryConvertToDataWithUnit("250 mA", out double value, out var unit));
            Assert.Equal("Ampere", unit.Unit.Name);
            Assert.Equal(0.25, value * unit.Prefix.Factor, 9);
            Assert.False(UnitsAndPrefixesHashHelpers.TryConvertToDataWithUnit("250 mX", out value, out unit));
        }

        [Fact]
        public void LockedLanguage_LoadsTranslations_OnlyBaseLanguageAllowsSaving()
        {
            Environment.CurrentDirectory = Schema.Folder;
            var german = new Language(2000, "Deutsch", false, true) { LanguageCode = "DE-DE", LanguagePackFolder = "Deutsch" };
            var parameter = IntLayer.DbParameters.First();
            parameter.SetTranslatedCaption(german, "Raum");
            Assert.True(IntLayer.DbParameters.SaveTranslatedLanguage(german));
            IntLayer.DbParameters = null;

            IntLayer.LoadAndLockLanguage(german);
            try
            {
                Assert.Equal("Raum", IntLayer.DbParameters.GetById(parameter.Id).Caption);
                Assert.Contains(IntLayer.DbParameters.IsSavable(), e => e.SavError == SavableErrorEnum.GeneralError);
            }
            finally
            {
                IntLayer.LoadAndLockLanguage(IntLayer.Languages.First(l => l.IsBaseLanguage && l.Id > -1));
            }
            Assert.Empty(IntLayer.DbParameters.IsSavable());
        }

        [Fact]
        public void LockedLanguage_ExportedTranslations_LandInLanguagePackFolder_AndLoadBack()
        {
            Environment.CurrentDirectory = Schema.Folder;
            var french = new Language(2001, "Francais", false, true) { LanguageCode = "FR-FR", LanguagePackFolder = "Francais" };
            IntLayer.LoadAndLockLanguage(french);
            try
            {
                var measurement = IntLayer.Measurements.First();
                measurement.SetTranslatedCaption(french, "Mesure");
                Assert.True(IntLayer.Measurements.SaveTranslatedLanguage(french));
                Assert.True(File.Exists(Schema.PathOf(Path.Combine("BaseStructures", "LanguageSupport", "Francais", "FR_FR_Measurements.xml"))));

                measurement.SetTranslatedCaption(french, "Autre");
                IntLayer.LoadAndLockLanguage(french);
                Assert.Equal("Mesure", measurement.Caption);
            }
            finally
            {
                IntLayer.LoadAndLockLanguage(IntLayer.Languages.First(l => l.IsBaseLanguage && l.Id > -1));
            }
        }
    }
}

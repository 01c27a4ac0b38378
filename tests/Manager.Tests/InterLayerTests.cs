/*
 * Checks the InterLayer lists and objects: each list loaded from its XML file and from SQLite must
 * give the same ids, an invalid list must not be written, and translations, unit text and several
 * objects must come back through save and load. Much of this works on static program state: the
 * IntLayer lists, the language locked into them, and the private static configuration field.
 * WithDataBaseConfig swaps that field and puts it back in a finally block. Tests that lock a
 * language re-lock the first base language the same way, so later tests see the base captions.
 * Most tests first set the current directory to the schema folder, because the relative paths they
 * and the configuration use start there.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using InterLayer;
using InterLayer.AppConfiguration;
using InterLayer.AreaGroups;
using InterLayer.BaseClasses;
using InterLayer.BaseClasses.Regions;
using InterLayer.Certificates;
using InterLayer.Common.CommonSimpleNodes;
using InterLayer.Common.Errors;
using InterLayer.Common.UnitsAndPrefixes;
using InterLayer.DataSets.Result;
using InterLayer.DBParameters.DataSets.DataBaseParameters;
using InterLayer.Fuses;
using InterLayer.LanguageSupport;
using InterLayer.Measurements.DataSets.Measurement;
using InterLayer.Wizard;
using InterLayer.Wizard.WizardParameters;
using Xunit;
using static InterLayer.InterLayer;

namespace Manager.Tests
{
    public class InterLayerTests
    {
        /// <summary>
        /// The private static configuration of InterLayer. WithDataBaseConfig writes it through
        /// this FieldInfo.
        /// </summary>
        private static readonly FieldInfo ConfigField = typeof(global::InterLayer.InterLayer).GetField("_genAppConfig", BindingFlags.NonPublic | BindingFlags.Static);

        private static int[] IdsOf(object list)
        {
            // The lists hold different item types, so each Id is read through reflection. Sorting
            // makes the comparison ignore the order the two loaders produce.
            return ((IEnumerable)list).Cast<object>().Select(x => (int)x.GetType().GetProperty("Id").GetValue(x, null)).OrderBy(x => x).ToArray();
        }

        private static ILoadFromTheList NewList(string typeName)
        {
            // Finds the single type in the InterLayer assembly with this name that implements
            // ILoadFromTheList, and creates it with its parameterless constructor. Single throws
            // if no type, or more than one, matches.
            return (ILoadFromTheList)Activator.CreateInstance(typeof(global::InterLayer.InterLayer).Assembly.GetTypes().Single(t => t.Name == typeName && typeof(ILoadFromTheList).IsAssignableFrom(t)));
        }

        /// <summary>Runs the action with the program's configuration switched to the shipped SQLite database.</summary>
        private static void WithDataBaseConfig(Action action)
        {
            var xmlConfig = AppConfigInstance;
            // Loads the configuration file "InterLayerConfig.DataBase.xml" from the current
            // directory, which the callers have set to the schema folder.
            var dbConfig = new GeneralApplicationConfig(null, null, "InterLayerConfig.DataBase.xml");
            dbConfig.Load();
            ConfigField.SetValue(null, dbConfig);
            // The finally block puts the previous configuration back even when the action throws,
            // so a failing test does not leave later tests on the database configuration.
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
            // The same list type is loaded twice: once from its XML under BaseStructures, and once
            // from SQLite under the database configuration.
            Environment.CurrentDirectory = Schema.Folder;
            var fromXml = NewList(listType);
            fromXml.LoadList(Path.Combine("BaseStructures", xmlFile));
            var fromDb = NewList(listType);
            // The database path is read inside the lambda, so it comes from the swapped-in
            // configuration.
            WithDataBaseConfig(() => fromDb.LoadFromSqLite(AppConfigInstance.DataBaseAppConfig.PathToTheDataBase));

            // Without this check, two empty lists would pass as equal.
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
            // A new id with the first item's name in upper case. SaveList reports it as a
            // duplicate, so names are compared ignoring case.
            list.Add(new DataBaseParameter(list.GetNewObjectSavingId(), first.Name.ToUpperInvariant()));
            string before = File.ReadAllText(file);
            // Stamps the file with a known time; an unchanged time afterwards shows the failing
            // save did not write the file.
            File.SetLastWriteTimeUtc(file, new DateTime(2000, 1, 1));

            Assert.Contains(list.SaveList(), e => e.SavError == SavableErrorEnum.Duplicates);
            Assert.Equal(new DateTime(2000, 1, 1), File.GetLastWriteTimeUtc(file));

            // With the duplicate removed, the save reports no errors, and a fresh load of the file
            // gives the same ids.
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
            // "250 mA" gives 250 with unit Ampere and the milli prefix: 250 × 0.001 = 0.25,
            // compared to 9 decimals. An unknown unit symbol such as "mX" makes the call return
            // false.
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
            // The translated caption is saved to the language's file before the list is dropped.
            parameter.SetTranslatedCaption(german, "Raum");
            Assert.True(IntLayer.DbParameters.SaveTranslatedLanguage(german));
            // Dropping the loaded list means the caption checked below comes from the list that
            // LoadAndLockLanguage builds, not from the object changed above.
            IntLayer.DbParameters = null;

            IntLayer.LoadAndLockLanguage(german);
            try
            {
                Assert.Equal("Raum", IntLayer.DbParameters.GetById(parameter.Id).Caption);
                // While a non-base language is locked, IsSavable reports a general error.
                Assert.Contains(IntLayer.DbParameters.IsSavable(), e => e.SavError == SavableErrorEnum.GeneralError);
            }
            finally
            {
                // Re-locks the first base language with an id above -1. After that, the same list
                // reports no errors.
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
                // The file sits in the language's LanguagePackFolder and is named from its code:
                // "FR-FR" becomes "FR_FR_" followed by the list name, so Measurements gives
                // "FR_FR_Measurements.xml".
                Assert.True(File.Exists(Schema.PathOf(Path.Combine("BaseStructures", "LanguageSupport", "Francais", "FR_FR_Measurements.xml"))));

                // The caption is changed only in memory; locking the language again loads the
                // saved "Mesure" back into the same object.
                measurement.SetTranslatedCaption(french, "Autre");
                IntLayer.LoadAndLockLanguage(french);
                Assert.Equal("Mesure", measurement.Caption);
            }
            finally
            {
                IntLayer.LoadAndLockLanguage(IntLayer.Languages.First(l => l.IsBaseLanguage && l.Id > -1));
            }
        }

        [Fact]
        public void Translation_WithOnlyGroupCaptionTranslated_IsSavedAndLoadsBack()
        {
            Environment.CurrentDirectory = Schema.Folder;
            var italian = new Language(2002, "Italiano", false, true) { LanguageCode = "IT-IT", LanguagePackFolder = "Italiano" };
            var results = new MeasurementResults();
            results.LoadList(Path.Combine("BaseStructures", "MeasurementResults.xml"));
            // Puts the first result into a new group "Insulation", the list's only named group,
            // which is why Single is used below.
            results.AddNodeToGroupByGui(results.First(), "Insulation");
            var group = results.GenericNamedGroups.Single();
            group.SetTranslatedCaption(italian, "Isolamento");

            Assert.True(results.SaveTranslatedLanguage(italian));
            // Only the group caption was translated. Clearing it and loading again shows the saved
            // file still carries it.
            group.SetTranslatedCaption(italian, string.Empty);
            Assert.True(results.LoadTranslatedLanguage(italian));
            Assert.Equal("Isolamento", group.GetGroupCaption(italian));
        }

        [Fact]
        public void Language_NotTranslatable_SavedAndReadBack_StaysNotTranslatable()
        {
            var language = new Language(2003, "Latina", false, false) { LanguageCode = "LA-VA", LanguagePackFolder = "Latina" };
            // One Language is written to XML and read back, and its not-translatable flag is
            // checked.
            Assert.False(Language.FromXml(language.ToXml("Languange")).IsTranslatable);
        }

        [Fact]
        public void Measurements_WithUnknownGroup_AreLoadedAndSaved()
        {
            Environment.CurrentDirectory = Schema.Folder;
            var xml = XElement.Load(Path.Combine("BaseStructures", "Measurements.xml"));
            var first = xml.Element("Measurements").Elements().First();
            // The first measurement gets a group reference that matches no group. It must still
            // load, and saving must write as many measurement elements as were read.
            first.Add(new XElement("GroupGuId", "NoSuchGroup"));
            var measurements = new Measurements();
            measurements.LoadFromXml(xml);

            Assert.Contains(measurements, m => m.Id == Convert.ToInt32(first.Attribute("Id").Value));
            Assert.Equal(xml.Element("Measurements").Elements().Count(), measurements.ToXml().Element("Measurements").Elements().Count());
        }

        [Fact]
        public void Measurement_LimitFlags_SavedAndReadBack_KeepTheLimitsOwnValues()
        {
            Environment.CurrentDirectory = Schema.Folder;
            var measurement = IntLayer.Measurements.First(m => m.ResultLimits.Any());
            var xml = measurement.ToXml("Measurement", 0, -1);
            var result = xml.Element("Results").Elements().First(r => r.Element("Limits").Elements().Any());
            bool resultVisible = Convert.ToBoolean(result.Element("Visible").Value);
            // Sets the limit's Visible to the opposite of its result's Visible, written in lower
            // case. Reading it back must keep the limit's own value rather than copy the result's.
            result.Element("Limits").Elements().First().Element("Visible").Value = (!resultVisible).ToString().ToLowerInvariant();

            var read = Measurement.FromXml(xml);
            Assert.Equal(!resultVisible, read.ResultLimits.First(l => l.Result.Id == Convert.ToInt32(result.Attribute("Id").Value)).Visible);
        }

        [Fact]
        public void WizardObject_ReadFromXml_KeepsCaptionAndDescription()
        {
            Environment.CurrentDirectory = Schema.Folder;
            var xml = new XElement("WizardObject", new XAttribute("Id", 1), new XAttribute("Name", "Place"),
                new XElement("Caption", "Place of test"), new XElement("Description", "Where the measurements were taken"));
            // The XML has the Id and Name attributes and the Caption and Description elements,
            // built by hand; both texts must be read back.
            var read = WizardObject.LoadFromXml(xml);
            Assert.Equal("Place of test", read.Caption);
            Assert.Equal("Where the measurements were taken", read.Description);
        }

        [Fact]
        public void FuseType_WithoutMaskAndIdAbove32_GetsItsOwnBit()
        {
            Environment.CurrentDirectory = Schema.Folder;
            var xml = XElement.Load(Path.Combine("BaseStructures", "FuseTypes.xml")).Element("FuseTypes").Elements().First();
            // With no maskValue, the mask is taken from the Id: Id 33 gives 1L << 32 (bit 32).
            // This only fits in the long mask because the shift is done on a long.
            xml.Attribute("Id").Value = "33";
            xml.Element("maskValue").Remove();
            Assert.Equal(1L << 32, FuseType.FromXML(xml).MaskValue);
        }

        [Fact]
        public void Settings_WithoutAListSection_Load()
        {
            Environment.CurrentDirectory = Schema.Folder;
            var file = XElement.Load("InterLayerConfig.xml");
            // Removes the Formulas section and saves under a new name, so the shipped
            // configuration file stays as it was.
            file.Element("XmlSettings").Element("Formulas").Remove();
            file.Save("InterLayerConfig.NoFormulas.xml");
            var config = new GeneralApplicationConfig(null, null, "InterLayerConfig.NoFormulas.xml");
            config.Load();
            // The reduced file still loads, and an unrelated path matches the one in the running
            // configuration.
            Assert.Equal(AppConfigInstance.XmlAppConfig.AppRules.XMLAppRulesPath, config.XmlAppConfig.AppRules.XMLAppRulesPath);
        }

        [Fact]
        public void List_ItemsAddedToOneNamedGroup_ShareTheGroup_AtTheirPositions()
        {
            Environment.CurrentDirectory = Schema.Folder;
            var list = new DataBaseParameters();
            var room = new DataBaseParameter(list.GetNewObjectSavingId(), "Room");
            // Adding an item with a group name creates the named group.
            list.Add(room, "Rooms");
            var floor = new DataBaseParameter(list.GetNewObjectSavingId(), "Floor");
            // The index 0 puts Floor at the front of the list, while it joins the same "Rooms"
            // group as Room.
            list.Add(floor, "Rooms", 0);

            Assert.Same(floor, list.First());
            Assert.Equal(2, list.GenericNamedGroups.Single().Count);
        }

        [Fact]
        public void Region_And_Certificate_ReadBackFromTheirXml_KeepDescriptionAndRegionCode()
        {
            Environment.CurrentDirectory = Schema.Folder;
            var region = new DataBaseRegion(5, "North") { Caption = "North", Description = "Northern schema", MaskValue = 4 };
            // A region written to XML and read back keeps its Description.
            Assert.Equal("Northern schema", DataBaseRegion.FromXml(region.ToXml()).Description);

            var certificate = new Certificate(9, "Site") { Caption = "Site", Description = "Site report", RegionCode = "GEN", FileName = "Site" };
            // A certificate written to XML and read back keeps its RegionCode.
            Assert.Equal("GEN", Certificate.FromXML(certificate.ToXML("Certificate")).RegionCode);
        }

        [Fact]
        public void BaseObjects_TranslatedDescription_IsSavedAndLoadsBack()
        {
            Environment.CurrentDirectory = Schema.Folder;
            var spanish = new Language(2004, "Espanol", false, true) { LanguageCode = "ES-ES", LanguagePackFolder = "Espanol" };
            var baseObject = IntLayer.DbBaseObjects.First();
            baseObject.SetTranslatedCaption(spanish, "Cuadro");
            // A caption and a description are both translated before saving.
            baseObject.SetTranslatedDescription(spanish, "Cuadro principal");
            Assert.True(IntLayer.DbBaseObjects.SaveTranslatedLanguage(spanish));

            // Overwrites the description in memory; loading the language again must restore the
            // saved text.
            baseObject.SetTranslatedDescription(spanish, "Otro");
            Assert.True(IntLayer.DbBaseObjects.LoadTranslatedLanguage(spanish));
            Assert.Equal("Cuadro principal", baseObject.GetDescription(spanish, true));
        }

        [Fact]
        public void GroupTranslations_FromTranslationDataBase_ReachAreaGroupAndResultGroups()
        {
            Environment.CurrentDirectory = Schema.Folder;
            var dutch = new Language(2005, "Nederlands", false, true) { LanguageCode = "NL-NL", LanguagePackFolder = "Nederlands" };
            var areaGroups = new AreaGroups();
            areaGroups.Add(new AreaGroup(1, "Cables"), "Cables");
            var results = new MeasurementResults();
            results.LoadList(Path.Combine("BaseStructures", "MeasurementResults.xml"));
            results.AddNodeToGroupByGui(results.First(), "Insulation");
            // Builds a translation database at this path, with the tables the group loaders read
            // from.
            string file = Schema.PathOf("Translations.sqlite");
            using (var db = new SqlLitePhyInterface.SqlLitePhyInterface(file, true))
            {
                db.ExecuteNonQuery("CREATE TABLE GeneralNamedGroups (LangId INTEGER, GroupTypeId INTEGER, GroupGuId TEXT, Caption TEXT, Description TEXT)");
                db.ExecuteNonQuery("CREATE TABLE TableAreaGroups (Id INTEGER, LangId INTEGER, Caption TEXT, Description TEXT)");
                // The BaseObjects table is created, but no rows are put in it.
                db.ExecuteNonQuery("CREATE TABLE BaseObjects (Id INTEGER, LangId INTEGER, Type TEXT, Caption TEXT, Description TEXT)");
                // Each row ties a language id, a group type and the group's GroupGuId to a
                // caption. Here the area group gets "Kabels" and the result group below gets
                // "Isolatie".
                Assert.True(db.Insert("GeneralNamedGroups", new Dictionary<string, string> { { "LangId", "2005" }, { "GroupTypeId", ((int)EntityType.AreaGroups).ToString() }, { "GroupGuId", areaGroups.GenericNamedGroups.Single().GroupGuId }, { "Caption", "Kabels" } }));
                Assert.True(db.Insert("GeneralNamedGroups", new Dictionary<string, string> { { "LangId", "2005" }, { "GroupTypeId", ((int)EntityType.MeasurementResult).ToString() }, { "GroupGuId", results.GenericNamedGroups.Single().GroupGuId }, { "Caption", "Isolatie" } }));
            }

            // Both loads run under the database configuration. The && means the results' load runs
            // only if the area groups' load succeeded.
            WithDataBaseConfig(() => Assert.True(areaGroups.LoadTranslatedLanguageFromDataBase(dutch, file) && results.LoadTranslatedLanguageFromDataBase(dutch, file)));
            Assert.Equal("Kabels", areaGroups.GenericNamedGroups.Single().GetGroupCaption(dutch));
            Assert.Equal("Isolatie", results.GenericNamedGroups.Single().GetGroupCaption(dutch));
        }

        [Fact]
        public void HeaderSaveTime_WrittenUnderOneCultureReadUnderAnother_IsKept()
        {
            var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            try
            {
                // Writes the header's save time under en-US and reads it under de-DE, cultures
                // whose date formats differ. The date must still come back as today.
                System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US");
                XElement header = new InterLayer.Common.ObjectHeaderData().ToXml();
                System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");

                Assert.Equal(DateTime.Today, InterLayer.Common.ObjectHeaderData.FromXML(header).LastSavedDateTime.Date);
            }
            finally
            {
                // Puts back the thread's culture so later tests run under it.
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void WizardValue_PointingAtWizardParameter_IsWrittenBackWithItsReference()
        {
            Environment.CurrentDirectory = Schema.Folder;
            var certificate = IntLayer.Certificates.First();
            var xml = XElement.Load(Path.Combine(AppConfigInstance.XmlAppConfig.Certificates.XMLCertificatesFolderPath, certificate.FileName + ".xml"));
            // Adds a reference of the WizardParameter type with id 1 to the first Attribute of the
            // certificate's XML. The assertion shows this reference is written out again.
            xml.Descendants("Attribute").First().Add(new XElement("parameterReferenceType", (int)ParameterChildType.WizardParameter), new XElement("parameterReferenceId", 1));
            var parameters = new WizardParameters(certificate);
            parameters.LoadFromXml(xml);

            Assert.Equal("1", parameters.ToXml().Descendants("parameterReferenceId").Single().Value);
        }

        [Fact]
        public void WizardReferences_ToOneDataBaseParameter_LeaveOutTheOtherValuesReferences()
        {
            Environment.CurrentDirectory = Schema.Folder;
            var certificate = IntLayer.Certificates.First();
            var xml = XElement.Load(Path.Combine(AppConfigInstance.XmlAppConfig.Certificates.XMLCertificatesFolderPath, certificate.FileName + ".xml"));
            var ids = IntLayer.DbParameters.Take(2).Select(p => p.Id).ToArray();
            var attributes = xml.Descendants("Attribute").Take(2).ToArray();
            // The first two attributes each point at a different database parameter.
            for (int i = 0; i < 2; i++)
                attributes[i].Add(new XElement("parameterReferenceType", (int)ParameterChildType.DataBaseParameter), new XElement("parameterReferenceId", ids[i]));
            var parameters = new WizardParameters(certificate);
            parameters.LoadFromXml(xml);

            // The lookup for the first parameter's id must return only the first attribute's
            // reference, not the second's.
            Assert.Equal(new[] { ids[0] }, parameters.GetWizardTParameterReferenceById(ids[0]).Select(r => r.DataBaseParameter.Id));
        }
    }
}

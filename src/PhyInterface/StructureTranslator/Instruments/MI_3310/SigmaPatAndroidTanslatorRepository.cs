/*
 * Reads instrument-family translation data from XML files embedded as manifest resources of the
 * executing assembly, under this namespace plus ".Data.". GetInstrumentFamilyShemaData opens the
 * resource "SF_" plus the instrument string. It parses its DownloadData/FData and
 * AutoTestTranslatorData/ATData elements with XmlParser, appends the results to the caller's
 * lists, and returns a TranslateErrors value. GetInstrumentFamilySupportTables returns three
 * nested ISupportTable objects. Their Data getters re-read units and quantities from
 * SF_MI_3310_TF_1_0_0.xml, and test codes from 1.0.0.0.xml, on every access.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using PhyInterface.StructureTranslator.BaseObjectsAndInterfaces.BaseObjects;
using PhyInterface.StructureTranslator.BaseObjectsAndInterfaces.BaseObjects.TranslatorObjects;
using PhyInterface.StructureTranslator.BaseObjectsAndInterfaces.BaseObjects.TranslatorObjects.Sigma;
using PhyInterface.StructureTranslator.BaseObjectsAndInterfaces.Interfaces;
using PhyInterface.StructureTranslator.BaseStructureObjectsAndInterfaces.Enteties;
using PhyInterface.StructureTranslator.Helpers;

namespace PhyInterface.StructureTranslator.Instruments.MI_3310
{
    public class SigmaPatAndroidTanslatorRepository : IInstrumentMeasurementAndroidTranslator
    {
        /// <summary>
        /// Resource name prefix, e.g. "PhyInterface.StructureTranslator.Instruments.MI_3310.Data.";
        /// every stream below is opened by this prefix plus a file name.
        /// </summary>
        static string nameSpcString = typeof(SigmaPatAndroidTanslatorRepository).Namespace + ".Data.";

        string _addedPath;
        string _addedPathSettings;


        #region IInstrumentMeasurementAndroidTranslator Members
        /// <summary>
        /// Get translation 
        /// </summary>
        /// <param name="instrument"></param>
        /// <param name="measurementDatas"></param>
        /// <param name="autoTestTraslatedDatas"></param>
        /// <returns></returns>
        public TranslateErrors GetInstrumentFamilyShemaData(string instrument, List<MeasurementData> measurementDatas, List<AutoTestTraslatedData> autoTestTraslatedDatas)
        {
            return ParseXmlData(instrument, measurementDatas, autoTestTraslatedDatas);
        }

        private static List<MeasurementData> _parsedData;

        private TranslateErrors ParseXmlData(string schemafileName, List<MeasurementData> measurementDatas, List<AutoTestTraslatedData> autoTestTraslatedDatas)
        {
            // The instrument string is used as the rest of the file name, e.g. "X.xml" becomes
            // "SF_X.xml".
            var fileStr = "SF_" + schemafileName;

            Assembly thisExe = Assembly.GetExecutingAssembly();

            // This check accepts any resource whose name merely ends with the file name, but the
            // stream is opened by the exact prefixed name. A match elsewhere therefore passes here
            // and falls to the null-stream branch below.
            if (!thisExe.GetManifestResourceNames().Any(x => x.EndsWith(fileStr)))
            {
                return TranslateErrors.NoFileFoundForTranslation;
            }

            List<QuantityElement> tableData = new List<QuantityElement>();

            using (Stream strm = thisExe.GetManifestResourceStream(nameSpcString + fileStr))
            {
                if (strm == null)
                {
                    return
                        TranslateErrors.NoFileFoundForTranslation;
                }
                // XElement.Load throws on malformed XML; that exception is not turned into a
                // TranslateErrors value.
                XElement xmlShema = XElement.Load(strm);
                XmlParser xmlParser = new XmlParser();

                // Each section is optional; a schema missing one or both still returns NoError,
                // with fewer or no entries added.
                if (!xmlShema.Element("DownloadData").IsObjNullOrEmpty())
                {
                    foreach (var fDataElem in xmlShema.Element("DownloadData").Elements("FData"))//just a shortcut,other option is to change it for each usage
                    {
                        MeasurementData mData = xmlParser.ParseFunctionData(fDataElem);
                        if (mData != null)
                        {
                            // Entries are appended, so earlier contents of the caller's lists are
                            // kept and both lists must be non-null; FData elements the parser
                            // returns null for are dropped.
                            measurementDatas.Add(mData);
                        }
                    }
                }

                if (!xmlShema.Element("AutoTestTranslatorData").IsObjNullOrEmpty())
                {
                    foreach (var fDataElem in xmlShema.Element("AutoTestTranslatorData").Elements("ATData"))//just a shortcut,other option is to change it for each usage
                    {
                        AutoTestTraslatedData mData = xmlParser.ParseAutoTestTrasnatorData(fDataElem);
                        if (mData != null)
                        {
                            autoTestTraslatedDatas.Add(mData);
                        }
                    }
                }

                strm.Close();
            }
            return TranslateErrors.NoError;

        }

        /// <summary>
        /// Returns null when the resource is absent or cannot be opened, otherwise a list that may
        /// be empty. The name is used as given, with no "SF_" added.
        /// </summary>
        private static List<UnitElement> ParseUnitsTable(string schemafileName)
        {
            Assembly thisExe = Assembly.GetExecutingAssembly();

            if (!thisExe.GetManifestResourceNames().Any(x => x.EndsWith(schemafileName)))
            {
                return null;
            }

            List<UnitElement> unitElements = new List<UnitElement>();

            using (Stream strm = thisExe.GetManifestResourceStream(nameSpcString + schemafileName))
            {
                if (strm == null)
                {
                    return
                        null;
                }
                XElement xmlShema = XElement.Load(strm);
                XmlParser xmlParser = new XmlParser();

                // No check for a missing Units element, unlike ParseXmlData; the file must contain
                // one or Elements is called on null and throws.
                foreach (var elem in xmlShema.Element("Units").Elements("Unit"))
                {
                    UnitElement unit = xmlParser.ParseUnitTable(elem);
                    if (unit != null)
                    {
                        unitElements.Add(unit);
                    }
                }
                strm.Close();
            }
            return unitElements;
        }


        /// <summary>
        /// Same lookup and null rules as ParseUnitsTable, reading Quantities/Quantity elements
        /// instead.
        /// </summary>
        private static List<QuantityElement> ParseQuantityTable(string schemafileName)
        {
            Assembly thisExe = Assembly.GetExecutingAssembly();

            if (!thisExe.GetManifestResourceNames().Any(x => x.EndsWith(schemafileName)))
            {
                return null;
            }

            List<QuantityElement> quantityElements = new List<QuantityElement>();

            using (Stream strm = thisExe.GetManifestResourceStream(nameSpcString + schemafileName))
            {
                if (strm == null)
                {
                    return null;
                }
                XElement xmlShema = XElement.Load(strm);
                XmlParser xmlParser = new XmlParser();

                foreach (var elem in xmlShema.Element("Quantities").Elements("Quantity"))
                {
                    QuantityElement quantity = xmlParser.ParseQuantityTable(elem);
                    if (quantity != null)
                    {
                        quantityElements.Add(quantity);
                    }
                }
                strm.Close();
            }
            return quantityElements;
        }

        /// <summary>
        /// Test codes come from a fixed resource name, not from the instrument string.
        /// </summary>
        private static TestCodesTables ParseTestCodes()
        {
            var fileStr = "1.0.0.0.xml";

            Assembly thisExe = Assembly.GetExecutingAssembly();

            if (!thisExe.GetManifestResourceNames().Any(x => x.EndsWith(fileStr)))
            {
                return null;
            }

            List<QuantityElement> tableData = new List<QuantityElement>();

            TestCodesTables testCodesTables = new TestCodesTables();

            using (Stream strm = thisExe.GetManifestResourceStream(nameSpcString + fileStr))
            {
                if (strm == null)
                {
                    return
                        null;
                }
                XElement xmlShema = XElement.Load(strm);
                XmlParser xmlParser = new XmlParser();

                var testCodes = xmlShema.Elements("TestCodeData");

                foreach (var testCodeData in xmlShema.Elements("TestCodeData"))
                {

                    // Each TestCodeData child of the root becomes one entry named by its name
                    // attribute; without that attribute, reading Value throws.
                    TestCodeData testCodeNew = new TestCodeData(testCodeData.Attribute("name").Value);

                    foreach (var tableEl in testCodeData.Elements("Table"))
                    {
                        // Tables are added without a null check, so whatever the parser returns,
                        // null included, ends up in the list.
                        Table table = xmlParser.ParseTableElement(tableEl);
                        testCodeNew.Table.Add(table);

                    }

                    testCodesTables.TestCodeDataTables.Add(testCodeNew);
                }
                strm.Close();
            }
            return testCodesTables;
        }

        #endregion

        #region IInstrumentMeasurementAndroidTranslator Members

        /// <summary>
        /// Get suport tables for each instrument family
        /// </summary>
        /// <param name="instrument"></param>
        /// <returns></returns>
        public List<ISupportTable> GetInstrumentFamilySupportTables(string instrument)
        {
            // The tables are always the same three, in the order units, quantities, test codes,
            // whatever instrument is passed.
            List<ISupportTable> supportTables = new List<ISupportTable>();
            supportTables.Add(new SupportTableUnits());
            supportTables.Add(new SupportTableQuantity());
            supportTables.Add(new SupportTableTestCodes());

            // Reading Data runs each table's parse now, so a missing resource element throws here.
            // The values are not kept, and every later Data read parses the resource again.
            foreach (var item in supportTables)
            {
                var val = item.Data;
            }
            return supportTables;
        }

        /// <summary>
        /// Test-code table exposed under the name "TestCodes"; its Data is a TestCodesTables, or
        /// null when 1.0.0.0.xml is not embedded.
        /// </summary>
        public class SupportTableTestCodes : ISupportTable
        {
            string Name;

            TestCodesTables testCodesTable;

            /// <summary>
            /// The interface name is a constant reachable only through an ISupportTable reference.
            /// </summary>
            string ISupportTable.Name
            {
                get { return "TestCodes"; }
            }

            public object Data
            {

                get
                {
                    // Every get re-parses the resource; the stored field is overwritten each time
                    // and never read back.
                    testCodesTable = ParseTestCodes();
                    return testCodesTable;
                }
            }

        }

        /// <summary>
        /// Unit table exposed under the name "SigmaUnits"; Data is a List&lt;UnitElement&gt; or
        /// null.
        /// </summary>
        public class SupportTableUnits : ISupportTable
        {
            string Name;

            List<UnitElement> unitTable;

            string ISupportTable.Name
            {
                get { return "SigmaUnits"; }
            }

            public object Data
            {

                get
                {
                    // The file name already carries the "SF_" prefix because ParseUnitsTable adds
                    // none.
                    unitTable = ParseUnitsTable("SF_MI_3310_TF_1_0_0.xml");
                    return unitTable;
                }
            }

        }
        /// <summary>
        /// Quantity table exposed under the name "SigmaQuantitiy", read from the same file as the
        /// units.
        /// </summary>
        public class SupportTableQuantity : ISupportTable
        {
            string Name;

            List<QuantityElement> unitTable;

            string ISupportTable.Name
            {
                get { return "SigmaQuantitiy"; }
            }

            public object Data
            {

                get
                {
                    // Re-parsed on every get, like the other two tables; returns null when the
                    // resource is missing.
                    unitTable = ParseQuantityTable("SF_MI_3310_TF_1_0_0.xml");
                    return unitTable;
                }
            }

        }



        #endregion
    }
}

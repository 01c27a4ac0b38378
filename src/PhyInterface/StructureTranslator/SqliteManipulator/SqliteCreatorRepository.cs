/*
 * Builds a new translator database on one connection, which the using block disposes at the end.
 * It creates InstrumentFamilies first. Then, for each family marked IsSqliteReady, it gets that
 * family's translator and creates its translator, link and enum tables, filling them from the
 * translator's schema data. Families whose translator also returns support tables get unit,
 * quantity and test-code tables as well.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PhyInterface.CompositionRoot;
using PhyInterface.StructureTranslator.BaseObjectsAndInterfaces;
using PhyInterface.StructureTranslator.BaseObjectsAndInterfaces.BaseObjects.TranslatorObjects;
using PhyInterface.StructureTranslator.BaseObjectsAndInterfaces.Interfaces;
using PhyInterface.StructureTranslator.BaseObjectsAndInterfaces.RawData;

namespace PhyInterface.StructureTranslator.SqliteManipulator
{
    /// <summary>
    /// Writes the translation tables of the families marked IsSqliteReady into a new SQLite database.
    /// </summary>
    public class SqliteCreatorRepository : ISqliteManipulator
    {
        public bool CreateTranslatorDatabase(string databaseFile, Dictionary<InstrumentFamilies, InstrumentSupportInfo> supportedInstruments)
        {
            using (var dbInterface = new SqliteBaseInterface(databaseFile, true))
            {
                DataBaseCreator.CreateFamilyNameTable(dbInterface);

                // familyId is raised for each ready family, before the translator check, and is
                // passed to the inserts as FamilyId.
                var familyId = 0;
                foreach (var family in supportedInstruments.Values.Where(x => x.IsSqliteReady))
                {
                    familyId++;
                    var translator = Root.Instance.GetInstrumentObject<IInstrumentMeasurementAndroidTranslator>(family.InstrumentGroupCode);
                    // A family with no registered translator gets no tables and no
                    // InstrumentFamilies row.
                    if (translator == null)
                    {
                        continue;
                    }

                    var tableName = DataBaseCreator.CreateFamilyTable(dbInterface, family.InstrumentGroupCode);
                    var linksTableName = DataBaseCreator.CreateFamilyLinkTable(dbInterface, family.InstrumentGroupCode);
                    var enumTableName = DataBaseCreator.CreateFamilyLinkEnumTable(dbInterface, family.InstrumentGroupCode);

                    var measurementDatas = new List<MeasurementData>();
                    var autoTestDatas = new List<AutoTestTraslatedData>();
                    // The translator fills the two lists passed in; the measurement list is then
                    // written under the family's InstrumentName as a single tuple.
                    translator.GetInstrumentFamilyShemaData(family.InstrumentBaseXml, measurementDatas, autoTestDatas);
                    var data = new List<Tuple<string, List<MeasurementData>>> { new Tuple<string, List<MeasurementData>>(family.InstrumentName, measurementDatas) };
                    DataBaseCreator.InsertIntoFamilyTable(dbInterface, familyId, data, tableName, linksTableName, enumTableName);

                    var supportTables = translator.GetInstrumentFamilySupportTables(family.InstrumentBaseXml);
                    // With no support tables the family stops after its translator tables, so
                    // unit, quantity and test-code tables exist only for families that have such
                    // data.
                    if (supportTables == null || !supportTables.Any())
                    {
                        continue;
                    }

                    var tables = new List<Tuple<string, List<ISupportTable>>> { new Tuple<string, List<ISupportTable>>(family.InstrumentName, supportTables) };
                    var unitTable = DataBaseCreator.CreateSigmaUNitTable(dbInterface, family.InstrumentGroupCode);
                    var quantityTable = DataBaseCreator.CreateSigmaQuantityTable(dbInterface, family.InstrumentGroupCode);
                    // Quantity table first, then unit table, which is the order
                    // InsertSupportTablesToFamilyTable expects.
                    DataBaseCreator.InsertSupportTablesToFamilyTable(dbInterface, familyId, tables, quantityTable, unitTable);

                    var testCodeWeldingTable = DataBaseCreator.CreateSigmaTestCodeWeldingTable(dbInterface, family.InstrumentGroupCode);
                    var testCodeTable = DataBaseCreator.CreateSigmaTestCodeTable(dbInterface, family.InstrumentGroupCode);
                    DataBaseCreator.InsertSupportTablesTestCodesToFamilyTable(dbInterface, familyId, tables, testCodeWeldingTable, testCodeTable);
                }
            }

            // Returns true whenever it finishes; failures arrive as exceptions instead.
            return true;
        }
    }
}

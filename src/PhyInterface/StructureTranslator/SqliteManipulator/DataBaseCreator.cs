/*
 * Builds the per-family tables of the translator SQLite database and fills them from the
 * translator's measurement and support-table objects. Each Create method turns a list of
 * ClassSqliteProperty columns, plus optional key clauses, into column strings through
 * CreateSQLiteTable. It returns the name of the table it made, which is the family enum's text
 * with a fixed ending. The Insert methods take those names back and wrap their writes in BEGIN and
 * COMMIT on the shared connection. InstrumentFamilies has to exist first, because the translator,
 * link and enum tables reference it and CreateFamilyTable adds the family's row to it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PhyInterface.StructureTranslator.BaseObjectsAndInterfaces;
using PhyInterface.StructureTranslator.BaseObjectsAndInterfaces.BaseObjects.TranslatorObjects;
using PhyInterface.StructureTranslator.BaseObjectsAndInterfaces.BaseObjects.TranslatorObjects.Sigma;
using PhyInterface.StructureTranslator.BaseObjectsAndInterfaces.Interfaces;
using static PhyInterface.StructureTranslator.Instruments.MI_3310.SigmaPatAndroidTanslatorRepository;

namespace PhyInterface.StructureTranslator.SqliteManipulator
{
    public class DataBaseCreator
    {
        /// <summary>
        /// InstrumentFamilies holds one row per family. CreateFamilyTable inserts into it, and the
        /// FamilyId foreign keys of the translator, link and enum tables point at its Id, so it
        /// must be created before any of them.
        /// </summary>
        public static void CreateFamilyNameTable(SqliteBaseInterface dbInterface)
        {
            var mainList = new List<ClassSqliteProperty>
            {
                new ClassSqliteProperty("Id", typeof (Int32), true),
                new ClassSqliteProperty("FamilyName", null, false, false, "NVARCHAR(256)"),
                new ClassSqliteProperty("Notes", typeof (String), false, true)
            };
            CreateSQLiteTable(dbInterface, "InstrumentFamilies", mainList);
        }

        /// <summary>
        /// Creates the family's translator table first, then inserts the family's name into
        /// InstrumentFamilies inside its own short transaction.
        /// </summary>
        public static string CreateFamilyTable(SqliteBaseInterface dbInterface, InstrumentFamilies familyName)
        {
            var mainList = new List<ClassSqliteProperty>
            {
                new ClassSqliteProperty("Id", typeof (Int32), true),
                new ClassSqliteProperty("FamilyId", typeof (Int32)),
                new ClassSqliteProperty("InstrumentNameMi", null, false, false, "NVARCHAR(256)"),
                new ClassSqliteProperty("InstrumentGuid", null, false, false, "NVARCHAR(256)"),
                new ClassSqliteProperty("FunctionId", typeof (Int32)),
                new ClassSqliteProperty("SubFunctionId", typeof (Int32)),
                new ClassSqliteProperty("Welding", typeof (Int32)),
                new ClassSqliteProperty("FunctionName", typeof (String)),
                new ClassSqliteProperty("NewLinkedMeasurementObjectId", typeof (String)),
                new ClassSqliteProperty("ParamIndex", typeof (Int32)),
                new ClassSqliteProperty("DigitIndex", typeof (Int32), false, true),
                new ClassSqliteProperty("ParameterType", typeof (Int32)),
                new ClassSqliteProperty("ParameterUnit", typeof (String), false, true),
                new ClassSqliteProperty("ParameterCapture", typeof (String), false, true),
                new ClassSqliteProperty("ParamQuantity", typeof (String), false, true),
                new ClassSqliteProperty("Notes", typeof (String), false, true)
            };
            // Once SQLite enforces foreign keys, the FamilyId of each row must match an Id already
            // in InstrumentFamilies.
            var addList = new List<string>
            {
                "FOREIGN KEY(FamilyId) REFERENCES InstrumentFamilies(Id)"
            };
            // For a family whose enum text is F, the name is F_InstrumentTranslator; the caller
            // passes it back to InsertIntoFamilyTable.
            var tableName = familyName + "_InstrumentTranslator";
            CreateSQLiteTable(dbInterface, tableName, mainList, addList);

            // The table is created before this transaction opens, so only the family row is inside
            // it.
            dbInterface.ExecuteNonQuery("BEGIN");

            var familyData = new Dictionary<string, string>
            {
                {"FamilyName", familyName.ToString()}
            };
            // Only FamilyName is given. Id and Notes are not in the dictionary, so the insert
            // leaves them to the table.
            dbInterface.Insert("InstrumentFamilies", familyData);

            dbInterface.ExecuteNonQuery("COMMIT");
            return tableName;
        }

        /// <summary>
        /// Link rows have no Id column; they are told apart only by the composite primary key
        /// below.
        /// </summary>
        public static string CreateFamilyLinkTable(SqliteBaseInterface dbInterface, InstrumentFamilies familyName)
        {
            var mainList = new List<ClassSqliteProperty>
            {
                new ClassSqliteProperty("FamilyId", typeof (Int32)),
                new ClassSqliteProperty("InstrumentNameMi", null, false, false, "NVARCHAR(256)"),
                new ClassSqliteProperty("FunctionId", typeof (Int32)),
                new ClassSqliteProperty("SubFunctionId", typeof (String)),
                new ClassSqliteProperty("Welding", typeof (Int32)),
                new ClassSqliteProperty("FunctionName", typeof (String)),
                new ClassSqliteProperty("NewLinkedMeasurementObjectId", typeof (String)),
                new ClassSqliteProperty("ParamIndex", typeof (Int32)),
                new ClassSqliteProperty("DigitIndex", typeof (Int32), false, true),
                new ClassSqliteProperty("LinkedObjectId", typeof (Int32)),
                new ClassSqliteProperty("LinkedObjectType", typeof (Int32)),
                new ClassSqliteProperty("PrefixEnding", typeof (String), false, true),
                new ClassSqliteProperty("UnitEnding", typeof (String), false, true),
                new ClassSqliteProperty("Notes", typeof (String), false, true)
            };
            // The key spans FunctionId, SubFunctionId, NewLinkedMeasurementObjectId,
            // LinkedObjectId and LinkedObjectType, so two link rows with the same five values
            // break it. SubFunctionId is a text column here because it holds comma-joined ids.
            var addList = new List<string>
            {
                "PRIMARY KEY (FunctionId, SubFunctionId, NewLinkedMeasurementObjectId, LinkedObjectId, LinkedObjectType)",
                "FOREIGN KEY(FamilyId) REFERENCES InstrumentFamilies(Id)"
            };
            var tableName = familyName + "_InstrumentLinksWithTypesTranslator";
            CreateSQLiteTable(dbInterface, tableName, mainList, addList);
            return tableName;
        }

        /// <summary>
        /// Holds one row per entry in a function object's EnumsToAttributes, each mapping an
        /// OldEnumValue to a NewAttributeId through a LinkingParameterId.
        /// </summary>
        public static string CreateFamilyLinkEnumTable(SqliteBaseInterface dbInterface, InstrumentFamilies familyName)
        {
            var mainList = new List<ClassSqliteProperty>
            {
                new ClassSqliteProperty("Id", typeof (Int32), true),
                new ClassSqliteProperty("FamilyId", typeof (Int32)),
                new ClassSqliteProperty("InstrumentNameMi", null, false, false, "NVARCHAR(256)"),
                new ClassSqliteProperty("FunctionId", typeof (Int32)),
                new ClassSqliteProperty("SubFunctionId", typeof (String)),
                new ClassSqliteProperty("Welding", typeof (Int32)),
                new ClassSqliteProperty("FunctionName", typeof (String)),
                new ClassSqliteProperty("ParamIndex", typeof (Int32)),
                new ClassSqliteProperty("DigitIndex", typeof (Int32), false, true),
                new ClassSqliteProperty("LinkingParameterId", typeof (Int32)),
                new ClassSqliteProperty("OldEnumValue", typeof (String)),
                new ClassSqliteProperty("NewAttributeId", typeof (Int32)),
                new ClassSqliteProperty("Notes", typeof (String), false, true)
            };
            var addList = new List<string>
            {
                "FOREIGN KEY(FamilyId) REFERENCES InstrumentFamilies(Id)"
            };
            var tableName = familyName + "_InstrumentLinksEnumeratedValuesMapping";
            CreateSQLiteTable(dbInterface, tableName, mainList, addList);
            return tableName;
        }

        /// <summary>
        /// Writes every measurement of every instrument tuple in one transaction. Each function
        /// object gives a translator row with its link rows, plus enum rows when it has any. The
        /// measurement's MeasurementStatus then adds one more translator row with links. Any
        /// exception rolls back every row written so far and is rethrown.
        /// </summary>
        public static void InsertIntoFamilyTable(SqliteBaseInterface dbInterface, int familyId,
            List<Tuple<string, List<MeasurementData>>> data, string tableName, string linksTableName,
            string enumTableName)
        {
            dbInterface.ExecuteNonQuery("BEGIN");
            try
            {
                foreach (var tuple in data)
                {
                    foreach (var measurementData in tuple.Item2)
                    {
                        foreach (var functionObject in measurementData.FunctionObjects)
                        {
                            WriteValueFunctionData(dbInterface, familyId, tableName, linksTableName, tuple, measurementData,
                                functionObject);
                            // Only function objects that carry mappings write to the enum table.
                            if (functionObject.EnumsToAttributes.Count > 0)
                            {
                                WriteValueFunctionEnumLinksData(dbInterface, familyId, enumTableName, tuple, measurementData,
                                    functionObject);
                            }
                        }
                        // MeasurementStatus goes through the same writer as the function objects,
                        // after them, and never gets enum rows.
                        if ((measurementData.MeasurementStatus != null))
                        {
                            WriteValueFunctionData(dbInterface, familyId, tableName, linksTableName, tuple, measurementData,
                                measurementData.MeasurementStatus);
                        }
                    }
                }
                dbInterface.ExecuteNonQuery("COMMIT");
            }
            catch
            {
                // Undoes every insert of this call, since all of them share the one transaction
                // opened above; the bare throw keeps the original exception and its stack.
                dbInterface.ExecuteNonQuery("ROLLBACK");
                throw;
            }
        }

        /// <summary>
        /// Writes one row to the translator table and one row per link to the links table. Each
        /// link row copies the measurement's ids so it can be matched to its function row.
        /// </summary>
        private static void WriteValueFunctionData(SqliteBaseInterface dbInterface, int familyId,
            string tableName, string linksTableName, Tuple<string, List<MeasurementData>> tuple,
            MeasurementData measurementData,
            FunctObject functionObject)
        {
            var data = new Dictionary<string, string>();
            data.Add("FamilyId", familyId.ToString());
            // The instrument name from the tuple fills both InstrumentNameMi and InstrumentGuid.
            data.Add("InstrumentNameMi", tuple.Item1);
            data.Add("InstrumentGuid", tuple.Item1);
            data.Add("FunctionId", measurementData.MeasurementId.ToString());
            // Joins the sub-measurement ids with a trailing comma, then drops it: {3, 5} gives
            // "3,5," and then "3,5". SubMeasurementId needs at least one value. An empty list
            // leaves "", Substring(0, -1) then throws, and the caller rolls back.
            string subFunctionIds = measurementData.SubMeasurementId.Aggregate("", (current, value) => current + (value + ","));
            subFunctionIds = subFunctionIds.Substring(0, subFunctionIds.Length - 1);
            data.Add("SubFunctionId", subFunctionIds);
            data.Add("Welding", measurementData.Welding.ToString());
            data.Add("FunctionName", measurementData.FunctionName);
            data.Add("NewLinkedMeasurementObjectId", measurementData.NewLinkedMeasurementObjectId.ToString());
            data.Add("ParamIndex", functionObject.ParamIndex);
            data.Add("DigitIndex", functionObject.DigitIndex.ToString());
            // Stores the numeric value of the ParamType enum, not its name.
            data.Add("ParameterType", ((int)functionObject.ParamType).ToString());
            data.Add("ParameterUnit", functionObject.ParameterUnit);
            data.Add("ParameterCapture", functionObject.ParameterCapture);
            data.Add("ParamQuantity", functionObject.ParamQuantity);
            // Notes is written as an empty string rather than left out of the insert.
            data.Add("Notes", string.Empty);
            dbInterface.Insert(tableName, data);

            foreach (var link in functionObject.Links)
            {
                var linkData = new Dictionary<string, string>();
                linkData.Add("FamilyId", familyId.ToString());
                linkData.Add("InstrumentNameMi", tuple.Item1);
                linkData.Add("FunctionId", measurementData.MeasurementId.ToString());
                // Uses the same comma join as the translator row, so a link row's SubFunctionId
                // equals its function row's.
                string subFunctionIdsInLinks = measurementData.SubMeasurementId.Aggregate("", (current, value) => current + (value + ","));
                subFunctionIds = subFunctionIdsInLinks.Substring(0, subFunctionIdsInLinks.Length - 1);
                linkData.Add("SubFunctionId", subFunctionIds);
                linkData.Add("Welding", measurementData.Welding.ToString());
                linkData.Add("FunctionName", measurementData.FunctionName);
                linkData.Add("NewLinkedMeasurementObjectId", measurementData.NewLinkedMeasurementObjectId.ToString());
                linkData.Add("ParamIndex", functionObject.ParamIndex);
                linkData.Add("DigitIndex", functionObject.DigitIndex.ToString());
                linkData.Add("LinkedObjectId", link.LinkedObjectId.ToString());
                // LinkedObjectType is stored as its enum number.
                linkData.Add("LinkedObjectType", ((int)link.LinkedObjectType).ToString());
                // Null or empty endings are left out of the insert, so this row gives those
                // columns no value.
                if (!String.IsNullOrEmpty(link.PrefixEnding))
                {
                    linkData.Add("PrefixEnding", link.PrefixEnding);
                }
                if (!String.IsNullOrEmpty(link.UnitEnding))
                {
                    linkData.Add("UnitEnding", link.UnitEnding);
                }
                // All links of one function object share its FunctionId, SubFunctionId and
                // NewLinkedMeasurementObjectId, so they must differ in LinkedObjectId or
                // LinkedObjectType to fit the links table's primary key.
                dbInterface.Insert(linksTableName, linkData);
            }
        }

        /// <summary>
        /// Writes one row per EnumsToAttributes entry; InsertIntoFamilyTable calls it only when
        /// that list is not empty.
        /// </summary>
        private static void WriteValueFunctionEnumLinksData(SqliteBaseInterface dbInterface, int familyId,
            string tableName, Tuple<string, List<MeasurementData>> tuple, MeasurementData measurementData,
            FunctObject functionObject)
        {
            foreach (var enumToAttribute in functionObject.EnumsToAttributes)
            {
                var enumData = new Dictionary<string, string>();
                enumData.Add("FamilyId", familyId.ToString());
                enumData.Add("InstrumentNameMi", tuple.Item1);
                enumData.Add("FunctionId", measurementData.MeasurementId.ToString());
                // string.Join gives the same text as the translator rows, so {3, 5} becomes "3,5".
                // Here an empty list gives "" instead of throwing.
                enumData.Add("SubFunctionId", string.Join(",", measurementData.SubMeasurementId));
                enumData.Add("Welding", measurementData.Welding.ToString());
                enumData.Add("FunctionName", measurementData.FunctionName);
                enumData.Add("ParamIndex", functionObject.ParamIndex.ToString());
                enumData.Add("OldEnumValue", enumToAttribute.OldEnumSource);
                enumData.Add("NewAttributeId", enumToAttribute.NewAttributeIdTarget.ToString());
                enumData.Add("LinkingParameterId", enumToAttribute.LinkingParameterId.ToString());
                enumData.Add("Notes", string.Empty);
                dbInterface.Insert(tableName, enumData);
            }
        }

        /// <summary>
        /// Unit table with a text Id; its rows come from SupportTableUnits through
        /// InsertSupportTablesToFamilyTable.
        /// </summary>
        public static string CreateSigmaUNitTable(SqliteBaseInterface dbInterface, InstrumentFamilies familyName)
        {
            var mainList = new List<ClassSqliteProperty>
            {
                new ClassSqliteProperty("Id", typeof (String), false),
                new ClassSqliteProperty("Unit", typeof (String), false, true)
            };
            var tableName = familyName + "_Units";
            CreateSQLiteTable(dbInterface, tableName, mainList);
            return tableName;
        }

        /// <summary>
        /// Same layout as the unit table, with a Quantity column; for family text F the name is
        /// F_Quantity.
        /// </summary>
        public static string CreateSigmaQuantityTable(SqliteBaseInterface dbInterface, InstrumentFamilies familyName)
        {
            var mainList = new List<ClassSqliteProperty>
            {
                new ClassSqliteProperty("Id", typeof (String), false),
                new ClassSqliteProperty("Quantity", typeof (String), false, true)
            };
            var tableName = familyName + "_Quantity";
            CreateSQLiteTable(dbInterface, tableName, mainList);
            return tableName;
        }

        /// <summary>
        /// Turns each column into its SQL text with ConvertToSqliteString, then appends the key
        /// clauses, so constraints always follow the columns as CREATE TABLE requires. Returns what
        /// CreateTable returns; the public Create methods ignore it.
        /// </summary>
        private static bool CreateSQLiteTable(SqliteBaseInterface dbInterface, string tableIn,
            List<ClassSqliteProperty> mainList, List<string> addList = null)
        {
            var aux = mainList.Select(classSqliteProperty => classSqliteProperty.ConvertToSqliteString()).ToList();

            // Without addList only the columns are sent, as for the unit, quantity and test-code
            // tables.
            if (addList != null)
            {
                aux.AddRange(addList);
            }
            return dbInterface.CreateTable(tableIn, aux);
        }

        /// <summary>
        /// Writes every unit and quantity support table of every tuple in one transaction; entries
        /// of any other support type are skipped. The quantity table name comes before the unit
        /// table name in the parameters.
        /// </summary>
        public static void InsertSupportTablesToFamilyTable(SqliteBaseInterface baseInterface, int instrumetnId,
            List<Tuple<string, List<ISupportTable>>> value, string sigmaQuantityTable, string sigmaUnitTable)
        {
            baseInterface.ExecuteNonQuery("BEGIN");
            foreach (var tuple in value)
            {
                foreach (var supportTable in tuple.Item2)
                {
                    if (supportTable is SupportTableUnits)
                    {
                        var unitsTable = supportTable as SupportTableUnits;
                        WriteValueSigmaUnitTable(baseInterface, sigmaUnitTable, unitsTable);
                    }
                    if (supportTable is SupportTableQuantity)
                    {
                        var quantityTable = supportTable as SupportTableQuantity;
                        WriteValueSigmaQuantityTable(baseInterface, sigmaQuantityTable, quantityTable);
                    }
                }
            }
            baseInterface.ExecuteNonQuery("COMMIT");
        }

        private static void WriteValueSigmaUnitTable(SqliteBaseInterface dbInterface, string tableName,
            SupportTableUnits tableContent)
        {
            // Data must hold a List<UnitElement>; another type makes the cast throw.
            foreach (UnitElement unit in (List<UnitElement>)tableContent.Data)
            {
                var data = new Dictionary<string, string>();
                // UnitId is stored as text to match the String Id column.
                data.Add("Id", unit.UnitId.ToString());
                data.Add("Unit", unit.Unit);
                dbInterface.Insert(tableName, data);
            }
        }

        private static void WriteValueSigmaQuantityTable(SqliteBaseInterface dbInterface, string tableName,
            SupportTableQuantity tableContent)
        {
            // Data must hold a List<QuantityElement>, the same rule as for units.
            foreach (QuantityElement quantity in (List<QuantityElement>)tableContent.Data)
            {
                var data = new Dictionary<string, string>();
                data.Add("Id", quantity.QuantityId.ToString());
                data.Add("Quantity", quantity.Quantity);
                dbInterface.Insert(tableName, data);
            }
        }

        /// <summary>
        /// Welding test-code table, with the same columns as the default test-code table.
        /// </summary>
        public static string CreateSigmaTestCodeWeldingTable(SqliteBaseInterface baseInterface, InstrumentFamilies familyName)
        {
            var mainList = new List<ClassSqliteProperty>
            {
                new ClassSqliteProperty("DigitIndex", typeof(string)),
                new ClassSqliteProperty("DigitIndexColumn", typeof(int)),
                new ClassSqliteProperty("FunctionName", typeof(string)),
                new ClassSqliteProperty("FunctionId", typeof(int)),
                new ClassSqliteProperty("Digit", typeof(string)),
                new ClassSqliteProperty("ParameterName", typeof(string), false, true),
                new ClassSqliteProperty("ParameterValue", typeof(string), false, true),
                new ClassSqliteProperty("ParamLimitType", typeof(int), false, true)
            };
            // For a family whose enum text is F, this gives F_TestCodesWelding.
            var tableName = familyName + "_" + TableNamesAndConstants.INSTRUMENT_SIGMA_TESTCODE_WELDING_TABLE;

            CreateSQLiteTable(baseInterface, tableName, mainList);
            return tableName;
        }

        public static string CreateSigmaTestCodeTable(SqliteBaseInterface baseInterface, InstrumentFamilies familyName)
        {
            var mainList = new List<ClassSqliteProperty>
            {
                new ClassSqliteProperty("DigitIndex", typeof(string)),
                new ClassSqliteProperty("DigitIndexColumn", typeof(int)),
                new ClassSqliteProperty("FunctionName", typeof(string)),
                new ClassSqliteProperty("FunctionId", typeof(int)),
                new ClassSqliteProperty("Digit", typeof(string)),
                new ClassSqliteProperty("ParameterName", typeof(string), false, true),
                new ClassSqliteProperty("ParameterValue", typeof(string), false, true),
                new ClassSqliteProperty("ParamLimitType", typeof(int))
            };
            // For a family whose enum text is F, this gives F_TestCodes.
            var tableName = familyName + "_" + TableNamesAndConstants.INSTRUMENT_SIGMA_TESTCODE_TABLE;

            CreateSQLiteTable(baseInterface, tableName, mainList);
            return tableName;
        }

        /// <summary>
        /// Writes each SupportTableTestCodes of every tuple in one transaction; other support
        /// tables are skipped. The welding table name comes first here, but
        /// WriteValueSigmaSupportTable takes it second, so the names are passed in the other order
        /// there.
        /// </summary>
        public static void InsertSupportTablesTestCodesToFamilyTable(SqliteBaseInterface baseInterface, int i, List<Tuple<string, List<ISupportTable>>> value, string sigmaTestCodesWeldingTable, string sigmaTestCodesTable)
        {
            
            baseInterface.ExecuteNonQuery("BEGIN");
            foreach (var tuple in value)
            {
                foreach (var supportTable in tuple.Item2)
                {
                    if (supportTable is SupportTableTestCodes)
                    {
                        var unitsTable = supportTable as SupportTableTestCodes;
                        WriteValueSigmaSupportTable(baseInterface, sigmaTestCodesTable, sigmaTestCodesWeldingTable,
                            unitsTable);
                    }
                }
            }
            baseInterface.ExecuteNonQuery("COMMIT");
        }

        private static void WriteValueSigmaSupportTable(SqliteBaseInterface baseInterface, 
            string sigmaTestCodesTable,
            string sigmaTestCodesWeldingTable,
            SupportTableTestCodes tableContent)
        {
            
            // Data must hold a TestCodesTables. Each parameter limit of each digit of each table
            // becomes one row, and the name of its TestCodeData picks the target table.
            foreach (TestCodeData testCode in ((TestCodesTables)tableContent.Data).TestCodeDataTables)
            {
                foreach (Table table in testCode.Table)
                {
                    foreach (Digit digit in table.digitList)
                    {
                        foreach (ParameterLimit parameter in digit.parameterList)
                        {
                            var data = new Dictionary<string, string>();
                            data.Add("DigitIndex", table.digitIndex.ToString());
                            data.Add("DigitIndexColumn", parameter.columnnPosition.ToString());
                            data.Add("FunctionName", table.functionName);
                            data.Add("FunctionId", table.functionId.ToString());
                            data.Add("Digit", digit.digitChar);
                            data.Add("ParameterName", parameter.name);
                            data.Add("ParameterValue", parameter.value);
                            // ParamLimitType stores elementType as its enum number.
                            int automaticListParameterCompare = (int) parameter.elementType;
                            data.Add("ParamLimitType", automaticListParameterCompare.ToString());
                            // Names are compared case-sensitively. Rows named "default" go to the
                            // default table and rows named "welding" to the welding table. Rows
                            // with any other name are built but written nowhere, and a null name
                            // throws NullReferenceException.
                            if (testCode.name.Equals("default"))
                            {
                                baseInterface.Insert(sigmaTestCodesTable, data);
                            }
                            if (testCode.name.Equals("welding"))
                            {
                                baseInterface.Insert(sigmaTestCodesWeldingTable, data);
                            }
                        }
                    }
                }
            }
        }
    }
}

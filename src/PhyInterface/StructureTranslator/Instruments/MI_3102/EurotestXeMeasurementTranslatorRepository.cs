/*
 * Turns text chunks downloaded from an instrument into structure objects. Rows are split on
 * semicolons, checked against a trailing CRC when one is present, and dispatched by their leading
 * tag. ParseSimpleMeasurement first loads a schema from an embedded resource into two static
 * lists: the function templates and the autotest translations. TranslateRawData and the autotest
 * summary then read those lists. TranslateRawData fills a private intermediate object from the A,
 * P, D, R and F rows, and ParseToStructureObject turns it into a StructureObject, grouping several
 * measurements under an autotest; ParseSimpleObjectName separately reads one S or S2 row into a
 * StructureObjectName.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using InterLayer.Common.Statuses;
using InterLayer.Measurements.DataSets.Limits;
using InterLayer.Measurements.DataSets.Measurement;
using InterLayer.Measurements.DataSets.Parameter;
using InterLayer.Measurements.DataSets.Result;
using PhyInterface.BaseStructures;
using PhyInterface.StructureTranslator.BaseObjectsAndInterfaces.BaseObjects.TranslatorObjects;
using PhyInterface.StructureTranslator.BaseObjectsAndInterfaces.Interfaces;
using PhyInterface.StructureTranslator.BaseStructureObjectsAndInterfaces.Enteties;
using PhyInterface.StructureTranslator.BaseStructureObjectsAndInterfaces.Enteties.BaseStructureCommon;
using PhyInterface.StructureTranslator.BaseStructureObjectsAndInterfaces.Enteties.BaseStructureMeasurements;
using PhyInterface.StructureTranslator.BaseStructureObjectsAndInterfaces.Enteties.BaseStructureObjects;
using PhyInterface.StructureTranslator.Helpers;
using PhyInterface.StructureTranslator.Instruments.Base;

namespace PhyInterface.StructureTranslator.Instruments.MI_3102
{
    /// <summary>
    /// ParseSimpleMeasurement must run before anything that reads the static caches. The parsing
    /// helper it creates lazily belongs to each instance, while the schema caches are shared by all
    /// instances.
    /// </summary>
    public class EurotestXeMeasurementTranslatorRepository
    {
        #region Fields

        private string _addedPath;

        private string _addedPathSettings;
        /// <summary>
        /// Number of index/type pairs read from each P or P2 row; with 4, the pairs occupy fields 2
        /// to 9.
        /// </summary>
        private static int _memoryLevels = 4;
        /// <summary>
        /// Function templates from the schema's FData elements, matched to F rows by function and
        /// subfunction id. This list and the autotest translation list are static and filled
        /// together once. Every instance and every later call reuses them, whatever schema name it
        /// passes, until a failed load resets both to null.
        /// </summary>
        private static List<MeasurementData> _parsedData;

        /// <summary>
        /// Embedded schema and enum resources are looked up in this assembly.
        /// </summary>
        private readonly Assembly _assembly = Assembly.GetExecutingAssembly();

        // generics
        private static List<AutoTestTraslatedData> _autoTestTraslatedDatas;

        // measurements
        private ParsingToMeasurementObjects parsingMeasurementObjects;

        #endregion

        #region Methods

        /// <summary>
        /// Reads one object-name row. Only S and S2 rows are decoded; any other tag yields an empty
        /// StructureObjectName with success. A CRC mismatch returns CrcCheckFail and leaves the out
        /// value null.
        /// </summary>
        public TranslateErrorWithInternalException ParseSimpleObjectName(string data, Encoding encoding, out StructureObjectName returnedData)
        {
            returnedData = null;

            // Four level indexes follow the tag and one skipped field, at fields 2 to 5.
            const int levelCount = 4;
            int arrayStartIndex = 1;

            // Null or empty input is reported as an error code rather than thrown.
            if (data.IsObjNullOrEmpty()) return new TranslateErrorWithInternalException(null, TranslateErrors.NoInputDataError, String.Empty);

            string crcData = null;

            var totalValues = data;

            // Only one leading line break is removed: either a two-character CR/LF pair in either
            // order, or a single CR or LF.
            if (totalValues.StartsWith("\r\n") || totalValues.StartsWith("\n\r"))
                totalValues = totalValues.Substring(2, totalValues.Length - 2);
            else if (totalValues.StartsWith("\r") || totalValues.StartsWith("\n"))
                totalValues = totalValues.Substring(1, totalValues.Length - 1);

            // The split happens before the CRC check, so when a CRC is present its '!'-prefixed
            // hex text ends up in the last field.
            var splitedRow = totalValues.Split(';');

            // A row carrying ';!' is accepted only when the CRC of everything before the marker,
            // computed with the given encoding, equals the hex text after it under ordinal
            // comparison.
            if (totalValues.Contains(";!"))
            {
                var splitedRowWithCrc = Regex.Split(totalValues, ";!");
                crcData = ElsalixCrc.ReturnInHex(splitedRowWithCrc[0], encoding);
                if (String.CompareOrdinal(splitedRowWithCrc[1], crcData) != 0)
                    return new TranslateErrorWithInternalException(null, TranslateErrors.CrcCheckFail, String.Empty);
            }

            var structureTitle = new StructureObjectName();

            if (splitedRow[0] == "S" || splitedRow[0] == "S2")
            {
                // Worked example: for 'S;x;3;1;0;0;5;Name' the indexes are fields 2 to 5. Levels 0
                // and 1 are kept with indexes 3 and 1, and the two zero levels are dropped.
                for (int i = 0; i < levelCount; i++)
                {
                    var indexLevelAndType = new LevelIndexAndType
                        {
                            Level = i,
                            LevelIndex = Convert.ToInt32(splitedRow[1 + arrayStartIndex + i])
                        };
                    // Zero or negative indexes mark an unused level and are not stored.
                    if (indexLevelAndType.LevelIndex > 0)
                        structureTitle.IndexLevelsAndTypes.Add(indexLevelAndType);
                }

                // Type and name follow the levels at fields 6 and 7; a shorter row throws
                // IndexOutOfRangeException, which this method does not catch.
                structureTitle.Type = Convert.ToInt32(splitedRow[1 + arrayStartIndex + levelCount]);
                structureTitle.Name = splitedRow[1 + arrayStartIndex + levelCount + 1];

                // The ninth field, when present, is hex text read two digits per character, so
                // '4142' becomes 'AB'. An odd-length value throws in Substring on its last digit.
                if (splitedRow.Count() > 1 + arrayStartIndex + levelCount + 2)
                {
                    var sb = new StringBuilder();
                    var encodedValues = splitedRow[1 + arrayStartIndex + levelCount + 2];
                    for (int i = 0; i < encodedValues.Length; i = i + 2)
                    {
                        var pom = encodedValues.Substring(i, 2);
                        sb.Append(Convert.ToChar(Convert.ToUInt32(pom, 16)));
                    }
                    // NUL characters from zero byte pairs are removed, so '41420000' also gives
                    // 'AB'.
                    structureTitle.OriginalId = sb.ToString()
                        .Replace("\0", String.Empty);
                }
                // The row is stored after the leading line break was removed, still including any
                // CRC suffix.
                structureTitle.OriginalStringLine = totalValues;
            }
            returnedData = structureTitle;
            return new TranslateErrorWithInternalException(null, TranslateErrors.NoTranslatorErrorsFound, String.Empty);
        }

        public TranslateErrorWithInternalException ParseInstrument(string dataIn, out StructureInstrument returnedData)
        {
            returnedData = null;
            return new TranslateErrorWithInternalException(null, TranslateErrors.NoTranslatorErrorsFound, String.Empty);
        }


        /// <summary>
        /// Translates one downloaded chunk into a StructureObject. Schema-loading errors and
        /// raw-data errors are returned as codes. Exceptions raised while translating or building
        /// the object become FailedToParseMeasurement with the exception attached.
        /// </summary>
        public TranslateErrorWithInternalException ParseSimpleMeasurement(string data, string schemafileName, StructureInstrument instrument, out StructureObject returnedData)
        {
            returnedData = null;

            if (data.IsObjNullOrEmpty()) return new TranslateErrorWithInternalException(null, TranslateErrors.NoInputDataError, String.Empty);

            if (data.StartsWith("\r\n") || data.StartsWith("\n\r"))
                data = data.Substring(2, data.Length - 2);
            else if (data.StartsWith("\r") || data.StartsWith("\n"))
                data = data.Substring(1, data.Length - 1);

            // The helper is built once per instance and receives this class's skip and replace
            // methods as callbacks.
            if (parsingMeasurementObjects == null)
            {
                parsingMeasurementObjects = new ParsingToMeasurementObjects(_assembly)
                    {
                        CanBeSkipedOnEmpty = CanBeSkipedOnEmpty,
                        ReplaceEncodedValues = ReplaceEncodedValues
                    };
            }

            // Both caches are loaded together, and if either is missing both are rebuilt. A failed
            // load nulls them so the next call tries again instead of reusing a half-filled list.
            if (_parsedData == null || _autoTestTraslatedDatas == null)
            {
                _parsedData = new List<MeasurementData>();
                _autoTestTraslatedDatas = new List<AutoTestTraslatedData>();

                var retError = ParseXmlData(schemafileName, _parsedData, _autoTestTraslatedDatas);

                if (retError != TranslateErrors.NoTranslatorErrorsFound)
                {
                    _parsedData = null;
                    _autoTestTraslatedDatas = null;
                    return new TranslateErrorWithInternalException(null, retError, String.Empty);
                }
            }

            try
            {
                EurotestXeObject measurements;
                // The instrument's encoding is needed here for the per-row CRC checks.
                var retErr = TranslateRawData(data, instrument.GetInstrumentEncoding(), out measurements, _memoryLevels);
                TraceAndConsoleHelper.TraceAndConsoleHelper.TraceWriteLine(@"Translated Raw data: {0}", retErr.ToString());
                if (retErr != TranslateErrors.NoTranslatorErrorsFound)
                    return new TranslateErrorWithInternalException(null, retErr, String.Empty);
                // A chunk that parsed without error but had no F rows still produces an object,
                // just without measurements.
                returnedData = ParseToStructureObject(measurements, instrument, schemafileName);
            }
            catch (Exception exception)
            {
                // The inner exception is traced as well, since the returned message carries only
                // the outer one.
                TraceAndConsoleHelper.TraceAndConsoleHelper.TraceWriteLine(@"ParseSimpleMeasurement Exception: {0} [{1}]", exception.ToString(), exception.InnerException != null ? exception.InnerException.ToString() : String.Empty);
                return new TranslateErrorWithInternalException(exception, TranslateErrors.FailedToParseMeasurement, exception.Message);
            }
            return new TranslateErrorWithInternalException(null, TranslateErrors.NoTranslatorErrorsFound, String.Empty);
        }


        // parsing raw data from elsalix
        private static TranslateErrors TranslateRawData(string data, Encoding encoding, out EurotestXeObject eurotestXe, int mLevelCount)
        {
            // Rows are processed in order and each tag fills one part of the result; tags other
            // than A, P, P2, D, R and F are ignored. The first CRC failure, unknown function or
            // over-long value list aborts the whole chunk with an error code. Conversion errors
            // throw to the caller.
            eurotestXe = new EurotestXeObject();

            string[] dataRows;
            // Splitting on CR alone leaves the LF of a CRLF ending at the start of the next row;
            // the check below removes it.
            dataRows = data.Split('\r');
            eurotestXe.OriginalStringChunk = data;

            int startValuesIndex = 1;

            foreach (var dataRow in dataRows)
            {
                string crcData = null;

                var dataRowStart = dataRow;

                if (dataRowStart.StartsWith("\r") || dataRowStart.StartsWith("\n"))
                    dataRowStart = dataRowStart.Substring(1, dataRowStart.Length - 1);

                // This runs after the single-character strip, so it acts only on a row that still
                // starts with a second break.
                if (dataRowStart.StartsWith("\r\n") || dataRowStart.StartsWith("\n\r"))
                    dataRowStart = dataRowStart.Substring(2, dataRowStart.Length - 2);

                var splitedRow = dataRowStart.Split(';');

                // Same CRC rule as for object names: the text before ';!' must hash to the hex
                // after it.
                if (dataRowStart.Contains(";!"))
                {
                    var splitedRowWithCrc = Regex.Split(dataRowStart, ";!");
                    crcData = ElsalixCrc.ReturnInHex(splitedRowWithCrc[0], encoding);
                    if (String.CompareOrdinal(splitedRowWithCrc[1], crcData) != 0)
                        return TranslateErrors.CrcCheckFail;
                }

                switch (splitedRow[0])
                {
                    // A row: field 1 is the number of measurements in the autotest, field 2 its
                    // status and field 3 its type id, which is later used to find the autotest
                    // translation. A second A row replaces the first.
                    case "A":
                        eurotestXe.Autotest = new EurotestXeAutotestObject
                        {
                            NumberOfMeasurementsInAutoTest = Convert.ToInt32(splitedRow[1]),
                            AutotestStatus = Convert.ToInt32(splitedRow[2]),
                            AutotestTypeId = Convert.ToInt32(splitedRow[3])
                        };
                        break;
                    case "P":
                    case "P2":
                        // Index and type alternate from field 2, so level i reads fields 2+2i and
                        // 3+2i and four levels use fields 2 to 9. Only levels with a positive
                        // index are kept; they later form the position GUID.
                        for (int i = 0; i < mLevelCount; i++)
                        {
                            var indexLevelAndType = new LevelIndexAndType
                                {
                                    Level = i,
                                    LevelIndex = Convert.ToInt32(splitedRow[1 + startValuesIndex + i * 2]),
                                    LevelType = Convert.ToInt32(splitedRow[1 + startValuesIndex + i * 2 + 1])
                                };
                            if (indexLevelAndType.LevelIndex > 0)
                                eurotestXe.IndexLevelsAndTypes.Add(indexLevelAndType);
                        }
                        eurotestXe.OriginalStringLine = dataRowStart;
                        break;
                    // D row: fields 1 to 6 are day, month, year, hour, minute and second. Any
                    // missing or invalid part gives 1 January 1800 instead of failing.
                    case "D":
                        var measDateTime = new DateTime(1800, 01, 01);
                        var otherDateFormat = "";

                        try
                        {
                            measDateTime =
                                new DateTime(Convert.ToInt32(splitedRow[3]), Convert.ToInt32(splitedRow[2]),
                                             Convert.ToInt32(splitedRow[1]), Convert.ToInt32(splitedRow[4]),
                                             Convert.ToInt32(splitedRow[5]), Convert.ToInt32(splitedRow[6]));
                        }
                        catch (Exception)
                        {
                            measDateTime = new DateTime(1800, 01, 01);
                        }

                        // Field 7, if the row has one, is kept as text for the measurement GUID;
                        // without it the value is '00000000'.
                        try
                        {
                            otherDateFormat = splitedRow[7];
                        }
                        catch (Exception)
                        {
                            otherDateFormat = "00000000";
                        }

                        eurotestXe.MeasurementDateTime = measDateTime;
                        eurotestXe.MeasurementGuId = otherDateFormat;
                        break;
                    case "R":
                        if (eurotestXe == null)
                            eurotestXe = new EurotestXeObject();
                        // R row: day, month and year in fields 1 to 3. Unlike D, bad values are
                        // not caught here and end the whole parse.
                        eurotestXe.ReTestDateTime = new DateTime(Convert.ToInt32(splitedRow[3]), Convert.ToInt32(splitedRow[2]), Convert.ToInt32(splitedRow[1]));
                        break;
                    case "F":
                        if (eurotestXe == null)
                            eurotestXe = new EurotestXeObject();

                        // F row: field 1 is the function id and field 2 the subfunction id. Every
                        // further field is addressed as 2 plus a template's ParamIndex.
                        var functionId = int.Parse(splitedRow[1]);
                        var subFunctionId = int.Parse(splitedRow[2]);

                        // SingleOrDefault throws if two templates match the same pair, and no
                        // match stops the chunk with an error code.
                        var mDatas = _parsedData.SingleOrDefault(x => x.MeasurementId == functionId && x.SubMeasurementId.Contains(subFunctionId));
                        if (mDatas == null)
                            return TranslateErrors.NoFunctionDataFoundForMeasurement;

                        // Values are written into the object returned by RawCloning.CloneObject
                        // rather than into the cached template, which serves every row of the same
                        // function.
                        var cMDatas = RawCloning.CloneObject(mDatas) as MeasurementData;

                        // A status with exactly one link takes the field at 2 + ParamIndex, so
                        // ParamIndex 3 reads field 5.
                        if (cMDatas.MeasurementStatus != null && cMDatas.MeasurementStatus.Links.Count == 1)
                            cMDatas.MeasurementStatus.Links[0].Value = splitedRow[2 + Convert.ToInt32(cMDatas.MeasurementStatus.ParamIndex)];

                        // Every single-link subfunction object receives the subfunction id as
                        // text.
                        foreach (var functObject in cMDatas.SubFunctionsLinkingObjects)
                            if (functObject.Links.Count == 1)
                                functObject.Links[0].Value = subFunctionId.ToString();

                        foreach (var functionObject in cMDatas.FunctionObjects)
                        {
                            if (functionObject.Links.Count != 0)
                            {
                                // An object is skipped unless at least one more field follows its
                                // position. With 8 fields, ParamIndex 5 gives 2 + 5 + 1 = 8 and is
                                // skipped, so its template value stays unchanged.
                                if (2 + Convert.ToInt32(functionObject.ParamIndex) + 1 >= splitedRow.Length) continue;

                                // Bit-to-value objects gather a run of fields whose length comes
                                // from the object whose ParamIndex equals HolderReference. That
                                // length is read from its first link, so it reflects this row only
                                // if that object comes earlier in FunctionObjects.
                                if (functionObject.Links.Any(x => x.LinkedObjectType == FunctObjectParamType.BitToValue))
                                {
                                    var functionObjectCountReference = cMDatas.FunctionObjects.FirstOrDefault(x => Convert.ToInt32(x.ParamIndex) == functionObject.Links[0].HolderReference);
                                    var fingerIndex = 2 + Convert.ToInt32(functionObject.ParamIndex);
                                    // With a positive left offset, the run starts later by the
                                    // same referenced count: count 2 at ParamIndex 4 starts at
                                    // field 8 instead of 6.
                                    if (functionObject.Links[0].HolderReferenceLeftOffset > 0)
                                    {
                                        var functionObjectCountReference2 = cMDatas.FunctionObjects.FirstOrDefault(x => Convert.ToInt32(x.ParamIndex) == functionObject.Links[0].HolderReference);
                                        fingerIndex = fingerIndex + Convert.ToInt32(functionObjectCountReference2.Links[0].Value);
                                    }

                                    // Each field of the run is appended, followed by '|', to
                                    // whatever the link already holds. With count 3 starting at
                                    // field 6 this gives 'a|b|c|', trimmed to 'a|b|c' below; a
                                    // count of 0 adds nothing.
                                    for (int i = fingerIndex; i < fingerIndex + Convert.ToInt32(functionObjectCountReference.Links[0].Value); i++)
                                    {
                                        functionObject.Links[0].Value += splitedRow[i] + "|";
                                    }

                                    if (!String.IsNullOrEmpty(functionObject.Links[0].Value)
                                        && functionObject.Links[0].Value.EndsWith("|"))
                                        functionObject.Links[0].Value = functionObject.Links[0].Value.TrimEnd('|');
                                }
                                else if (functionObject.Links.Count(x => x.LinkedObjectType != FunctObjectParamType.CountInfo) == 1)
                                {
                                    // A single non-count link takes the whole field.
                                    functionObject.Links[0].Value = splitedRow[2 + Convert.ToInt32(functionObject.ParamIndex)];
                                }
                                else if (functionObject.Links.Count(x => x.LinkedObjectType != FunctObjectParamType.CountInfo) > 1)
                                {
                                    // Several non-count links share one comma-separated field,
                                    // assigned in order to Links[i], which also counts count
                                    // links. More parts than links fails the chunk; fewer parts
                                    // leaves the remaining links unchanged.
                                    var tempArray = splitedRow[2 + Convert.ToInt32(functionObject.ParamIndex)].Split(',');
                                    if (tempArray.Length > functionObject.Links.Count)
                                        return TranslateErrors.MeasurementLinkingFailed;

                                    for (int i = 0; i < tempArray.Length; i++)
                                    {
                                        functionObject.Links[i].Value = tempArray[i];
                                    }
                                }
                            }
                        }
                        // The full row is kept, including any CRC suffix.
                        cMDatas.OriginalStringLine = dataRowStart;
                        eurotestXe.Measurements.Add(cMDatas);
                        break;
                }
            }
            return TranslateErrors.NoTranslatorErrorsFound;
        }

        //elsalix objects
        public TranslateErrors GetInstrumentFamilyShemaData(string instrument, List<MeasurementData> measurementDatas, List<AutoTestTraslatedData> autoTestTraslatedDatas)
        {
            // Fills the caller's lists from the schema without touching this class's static
            // caches.
            return ParseXmlData(instrument, measurementDatas, autoTestTraslatedDatas);
        }

        /// <summary>
        /// Loads the embedded schema whose resource name ends with 'SF_' plus the given name. No
        /// match, or a null stream, gives NoSfFilesFoundForSelectedInstrument; more than one match
        /// throws from SingleOrDefault.
        /// </summary>
        private TranslateErrors ParseXmlData(string schemafileName, List<MeasurementData> measurementDatas, List<AutoTestTraslatedData> autoTestTraslatedDatas)
        {
            var fileStr = @"SF_" + schemafileName;

            var resourceName = _assembly.GetManifestResourceNames().SingleOrDefault(x => x.EndsWith(fileStr));

            if (String.IsNullOrEmpty(resourceName)) return TranslateErrors.NoSfFilesFoundForSelectedInstrument;

            using (var stream = _assembly.GetManifestResourceStream(resourceName))
            {
                if (stream == null) return TranslateErrors.NoSfFilesFoundForSelectedInstrument;
                var xml = XElement.Load(stream);
                var parser = new XmlParser();

                // FData templates are optional, and entries the parser returns as null are
                // skipped. The AutoTestTranslatorData element below is read without a check, so
                // the schema is expected to contain it.
                if (!xml.Element("DownloadData").IsObjNullOrEmpty())
                {
                    foreach (var xElement in xml.Element("DownloadData").Elements("FData"))
                    {
                        var mData = parser.ParseFunctionData(xElement);
                        if (mData != null) measurementDatas.Add(mData);
                    }
                }

                foreach (var xElement in xml.Element("AutoTestTranslatorData").Elements("ATData"))
                {
                    var autoTestTraslatedData = parser.ParseAutoTestTrasnatorData(xElement);
                    if (autoTestTraslatedData != null) autoTestTraslatedDatas.Add(autoTestTraslatedData);
                }

                stream.Close();
            }

            return TranslateErrors.NoTranslatorErrorsFound;
        }

        /// <summary>
        /// Builds the StructureObject from the intermediate object. It uses the helper created in
        /// ParseSimpleMeasurement, so it must not run before that.
        /// </summary>
        private StructureObject ParseToStructureObject(EurotestXeObject eurotestXe, StructureInstrument instrument, string schemaFile)
        {
            if (eurotestXe == null) return null;

            var mainStructureObject = new StructureObject(RandomGenerator.Generate(16, false));

            var guIdSectionFormat = String.Empty;

            // Each kept level index is written with at least three digits, so indexes 3 and 12
            // give '003012'. This text is appended to the value of instrument.GetSerAndStGuid().
            foreach (var levelIndexAndType in eurotestXe.IndexLevelsAndTypes)
            {
                guIdSectionFormat += levelIndexAndType.LevelIndex.ToString("D3");
                mainStructureObject.IndexLevelsAndTypes.Add(levelIndexAndType);
            }

            // The original and position GUIDs start out equal.
            mainStructureObject.GuIds.OriginalGuId =
                instrument.GetSerAndStGuid() + guIdSectionFormat;

            mainStructureObject.GuIds.PossitionGuId =
                instrument.GetSerAndStGuid() + guIdSectionFormat;


            // More than one measurement is treated as an autotest: all go into one
            // AutoTestStructureObjects group, and a summary measurement is added when an A row was
            // present. Zero or one measurement is added directly.
            if (eurotestXe.Measurements.Count > 1)
            {
                var autoTestDatasEntity = new AutoTestStructureObjects(RandomGenerator.Generate(16, false));
                foreach (var entity in eurotestXe.Measurements)                
                    autoTestDatasEntity.MeasurementObjects.Add(parsingMeasurementObjects.ParseToMeasurementObject(entity, eurotestXe.MeasurementDateTime.ToString("dd.MM.yyyy HH:mm:ss"), eurotestXe.MeasurementGuId, instrument, schemaFile));
                
                mainStructureObject.Autotests.Add(autoTestDatasEntity);

                if (eurotestXe.Autotest != null)
                {
                    // A null result, returned when no autotest translation matches the type id,
                    // just leaves out the summary.
                    var measurement = TranslateAutotestMeasurementStructureObject(eurotestXe, autoTestDatasEntity, instrument, schemaFile);
                    if (measurement != null)
                        mainStructureObject.MeasurementObjects.Add(measurement);
                }
            }
            else
            {
                foreach (MeasurementData entity in eurotestXe.Measurements)
                    mainStructureObject.MeasurementObjects.Add(parsingMeasurementObjects.ParseToMeasurementObject(entity, eurotestXe.MeasurementDateTime.ToString("dd.MM.yyyy HH:mm:ss"), eurotestXe.MeasurementGuId, instrument, schemaFile));
            }

            return mainStructureObject;
        }


        /// <summary>
        /// Builds an autotest's summary measurement from the translation whose AutoTestIdNumber
        /// equals the A row's type id, copying parameters, results and limits from the grouped
        /// measurements as its linkers describe. It reads the static autotest cache, so the schema
        /// must be loaded, and two translations with the same id make SingleOrDefault throw.
        /// </summary>
        private MeasurementStructureObject TranslateAutotestMeasurementStructureObject(EurotestXeObject eurotestXe, AutoTestStructureObjects autoTestStructureObjects, StructureInstrument instrument, string schemaFile)
        {
            var autotestTranslation = _autoTestTraslatedDatas.SingleOrDefault(x => x.AutoTestIdNumber == eurotestXe.Autotest.AutotestTypeId);
            if (autotestTranslation == null) return null;

            var autotestMeasurement = new MeasurementStructureObject(RandomGenerator.Generate(16, false), autotestTranslation.NewLinkingMeasurementId)
                {
                    Name = autotestTranslation.Type
                };

            var allEnumTranslatorObjects =
                new BaseObjectTranslatorRepository().GetEnumTranslatedData(_assembly, schemaFile);
            // Only AutoTestName enums with ObjectId -1 are used, and at least one must exist,
            // since enumList[0] throws on an empty list.
            var enumList = allEnumTranslatorObjects.Where(x => x.EnumType ==
                                                               BaseEnumTranslatorObjectType
                                                                   .AutoTestName && x.ObjectId == -1)
                .ToList();

            // The raw status is replaced through that dictionary when its invariant text is a key.
            // With status 2 and an entry '2' mapped to '1', the status becomes 1; otherwise the
            // raw number is used.
            var tmpStatus = eurotestXe.Autotest.AutotestStatus;
            if (enumList[0].EnumDictionary.ContainsKey(tmpStatus.ToString(CultureInfo.InvariantCulture)))
                tmpStatus = Convert.ToInt32(enumList[0].EnumDictionary[tmpStatus.ToString(CultureInfo.InvariantCulture)]);

            autotestMeasurement.Status = new GeneralStatus(tmpStatus);

            // Parameter 1 must exist exactly once in the new measurement; it receives the D row's
            // date.
            autotestMeasurement.MeasurementParameters.Single(
                            x => x.BaseObject.Id == 1).addValue(new DataValue(eurotestXe.MeasurementDateTime.ToString("dd.MM.yyyy HH:mm:ss"), true));

            
            if (instrument != null)
                autotestMeasurement.Instrument = instrument;
            foreach (var autoTestMeasurementLinker in autotestTranslation.MeasurementLinkers)
            {
                // Linkers whose measurement is not in the group are skipped.
                var mpObj =
                    autoTestStructureObjects.MeasurementObjects.SingleOrDefault(
                        x => x.BaseObject.Id == autoTestMeasurementLinker.LinkingMeasurementId);
                if (mpObj == null) continue;

                foreach (var translatorEntity in autoTestMeasurementLinker.TranslatorEntities)
                {
                    // INFO parameters copy every value of the source parameter to the target
                    // parameter; Single throws if either side is missing.
                    if (translatorEntity.LinkingType == FunctObjectParamType.INFOParameter)
                    {
                        TraceAndConsoleHelper.TraceAndConsoleHelper.TraceWriteLine(
                            @"Linking MeasurementParameter with ID: {0}", translatorEntity.SourceEntityId);

                        var list =
                            mpObj.MeasurementParameters.Single(
                                x => x.BaseObject.Id == translatorEntity.SourceEntityId).DataValues.Select(x => x.CloneRaw()).ToList();
                        autotestMeasurement.MeasurementParameters.Single(
                            x => x.BaseObject.Id == translatorEntity.TargetEntityId).addValues(list);
                        TraceAndConsoleHelper.TraceAndConsoleHelper.TraceWriteLine(
                                @"MeasurementParameter with ID: {0} linked", translatorEntity.SourceEntityId);
                    }
                    else if (translatorEntity.LinkingType == FunctObjectParamType.MeasuredValue)
                    {
                        TraceAndConsoleHelper.TraceAndConsoleHelper.TraceWriteLine(
                            @"Linking Result with ID: {0}", translatorEntity.SourceEntityId);

                        var result =
                            mpObj.ResultStructureObjects.SingleOrDefault(
                                x => x.BaseObject.Id == translatorEntity.SourceEntityId);

                        // A result takes the target id and is added only if the source exists
                        // among the results or, failing that, among the sub-results.
                        var nResult = new MeasurementResultStructureObject(translatorEntity.TargetEntityId);
                        
                        if (result != null)
                        {
                            nResult.addValue(result.DataValue.CloneRaw());
                            autotestMeasurement.AddResult(nResult);
                        }
                        else
                        {
                            TraceAndConsoleHelper.TraceAndConsoleHelper.TraceWriteLine(
                                @"Linking SubResult with ID: {0}", translatorEntity.SourceEntityId);

                            result =
                                mpObj.SubResultStructureObjects.SingleOrDefault(
                                    x => x.BaseObject.Id == translatorEntity.SourceEntityId);

                            if (result != null)
                            {
                                nResult.addValue(result.DataValue.CloneRaw());
                                autotestMeasurement.AddResult(nResult);
                            }
                        }

                        TraceAndConsoleHelper.TraceAndConsoleHelper.TraceWriteLine(
                            @"Result with ID: {0} linked", translatorEntity.SourceEntityId);
                    }
                    else if (translatorEntity.LinkingType == FunctObjectParamType.MeasuredValueLimit)
                    {
                        TraceAndConsoleHelper.TraceAndConsoleHelper.TraceWriteLine(
                            @"Linking Limit with ID: {0}", translatorEntity.SourceEntityId);

                        var libObj =
                            mpObj.ResultLimitStructureObjects.SingleOrDefault(
                                x => x.BaseObject.Id == translatorEntity.SourceEntityId);

                        // A limit keeps the source id, and a limit with an id already present is
                        // not added again. Several linkers naming the same limit therefore add it
                        // once.
                        var limObject =
                            new MeasurementLimitStructureObject(translatorEntity.SourceEntityId);
                        
                        if (libObj != null)
                        {
                            limObject.addValues(libObj.DataValues.Select(x => x.CloneRaw()));

                            if (autotestMeasurement.ResultLimitStructureObjects.All(
                                 x => x.BaseObject.Id != limObject.BaseObject.Id))
                                autotestMeasurement.AddLimit(limObject);
                        }
                        else
                        {
                            TraceAndConsoleHelper.TraceAndConsoleHelper.TraceWriteLine(
                                @"Linking SubLimit with ID: {0}", translatorEntity.SourceEntityId);

                            libObj =
                                mpObj.SubResultLimitStructureObjects.SingleOrDefault(
                                    x => x.BaseObject.Id == translatorEntity.SourceEntityId);

                            if (libObj != null)
                            {
                                limObject.addValues(libObj.DataValues.Select(x => x.CloneRaw()));
                                if (autotestMeasurement.ResultLimitStructureObjects.All(
                                    x => x.BaseObject.Id != limObject.BaseObject.Id))
                                    autotestMeasurement.AddLimit(limObject);
                            }
                        }

                        TraceAndConsoleHelper.TraceAndConsoleHelper.TraceWriteLine(
                            @"Limit with ID: {0} linked", translatorEntity.SourceEntityId);
                    }
                }
            }

            
            // The measurement GUID is built from the D row's date, the instrument serial number
            // and field 7 of the D row. It is also stored in parameter 0, which must be defined or
            // an exception is thrown.
            var measurementGuId = ParsingToMeasurementObjects.CreateMeasurementGuId(eurotestXe.MeasurementDateTime, instrument.SerialNumber, eurotestXe.MeasurementGuId);
            autotestMeasurement.SetMeasurementId(measurementGuId);

            var id = autotestMeasurement.MeasurementParameters.SingleOrDefault(
                x => x.BaseObject.Id == 0);

            if( id == null)
                throw new Exception(string.Format(@"Parameter Id:{0} not defined in Measurement Id:{1}!", 0, autotestMeasurement.BaseObject.Id));
       
            id.addValue(new DataValue(measurementGuId, false));
            
            return autotestMeasurement;
        }


        /// <summary>
        /// Passed to the measurement helper as the test for values it may skip. Returns true for
        /// null or empty text, for text starting with three '#S272' tokens, and for a fixed list of
        /// exact strings made of dashes or 'null' followed by a short suffix; anything else is
        /// kept.
        /// </summary>
        public bool CanBeSkipedOnEmpty(string value)
        {
            if (String.IsNullOrEmpty(value)) return true;
            if (value.StartsWith(@"#S272#S272#S272")) return true;
            if (value.Equals(@"-A")) return true;
            if (value.Equals(@"-V")) return true;
            if (value.Equals(@"-mm2")) return true;
            if (value.Equals(@"-Ω")) return true;
            if (value.Equals(@"-")) return true;
            if (value.Equals(@"-lux")) return true;
            if (value.Equals(@"nullV")) return true;
            if (value.Equals(@"nullA")) return true;
            if (value.Equals(@"nullmm2")) return true;
            if (value.Equals(@"nullΩ")) return true;
            if (value.Equals(@"nulllux")) return true;
            if (value.Equals(@"---Ω")) return true;
            return false;
        }

        /// <summary>
        /// Passed to the helper to rewrite tokens in values. Replacements run in the listed order
        /// on every occurrence, so '#S272#S258' becomes '-Ω', and the last two tokens are removed
        /// outright. A null input throws.
        /// </summary>
        public string ReplaceEncodedValues(string dataIn)
        {
            return dataIn.Replace("#S272", "-")
                         .Replace("#S258", "Ω")
                         .Replace("#S303", "180°")
                         .Replace("#S302", "0°")
                         .Replace("#S321", "180°")
                         .Replace("#S322", "0°")
                         .Replace("#S301", "180°")
                         .Replace("#S300", "0°")
                         .Replace("#S331", "180°")
                         .Replace("#S330", "0°")
                         .Replace("#S319", "180°")
                         .Replace("#S318", "0°")
                         .Replace("#S323", "")
                         .Replace("#S360", "");
        }

        public List<ISupportTable> GetInstrumentFamilySupportTables(string instrument)
        {
            return null;
        }

        #endregion

        #region Nested type: EurotestXeAutotestObject

        /// <summary>
        /// Values read from the A row.
        /// </summary>
        public class EurotestXeAutotestObject
        {
            #region Properties

            public int AutotestTypeId { get; set; }

            public int NumberOfMeasurementsInAutoTest { get; set; }

            public int AutotestStatus { get; set; }

            #endregion
        }

        #endregion

        #region Nested classes

        /// <summary>
        /// Intermediate result of TranslateRawData for one chunk: levels from the P row, dates and
        /// GUID text from the D and R rows, autotest data from the A row and one cloned template
        /// per F row. The lists start empty so rows can append to them without null checks.
        /// </summary>
        private class EurotestXeObject
        {
            public EurotestXeObject()
            {
                Measurements = new List<MeasurementData>();
                Children = new List<EurotestXeObject>();
                IndexLevelsAndTypes = new List<LevelIndexAndType>();
            }

            #region Properties

            public String OperatorName { get; set; }

            public String EncodedFunctionName { get; set; }

            public string LocationName { get; set; }

            public string OriginalStringLine { get; set; }

            public string OriginalStringChunk { get; set; }

            public List<LevelIndexAndType> IndexLevelsAndTypes { get; set; }

            public EurotestXeAutotestObject Autotest { get; set; }

            public DateTime MeasurementDateTime { get; set; }

            public string MeasurementGuId { get; set; }

            public DateTime ReTestDateTime { get; set; }

            public List<MeasurementData> Measurements { get; set; }

            public List<EurotestXeObject> Children { get; set; }

            #endregion
        }

        #endregion
    }
}

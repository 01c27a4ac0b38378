/*
 * Turns the raw text an instrument returns for a single test into a StructureObject.
 * ParseSimpleMeasurement trims leading line breaks, creates a ParsingToMeasurementObjects helper
 * on first use, loads measurement templates from the schema file into a static list, and then
 * calls TranslateRawData. TranslateRawData reads the text line by line, checks an optional
 * checksum on each line, and fills a private ApplianceObject from lines tagged A, U, S, D, R and
 * F, cloning one template per F line. ParseToStructureObject then copies the appliance fields into
 * parameter objects chosen by base id and converts each collected measurement through the helper.
 * CanBeSkipedOnEmpty is handed to that helper.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using PhyInterface.BaseStructures;
using PhyInterface.StructureTranslator.BaseObjectsAndInterfaces.BaseObjects.TranslatorObjects;
using PhyInterface.StructureTranslator.BaseObjectsAndInterfaces.Interfaces;
using PhyInterface.StructureTranslator.BaseStructureObjectsAndInterfaces.Enteties;
using PhyInterface.StructureTranslator.BaseStructureObjectsAndInterfaces.Enteties.BaseStructureCommon;
using PhyInterface.StructureTranslator.BaseStructureObjectsAndInterfaces.Enteties.BaseStructureMeasurements;
using PhyInterface.StructureTranslator.BaseStructureObjectsAndInterfaces.Enteties.BaseStructureObjects;
using PhyInterface.StructureTranslator.Helpers;
using PhyInterface.StructureTranslator.Instruments.Base;
using System.Text;
using System.Text.RegularExpressions;

namespace PhyInterface.StructureTranslator.Instruments.MI_3309
{
    /// <summary>
    /// Translate commands to echo test and raw answers to echo test
    /// </summary>
    public class DeltaPatRawMeasurementTranslatorRepository
    {
        /// <summary>
        /// Handed to ParsingToMeasurementObjects when that helper is created.
        /// </summary>
        private readonly Assembly _assembly = Assembly.GetExecutingAssembly();
        private string _addedPath;
        private string _addedPathSettings;
        /// <summary>
        /// Static, so every instance shares it. It is filled from the schema file of the first call
        /// that finds it null, and later calls reuse it whatever schema name they pass. F lines
        /// only read and clone its entries.
        /// </summary>
        private static List<MeasurementData> _parsedData;
        /// <summary>
        /// Created on first use in ParseSimpleMeasurement and reused after that.
        /// ParseToStructureObject needs it to be set before it runs.
        /// </summary>
        private ParsingToMeasurementObjects parsingMeasurementObjects;

        /// <summary>
        /// Parse simple measurment (from echo test) to object StructureObject
        /// </summary>
        /// <param name="data"></param>
        /// <param name="returnedData"></param>
        /// <returns></returns>
        public TranslateErrorWithInternalException ParseSimpleMeasurement(string data, string schemafileName, StructureInstrument instrument, out StructureObject returnedData)
        {
            //Replace first "\n" with empty string, because for this appliance is needed
            if (data.StartsWith("\r") || data.StartsWith("\n"))
            {
                // Example: "\n\r\nA;..." loses its "\n" here, leaving "\r\nA;...", which the next
                // check trims to "A;...". A single "\r\n" prefix leaves "\n", which
                // TranslateRawData trims per line.
                data = data.Substring(1, data.Length - 1);
            }
            //Replace first "\r\n" or "\n\r" with empty string, because for this appliance is needed
            if (data.StartsWith("\r\n") || data.StartsWith("\n\r"))
            {
                data = data.Substring(2, data.Length - 2);
            }
            // returnedData stays null on every error return below.
            returnedData = null;
            if (data.IsObjNullOrEmpty())
            {
                return new TranslateErrorWithInternalException(null, TranslateErrors.BadDataForParsing, "");
            }

            if (parsingMeasurementObjects == null)
            {
                parsingMeasurementObjects = new ParsingToMeasurementObjects(_assembly)
                {
                    CanBeSkipedOnEmpty = CanBeSkipedOnEmpty,
                    ReplaceEncodedValues = null
                };
            }

            if (_parsedData == null)
            {
                _parsedData = new List<MeasurementData>();
                // Any error from loading the schema is returned as is, before any line is read.
                TranslateErrors tErr = DeltaPatAndroidTanslatorRepository.ParseXmlData(schemafileName, _parsedData, null);
                if (tErr != TranslateErrors.NoOccurance)
                {
                    return new TranslateErrorWithInternalException(null, tErr, "");
                }
            }

            // Exceptions thrown while parsing are returned as TranslateErrors.Exception with the
            // exception attached. Examples are a non-numeric id or retest date, a U or S line
            // before any appliance exists, or a base id that Single finds zero or several times.
            try
            {
                ApplianceObject appliance;
                TranslateErrors tErr = TranslateRawData(data, instrument.GetInstrumentEncoding(), out appliance);
                if (tErr != TranslateErrors.NoOccurance)
                {
                    return new TranslateErrorWithInternalException(null, tErr, "");
                }
                // Null when no line created an appliance; the result is still NoOccurance in that
                // case.
                returnedData = ParseToStructureObject(appliance, instrument, schemafileName);
            }
            catch (Exception ex)
            {
                return new TranslateErrorWithInternalException(ex, TranslateErrors.Exception, "");
            }

            return new TranslateErrorWithInternalException(null, TranslateErrors.NoOccurance, "");
        }

        /// <summary>
        /// Builds the appliance from the tagged lines and stops at the first line that fails its
        /// checksum or names an unknown template. Lines with other tags, including empty ones, are
        /// ignored because the switch has no default.
        /// </summary>
        private TranslateErrors TranslateRawData(string data, Encoding encoding, out ApplianceObject appliance)
        {
            appliance = null;

            // Splitting on '\r' leaves the "\n" of each "\r\n" ending at the start of the next
            // piece, and it is removed below.
            foreach (string item in data.Split('\r'))
            {
                string foundCrc = null;
                string subData = item;
                //Replace first "\n" with empty string, because for this appliance is needed
                if (subData.StartsWith("\r") || subData.StartsWith("\n"))
                {
                    subData = subData.Substring(1, subData.Length - 1);
                }
                //Replace first "\r\n" or "\n\r" with empty string, because for this appliance is needed
                if (subData.StartsWith("\r\n") || subData.StartsWith("\n\r"))
                {
                    subData = subData.Substring(2, subData.Length - 2);
                }
                // The split happens before the checksum is handled, so the last field still
                // carries "!" and the checksum text.
                string[] subDataSplited = subData.Split(';');
                
                if (subData.Contains(";!"))//Crc presence
                {
                    // The checksum is computed over the text before ";!" with the instrument
                    // encoding and compared ordinally, so letter case matters. One mismatch aborts
                    // the whole parse with BadCrc. Lines without ";!" are not checked.
                    string[] spliterName = Regex.Split(subData, ";!");//splits line data from crc
                    foundCrc = ElsalixCrc.ReturnInHex(spliterName[0], encoding);
                    if (string.CompareOrdinal(spliterName[1], foundCrc) != 0)
                    {
                        return TranslateErrors.BadCrc;
                    }
                }
                switch (subDataSplited[0])
                {
                    case "A": //Informations about appliance and test
                        // Replaces any appliance built by earlier lines, so date, retest date and
                        // measurements read before an A line are lost. The line needs at least
                        // eight fields.
                        appliance = new ApplianceObject()
                        {
                            ApplianceGuid = subDataSplited[1],
                            ApplianceCodeType = subDataSplited[2],
                            ApplianceCodeNumber = subDataSplited[3],
                            AppliancePassFail = subDataSplited[4],
                            ApplianceId = subDataSplited[5],
                            ApplianceName = subDataSplited[6],
                            ApplianceLocation = subDataSplited[7],
                            OriginalStringLine = subData
                        };
                        break;
                    case "U": //Username
                        // U and S do not create an appliance; they rely on an earlier A, D, R or F
                        // line having done so.
                        appliance.ApplianceUsername = subDataSplited[1];
                        break;
                    case "S": //Serial number
                        appliance.ApplianceSerial = subDataSplited[1];
                        break;
                    case "D": //Date and time for test
                        if (appliance == null)
                        {
                            appliance = new ApplianceObject();
                        }
                        // 1 January 1800 marks a date that could not be read. The catch below
                        // resets to it after any conversion failure.
                        DateTime measurementDateTime = new DateTime(1800, 1, 1);
                        try
                        {
                            // Field 6 is used as seconds. When the checksum follows the minute
                            // field directly, field 6 holds "!..." and the seconds become 0.
                            // Example: "D;5;3;2021;14;30;!..." gives 5 March 2021 14:30:00.
                            int milisecond = subDataSplited[6].StartsWith("!") ? 0 : Convert.ToInt32(subDataSplited[6]);
                            measurementDateTime = new DateTime(Convert.ToInt32(subDataSplited[3]), //Year
                                        Convert.ToInt32(subDataSplited[2]), //Month
                                        Convert.ToInt32(subDataSplited[1]), //Day
                                        Convert.ToInt32(subDataSplited[4]), //Hour
                                        Convert.ToInt32(subDataSplited[5]), //Minute
                                        Convert.ToInt32(milisecond)); //Seconds
                        }
                        catch (Exception)
                        {
                            measurementDateTime = new DateTime(1800, 1, 1);
                        }

                        appliance.MeasurementDateTime = measurementDateTime;
                        break;
                    case "R": //Date for retest/next test
                        if (appliance == null)
                        {
                            appliance = new ApplianceObject();
                        }
                        // No fallback here, so an unreadable retest date throws to the catch in
                        // ParseSimpleMeasurement.
                        appliance.ReTestDateTime = new DateTime(Convert.ToInt32(subDataSplited[3]), //Year
                                       Convert.ToInt32(subDataSplited[2]), //Month
                                       Convert.ToInt32(subDataSplited[1])); //Day
                        break;
                    case "F": //Measurement
                        if (appliance == null)
                        {
                            appliance = new ApplianceObject();
                        }
                        int functionId = int.Parse(subDataSplited[1]);
                        int subFunctionId = int.Parse(subDataSplited[2]);
                        // Matches the function id exactly and the sub-function id against the
                        // template's list. SingleOrDefault throws if two templates match; no match
                        // ends the parse below.
                        MeasurementData baseFunctionEnt = _parsedData.SingleOrDefault(x => x.MeasurementId == functionId && x.SubMeasurementId.Contains(subFunctionId));
                        if (baseFunctionEnt == null)
                        {
                            TraceAndConsoleHelper.TraceAndConsoleHelper.TraceWriteLine("F-Id: {0}, SF-Id: {1} baseFunctionEnt == null in TranslateRawData()", functionId, subFunctionId);
                            return TranslateErrors.BadMeasurementDataFromInstrument;
                        }
                        
                        // Cloned so the shared template keeps its own values for the next F line
                        // and the next parse.
                        MeasurementData clonedFunction = baseFunctionEnt.CloneObject() as MeasurementData;

                        if (clonedFunction.MeasurementStatus != null && clonedFunction.MeasurementStatus.Links.Count == 1)
                        {
                            // The offset of 2 skips the tag and the function id. ParamIndex 0
                            // therefore reads the sub-function id in field 2, and ParamIndex 1
                            // reads field 3.
                            clonedFunction.MeasurementStatus.Links[0].Value = subDataSplited[2 + Convert.ToInt32(clonedFunction.MeasurementStatus.ParamIndex)];
                        }

                        foreach (FunctObject sFunc in clonedFunction.SubFunctionsLinkingObjects)
                        {
                            if (sFunc.Links.Count == 1)//Only one value, that means that one value is id of SubFunc
                            {
                                // Each single-link sub-function object receives the sub-function
                                // id from field 2.
                                sFunc.Links[0].Value = subFunctionId.ToString();
                            }
                        }

                        foreach (FunctObject function in clonedFunction.FunctionObjects)
                        {
                            if (function.Links.Count > 0)
                            {
                                // InstrumentObject links are left out of this count, but values
                                // below are still written by position in Links. Functions with no
                                // links are skipped.
                                int linkCount = function.Links.Count(x => x.LinkedObjectType != FunctObjectParamType.InstrumentObject);
                                if (linkCount == 1)//Only one value, that means that it is no comma separated or 2 countered values
                                {
                                    function.Links[0].Value = subDataSplited[2 + Convert.ToInt32(function.ParamIndex)];
                                }
                                else if (linkCount > 1) //'Soll' and 'Ist' values in comma separated string
                                {
                                    // Example: the field "230,228" puts "230" into Links[0] and
                                    // "228" into Links[1]. Fewer parts than links leave the
                                    // remaining links unchanged. More parts than links return
                                    // MismatchInSoll_IstDataFormat before any of them is written.
                                    string[] soll_ist = subDataSplited[2 + Convert.ToInt32(function.ParamIndex)].Split(',');
                                    if (soll_ist.Length > function.Links.Count)
                                        return TranslateErrors.MismatchInSoll_IstDataFormat;
                                    for (int i = 0; i < soll_ist.Length; i++)
                                    {
                                        function.Links[i].Value = soll_ist[i];
                                    }
                                }
                            }
                        }
                        clonedFunction.OriginalStringLine = subData;
                        // Measurements keep the order of their F lines.
                        appliance.Measurements.Add(clonedFunction);
                        break;
                }
            }

            return TranslateErrors.NoOccurance;
        }

        /// <summary>
        /// Returns null when no appliance was built. Otherwise it returns a new object whose
        /// parameters, picked by base id, get the appliance data, with one measurement object per F
        /// line.
        /// </summary>
        private StructureObject ParseToStructureObject(ApplianceObject appliance, StructureInstrument instrument, string schemafile)
        {
            if (appliance == null)
            {
                return null;
            }
            // Gets a random 16-character id from RandomGenerator.Generate; the name comes from the
            // A line and is null without one.
            StructureObject appObj = new StructureObject(RandomGenerator.Generate(16, false))
            {
                Name = appliance.ApplianceName
            };
            // Each Single below throws unless exactly one parameter object has the given base id.
            appObj.SetBaseObjectId(42);
            ((BaseParameterStructureObject<InterLayer.DBParameters.DataSets.DataBaseParameters.DataBaseParameter>)appObj.ParameterStructureObjects.Single(x => ((InterLayer.BaseClasses.RawDataSetsBaseObject)x.BaseObject).Id == 64))
                .addValue(new DataValue(appliance.ApplianceGuid, true));
            ((BaseParameterStructureObject<InterLayer.DBParameters.DataSets.DataBaseParameters.DataBaseParameter>)appObj.ParameterStructureObjects.Single(x => ((InterLayer.BaseClasses.RawDataSetsBaseObject)x.BaseObject).Id == 194))
                .addValue(new DataValue(appliance.ApplianceId, true));
            ((BaseParameterStructureObject<InterLayer.DBParameters.DataSets.DataBaseParameters.DataBaseParameter>)appObj.ParameterStructureObjects.Single(x => ((InterLayer.BaseClasses.RawDataSetsBaseObject)x.BaseObject).Id == 195))
                .addValue(new DataValue(appliance.ApplianceName, true));
            ((BaseParameterStructureObject<InterLayer.DBParameters.DataSets.DataBaseParameters.DataBaseParameter>)appObj.ParameterStructureObjects.Single(x => ((InterLayer.BaseClasses.RawDataSetsBaseObject)x.BaseObject).Id == 212))
                .addValue(new DataValue(appliance.ApplianceLocation, true));
            ((BaseParameterStructureObject<InterLayer.DBParameters.DataSets.DataBaseParameters.DataBaseParameter>)appObj.ParameterStructureObjects.Single(x => ((InterLayer.BaseClasses.RawDataSetsBaseObject)x.BaseObject).Id == 259))
                .addValue(new DataValue("UserName:???", true));
            ((BaseParameterStructureObject<InterLayer.DBParameters.DataSets.DataBaseParameters.DataBaseParameter>)appObj.ParameterStructureObjects.Single(x => ((InterLayer.BaseClasses.RawDataSetsBaseObject)x.BaseObject).Id == 261))
                .addValue(new DataValue(appliance.MeasurementDateTime.ToString("dd.MM.yyyy HH:mm:ss"), true));
            ((BaseParameterStructureObject<InterLayer.DBParameters.DataSets.DataBaseParameters.DataBaseParameter>)appObj.ParameterStructureObjects.Single(x => ((InterLayer.BaseClasses.RawDataSetsBaseObject)x.BaseObject).Id == 257))
                .addValue(new DataValue(appliance.ReTestDateTime.ToString("dd.MM.yyyy HH:mm:ss"), true));            
            // Without an R line, ReTestDateTime keeps the DateTime default of year 1, and the line
            // above formats it as "01.01.0001 00:00:00".
            int resTime = DateTimeHelpers.MonthDifference(appliance.MeasurementDateTime, appliance.ReTestDateTime);
            ((BaseParameterStructureObject<InterLayer.DBParameters.DataSets.DataBaseParameters.DataBaseParameter>)appObj.ParameterStructureObjects.Single(x => ((InterLayer.BaseClasses.RawDataSetsBaseObject)x.BaseObject).Id == 215))
                .addValue(new DataValue(resTime.ToString(), true));
            ((BaseParameterStructureObject<InterLayer.DBParameters.DataSets.DataBaseParameters.DataBaseParameter>)appObj.ParameterStructureObjects.Single(x => ((InterLayer.BaseClasses.RawDataSetsBaseObject)x.BaseObject).Id == 255))
                .addValue(new DataValue(appliance.ApplianceCodeNumber, true));


            // Each measurement gets the measurement date text and the appliance GUID. The cast
            // requires MeasurementObjects to be a List at run time.
            foreach (MeasurementData measurementData in appliance.Measurements) 
            {
                ((List<MeasurementStructureObject>)appObj.MeasurementObjects).Add(parsingMeasurementObjects.ParseToMeasurementObject(measurementData, appliance.MeasurementDateTime.ToString("dd.MM.yyyy HH:mm:ss"), appliance.ApplianceGuid, instrument, schemafile));
            }
            return appObj;
        }

        /// <summary>
        /// Given to ParsingToMeasurementObjects in ParseSimpleMeasurement; it returns true for the
        /// placeholder values listed below and false for null, empty or any other text.
        /// </summary>
        public bool CanBeSkipedOnEmpty(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return false;
            }
            // Only a prefix match, so any text starting with this sequence counts.
            if (value.StartsWith("#S272#S272#S272"))
            {
                return true;
            }
            // Exact, case-sensitive matches only. "-" counts only when it stands alone, so "-5V"
            // returns false.
            if (value.Equals("-A")
                || value.Equals("-V")
                || value.Equals("-mm2")
                || value.Equals("-Ω")
                || value.Equals("-")
                || value.Equals("-lux")
                || value.Equals("nullV")
                || value.Equals("nullA")
                || value.Equals("nullmm2")
                || value.Equals("nullΩ")
                || value.Equals("nulllux")
                || value.Equals("---Ω"))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Internal object for translation two way
        /// </summary>
        private class ApplianceObject
        {
            internal string ApplianceGuid { get; set; }

            internal string ApplianceCodeType { get; set; }

            internal string ApplianceCodeNumber { get; set; }

            internal string AppliancePassFail { get; set; }

            internal string ApplianceId { get; set; }

            internal string ApplianceName { get; set; }

            internal string ApplianceLocation { get; set; }

            internal string OriginalStringLine { get; set; }

            internal string MeasurementGuId { get; set; }

            internal string ApplianceUsername { get; set; }

            internal string ApplianceSerial { get; set; }

            internal DateTime MeasurementDateTime { get; set; }

            internal DateTime ReTestDateTime { get; set; }

            internal List<MeasurementData> Measurements { get; set; }

            internal ApplianceObject()
            {
                // Starting with an empty list lets F lines add measurements without a null check.
                this.Measurements = new List<MeasurementData>();
            }
        }
    }
}

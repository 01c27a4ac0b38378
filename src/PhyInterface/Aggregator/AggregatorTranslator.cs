/*
 * Talks to a measuring instrument over a serial link. It identifies the instrument, checks its
 * model name against a fixed table of supported families, downloads measurement strings from it or
 * uploads schema strings to it, and also imports projects from files. Family-specific work is
 * handed to objects resolved from Root.Instance by family key. The constructor builds the family
 * table and region list once. Each serial operation then re-opens the link through
 * IsInstrumentReady and finds the family by matching the reported MiName against each family's
 * variation list. Progress reaches the caller through DownloadCountReset, which announces a phase
 * and its total, and DownloadStepExecuted, which marks one finished step.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using PhyInterface.BaseStructures;
using PhyInterface.CompositionRoot;
using PhyInterface.GeneralInterfaces;
using PhyInterface.StructureTranslator.BaseObjectsAndInterfaces;
using PhyInterface.StructureTranslator.BaseObjectsAndInterfaces.BaseObjects;
using PhyInterface.StructureTranslator.BaseObjectsAndInterfaces.BaseObjects.TranslatorObjects;
using PhyInterface.StructureTranslator.BaseObjectsAndInterfaces.CallBackObjects;
using PhyInterface.StructureTranslator.BaseObjectsAndInterfaces.CallBackObjects.GeneralCallBackObjects;
using PhyInterface.StructureTranslator.BaseObjectsAndInterfaces.Interfaces;
using PhyInterface.StructureTranslator.BaseObjectsAndInterfaces.ObsoleteSoftware;
using PhyInterface.StructureTranslator.BaseObjectsAndInterfaces.RawData;
using PhyInterface.StructureTranslator.BaseObjectsAndInterfaces.SerialPortData;
using PhyInterface.StructureTranslator.BaseStructureObjectsAndInterfaces.Enteties;
using PhyInterface.StructureTranslator.BaseStructureObjectsAndInterfaces.Enteties.BaseStructureObjects;

namespace PhyInterface.Aggregator
{
    /// <summary>
    /// Keeps one aggregator, one set of port settings and one family table for its whole life; no
    /// connection is held between public calls, since each call checks readiness again before
    /// talking to the instrument.
    /// </summary>
    [Serializable]
    public class AggregatorTranslator : IDisposable
    {
        /// <summary>
        /// Used to check again whether the instrument is online after a read or write reports
        /// InstrumentDisconnected; upload paths also reach its AggregatorIterInterface to obtain
        /// the connected instrument's details.
        /// </summary>
        private AggregatorInterface _aggregator;
        /// <summary>
        /// Port name, speed and Bluetooth lag, passed unchanged to every IsInstrumentReady call.
        /// </summary>
        private SerialPortProperties _serialProperties;
        /// <summary>
        /// Maps each family to its support info; lookups scan every value's InstrumentVariations
        /// for the instrument's MiName, so a model is supported only if its exact name appears in
        /// one of these lists.
        /// </summary>
        private Dictionary<InstrumentFamilies, InstrumentSupportInfo> _supportedInstruments ;

        /// <summary>
        /// Filled once by LoadRegionTranslator and stays null until then.
        /// </summary>
        private List<InstrumentRegionData> _instrumentRegionDatas;

        #region Response Events

        /// <summary>
        /// Called with a total and a phase marker when a phase starts, and with 0 and End when a
        /// phase finishes.
        /// </summary>
        internal event CountReset DownloadCountReset;
        /// <summary>
        /// Called once per completed item so a listener can advance a progress count started by
        /// DownloadCountReset.
        /// </summary>
        internal event DownloadStep DownloadStepExecuted;

        #endregion

        /// <summary>
        /// Returns the live dictionary rather than a copy, so changes made through it alter the
        /// lookups every operation performs.
        /// </summary>
        public Dictionary<InstrumentFamilies, InstrumentSupportInfo> SupportedInstruments
        {
            get { return _supportedInstruments; }
        }

        /// <summary>
        /// Same live list built by LoadRegionTranslator; it is null only if that load never ran.
        /// </summary>
        public List<InstrumentRegionData> InstrumentRegionDatas
        {
            get { return _instrumentRegionDatas; }
        }

        /// <summary>
        /// The family table must exist before any operation, because every lookup reads
        /// _supportedInstruments. The two callbacks are assigned directly, replacing any handler
        /// rather than adding to one.
        /// </summary>
        public AggregatorTranslator(SerialPortProperties serProperties, AggregatorInterface aggregator, CountReset countReset, DownloadStep downloadStep)
        {
            _aggregator = aggregator;
            _serialProperties = serProperties;
            
            DefineInstruments();
            LoadRegionTranslator();

            DownloadCountReset = countReset;
            DownloadStepExecuted = downloadStep;
        }

        /// <summary>
        /// Download the structure object from the instrument
        /// </summary>
        /// <returns></returns>
        public DownloadedRawData GetInstrumentInfo()
        {
            DownloadedRawData retData = new DownloadedRawData();

            ISerial ser = Root.Instance.GetObject<ISerial>();

            // If the instrument is not ready, the result carries InstrumentDisconnected and
            // ExitCommunication is not called, since no session was opened.
            if (ser.IsInstrumentReady(_serialProperties.Name, _serialProperties.Speed, _serialProperties.BlueToothLagIn_ms, 6))
            {
                retData.StructureInstrument = ser.ReadInstrumentInfo();

                // Only old-generation instruments must appear in the family table; a newer
                // instrument passes here whatever its name and is then judged only on firmware.
                // For example, an old-generation unit whose MiName is in no variation list ends
                // the session and returns InstrumentNotSupported.
                if (retData.StructureInstrument.IsOldGenerationInstrument && !_supportedInstruments.Any(x => x.Value.InstrumentVariations.Contains(retData.StructureInstrument.MiName)))
                {
                    ser.ExitCommunication();
                    retData.DownloadError = GeneralDownloadUploadErrors.InstrumentNotSupported;
                    return retData;
                }

                // Firmware incompatibility is reported with the same InstrumentNotSupported code
                // as an unknown model, so callers cannot tell the two apart from the code alone.
                if (!retData.StructureInstrument.IsFirmwareCompatible)
                {
                    ser.ExitCommunication();
                    retData.DownloadError = GeneralDownloadUploadErrors.InstrumentNotSupported;
                    return retData;
                }
            }
            else
            {
                retData.DownloadError = GeneralDownloadUploadErrors.InstrumentDisconnected;
                return retData;
            }


            return retData;
        }

        /// <summary>
        /// Get the number of items stored in the memory
        /// </summary>
        /// <param name="numberOfItems"></param>
        /// <returns></returns>
        public GeneralDownloadUploadErrors GetNumberOfInstrumentItemsAvaliable(out int numberOfItems)
        {
            // The count stays -1 on every path that does not return OK, so callers must check the
            // returned code before using numberOfItems.
            numberOfItems = -1;
            ISerial ser = Root.Instance.GetObject<ISerial>();

            if (ser.IsInstrumentReady(_serialProperties.Name, _serialProperties.Speed, _serialProperties.BlueToothLagIn_ms, 6))
            {
                // The instrument info is wrapped only so the same MiName lookup used elsewhere can
                // be applied.
                var retData = new DownloadedRawData { StructureInstrument = ser.ReadInstrumentInfo() };

                // Unlike GetInstrumentInfo, this requires every instrument, old or new generation,
                // to be listed in the family table.
                if (!_supportedInstruments.Any(x => x.Value.InstrumentVariations.Contains(retData.StructureInstrument.MiName)))
                {
                    return GeneralDownloadUploadErrors.InstrumentNotSupported;
                }

                // SingleOrDefault throws if two families list the same model name; the table from
                // DefineInstruments gives each name to exactly one family.
                var instr = _supportedInstruments.SingleOrDefault(x => x.Value.InstrumentVariations.Contains(retData.StructureInstrument.MiName));
                // The settings and the serial handler are both resolved by family key, so each
                // family can use its own protocol for counting and reading.
                var settings = Root.Instance.GetInstrumentObject<IInstrumentSerialSettings>(instr.Key).Get();
                var serialInstr = Root.Instance.GetInstrumentObject<IInstrumentSerial>(instr.Key);
                numberOfItems = serialInstr.GetNumberOfMeasurementsStored(settings, -1);

                return GeneralDownloadUploadErrors.OK;
            }
            return GeneralDownloadUploadErrors.InstrumentIsNotReady;
        }

        /// <summary>
        /// Download the raw data from the instrument
        /// </summary>
        /// <returns></returns>
        public GeneralDownloadUploadErrors DownloadDataFromTheInstrument(DownloadedRawData downloadedRawData, List<BaseStructureErrorHolder> errors)
        {
            // Asks the instrument how many items it holds, then downloads positions 1 through that
            // count; any error from the count query is returned as is and nothing is read.
            int count;
            var retError = GetNumberOfInstrumentItemsAvaliable(out count);
            if (retError != GeneralDownloadUploadErrors.OK)
                return retError;

            // For example, a count of 25 downloads positions 1 to 25 inclusive, and the progress
            // total becomes 25.
            return DownloadDataFromTheInstrument(1, count, downloadedRawData, errors);
        }

        /// <summary>
        /// Downoad the raw data from specified (possitions from to to) the instrument
        /// </summary>
        /// <param name="fromPossition"></param>
        /// <param name="toPossition"></param>
        /// <param name="downloadedRawData"></param>
        /// <param name="errors"></param>
        /// <returns></returns>
        public GeneralDownloadUploadErrors DownloadDataFromTheInstrument(int fromPossition, int toPossition, DownloadedRawData downloadedRawData, List<BaseStructureErrorHolder> errors)
        {
            // A null list is replaced only locally, so errors gathered in that case stay invisible
            // to the caller.
            if (errors == null)
                errors = new List<BaseStructureErrorHolder>();

            ISerial ser = Root.Instance.GetObject<ISerial>();

            if (ser.IsInstrumentReady(_serialProperties.Name, _serialProperties.Speed, _serialProperties.BlueToothLagIn_ms, 6))
            {
                // Overwrites any instrument info already held by the caller's object with what the
                // instrument reports now.
                downloadedRawData.StructureInstrument = ser.ReadInstrumentInfo();

                if (!_supportedInstruments.Any(x => x.Value.InstrumentVariations.Contains(downloadedRawData.StructureInstrument.MiName)))
                {
                    ser.ExitCommunication();
                    return GeneralDownloadUploadErrors.InstrumentNotSupported;
                }

                var instr = _supportedInstruments.SingleOrDefault(x => x.Value.InstrumentVariations.Contains(downloadedRawData.StructureInstrument.MiName));
                var settings = Root.Instance.GetInstrumentObject<IInstrumentSerialSettings>(instr.Key).Get();
                var serialInstr = Root.Instance.GetInstrumentObject<IInstrumentSerial>(instr.Key);

                // The announced total counts both ends of the range; from 3 to 7 gives 5.
                if (DownloadCountReset != null)
                    DownloadCountReset(toPossition - fromPossition + 1, CallBackDownloadEvents.MeasurementsDownload);

                // Positions are inclusive at both ends; if fromPossition is greater than
                // toPossition the loop does not run.
                for (int i = fromPossition; i <= toPossition; i++)
                {
                    string outStrData = "";

                    // Each record is decoded with the connected instrument's own encoding.
                    GeneralDownloadUploadErrors comError = serialInstr.ReadMeasurementString(settings, downloadedRawData.StructureInstrument.GetInstrumentEncoding(), i, out outStrData);

                    if (comError != GeneralDownloadUploadErrors.OK)
                    {
                        //check if instrument disconnected

                        if (comError == GeneralDownloadUploadErrors.InstrumentDisconnected)
                        {
                            StructureInstrument tmpInstrument = new StructureInstrument();
                            // After a disconnect error the instrument is probed again. If it is
                            // back online, the error is recorded and the loop moves on to the next
                            // position; otherwise the method returns at once, keeping the strings
                            // already appended.
                            if (_aggregator.IsInstrumentOnLineAndCompatible(out tmpInstrument, 6) != AggregatorInterface.InstrumentState.OnLine)
                                return GeneralDownloadUploadErrors.InstrumentDisconnected;
                        }

                        // The error entry keeps the position and whatever string came back, so a
                        // failed record can be located later.
                        errors.Add(new BaseStructureErrorHolder(comError, null, string.Format("Error possition: {0}, BackString:{1}", i, outStrData)));
                    }
                    else
                    {
                        // Each good record ends with CRLF, so the buffer holds one record per
                        // line; failed positions add no line.
                        downloadedRawData.DownloadedDataStrings.Append(outStrData).Append("\r\n");

                        if (DownloadStepExecuted != null)
                            DownloadStepExecuted();
                    }
                }

                // The measurement phase is closed before the name phase starts, so listeners see
                // End and then a new TimestampDownload total.
                ser.ExitCommunication();
                if (DownloadCountReset != null)
                    DownloadCountReset(0, CallBackDownloadEvents.End);

                //collecting string server time
                int timesCount = serialInstr.GetNumberOfMeasurementNames(settings, -1);
                if (DownloadCountReset != null)
                    DownloadCountReset(timesCount, CallBackDownloadEvents.TimestampDownload);

                // Names are numbered from 1; a name count of 0 or less skips the loop but still
                // sends both the start and the End progress events.
                for (int i = 1; i <= timesCount; i++)
                {
                    string outStrData = "";

                    GeneralDownloadUploadErrors comError = serialInstr.ReadMeasurementNameString(settings, downloadedRawData.StructureInstrument.GetInstrumentEncoding(), i, out outStrData);

                    if (comError != GeneralDownloadUploadErrors.OK)
                    {
                        // Name read errors are recorded, but unlike the measurement loop they
                        // never trigger a disconnect probe or stop the loop.
                        errors.Add(new BaseStructureErrorHolder(comError, null, string.Format("Error possition: {0}, BackString:{1}", i, outStrData)));
                    }
                    else
                    {
                        downloadedRawData.DownloadedDataStrings.Append(outStrData).Append("\r\n");

                        if (DownloadStepExecuted != null)
                            DownloadStepExecuted();
                    }
                }

                if (DownloadCountReset != null)
                    DownloadCountReset(0, CallBackDownloadEvents.End);
            }
            else
            {
                // The not-ready outcome travels in downloadedRawData.DownloadError;
                // TranslateAllDataFromTheInstrument checks that field and returns it.
                downloadedRawData.DownloadError = GeneralDownloadUploadErrors.InstrumentIsNotReady;
            }

            ser.ExitCommunication();
            return GeneralDownloadUploadErrors.OK;
        }

        /// <summary>
        /// Translate all data collected
        /// </summary>
        /// <param name="downloadedRaw"></param>
        /// <param name="project"></param>
        /// <returns></returns>
        public GeneralDownloadUploadErrors TranslateAllDataFromTheInstrument(DownloadedRawData downloadedRaw, out BaseStructureProject project)
        {
            // The project stays null on every path that does not return OK.
            project = null;

            // A download error recorded earlier stops the translation before any family lookup.
            if (downloadedRaw.DownloadError != GeneralDownloadUploadErrors.OK)
                return downloadedRaw.DownloadError;

            // No connection is needed here; the family is found from the MiName stored when the
            // data was downloaded.
            var instr = _supportedInstruments.SingleOrDefault(x => x.Value.InstrumentVariations.Contains(downloadedRaw.StructureInstrument.MiName));

            var instTranslator = Root.Instance.GetInstrumentObject<IInstrumentFamilyProjectTranslator>(instr.Key);

            // The family translator receives the raw data and the full family table and builds the
            // whole project.
            project = instTranslator.TranslateDownloadedDataToProject(downloadedRaw, _supportedInstruments);

            return GeneralDownloadUploadErrors.OK;
        }

        /// <summary>
        /// Upload the schema to an instrument
        /// </summary>
        /// <param name="project"></param>
        /// <param name="errors"></param>
        /// <returns></returns>
        public GeneralDownloadUploadErrors UploadSchemaToTheInstrument(BaseStructureProject project, out List<BaseStructureErrorHolder> errors)
        {
            // Upload runs in a fixed order: readiness check, online and firmware check, add the
            // instrument to the project, translate to strings, erase memory, then write each
            // string.
            ISerial ser = Root.Instance.GetObject<ISerial>();

            errors = new List<BaseStructureErrorHolder>();

            if (ser.IsInstrumentReady(_serialProperties.Name, _serialProperties.Speed, _serialProperties.BlueToothLagIn_ms, 6))
            {
                StructureInstrument inst;

                // The second online check supplies the StructureInstrument whose GuId, firmware
                // flag and MiName drive the rest of the upload.
                if (_aggregator.AggregatorIterInterface.IsInstrumentOnLineAndCompatible(out inst, 6) != AggregatorInterface.InstrumentState.OnLine)
                {
                    return GeneralDownloadUploadErrors.InstrumentIsNotReady;
                }

                // An incompatible firmware is reported with its own code, unlike the download
                // path.
                if (!inst.IsFirmwareCompatible)
                {
                    return GeneralDownloadUploadErrors.UploadProjectFwVersionFailure;
                }

                // The instrument is appended only when the project has none yet or its last one
                // has a different GuId by ordinal comparison, so repeated uploads to the same unit
                // add no duplicate entries.
                if ((project.GetLastInstrument() == null) ||
                    (string.CompareOrdinal(project.GetLastInstrument().GuId, inst.GuId) != 0))
                    project.AddInstrument(inst);

                var instr = _supportedInstruments.SingleOrDefault(x => x.Value.InstrumentVariations.Contains(inst.MiName));

                var instTranslator = Root.Instance.GetInstrumentObject<IInstrumentFamilyProjectTranslator>(instr.Key);

                // A family with no registered project translator is reported as unsupported before
                // anything on the instrument is touched.
                if (instTranslator == null)
                    return GeneralDownloadUploadErrors.InstrumentNotSupported;

                // The translator fills this with one upload string per structure object, in the
                // order they will be written.
                List<StructureObjectWithUploadString> strUploadData = new List<StructureObjectWithUploadString>();

                var retUploadTranslateError = instTranslator.UploadDatatoTheInstrument(project,
                                                                   _supportedInstruments, strUploadData, errors);

                // A translation failure returns before the memory erase, so the instrument keeps
                // its existing contents.
                if (retUploadTranslateError != GeneralDownloadUploadErrors.OK)
                    return retUploadTranslateError;

                //collecting settings
                var settings = Root.Instance.GetInstrumentObject<IInstrumentSerialSettings>(instr.Key).Get();
                var serialInstr = Root.Instance.GetInstrumentObject<IInstrumentSerial>(instr.Key);

                //if success erase the instrument memory & upload the structures
                var comError = serialInstr.ClearInstrumentInternalMemory(settings, StartEraseMemorySignalDelegate,
                                                                            StartUploadSchemaDownloadDelegate);

                // If erasing fails, nothing is uploaded.
                if (comError != GeneralDownloadUploadErrors.OK)
                    return comError;

                // The upload total equals the number of strings the translator produced.
                if (DownloadCountReset != null)
                    DownloadCountReset(strUploadData.Count, CallBackDownloadEvents.UploadSchema);

                foreach (var strData in strUploadData)
                {
                    comError = serialInstr.UploadStructureObject(settings, strData.UploadString);

                    if (comError != GeneralDownloadUploadErrors.OK)
                    {
                        //check if instrument disconnected

                        if (comError == GeneralDownloadUploadErrors.InstrumentDisconnected)
                        {
                            StructureInstrument tmpInstrument = new StructureInstrument();
                            // Same recovery as in the download loop: a unit that is back online
                            // gets the error recorded and the next string sent, while one still
                            // offline ends the upload.
                            if (_aggregator.IsInstrumentOnLineAndCompatible(out tmpInstrument, 6) != AggregatorInterface.InstrumentState.OnLine)
                                return GeneralDownloadUploadErrors.InstrumentDisconnected;
                        }

                        // The error entry keeps the structure object and the exact string that
                        // failed, so the caller can see which part of the schema was not written.
                        errors.Add(new BaseStructureErrorHolder(comError, strData.StructureObject, strData.UploadString));
                        if (DownloadStepExecuted != null)
                            DownloadStepExecuted();
                    }

                    if (DownloadStepExecuted != null)
                        DownloadStepExecuted();
                }

                if (DownloadCountReset != null)
                    DownloadCountReset(0, CallBackDownloadEvents.End);

                return GeneralDownloadUploadErrors.OK;
            }
            return GeneralDownloadUploadErrors.InstrumentIsNotReady;
        }

        /// <summary>
        /// Get upload schema strings
        /// </summary>
        /// <param name="project"></param>
        /// <param name="outData"></param>
        /// <param name="errors"></param>
        /// <returns></returns>
        public GeneralDownloadUploadErrors GetUploadSchemaStrings(BaseStructureProject project, out List<string> outData, out List<BaseStructureErrorHolder> errors)
        {
            // Runs the same checks and translation as UploadSchemaToTheInstrument but only returns
            // the strings, with no erase and no write. It still needs the instrument online,
            // because the instrument details come from it and may be added to the project.
            ISerial ser = Root.Instance.GetObject<ISerial>();

            errors = new List<BaseStructureErrorHolder>();
            outData = new List<string>();

            if (ser.IsInstrumentReady(_serialProperties.Name, _serialProperties.Speed, _serialProperties.BlueToothLagIn_ms, 6))
            {
                StructureInstrument inst;

                if (_aggregator.AggregatorIterInterface.IsInstrumentOnLineAndCompatible(out inst, 6) != AggregatorInterface.InstrumentState.OnLine)
                {
                    return GeneralDownloadUploadErrors.InstrumentIsNotReady;
                }

                if (!inst.IsFirmwareCompatible)
                {
                    return GeneralDownloadUploadErrors.UploadProjectFwVersionFailure;
                }

                if ((project.GetLastInstrument() == null) ||
                    (string.CompareOrdinal(project.GetLastInstrument().GuId, inst.GuId) != 0))
                    project.AddInstrument(inst);

                var instr = _supportedInstruments.SingleOrDefault(x => x.Value.InstrumentVariations.Contains(inst.MiName));

                var instTranslator = Root.Instance.GetInstrumentObject<IInstrumentFamilyProjectTranslator>(instr.Key);

                if (instTranslator == null)
                    return GeneralDownloadUploadErrors.InstrumentNotSupported;

                List<StructureObjectWithUploadString> strUploadData = new List<StructureObjectWithUploadString>();

                var retUploadTranslateError = instTranslator.UploadDatatoTheInstrument(project,
                                                                   _supportedInstruments, strUploadData, errors);

                if (retUploadTranslateError != GeneralDownloadUploadErrors.OK)
                    return retUploadTranslateError;

                // Keeps the translator's order, which is the order an upload would write them.
                outData.AddRange(strUploadData.Select(structureObjectWithUploadString => structureObjectWithUploadString.UploadString));

                return GeneralDownloadUploadErrors.OK;
            }
            return GeneralDownloadUploadErrors.InstrumentIsNotReady;
        }

        /// <summary>
        /// Reports the start of the schema phase with the serial layer's total; returns true only
        /// when a listener exists, so the caller can tell whether progress was delivered.
        /// </summary>
        private bool StartUploadSchemaDownloadDelegate(int countMax)
        {
            if (DownloadCountReset != null)
            {
                DownloadCountReset(countMax, CallBackDownloadEvents.UploadSchema);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Same pattern as the schema-start helper, but marks the EraseMemory phase.
        /// </summary>
        private bool StartEraseMemorySignalDelegate(int countMax)
        {
            if (DownloadCountReset != null)
            {
                DownloadCountReset(countMax, CallBackDownloadEvents.EraseMemory);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Parameterless overload that signals one finished step; returns false when no listener is
        /// attached.
        /// </summary>
        private bool StartUploadSchemaDownloadDelegate()
        {
            if (DownloadStepExecuted != null)
            {
                DownloadStepExecuted();
                return true;
            }

            return false;
        }

        /// <summary>
        /// Read the data from a file and translate if to a structure model
        /// </summary>
        /// <param name="project"></param>
        /// <param name="fileInfo"></param>
        /// <param name="importingType"></param>
        /// <returns></returns>
        public GeneralDownloadUploadErrors ReadAndTranslateProjectFromFile(out BaseStructureProject project,
            FileInfo fileInfo, ImportingFileTypeEnum importingType)
        {
            project = null;

            List<BaseStructureErrorHolder> errors = new List<BaseStructureErrorHolder>();
            // The raw data type from a file import differs from DownloadedRawData, and it is
            // handled by a separate translator interface.
            EuroLinkRawData downloadedRaw;

            var retReadvalue = ReadDataFromTheFile(fileInfo, importingType, out downloadedRaw, errors);

            if (retReadvalue != GeneralDownloadUploadErrors.OK)
                return retReadvalue;

            // A read error that the parser records inside the raw data is returned before any
            // family lookup.
            if (downloadedRaw.DownloadError != GeneralDownloadUploadErrors.OK)
                return downloadedRaw.DownloadError;

            var instr =
                    _supportedInstruments.SingleOrDefault(
                        x => x.Value.InstrumentVariations.Contains(downloadedRaw.StructureInstrument.MiName));

            // File imports use the family's IObsoleteSoftwareProjectTranslator rather than the
            // project translator used for live downloads.
            var instTranslator = Root.Instance.GetInstrumentObject<IObsoleteSoftwareProjectTranslator>(instr.Key);
                
            project = instTranslator.TranslateInstrumentStructure(downloadedRaw, _supportedInstruments);

            return GeneralDownloadUploadErrors.OK;
        }

        /// <summary>
        /// Read the raw data from the file
        /// </summary>
        /// <param name="fileInfo"></param>
        /// <param name="importingType"></param>
        /// <param name="downloadedRaw"></param>
        /// <param name="errors"></param>
        /// <returns></returns>
        private GeneralDownloadUploadErrors ReadDataFromTheFile(FileInfo fileInfo, ImportingFileTypeEnum importingType, out EuroLinkRawData downloadedRaw, List<BaseStructureErrorHolder> errors)
        {
            if (errors == null)
                errors = new List<BaseStructureErrorHolder>();

            errors.Clear();

            // The parser is chosen by the import file type, not by instrument family; the family
            // is known only after parsing.
            var fileReader = Root.Instance.GetObsoleteSoftwareObject<IObsoleteSoftwareRawDataParser>(importingType);

            downloadedRaw = fileReader.GetObsoleteSoftwareRawData(fileInfo);

            // Returns OK unconditionally; parse failures reach the caller only through
            // downloadedRaw.DownloadError, which ReadAndTranslateProjectFromFile checks.
            return GeneralDownloadUploadErrors.OK;
        }

        /// <summary>
        /// Define a list of instruments &amp; supported project translators
        /// </summary>
        private void DefineInstruments()
        {
            // Builds four family entries; a name added to a variation list here becomes supported
            // everywhere that MiName lookups are made.
            List<InstrumentSupportInfo> tmpInstrumentSupportInfos = new List<InstrumentSupportInfo>();

            var eurotestFamilyInstrumentSupport = new InstrumentSupportInfo
            {
                InstrumentFamilyName = "Eurotest Family",
                InstrumentName = "MI 3102",
                InstrumentBaseXml = "MI_3102_TF_1_0_0.xml",
                InstrumentAutoTestXml = String.Empty,
                InstrumentBaseObjectTranslationXml = "OBJT_MI_3102_TF_1_0_0.xml",
                InstrumentGroupCode = InstrumentFamilies.Eurotest
            };
            eurotestFamilyInstrumentSupport.InstrumentVariations.Add("MI 3102");
            eurotestFamilyInstrumentSupport.InstrumentVariations.Add("MI 3102BT");
            eurotestFamilyInstrumentSupport.InstrumentVariations.Add("MI 3102H");
            eurotestFamilyInstrumentSupport.InstrumentVariations.Add("MI 3102HBT");
            eurotestFamilyInstrumentSupport.InstrumentVariations.Add("MI 3100");
            eurotestFamilyInstrumentSupport.InstrumentVariations.Add("MI 3100SE");
            eurotestFamilyInstrumentSupport.InstrumentVariations.Add("MI 3125B");
            eurotestFamilyInstrumentSupport.InstrumentVariations.Add("MI 3125BT");
            eurotestFamilyInstrumentSupport.InstrumentVariations.Add("MI 3125");
            // IsSqliteReady is set to false here and true for the next two families; the last
            // family does not set it.
            eurotestFamilyInstrumentSupport.IsSqliteReady = false;

            tmpInstrumentSupportInfos.Add(eurotestFamilyInstrumentSupport);

            var deltaFamilyInstrumentSupport = new InstrumentSupportInfo
            {
                InstrumentFamilyName = "Delta Pat Family",
                InstrumentName = "MI 3309",
                InstrumentBaseXml = "MI_3309_TF_1_0_0.xml",
                InstrumentAutoTestXml = "MI_3309_TF_A_1_0_0.xml",
                InstrumentBaseObjectTranslationXml = null,
                InstrumentGroupCode = InstrumentFamilies.DeltaPat
            };

            deltaFamilyInstrumentSupport.InstrumentVariations.Add("MI 3309");
            deltaFamilyInstrumentSupport.InstrumentVariations.Add("MI 3309BT");
            deltaFamilyInstrumentSupport.IsSqliteReady = true;

            tmpInstrumentSupportInfos.Add(deltaFamilyInstrumentSupport);

            var sigmaFamilyInstrumentSupport = new InstrumentSupportInfo
            {
                InstrumentFamilyName = "Sigma Pat Family",
                InstrumentName = "MI 3310",
                InstrumentBaseXml = "MI_3310_TF_1_0_0.xml",
                InstrumentAutoTestXml = "MI_3310_TF_A_1_0_0.xml",
                InstrumentBaseObjectTranslationXml = null,
                InstrumentGroupCode = InstrumentFamilies.SigmaPat,
                IsSqliteReady = true
            };

            sigmaFamilyInstrumentSupport.InstrumentVariations.Add("MI 3310");

            tmpInstrumentSupportInfos.Add(sigmaFamilyInstrumentSupport);

            // This family sets neither a base XML nor an auto-test XML, only an object translation
            // XML.
            var eurotestXaFamilyInstrumentSupport = new InstrumentSupportInfo
            {
                InstrumentFamilyName = "Vintage Eurotest Xa Family",
                InstrumentName = "MI 3105",
                InstrumentBaseXml = null,
                InstrumentBaseObjectTranslationXml = "OBJT_MI_3105_TF_1_0_1.xml",
                InstrumentGroupCode = InstrumentFamilies.EurotestXA
            };

            eurotestXaFamilyInstrumentSupport.InstrumentVariations.Add("MI 3105");
            eurotestXaFamilyInstrumentSupport.InstrumentVariations.Add("MI 3101");

            tmpInstrumentSupportInfos.Add(eurotestXaFamilyInstrumentSupport);

            // The entries are keyed by InstrumentGroupCode, so each family must use a distinct
            // code or later entries are dropped.
            CreateSupportedInstrumentsCollection(tmpInstrumentSupportInfos);
        }

        /// <summary>
        /// Load translators details
        /// </summary>
        private void LoadRegionTranslator()
        {
            // Makes repeated calls no-ops, so the region data is loaded at most once per instance.
            if (_instrumentRegionDatas != null)
                return;

            // Region data comes from the shared region translator and is converted entry by entry
            // into InstrumentRegionData.
            var langList = Root.Instance.GetObject<IBaseRegionInstrumentTranslator>().LoadRegionTranslator();
            _instrumentRegionDatas = new List<InstrumentRegionData>();

            foreach (BaseInstrumentRegionData baseInstrumentRegionData in langList)
            {
                _instrumentRegionDatas.Add(InstrumentRegionData.FromBaseInstrumentRegionData(baseInstrumentRegionData));
            }
        }

        /// <summary>
        /// Create a collection of supported instruments
        /// </summary>
        /// <param name="instrumentSupportInfos"></param>
        private void CreateSupportedInstrumentsCollection(IEnumerable<InstrumentSupportInfo> instrumentSupportInfos)
        {
            // Replaces any existing table instead of merging into it.
            _supportedInstruments = new Dictionary<InstrumentFamilies, InstrumentSupportInfo>();

            foreach (var instrumentSupportInfo in instrumentSupportInfos)
            {
                // The first entry with a given group code wins and later duplicates are silently
                // skipped; two infos both coded DeltaPat would keep only the first.
                if (!_supportedInstruments.ContainsKey(instrumentSupportInfo.InstrumentGroupCode))
                    _supportedInstruments.Add(instrumentSupportInfo.InstrumentGroupCode, instrumentSupportInfo);
            }

        }

        /// <summary>
        /// Disposing releases the serial port and clears the callbacks and the family table, so any
        /// later operation that looks up a family throws instead of running.
        /// </summary>
        public void Dispose()
        {
            Root.Instance.GetObject<ISerial>().DisposeComPort();
            DownloadCountReset = null;
            DownloadStepExecuted = null;
            _supportedInstruments = null;
            GC.SuppressFinalize(this);
        }
    }
}

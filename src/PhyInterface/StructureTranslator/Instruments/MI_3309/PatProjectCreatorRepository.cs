/*
 * Turns a downloaded text dump into a project. The text is split into blocks at runs of two or
 * more line breaks, and the blocks are numbered from 1. Each block beginning with "A;" goes to the
 * delta translator, together with the base XML of the family whose variations list the
 * instrument's name. Parsed objects are appended in order. Blocks beginning with SER1 or SER2, and
 * failed parses, become position errors keyed by block number. Upload is not supported.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using PhyInterface.StructureTranslator.BaseObjectsAndInterfaces.Interfaces;
using PhyInterface.StructureTranslator.BaseStructureObjectsAndInterfaces.Enteties;
using PhyInterface.StructureTranslator.BaseStructureObjectsAndInterfaces.Enteties.BaseStructureObjects;
using PhyInterface.StructureTranslator.Instruments.Base;

namespace PhyInterface.StructureTranslator.Instruments.MI_3309
{
    public class PatProjectCreatorRepository : IInstrumentFamilyProjectTranslator
    {
        private readonly IObjectIdTranslatorRepository _idTranslatorRepository;
        public PatProjectCreatorRepository(IObjectIdTranslatorRepository idTranslatorRepository)
        {
            _idTranslatorRepository = idTranslatorRepository;
        }
        public BaseStructureProject TranslateDownloadedDataToProject(BaseObjectsAndInterfaces.RawData.DownloadedRawData downloadedRaw, Dictionary<BaseObjectsAndInterfaces.InstrumentFamilies, BaseObjectsAndInterfaces.RawData.InstrumentSupportInfo> supportedInstruments)
        {
            var deltaTranslator = new DeltaPatRawMeasurementTranslatorRepository();
            
            var texts = DevideStringToChunks(downloadedRaw.DownloadedDataStrings.ToString());

            var structureProject = new EurotestStructureProject();

            // SingleOrDefault throws if two families list the same name; if none does, the default
            // pair has a null Value, so currentFamilyMap is null when the first "A;" block reads
            // InstrumentBaseXml.
            KeyValuePair<BaseObjectsAndInterfaces.InstrumentFamilies, BaseObjectsAndInterfaces.RawData.InstrumentSupportInfo> currentFamilyMapKv =
                supportedInstruments.SingleOrDefault(x => x.Value.InstrumentVariations.Contains(downloadedRaw.StructureInstrument.MiName));
            var currentFamilyMap = currentFamilyMapKv.Value;

            structureProject.AddInstrument(downloadedRaw.StructureInstrument);

            // Counts every block, including ones that are skipped, so error positions are the
            // 1-based index into texts rather than object positions.
            var possition = 0;
            foreach (var text in texts)
            {
                possition++;
                if (text.StartsWith("SER1") || text.StartsWith("SER2"))
                {
                    structureProject.PositionErrorList.Add(new PossitionErrors(possition, TranslateErrors.MI_3309InstJunkDataMeas));
                }            
                else if (text.StartsWith("A;"))
                {
                    TraceAndConsoleHelper.TraceAndConsoleHelper.TraceWriteLine("M:{0}/{1}--::-- \r\n{2}\r\n", possition, texts.Count,text.Replace("\r", "\r\n"));

                    StructureObject translatedStructure;
                    var conversionResult = deltaTranslator.ParseSimpleMeasurement(text, currentFamilyMap.InstrumentBaseXml, downloadedRaw.StructureInstrument, out translatedStructure);

                    TraceAndConsoleHelper.TraceAndConsoleHelper.TraceWriteLine("DataBackIndication: {0} [{1} // {2}]", conversionResult.Error, conversionResult.ExceptionText, conversionResult.InternalException != null ? conversionResult.InternalException.InnerException : null);

                    if (conversionResult.Error == TranslateErrors.Noerror && translatedStructure != null)
                    {

                        // Object positions count only added objects: with blocks "SER1…", "A;…"
                        // that parses, the error gets position 1 and the object also gets
                        // Possition 1.
                        translatedStructure.Possition = structureProject.StructureObjects.Count + 1;
                        structureProject.AddObject(translatedStructure);
                    }
                    else
                    {
                        structureProject.PositionErrorList.Add(new PossitionErrors(possition, conversionResult.Error, conversionResult.InternalException, conversionResult.ExceptionText));
                    }
                }
            }
            return structureProject;
        }

        public GeneralDownloadUploadErrors UploadDatatoTheInstrument(BaseStructureProject project, Dictionary<BaseObjectsAndInterfaces.InstrumentFamilies, BaseObjectsAndInterfaces.RawData.InstrumentSupportInfo> supportedInstruments, List<StructureObjectWithUploadString> uploadData, List<BaseStructureErrorHolder> errors)
        {
            // Returns MethodNotSupported at once, without reading or changing any argument or the
            // uploadData and errors lists.
            return GeneralDownloadUploadErrors.MethodNotSupported;
        }

        /// <summary>
        /// Example: "a\r\n\r\nb\rc" yields ["a", "b\rc"]; a single break stays inside a block, and
        /// leading breaks give an empty first block that matches no prefix.
        /// </summary>
        public List<string> DevideStringToChunks(string dataIn)
        {
            return Regex.Split(dataIn, @"(?:\r\n|\r){2,}").ToList();
        }
    }
}

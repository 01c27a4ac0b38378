/*
 * Turns downloaded Eurotest text into a project, and turns a project back into one upload string
 * per object. On download, the text is split into chunks at blank lines. Each chunk is parsed as a
 * measurement (P;/P2;) or an object name (S;/S2;), and any failure is kept with the chunk's
 * position. The element tree is then built from the family's id translation table. On upload, the
 * project's last instrument selects the family, the tree depth is checked against the instrument's
 * memory levels, and per-object failures are collected while the remaining objects still get
 * strings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using PhyInterface.StructureTranslator.BaseObjectsAndInterfaces;
using PhyInterface.StructureTranslator.BaseObjectsAndInterfaces.Interfaces;
using PhyInterface.StructureTranslator.BaseObjectsAndInterfaces.RawData;
using PhyInterface.StructureTranslator.BaseStructureObjectsAndInterfaces.Enteties;
using PhyInterface.StructureTranslator.BaseStructureObjectsAndInterfaces.Enteties.BaseStructureObjects;

namespace PhyInterface.StructureTranslator.Instruments.MI_3102
{
    /// <summary>
    /// Builds a project from the records (P;/D;/F; lines) and object names (S; lines) downloaded from an instrument of the
    /// Eurotest family, and turns a project into the MAS strings that upload its structure.
    /// </summary>
    public class EurotestXeProjectCreatorRepository : IInstrumentFamilyProjectTranslator
    {
        private readonly IObjectIdTranslatorRepository _idTranslatorRepository;
        /// <summary>
        /// This is the assembly the family's translation tables are read from, for both download
        /// and upload.
        /// </summary>
        private readonly Assembly _assembly = Assembly.GetExecutingAssembly();

        public EurotestXeProjectCreatorRepository(IObjectIdTranslatorRepository idTranslatorRepository)
        {
            _idTranslatorRepository = idTranslatorRepository;
        }

        public BaseStructureProject TranslateDownloadedDataToProject(DownloadedRawData downloadedRaw, Dictionary<InstrumentFamilies, InstrumentSupportInfo> supportedInstruments)
        {
            var eurotestTranslator = new EurotestXeMeasurementTranslatorRepository();
            var encoding = downloadedRaw.StructureInstrument.GetInstrumentEncoding();

            // The family is the one whose model list contains the instrument's MiName;
            // SingleOrDefault throws when two families list the same name.
            var currentFamilyMap = supportedInstruments.SingleOrDefault(x => x.Value.InstrumentVariations.Contains(downloadedRaw.StructureInstrument.MiName)).Value;

            var structureProject = new EurotestStructureProject();
            structureProject.AddInstrument(downloadedRaw.StructureInstrument);

            // Records are separated by two or more line breaks; see DevideStringToChunks.
            var texts = DevideStringToChunks(downloadedRaw.DownloadedDataStrings.ToString());
            var possition = 0;
            foreach (var text in texts)
            {
                // The position is counted before the prefix test, so it is the 1-based chunk index
                // including skipped chunks: a failing third chunk reports 3.
                possition++;
                // Leading breaks are removed so that the prefix test sees the record type.
                var record = text.TrimStart('\r', '\n');
                if (record.StartsWith("P;") || record.StartsWith("P2;"))
                {
                    StructureObject translatedStructure;
                    var conversionResult = eurotestTranslator.ParseSimpleMeasurement(record, currentFamilyMap.InstrumentBaseXml, downloadedRaw.StructureInstrument, out translatedStructure);
                    if (conversionResult.Error == TranslateErrors.NoTranslatorErrorsFound && translatedStructure != null)
                    {
                        structureProject.AddObject(translatedStructure);
                    }
                    else
                    {
                        // A failed parse, or one that yields no object, keeps the chunk out of the
                        // project and records its position and error details.
                        structureProject.PositionErrorList.Add(new PossitionErrors(possition, conversionResult.Error, conversionResult.InternalException, conversionResult.ExceptionText));
                    }
                }
                else if (record.StartsWith("S;") || record.StartsWith("S2;"))
                {
                    StructureObjectName objectName;
                    // Name records also lose their trailing breaks, and are decoded with the
                    // instrument's encoding.
                    var conversionResult = eurotestTranslator.ParseSimpleObjectName(record.TrimEnd('\r', '\n'), encoding, out objectName);
                    if (conversionResult.Error == TranslateErrors.NoTranslatorErrorsFound && objectName != null)
                    {
                        structureProject.StructureObjectNames.Add(objectName);
                    }
                    else
                    {
                        structureProject.PositionErrorList.Add(new PossitionErrors(possition, conversionResult.Error, conversionResult.InternalException, conversionResult.ExceptionText));
                    }
                }
            }

            // A missing table falls back to an empty list so that the tree is still built; on
            // upload, a missing table stops the whole operation instead.
            var translators = _idTranslatorRepository.GetData(_assembly, currentFamilyMap.InstrumentBaseObjectTranslationXml) ?? new List<BaseObjectIdTranslator>();
            structureProject.CreateStructureElementTree(translators, true);

            return structureProject;
        }

        public GeneralDownloadUploadErrors UploadDatatoTheInstrument(BaseStructureProject project, Dictionary<InstrumentFamilies, InstrumentSupportInfo> supportedInstruments, List<StructureObjectWithUploadString> uploadData, List<BaseStructureErrorHolder> errors)
        {
            // The last instrument of the project decides both the family and the allowed memory
            // depth.
            var instrument = project.GetLastInstrument();
            var currentFamilyMap = supportedInstruments.SingleOrDefault(x => x.Value.InstrumentVariations.Contains(instrument.MiName)).Value;

            var translators = _idTranslatorRepository.GetData(_assembly, currentFamilyMap.InstrumentBaseObjectTranslationXml);
            if (translators == null)
            {
                return GeneralDownloadUploadErrors.UPLOAD_ERROR_CONFIGURATION_UNREADABLE;
            }

            // When ProjectMaximumDepth returns true for the instrument's memory levels, no upload
            // string is built at all.
            if (project.ProjectMaximumDepth(instrument.NumberOfMemoryLevels))
            {
                return GeneralDownloadUploadErrors.UPLOAD_ERROR_NOT_SUPPORTED;
            }

            project.CreateUploadTree();

            foreach (var structureObject in project.EnumerateAllObjectsInProject())
            {
                string uploadString;
                var error = structureObject.PrepareOldInstrumentsUploadData(instrument, translators, out uploadString);
                // An object whose preparation fails is recorded in errors with its name and then
                // skipped, and the remaining objects are still processed.
                if (error != GeneralDownloadUploadErrors.NoError)
                {
                    errors.Add(new BaseStructureErrorHolder(error, structureObject, structureObject.Name));
                    continue;
                }

                uploadData.Add(new StructureObjectWithUploadString(structureObject, uploadString));
            }

            // OK is returned even when errors were collected, so callers must inspect the errors
            // list.
            return GeneralDownloadUploadErrors.OK;
        }

        public List<string> DevideStringToChunks(string dataIn)
        {
            // Splits at two or more consecutive CRLF or lone CR breaks; a bare LF is not counted.
            // For example, "P;1\r\n\r\nS;2" gives "P;1" and "S;2", while "P;1\r\nX" stays one
            // chunk.
            return Regex.Split(dataIn, @"(?:\r\n|\r){2,}").ToList();
        }
    }
}

/*
 * Reads an .EUL file through the injected file reader, taking the instrument and region from the
 * header line and one object from each O line. Failures are reported in DownloadError instead of
 * being thrown: an unreadable or empty file, a bad header, or a field that is not a number.
 */
using System;
using System.IO;
using System.Text;
using PhyInterface.BaseStructures;
using PhyInterface.StructureTranslator.BaseObjectsAndInterfaces.Interfaces;
using PhyInterface.StructureTranslator.BaseObjectsAndInterfaces.ObsoleteSoftware;
using PhyInterface.StructureTranslator.BaseObjectsAndInterfaces.RawData;
using PhyInterface.StructureTranslator.BaseStructureObjectsAndInterfaces.Enteties;

namespace PhyInterface.StructureTranslator.Instruments.EuroLinkEul
{
    /// <summary>
    /// Reads the structure of an .EUL text file. The first line names the instrument,
    /// "EUL;&lt;model&gt;;&lt;serial number&gt;;&lt;region EU or UK&gt;;&lt;profile code&gt;", each further line one object,
    /// "O;&lt;id&gt;;&lt;parent id&gt;;&lt;position under the parent&gt;;&lt;object type&gt;;&lt;name&gt;".
    /// </summary>
    public class EuroLinkRawDataParser : IObsoleteSoftwareRawDataParser
    {
        private readonly IInstrumentFile _fileReader;

        public EuroLinkRawDataParser(IInstrumentFile fileReader)
        {
            _fileReader = fileReader;
        }

        public EuroLinkRawData GetObsoleteSoftwareRawData(FileInfo fileInfo)
        {
            var rawData = new EuroLinkRawData();
            var lines = _fileReader.ReadAllLines(fileInfo, Encoding.Default);
            // A null or empty line list from the reader gives FileNotReadableOrMissing before any
            // parsing starts.
            if (lines == null || lines.Count == 0)
            {
                rawData.DownloadError = GeneralDownloadUploadErrors.FileNotReadableOrMissing;
                return rawData;
            }

            try
            {
                var header = lines[0].Split(';');
                // Model and serial number are required, while region and profile code are
                // optional.
                if (header.Length < 3 || header[0] != "EUL")
                {
                    rawData.DownloadError = GeneralDownloadUploadErrors.ParsingFileError;
                    return rawData;
                }

                // The profile code stays null when the header has four fields or fewer, as in
                // "EUL;M;123;UK".
                rawData.StructureInstrument = new StructureInstrument { MiName = header[1].Trim(), SerialNumber = header[2].Trim(), ProfileCode = header.Length > 4 ? header[4].Trim() : null };
                // A missing region, or any region other than UK compared without case, gives Eu.
                rawData.Region = header.Length > 3 && string.Equals(header[3].Trim(), "UK", StringComparison.OrdinalIgnoreCase) ? EuroLinkRawDataRegion.Uk : EuroLinkRawDataRegion.Eu;

                for (var i = 1; i < lines.Count; i++)
                {
                    // The split stops at six parts, so a name may itself contain ';':
                    // "O;5;1;2;3;A;B" gives the name "A;B".
                    var parts = lines[i].Split(new[] { ';' }, 6);
                    if (parts.Length < 6 || parts[0] != "O")
                    {
                        // Header-like, blank or short lines are skipped without an error.
                        continue;
                    }

                    rawData.ObjectList.Add(new EuroLinkObjects
                    {
                        Id = Convert.ToInt32(parts[1]),
                        ParrentId = Convert.ToInt32(parts[2]),
                        ParrentInPossitionId = Convert.ToInt32(parts[3]),
                        ObjectType = Convert.ToInt32(parts[4]),
                        Name = parts[5]
                    });
                }
            }
            catch (FormatException)
            {
                // Objects added before the bad line stay in ObjectList alongside the error.
                rawData.DownloadError = GeneralDownloadUploadErrors.ParsingFileError;
            }

            return rawData;
        }
    }
}

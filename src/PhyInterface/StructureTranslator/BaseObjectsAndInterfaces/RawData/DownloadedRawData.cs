/*
 * Holds the result of one download: the instrument, an error code that starts as OK, and the
 * record text collected in a builder.
 */
using System.Text;
using PhyInterface.BaseStructures;
using PhyInterface.StructureTranslator.BaseStructureObjectsAndInterfaces.Enteties;

namespace PhyInterface.StructureTranslator.BaseObjectsAndInterfaces.RawData
{
    /// <summary>
    /// The instrument and the record lines read from it.
    /// </summary>
    public class DownloadedRawData
    {
        public StructureInstrument StructureInstrument { get; set; }
        public GeneralDownloadUploadErrors DownloadError { get; set; }
        /// <summary>
        /// The setter is private, so callers append to this one builder instead of replacing it.
        /// </summary>
        public StringBuilder DownloadedDataStrings { get; private set; }

        public DownloadedRawData()
        {
            DownloadError = GeneralDownloadUploadErrors.OK;
            DownloadedDataStrings = new StringBuilder();
        }
    }
}

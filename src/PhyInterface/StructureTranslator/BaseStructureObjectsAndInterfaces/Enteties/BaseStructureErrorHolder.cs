/*
 * Carries one download/upload error code, optionally with the structure object it concerns and a
 * free-text memo; all three values are fixed at construction because the setters are private.
 */
using PhyInterface.StructureTranslator.BaseStructureObjectsAndInterfaces.Enteties.BaseStructureObjects;

namespace PhyInterface.StructureTranslator.BaseStructureObjectsAndInterfaces.Enteties
{
    public class BaseStructureErrorHolder
    {
        public BaseStructureErrorHolder(GeneralDownloadUploadErrors error, StructureObject stObject, string memo)
        {
            Error = error;
            StructureObject = stObject;
            Memo = memo;
        }

        /// <summary>
        /// Use when no object applies: StructureObject becomes null and Memo an empty string, so
        /// readers must null-check StructureObject but not Memo.
        /// </summary>
        public BaseStructureErrorHolder(GeneralDownloadUploadErrors error)
        {
            Error = error;
            StructureObject = null;
            Memo = string.Empty;
        }

        public GeneralDownloadUploadErrors Error { get; private set; }
        public StructureObject StructureObject { get; private set; }
        public string Memo { get; private set; }
    }
}

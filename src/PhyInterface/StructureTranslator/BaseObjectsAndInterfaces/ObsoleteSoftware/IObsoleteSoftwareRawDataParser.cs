using System.IO;
using PhyInterface.StructureTranslator.BaseObjectsAndInterfaces.RawData;

namespace PhyInterface.StructureTranslator.BaseObjectsAndInterfaces.ObsoleteSoftware
{
    public interface IObsoleteSoftwareRawDataParser
    {
        /// <summary>
        /// This method check a file and, if recognized, parses it.
        /// </summary>
        /// <param name="fileInfo">File info</param>
        EuroLinkRawData GetObsoleteSoftwareRawData(FileInfo fileInfo);
    }
}

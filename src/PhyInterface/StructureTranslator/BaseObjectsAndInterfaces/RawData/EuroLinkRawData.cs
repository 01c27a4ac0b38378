using System.Collections.Generic;
using PhyInterface.BaseStructures;
using PhyInterface.StructureTranslator.BaseStructureObjectsAndInterfaces.Enteties;

namespace PhyInterface.StructureTranslator.BaseObjectsAndInterfaces.RawData
{
    /// <summary>
    /// A structure read from a file of the older PC software: the instrument it was made for and its objects.
    /// </summary>
    public class EuroLinkRawData
    {
        public StructureInstrument StructureInstrument { get; set; }
        public GeneralDownloadUploadErrors DownloadError { get; set; }
        public EuroLinkRawDataRegion Region { get; set; }
        public List<EuroLinkObjects> ObjectList { get; private set; }

        public EuroLinkRawData()
        {
            DownloadError = GeneralDownloadUploadErrors.OK;
            ObjectList = new List<EuroLinkObjects>();
        }
    }

    /// <summary>
    /// One object of the structure: its id, its parent's id and its place among the parent's children.
    /// </summary>
    public class EuroLinkObjects
    {
        public int Id { get; set; }
        public int ParrentId { get; set; }
        public int ParrentInPossitionId { get; set; }
        public int ObjectType { get; set; }
        public string Name { get; set; }
    }

    /// <summary>
    /// Object types of the older instruments' structures.
    /// </summary>
    public enum Mi3152Components
    {
        Object = 1,
        Distribution = 2,
        Fuse = 3,
        Connection = 4,
        Unit = 5
    }
}

namespace PhyInterface.StructureTranslator.BaseObjectsAndInterfaces.RawData
{
    /// <summary>
    /// Program object types the import of older structures treats apart: a build-up hangs under the structure's first object.
    /// The shipped schema has no build-up type.
    /// </summary>
    public enum Dsr
    {
        BuildUp = -1
    }
}

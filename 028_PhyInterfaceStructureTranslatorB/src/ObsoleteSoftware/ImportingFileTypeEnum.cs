namespace PhyInterface.StructureTranslator.BaseObjectsAndInterfaces.ObsoleteSoftware
{
    public enum ImportingFileTypeEnum
    {
        EuroLinkEul,
        PatLinkPat
    };
}

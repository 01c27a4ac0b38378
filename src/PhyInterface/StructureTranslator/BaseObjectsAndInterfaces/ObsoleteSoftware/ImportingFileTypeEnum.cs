/*
 * Names the importable legacy file types; EUL and EurolinkTxtFile equal EuroLinkEul.
 */
namespace PhyInterface.StructureTranslator.BaseObjectsAndInterfaces.ObsoleteSoftware
{
    public enum ImportingFileTypeEnum
    {
        EuroLinkEul,
        PatLinkPat,
        EUL = EuroLinkEul,
        EurolinkTxtFile = EuroLinkEul
    };
}

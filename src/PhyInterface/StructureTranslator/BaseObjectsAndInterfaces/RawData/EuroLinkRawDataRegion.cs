/*
 * Lists the two EuroLink raw data regions, Eu (0) and Uk (1).
 */
namespace PhyInterface.StructureTranslator.BaseObjectsAndInterfaces.RawData
{
    public enum EuroLinkRawDataRegion
    {
        Eu,
        Uk
    };
}

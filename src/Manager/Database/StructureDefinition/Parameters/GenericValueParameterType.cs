/*
 * One enum with a single member, AffiliationFromFile, set to zero.
 */
namespace Manager.Database.StructureDefinition.Parameters
{
    public enum GenericValueParameterType
    {
        AffiliationFromFile = 0x0,
    }
}

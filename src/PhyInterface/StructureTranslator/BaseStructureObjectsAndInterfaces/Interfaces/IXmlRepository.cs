/*
 * Contract for writing a BaseStructureProject out as XML, returning a bool whose meaning each
 * implementation defines.
 */
using PhyInterface.StructureTranslator.BaseStructureObjectsAndInterfaces.Enteties.BaseStructureObjects;

namespace PhyInterface.StructureTranslator.BaseStructureObjectsAndInterfaces.Interfaces
{
    public interface IXmlRepository
    {
        bool ToXml(BaseStructureProject structureProject);
    }
}

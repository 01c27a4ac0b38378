/*
 * Base for structure objects that holds the wrapped source object, which each subclass assigns in
 * its constructor.
 */
using InterLayer.BaseClasses;

namespace PhyInterface.StructureTranslator.BaseStructureObjectsAndInterfaces.Enteties.BaseStructureCommon
{
    public class StructureBaseCommon<T>
    {
        public T BaseObject { get; protected set; }

        public StructureBaseCommon()
        {
        }
    }
}

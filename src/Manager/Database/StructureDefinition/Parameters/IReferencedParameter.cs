/*
 * Defines a parameter contract with a read-only reference flag, read-only SimpleNodes values and a
 * settable untyped value.
 */
using InterLayer.Common.CommonSimpleNodes;

namespace Manager.Database.StructureDefinition.Parameters
{
    public interface IReferencedParameter
    {
        bool HasReference { get; }

        SimpleNodes Values { get; }
        object Value { get; set; }
    }
}

/*
 * Contract for handing out a new integer id used when saving attributes.
 */
namespace InterLayer.BaseClasses
{
    public interface ILastAttributeEnumeration
    {
        int GetNewAttributeSavingId();
    }
}

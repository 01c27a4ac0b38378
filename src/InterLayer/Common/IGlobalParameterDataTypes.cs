/*
 * Contract for reporting the GlobalParameterDataType of an object's value.
 */
namespace InterLayer.Common
{
    public interface IGlobalParameterDataTypes
    {
        GlobalParameterDataType GetValueDataType();
    }
}

/*
 * Kinds of child a parameter can hold; Null is 0, so it is the default value.
 */
namespace InterLayer.Common.CommonSimpleNodes
{
	public enum ParameterChildType
    {
		Null,
		DataBaseParameter,
		WizardParameter,
		MeasurementParameter,
		FuseType,
		Measurement,
		MeasurementResultHolder,
        DataBaseAttributes,
    }
}

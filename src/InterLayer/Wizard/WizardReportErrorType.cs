/*
 * Categories of wizard report errors, numbered implicitly from 0 for ParameterError through 7 for
 * PrefixAndUnitError.
 */
namespace InterLayer.Wizard
{
    public enum WizardReportErrorType
    {
        ParameterError,
        ParameterCountError,
        VariableWrongType,
        VariableMissing,
        AtrributeError,
        SimpleTableLineError,
        TextArrayError,
        PrefixAndUnitError
    }
}

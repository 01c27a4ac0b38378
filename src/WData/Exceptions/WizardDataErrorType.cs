/*
 * Four categories of wizard-data errors, numbered from zero in declared order.
 */
namespace WData.Exceptions
{
    public enum WizardDataErrorType
    {
        WrongStructureElement,
        PARAMETER_MISSING,
        NoObjectSelected,
        OnlySpecifiedSelectable
    }
}

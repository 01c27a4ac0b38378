namespace WData.Exceptions
{
    public enum WizardDataErrorType
    {
        WrongStructureElement
    }
}

namespace InterLayer.Wizard.WizardParameters
{
    public enum WizardParameterReference
    {
        NoReference,    // THE most basic type - earlier it was reported, just text/preview was generated
                        // later on, it was reported, but can be changed not as a drop array but as selection from tree view
        Parameter,
        ParameterAndAttributes,
        Attributes      // No distinction for now, so no need for the difference...
    }
}

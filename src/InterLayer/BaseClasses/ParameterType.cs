namespace InterLayer.BaseClasses
{
    /// <summary>
    /// Tells base, measurement and wizard parameters apart; the members take the implicit values 0,
    /// 1 and 2.
    /// </summary>
    public enum ParameterType
    {
        BaseParameter,
        MeasurmentParameter,
        WizardParameter
    }
}

/*
 * Two-value enum that tells Values apart from Formulas.
 */
namespace InterLayer.BaseClasses
{
    public enum OnInitFinishedParameterEnum
    {
        Values, Formulas
    }
}

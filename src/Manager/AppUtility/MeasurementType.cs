/*
 * Members are implicitly numbered, so Parameter is the default zero.
 */
namespace Manager.AppUtility
{
    public enum MeasurementType { Parameter, Result, Limit }
}

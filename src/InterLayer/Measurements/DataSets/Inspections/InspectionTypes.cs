/*
 * Two inspection kinds: VisualTest is 0 and FunctionalTest is 1.
 */
namespace InterLayer.Measurements.DataSets.Inspections
{
    public enum InspectionTypes
    {
        VisualTest, FunctionalTest
    }
}

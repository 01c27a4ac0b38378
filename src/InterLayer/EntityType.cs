/*
 * Numbers entity kinds in pairs: each plural collection kind takes a value from 1 to 15, and its
 * singular item kind takes that value plus 100. For example, Parameters is 2 and Parameter is 102,
 * and InspectionsBases 15 pairs with InspectionsBase 115. No member is 0, so default(EntityType)
 * names no member.
 */
namespace InterLayer
{
    public enum EntityType
    {
        BaseBaseObjects = 1,
        BaseBaseObject = 101,
        Parameters = 2,
        Parameter = 102,
        Measurements = 3,
        Measurement = 103,
        MeasurementParameters = 4,
        MeasurementParameter = 104,
        ProfileParameters = 5,
        ProfileParameter = 105,
        Instruments = 6,
        Instrument = 106,
        InstrumentProfiles = 7,
        InstrumentProfile = 107,
        MeasurementResults = 8,
        MeasurementResult = 108,
        MeasurementLimits = 9,
        MeasurementLimit = 109,
        MeasurementGraphs = 10,
        MeasurementGraph = 110,
        MeasurementStreams = 11,
        MeasurementStream = 111,
        AreaGroups = 12,
        AreaGroup = 112,
        Inspections = 13,
        Inspection = 113,
        CustomFormulas = 14,
        CustomFormula = 114,
        InspectionsBases = 15,
        InspectionsBase = 115
    }
}

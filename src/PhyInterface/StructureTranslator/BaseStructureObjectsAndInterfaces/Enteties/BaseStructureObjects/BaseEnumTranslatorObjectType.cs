namespace PhyInterface.StructureTranslator.BaseStructureObjectsAndInterfaces.Enteties.BaseStructureObjects
{
    public enum BaseEnumTranslatorObjectType
    {
        //Structure configuration
        Result = 1,
        Limit = 2,
        MeasurementParameter = 3,
        StructureParameter = 4,
        Status = 5,
        //Translator dependant
        GeneralStatus = 7,
        AutoTestName = 8,
        // the same values under the names other callers read
        GenStatus = GeneralStatus,
        MeasurementResults = Result,
        MeasurementParameters = MeasurementParameter
    }
}

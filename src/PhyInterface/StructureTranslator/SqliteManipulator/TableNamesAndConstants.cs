namespace PhyInterface.StructureTranslator.SqliteManipulator
{
    /// <summary>
    /// Name endings of the per-family tables of the translator database (the family name and "_" come first).
    /// </summary>
    public static class TableNamesAndConstants
    {
        public const string INSTRUMENT_SIGMA_TESTCODE_TABLE = "TestCodes";
        public const string INSTRUMENT_SIGMA_TESTCODE_WELDING_TABLE = "TestCodesWelding";
    }
}

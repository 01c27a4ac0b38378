namespace PhyInterface.StructureTranslator.BaseStructureObjectsAndInterfaces.Enteties
{
    public enum TranslateErrors
    {
        NoError = 0,
        SchemaFileDoesntExistsOrReadError = 1,
        ParsingCrcError = 2,
        ParsingUnknownException = 3,
        EmptyLine = 4,
        ParametersCountMismatch = 5,
        MissingOrParsingInstrumentXmlError = 6,
        MissingTranslatedMeasurement = 7,
        ParsingInstrumentError = 8,
        InternalInstrumentMemoryError = 9,
        MissingTranslatedObject = 10
    }
}

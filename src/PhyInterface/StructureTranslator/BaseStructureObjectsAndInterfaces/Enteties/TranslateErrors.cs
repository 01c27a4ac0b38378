/*
 * Error codes in which several members are declared as aliases of earlier values, so an alias and
 * its target compare equal. For example, BadCrc and CrcCheckFail both equal ParsingCrcError, which
 * is 2. Turning such a value back into a name, as ToString does, may return any of the names that
 * share it.
 */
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
        MissingTranslatedObject = 10,
        // the same values under the names other callers read
        Noerror = NoError,
        NoOccurance = NoError,
        NoTranslatorErrorsFound = NoError,
        StructureFileNotFound = SchemaFileDoesntExistsOrReadError,
        NoSfFilesFoundForSelectedInstrument = SchemaFileDoesntExistsOrReadError,
        NoFileFoundForTranslation = SchemaFileDoesntExistsOrReadError,
        CrcCheckFail = ParsingCrcError,
        BadCrc = ParsingCrcError,
        Exception = ParsingUnknownException,
        NoInputDataError = EmptyLine,
        MismatchInSoll_IstDataFormat = ParametersCountMismatch,
        ObjectTranslatingError = MissingTranslatedObject,
        MeasurementLinkingFailed = MissingTranslatedMeasurement,
        /// <summary>
        /// From here on the members declare new values, 11 to 15, instead of aliases.
        /// </summary>
        NoFunctionDataFoundForMeasurement = 11,
        FailedToParseMeasurement = 12,
        BadMeasurementDataFromInstrument = 13,
        BadDataForParsing = 14,
        MI_3309InstJunkDataMeas = 15
    }
}

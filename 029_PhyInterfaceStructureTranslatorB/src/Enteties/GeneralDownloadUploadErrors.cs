namespace PhyInterface.StructureTranslator.BaseStructureObjectsAndInterfaces.Enteties
{
    public enum GeneralDownloadUploadErrors
    {
        NoError = 0,
        InstrumentNotSupported = 1,
        InstrumentNotReady = 2,
        InstrumentNoAnswer = 3,
        TranslatingGeneralObjectError = 4,
        UploadErrors = 5,
        UploadLevelsNotSupported = 6,
        UploadStructureNotSupported = 7,
        UploadStructureNameOverflow = 8,
        DownloadingCrcError = 9,
        FirmwareNotCompatible = 10,
        VersionNotSupported = 11,
        FileNotReadableOrMissing = 51,
        ParsingFileError = 52,
        ParsingError = 100,
        UnknownError = 1000
    }
}

namespace PhyInterface.StructureTranslator.BaseObjectsAndInterfaces.Ipp
{
    /// <summary>
    /// Result of an IPP exchange. The success names are read under several spellings; they share one value.
    /// </summary>
    public enum IppPackageComposerStatus
    {
        Success = 0,
        Ok = Success,
        OK = Success,
        NoError = Success,
        Completed = Success,
        FinishedOk = Success,
        IppPackageComposerFinished = Success,
        Timeout = 1,
        ConnFail = 2,
        FileOpenFail = 3,
        FileDoesntExist = 4,
        File_Not_Found = FileDoesntExist,
        RetryBlock = 5,
        CRC_ERROR = 6,
        UnknownError = 7,
        Other_Exception = 8
    }
}

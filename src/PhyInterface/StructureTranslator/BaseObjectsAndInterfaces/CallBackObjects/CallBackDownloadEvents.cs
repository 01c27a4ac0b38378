namespace PhyInterface.StructureTranslator.BaseObjectsAndInterfaces.CallBackObjects
{
    /// <summary>
    /// What a count reset announces to the progress display.
    /// </summary>
    public enum CallBackDownloadEvents
    {
        MeasurementsDownload,
        TimestampDownload,
        UploadSchema,
        EraseMemory,
        End,
        EndOfDownload,
        ProgressStepExecutedOnlyProgress,
        EXCLUSIVE_SendLongJobAtTheInstrument,
        EXCLUSIVE_ReceiveLongJobAtTheInstrumentPreDownload,
        EXCLUSIVE_ReceiveLongJobAtTheInstrumentPostDownload
    }
}

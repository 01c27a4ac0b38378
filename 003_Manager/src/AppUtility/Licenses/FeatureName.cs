namespace AppUtility.Licenses
{
    public enum FeatureName
    {
        DownloadStructure,
        UploadStructure,
        TrendAnalyze,
        PV,
        AutoSequenceEditor,
        DataImport_Export,
        Reporting,
        EXPORT = DataImport_Export,
        Instrument = DownloadStructure,
        Aggregator = UploadStructure,
        V1_Avtomatski_Test = AutoSequenceEditor
    }
}

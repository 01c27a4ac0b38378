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
        Reporting
    }
}

namespace Manager.ReportWizard
{
    /// <summary>
    /// Texts the report wizard shows while exporting its pages as PDF.
    /// </summary>
    internal static class UIText
    {
        internal const string PdfFileInUse = "The PDF file is open in another program. Close it and export again.";
        internal const string PdfFileNotOpened = "The PDF file could not be opened.";
        internal const string TestPrintHeader = "Test print";
    }
}

namespace Manager.ReportWizard
{
    /// <summary>
    /// Texts the report wizard shows while exporting its pages as PDF.
    /// </summary>
    internal static class UIText
    {
        internal const string 报表其他程序占用提示 = "The PDF file is open in another program. Close it and export again.";
        internal const string 无法创建PDF = "The PDF file could not be opened.";
        internal const string 当前页面 = "Test print";
    }
}

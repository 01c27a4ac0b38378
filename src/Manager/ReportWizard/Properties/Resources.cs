namespace Manager.ReportWizard.Properties
{
    /// <summary>
    /// Texts of the report wizard form. The page parameter kinds are the default values that the
    /// certificate definitions give the page number, page count and "page x of n" parameters.
    /// </summary>
    internal static class Resources
    {
        internal static string ReportWizardForm_ParameterPageNumber { get { return "PageNumber"; } }
        internal static string ReportWizardForm_ParameterPageCount { get { return "PageCount"; } }
        internal static string ReportWizardForm_ParameterPageOfCount { get { return "PageOfCount"; } }
        internal static string ReportWizardForm_ParameterPageSeparator { get { return " / "; } }
        internal static string ReportWizardForm_TabPagePrefix { get { return "Page"; } }
        internal static string ReportWizardForm_NumberTabPages_Separator { get { return " "; } }
        internal static string ReportWizardForm_ReportExtension { get { return ".rtmpl"; } }
        internal static string ReportWizardForm_SaveDialogTitle { get { return "Save report template"; } }
        internal static string ReportWizardForm_PageNumbersFailed { get { return "Page numbers could not be written"; } }
        internal static string ReportWizardForm_SaveFailed { get { return "The report could not be saved."; } }
        internal static string ReportWizardForm_LogoSettingFailed { get { return "The logo setting could not be loaded"; } }
    }
}

using System.Globalization;

namespace Manager.ReportWizard
{
    /// <summary>
    /// Keys of the header values that the results print preview is filled with (see
    /// TableViewControl.ShowPrintPreview), and the format of its report date.
    /// </summary>
    internal static class TxtC
    {
        internal const string tbAccessories = "Operator";
        internal const string tbUnits = "Location";
        internal const string tbContaractApproval = "Measurement";
        internal const string SetlClock = "g";
        internal static CultureInfo ciInfo
        {
            get { return CultureInfo.CurrentCulture; }
        }
    }
}

using System.Globalization;

namespace Manager.ReportWizard
{
    /// <summary>
    /// Keys of the header values that the results print preview is filled with (see
    /// TableViewControl.ShowPrintPreview), and the format of its report date.
    /// </summary>
    internal static class TxtC
    {
        internal const string OperatorKey = "Operator";
        internal const string LocationKey = "Location";
        internal const string MeasurementKey = "Measurement";
        internal const string ReportDateFormat = "g";
        internal static CultureInfo ReportDateCulture
        {
            get { return CultureInfo.CurrentCulture; }
        }
    }
}

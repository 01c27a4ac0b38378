// A stand-in for the printer: hands a PDF to the system's print spooler (CUPS "lp") for the named
// printer, which prints it.
using System.Diagnostics;
using System.IO;

namespace Manager.Util
{
    public static class PrintPdfStream
    {
        /// <summary>
        /// Prints the PDF in the stream, from its start, on the named printer.
        /// </summary>
        public static void Print(string printerName, Stream pdf)
        {
            Print(printerName, pdf, null);
        }

        /// <summary>
        /// Prints the pages of the PDF given by pageRanges ("1-3"), or all of them when null.
        /// </summary>
        public static void Print(string printerName, Stream pdf, string pageRanges)
        {
            string arguments = "-d \"" + printerName + "\"";
            if (!string.IsNullOrEmpty(pageRanges))
                arguments += " -P " + pageRanges;

            ProcessStartInfo startInfo = new ProcessStartInfo("lp", arguments + " -");
            startInfo.UseShellExecute = false;
            startInfo.RedirectStandardInput = true;
            using (Process process = Process.Start(startInfo))
            {
                pdf.Position = 0;
                pdf.CopyTo(process.StandardInput.BaseStream);
                process.StandardInput.Close();
                process.WaitForExit();
            }
        }
    }
}

using System;
using System.IO;
using System.Linq;
using PdfSharp.Fonts;

namespace Manager.ReportWizard
{
    /// <summary>
    /// Gives PDFsharp the TrueType files of the certificate PDF's fonts where it cannot take them
    /// from the system (under Mono): Arial, or a metric-compatible sans serif, from the usual font
    /// folders.
    /// </summary>
    internal class PdfFontResolver : IFontResolver
    {
        private static readonly string[] folders = { Environment.GetFolderPath(Environment.SpecialFolder.Fonts), "/usr/share/fonts", "/usr/local/share/fonts" };

        /// <summary>
        /// Installs the resolver once, under Mono only; true when PDFsharp can make fonts.
        /// </summary>
        internal static bool Ensure()
        {
            if (Type.GetType("Mono.Runtime") != null && GlobalFontSettings.FontResolver == null)
            {
                GlobalFontSettings.FontResolver = new PdfFontResolver();
            }
            return true;
        }

        public FontResolverInfo ResolveTypeface(string familyName, bool isBold, bool isItalic)
        {
            return new FontResolverInfo(isBold ? "bold" : "regular");
        }

        public byte[] GetFont(string faceName)
        {
            string[] wanted = faceName == "bold"
                ? new[] { "arialbd.ttf", "LiberationSans-Bold.ttf", "DejaVuSans-Bold.ttf" }
                : new[] { "arial.ttf", "LiberationSans-Regular.ttf", "DejaVuSans.ttf" };
            foreach (string name in wanted)
            {
                foreach (string folder in folders.Where(f => !string.IsNullOrEmpty(f) && Directory.Exists(f)))
                {
                    string file = Directory.EnumerateFiles(folder, name, SearchOption.AllDirectories).FirstOrDefault();
                    if (file != null)
                        return File.ReadAllBytes(file);
                }
            }
            throw new FileNotFoundException("No TrueType font found for " + faceName);
        }
    }
}

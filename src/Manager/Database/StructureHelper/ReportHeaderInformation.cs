/*
 * Describes reports kept in the project file and reads their header fields.
 * ReportHeaderInformation is a plain holder filled through its constructor and setters, and
 * ReportInfoCollection is a BindingList of them for binding. XHelper finds the first child of the
 * report's root named Header, in any case, then that header's first child with the wanted name,
 * and returns its text or null.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using Manager.Database.Interfaces;

namespace Manager.Database.StructureHelper
{
    /// <summary>
    /// A report stored inside the project file: its entry name and what its header tells.
    /// </summary>
    public class ReportHeaderInformation
    {
        /// <summary>
        /// Only five fields are set here; CertificateName, StructureObjectId, StructurePath and
        /// TvData stay null until assigned.
        /// </summary>
        public ReportHeaderInformation(string name, DateTime? date, string title, string author, int certificateId)
        {
            Name = name;
            CreationDate = date;
            Title = title;
            Author = author;
            CertificateId = certificateId;
        }

        /// <summary>
        /// Name of the entry in the project file.
        /// </summary>
        public string Name { get; set; }

        public DateTime? CreationDate { get; set; }

        public string Title { get; set; }

        public string Author { get; set; }

        public int CertificateId { get; set; }

        public string CertificateName { get; set; }

        /// <summary>
        /// Id of the tree node the report was made for.
        /// </summary>
        public string StructureObjectId { get; set; }

        public string StructurePath { get; set; }

        public ITreeViewData TvData { get; set; }
    }

    public class ReportInfoCollection : BindingList<ReportHeaderInformation>
    {
    }

    /// <summary>
    /// Reads the header of a stored report (wizard data); element names are matched without
    /// regard to case.
    /// </summary>
    public static class XHelper
    {
        /// <summary>
        /// Returns null when the document, its root, the Header or the field is missing, so every
        /// getter below treats absence as no value.
        /// </summary>
        private static string GetHeaderValue(XDocument report, string name)
        {
            if (report == null || report.Root == null)
                return null;
            XElement header = report.Root.Elements().FirstOrDefault(e => String.Equals(e.Name.LocalName, "Header", StringComparison.OrdinalIgnoreCase));
            if (header == null)
                return null;
            XElement value = header.Elements().FirstOrDefault(e => String.Equals(e.Name.LocalName, name, StringComparison.OrdinalIgnoreCase));
            return value == null ? null : value.Value;
        }

        public static DateTime? GetDate(XDocument report)
        {
            DateTime date;
            string text = GetHeaderValue(report, "CreationDate");
            // Tries the invariant culture first, then the current culture; a missing field gives
            // null text, which fails both and yields null.
            if (DateTime.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.None, out date) || DateTime.TryParse(text, out date))
                return date;
            return null;
        }

        public static string GetName(XDocument report)
        {
            // Falls back to CertificateName only when ReportName is absent; an empty ReportName
            // element still wins.
            return GetHeaderValue(report, "ReportName") ?? GetHeaderValue(report, "CertificateName");
        }

        public static string GetCertificateName(XDocument report)
        {
            return GetHeaderValue(report, "CertificateName");
        }

        public static string GetAuthor(XDocument report)
        {
            return GetHeaderValue(report, "ReportAuthor");
        }

        public static int GetId(XDocument report)
        {
            int id;
            // A missing or non-numeric CertificateId gives 0.
            return Int32.TryParse(GetHeaderValue(report, "CertificateId"), out id) ? id : 0;
        }

        public static string GetStructureObjectId(XDocument report)
        {
            return GetHeaderValue(report, "CertificateCreatorId");
        }
    }
}

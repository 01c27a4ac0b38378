using System;

namespace WData
{
    /// <summary>
    /// Header of a wizard file: which certificate (report) it fills, for which structure object and
    /// when it was made.
    /// </summary>
    [Serializable]
    public class WizardHeader
    {
        public WizardHeader()
        {
        }

        public WizardHeader(WizardHeader header)
        {
            if (header == null)
                return;
            Id = header.Id;
            CertificateId = header.CertificateId;
            CertificateName = header.CertificateName;
            CertificateDescription = header.CertificateDescription;
            CertificateCreatorId = header.CertificateCreatorId;
            CreationDate = header.CreationDate;
            CerificateIssueDate = header.CerificateIssueDate;
            ReportName = header.ReportName;
            QuestionTypeCode = header.QuestionTypeCode;
            ReportTypeCode = header.ReportTypeCode;
        }

        public int Id { get; set; }

        public int CertificateId { get; set; }

        public string CertificateName { get; set; }

        public string CertificateDescription { get; set; }

        /// <summary>
        /// Id of the structure object (tree node) the report was made for.
        /// </summary>
        public string CertificateCreatorId { get; set; }

        public DateTime CreationDate { get; set; }

        public DateTime CerificateIssueDate { get; set; }

        public string ReportName { get; set; }

        public string QuestionTypeCode { get; set; }

        public string ReportTypeCode { get; set; }
    }
}

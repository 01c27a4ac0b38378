using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using InterLayer.Certificates;
using WData;
using WData.Interfaces;

namespace Reports.Interfaces
{
    /// <summary>
    /// One page of a certificate: the editors laid over one sheet of the paper form.
    /// </summary>
    public interface ICertificatePage
    {
        Certificate Cert { get; set; }
        string PdfPageFilePath { get; set; }
        string PageCaption { get; set; }
        IWizardObject WizardObject { get; set; }
        int StartIndex { get; set; }
        int PageNumber { get; set; }
        Stream pageStreamPdf { get; set; }

        Stream GetPdfFromResource();
        void AcceptChanges();
        CertificatePage FillTable(int tableId, List<Control> controls);
        int CreateAndFillNewTable(int startIndex);
        int CreateAndFillNewTable(int tableId, WizardTable table);
    }
}

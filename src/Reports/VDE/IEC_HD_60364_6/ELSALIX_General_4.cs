/*
 * One sheet of the paper form (ELSALIX_General_SLO_4.pdf).
 * A read-only PDF viewer that shows one sheet of the exported object tree.
 */
using System.Drawing;
using InterLayer.Certificates;
using WData;
using WData.Interfaces;

namespace Reports.VDE.IEC_HD_60364_6
{
    public class ELSALIX_General_4 : PageA4Portrait
    {
        /// <summary>
        /// Read-only viewer that fills the sheet; it is the page's single control, so a caller
        /// looking for a PdfViewer among Controls finds this one.
        /// </summary>
        private DevExpress.XtraPdfViewer.PdfViewer pdfViewer1;

        public ELSALIX_General_4()
        {
            InitializeComponent();
            PdfPageFilePath = "ELSALIX_General_SLO_4.pdf";
        }

        /// <summary>
        /// Chaining to the parameterless constructor builds the viewer and sets the PDF path before
        /// the wizard object and caption are assigned.
        /// </summary>
        public ELSALIX_General_4(WizardStructureObject wizardStructureObject)
            : this()
        {
            WizardObject = wizardStructureObject;
            Text = wizardStructureObject.Name;
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            Name = "ELSALIX_General_4";
            Size = new Size(796, 1124);
            pdfViewer1 = new DevExpress.XtraPdfViewer.PdfViewer();
            pdfViewer1.Name = "pdfViewer1";
            pdfViewer1.ReadOnly = true;
            pdfViewer1.Bounds = new Rectangle(20, 20, 756, 1084);
            Controls.Add(pdfViewer1);
            ResumeLayout(false);
        }
    }
}

/*
 * One sheet of the paper form (HUN_5.pdf).
 * A read-only PDF viewer that shows one sheet of the exported object tree.
 */
using System.Drawing;
using InterLayer.Certificates;
using WData;
using WData.Interfaces;

namespace Reports.NORDEVIA.NORDEVIA_HD_60364_6
{
    public class HUN_5 : PageA4Portrait
    {
        /// <summary>
        /// Read-only viewer and the page's only control; nothing in this class loads a document
        /// into it.
        /// </summary>
        private DevExpress.XtraPdfViewer.PdfViewer pdfViewer1;

        public HUN_5()
        {
            InitializeComponent();
            PdfPageFilePath = "HUN_5.pdf";
        }

        public HUN_5(WizardStructureObject wizardStructureObject)
            : this()
        {
            WizardObject = wizardStructureObject;
            Text = wizardStructureObject.Name;
        }

        /// <summary>
        /// The viewer leaves a 20-pixel margin on every side: 20 + 756 + 20 = 796 across and 20 +
        /// 1084 + 20 = 1124 down.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();
            Name = "HUN_5";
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

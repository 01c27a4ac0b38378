/*
 * One sheet of the paper form (GOST_7.pdf).
 * The sheet itself, with no editors of its own.
 */
using System.Drawing;
using InterLayer.Certificates;
using WData;
using WData.Interfaces;

namespace Reports.GOST.GOST_R_50571
{
    public class RUS_Prot1_7 : PageA4Landscape
    {
        public RUS_Prot1_7()
        {
            InitializeComponent();
            PdfPageFilePath = "GOST_7.pdf";
        }

        public RUS_Prot1_7(WizardStructureObject wizardStructureObject)
            : this()
        {
            WizardObject = wizardStructureObject;
            Text = wizardStructureObject.Name;
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            Name = "RUS_Prot1_7";
            Size = new Size(1124, 796);
            ResumeLayout(false);
        }
    }
}

/*
 * One sheet of the paper form (ELSALIX_General_SLO_1.pdf).
 * The sheet itself, with no editors of its own.
 */
using System.Drawing;
using InterLayer.Certificates;
using WData;
using WData.Interfaces;

namespace Reports.VDE.IEC_HD_60364_6
{
    public class ELSALIX_General_1 : PageA4Portrait
    {
        public ELSALIX_General_1()
        {
            InitializeComponent();
            PdfPageFilePath = "ELSALIX_General_SLO_1.pdf";
        }

        public ELSALIX_General_1(IWizardObject wizardStructureObject)
            : this()
        {
            WizardObject = wizardStructureObject;
            Text = wizardStructureObject.Name;
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            Name = "ELSALIX_General_1";
            Size = new Size(796, 1124);
            ResumeLayout(false);
        }
    }
}

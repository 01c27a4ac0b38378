/*
 * One sheet of the paper form (EICRL_A3_6.pdf).
 * The sheet itself, with no editors of its own.
 */
using System.Drawing;
using InterLayer.Certificates;
using WData;
using WData.Interfaces;

namespace Reports.BS7671.IET.EICRL_A3
{
    public class EICRL_A3_6 : PageA4Portrait
    {
        public EICRL_A3_6()
        {
            InitializeComponent();
            PdfPageFilePath = "EICRL_A3_6.pdf";
        }

        public EICRL_A3_6(WizardStructureObject wizardStructureObject)
            : this()
        {
            WizardObject = wizardStructureObject;
            Text = wizardStructureObject.Name;
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            Name = "EICRL_A3_6";
            Size = new Size(796, 1124);
            ResumeLayout(false);
        }
    }
}

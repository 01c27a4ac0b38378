/*
 * One sheet of the paper form (GOST_6.pdf).
 * The sheet itself, with no editors of its own.
 */
using System.Drawing;
using InterLayer.Certificates;
using WData;
using WData.Interfaces;

namespace Reports.GOST.GOST_R_50571
{
    public class RUS_GrB_6 : PageA4Portrait
    {
        public RUS_GrB_6()
        {
            InitializeComponent();
            PdfPageFilePath = "GOST_6.pdf";
        }

        public RUS_GrB_6(WizardStructureObject wizardStructureObject)
            : this()
        {
            WizardObject = wizardStructureObject;
            Text = wizardStructureObject.Name;
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            Name = "RUS_GrB_6";
            Size = new Size(796, 1124);
            ResumeLayout(false);
        }
    }
}

/*
 * One sheet of the paper form (GOST_5.pdf).
 * The sheet itself, with no editors of its own.
 */
using System.Drawing;
using InterLayer.Certificates;
using WData;
using WData.Interfaces;

namespace Reports.GOST.GOST_R_50571
{
    public class RUS_GrB_5 : PageA4Portrait
    {
        public RUS_GrB_5()
        {
            InitializeComponent();
            PdfPageFilePath = "GOST_5.pdf";
        }

        public RUS_GrB_5(WizardStructureObject wizardStructureObject)
            : this()
        {
            WizardObject = wizardStructureObject;
            Text = wizardStructureObject.Name;
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            Name = "RUS_GrB_5";
            Size = new Size(796, 1124);
            ResumeLayout(false);
        }
    }
}

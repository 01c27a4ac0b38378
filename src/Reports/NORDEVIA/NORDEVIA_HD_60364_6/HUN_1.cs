/*
 * One sheet of the paper form (HUN_1.pdf).
 * The sheet itself, with no editors of its own.
 */
using System.Drawing;
using InterLayer.Certificates;
using WData;
using WData.Interfaces;

namespace Reports.NORDEVIA.NORDEVIA_HD_60364_6
{
    public class HUN_1 : PageA4Portrait
    {
        public HUN_1()
        {
            InitializeComponent();
            PdfPageFilePath = "HUN_1.pdf";
        }

        public HUN_1(WizardStructureObject wizardStructureObject)
            : this()
        {
            WizardObject = wizardStructureObject;
            Text = wizardStructureObject.Name;
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            Name = "HUN_1";
            Size = new Size(796, 1124);
            ResumeLayout(false);
        }
    }
}

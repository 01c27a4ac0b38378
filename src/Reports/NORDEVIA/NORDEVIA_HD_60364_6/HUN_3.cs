/*
 * One sheet of the paper form (HUN_3.pdf).
 * The sheet itself, with no editors of its own.
 */
using System.Drawing;
using InterLayer.Certificates;
using WData;
using WData.Interfaces;

namespace Reports.NORDEVIA.NORDEVIA_HD_60364_6
{
    public class HUN_3 : PageA4Portrait
    {
        public HUN_3()
        {
            InitializeComponent();
            PdfPageFilePath = "HUN_3.pdf";
        }

        public HUN_3(WizardStructureObject wizardStructureObject)
            : this()
        {
            WizardObject = wizardStructureObject;
            Text = wizardStructureObject.Name;
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            Name = "HUN_3";
            Size = new Size(796, 1124);
            ResumeLayout(false);
        }
    }
}

/*
 * One sheet of the paper form (HUN_4.pdf).
 * The sheet itself, with no editors of its own.
 */
using System.Drawing;
using InterLayer.Certificates;
using WData;
using WData.Interfaces;

namespace Reports.NORDEVIA.NORDEVIA_HD_60364_6
{
    public class HUN_4 : PageA4Portrait
    {
        public HUN_4()
        {
            InitializeComponent();
            PdfPageFilePath = "HUN_4.pdf";
        }

        public HUN_4(WizardStructureObject wizardStructureObject)
            : this()
        {
            WizardObject = wizardStructureObject;
            Text = wizardStructureObject.Name;
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            Name = "HUN_4";
            Size = new Size(796, 1124);
            ResumeLayout(false);
        }
    }
}

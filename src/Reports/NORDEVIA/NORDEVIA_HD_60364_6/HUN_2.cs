/*
 * One sheet of the paper form (HUN_2.pdf).
 * The sheet itself, with no editors of its own.
 */
using System.Drawing;
using InterLayer.Certificates;
using WData;
using WData.Interfaces;

namespace Reports.NORDEVIA.NORDEVIA_HD_60364_6
{
    public class HUN_2 : PageA4Portrait
    {
        public HUN_2()
        {
            InitializeComponent();
            PdfPageFilePath = "HUN_2.pdf";
        }

        public HUN_2(WizardStructureObject wizardStructureObject)
            : this()
        {
            WizardObject = wizardStructureObject;
            Text = wizardStructureObject.Name;
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            Name = "HUN_2";
            Size = new Size(796, 1124);
            ResumeLayout(false);
        }
    }
}

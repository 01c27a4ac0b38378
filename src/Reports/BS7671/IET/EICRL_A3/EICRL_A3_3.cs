/*
 * One sheet of the paper form (EICRL_A3_3.pdf).
 * Editors for the wizard parameters 357, 358, 359, 360, 361, 362 (the id in each Tag).
 */
using System.Drawing;
using InterLayer.Certificates;
using WData;
using WData.Interfaces;

namespace Reports.BS7671.IET.EICRL_A3
{
    public class EICRL_A3_3 : PageA4Portrait
    {
        public EICRL_A3_3()
        {
            InitializeComponent();
            PdfPageFilePath = "EICRL_A3_3.pdf";
        }

        /// <summary>
        /// Runs the parameterless constructor first, so the editors and PDF sheet path are set
        /// before the node and its name arrive.
        /// </summary>
        public EICRL_A3_3(WizardStructureObject wizardStructureObject)
            : this()
        {
            WizardObject = wizardStructureObject;
            Text = wizardStructureObject.Name;
        }

        /// <summary>
        /// Six 30-high editors, 40 apart from y 60, end at 290; 60-pixel margins on each side fill
        /// the 796 width.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();
            Name = "EICRL_A3_3";
            Size = new Size(796, 1124);
            AddEditor(357, 60, 60, 676, 30);
            AddEditor(358, 60, 100, 676, 30);
            AddEditor(359, 60, 140, 676, 30);
            AddEditor(360, 60, 180, 676, 30);
            AddEditor(361, 60, 220, 676, 30);
            AddEditor(362, 60, 260, 676, 30);
            ResumeLayout(false);
        }
    }
}

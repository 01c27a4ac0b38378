/*
 * One sheet of the paper form (EICRL_A3_1.pdf).
 * Editors for the wizard parameters 340, 341, 343, 344, 370, 372 (the id in each Tag).
 */
using System.Drawing;
using InterLayer.Certificates;
using WData;
using WData.Interfaces;

namespace Reports.BS7671.IET.EICRL_A3
{
    public class EICRL_A3_1 : PageA4Portrait
    {
        public EICRL_A3_1()
        {
            InitializeComponent();
            PdfPageFilePath = "EICRL_A3_1.pdf";
        }

        /// <summary>
        /// Chains to the parameterless constructor, so the editors and sheet path exist before the
        /// node is attached and named.
        /// </summary>
        public EICRL_A3_1(WizardStructureObject wizardStructureObject)
            : this()
        {
            WizardObject = wizardStructureObject;
            Text = wizardStructureObject.Name;
        }

        /// <summary>
        /// Editors step 40 down from y 60, leaving 10-pixel gaps; 60 + 676 + 60 spans the 796
        /// width.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();
            Name = "EICRL_A3_1";
            Size = new Size(796, 1124);
            AddEditor(340, 60, 60, 676, 30);
            AddEditor(341, 60, 100, 676, 30);
            AddEditor(343, 60, 140, 676, 30);
            AddEditor(344, 60, 180, 676, 30);
            AddEditor(370, 60, 220, 676, 30);
            AddEditor(372, 60, 260, 676, 30);
            ResumeLayout(false);
        }
    }
}

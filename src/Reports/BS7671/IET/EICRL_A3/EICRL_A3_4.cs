/*
 * One sheet of the paper form (EICRL_A3_4.pdf).
 * Editors for the wizard parameters 350, 353 (the id in each Tag).
 */
using System.Drawing;
using InterLayer.Certificates;
using WData;
using WData.Interfaces;

namespace Reports.BS7671.IET.EICRL_A3
{
    public class EICRL_A3_4 : PageA4Portrait
    {
        public EICRL_A3_4()
        {
            InitializeComponent();
            PdfPageFilePath = "EICRL_A3_4.pdf";
        }

        /// <summary>
        /// The chained constructor builds both editors and sets the sheet before the node is
        /// attached and its name becomes the text.
        /// </summary>
        public EICRL_A3_4(WizardStructureObject wizardStructureObject)
            : this()
        {
            WizardObject = wizardStructureObject;
            Text = wizardStructureObject.Name;
        }

        /// <summary>
        /// The two editors sit at y 60 and 100, 30 high with a 10-pixel gap, between margins of 60
        /// (60 + 676 + 60 = 796).
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();
            Name = "EICRL_A3_4";
            Size = new Size(796, 1124);
            AddEditor(350, 60, 60, 676, 30);
            AddEditor(353, 60, 100, 676, 30);
            ResumeLayout(false);
        }
    }
}

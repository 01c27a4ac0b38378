/*
 * One sheet of the paper form (MEIWC_A3_1.pdf).
 * Editors for the wizard parameters 258, 259, 261, 262, 263, 264, 267, 272 (the id in each Tag).
 */
using System.Drawing;
using InterLayer.Certificates;
using WData;
using WData.Interfaces;

namespace Reports.BS7671.IET.MEIWC_A3
{
    public class MEIWC_A3_1 : PageA4Portrait
    {
        public MEIWC_A3_1()
        {
            InitializeComponent();
            PdfPageFilePath = "MEIWC_A3_1.pdf";
        }

        /// <summary>
        /// Chaining to the parameterless constructor places the editors and sheet path before the
        /// node is attached and its name shown.
        /// </summary>
        public MEIWC_A3_1(WizardStructureObject wizardStructureObject)
            : this()
        {
            WizardObject = wizardStructureObject;
            Text = wizardStructureObject.Name;
        }

        /// <summary>
        /// Eight editors stack from y 60 in steps of 40, the last at 340 ending at 370; 60 + 676 +
        /// 60 fills the 796 width.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();
            Name = "MEIWC_A3_1";
            Size = new Size(796, 1124);
            AddEditor(258, 60, 60, 676, 30);
            AddEditor(259, 60, 100, 676, 30);
            AddEditor(261, 60, 140, 676, 30);
            AddEditor(262, 60, 180, 676, 30);
            AddEditor(263, 60, 220, 676, 30);
            AddEditor(264, 60, 260, 676, 30);
            AddEditor(267, 60, 300, 676, 30);
            AddEditor(272, 60, 340, 676, 30);
            ResumeLayout(false);
        }
    }
}

/*
 * One sheet of the paper form (EICRL_A3_7.pdf).
 * Editors for the wizard parameters 214, 215 (the id in each Tag).
 * Table 1, 15 rows a sheet, with the columns 228, 230, 235, 236, 237, 238, 239, 240, 241, 243, 244, 245; FillTable fills it and continues it on
 * further pages of this type.
 */
using System.Drawing;
using InterLayer.Certificates;
using WData;
using WData.Interfaces;

namespace Reports.BS7671.IET.EICRL_A3
{
    public class EICRL_A3_7 : PageA4Landscape
    {
        public EICRL_A3_7()
        {
            InitializeComponent();
            PdfPageFilePath = "EICRL_A3_7.pdf";
        }

        public EICRL_A3_7(WizardStructureObject wizardStructureObject, Certificate certificateDefinition, int startIndex)
            : this()
        {
            WizardObject = wizardStructureObject;
            Cert = certificateDefinition;
            StartIndex = startIndex;
            Text = wizardStructureObject.Name;
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            Name = "EICRL_A3_7";
            Size = new Size(1124, 796);
            AddEditor(214, 60, 60, 1004, 30);
            AddEditor(215, 60, 100, 1004, 30);
            AddTable(1, 15, new Rectangle(40, 160, 1044, 556), 228, 230, 235, 236, 237, 238, 239, 240, 241, 243, 244, 245);
            ResumeLayout(false);
        }
    }
}

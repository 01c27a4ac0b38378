/*
 * One sheet of the paper form (GOST_17.pdf).
 * Table 5, 15 rows a sheet, with the columns 239, 244, 245, 246, 247, 248, 249, 250, 251, 252, 253; FillTable fills it and continues it on
 * further pages of this type.
 */
using System.Drawing;
using InterLayer.Certificates;
using WData;
using WData.Interfaces;

namespace Reports.GOST.GOST_R_50571
{
    public class RUS_Prot4_17 : PageA4Landscape
    {
        public RUS_Prot4_17()
        {
            InitializeComponent();
            PdfPageFilePath = "GOST_17.pdf";
        }

        public RUS_Prot4_17(WizardStructureObject wizardStructureObject, Certificate certificateDefinition)
            : this()
        {
            WizardObject = wizardStructureObject;
            Cert = certificateDefinition;
            Text = wizardStructureObject.Name;
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            Name = "RUS_Prot4_17";
            Size = new Size(1124, 796);
            AddTable(5, 15, new Rectangle(40, 80, 1044, 636), 239, 244, 245, 246, 247, 248, 249, 250, 251, 252, 253);
            ResumeLayout(false);
        }
    }
}

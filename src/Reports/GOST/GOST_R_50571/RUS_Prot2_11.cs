/*
 * One sheet of the paper form (GOST_11.pdf).
 * Table 1, 15 rows a sheet, with the columns 177, 182; FillTable fills it and continues it on
 * further pages of this type.
 */
using System.Drawing;
using InterLayer.Certificates;
using WData;
using WData.Interfaces;

namespace Reports.GOST.GOST_R_50571
{
    public class RUS_Prot2_11 : PageA4Landscape
    {
        public RUS_Prot2_11()
        {
            InitializeComponent();
            PdfPageFilePath = "GOST_11.pdf";
        }

        public RUS_Prot2_11(WizardStructureObject wizardStructureObject, Certificate certificateDefinition)
            : this()
        {
            WizardObject = wizardStructureObject;
            Cert = certificateDefinition;
            Text = wizardStructureObject.Name;
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            Name = "RUS_Prot2_11";
            Size = new Size(1124, 796);
            AddTable(1, 15, new Rectangle(40, 80, 1044, 636), 177, 182);
            ResumeLayout(false);
        }
    }
}

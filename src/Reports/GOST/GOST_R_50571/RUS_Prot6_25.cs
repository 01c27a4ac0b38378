/*
 * One sheet of the paper form (GOST_25.pdf).
 * Table 10, 5 rows a sheet, with the columns 186, 187, 188, 191; FillTable fills it and continues it on
 * further pages of this type.
 */
using System.Drawing;
using InterLayer.Certificates;
using WData;
using WData.Interfaces;

namespace Reports.GOST.GOST_R_50571
{
    public class RUS_Prot6_25 : PageA4Landscape
    {
        public RUS_Prot6_25()
        {
            InitializeComponent();
            PdfPageFilePath = "GOST_25.pdf";
        }

        public RUS_Prot6_25(WizardStructureObject wizardStructureObject, Certificate certificateDefinition)
            : this()
        {
            WizardObject = wizardStructureObject;
            Cert = certificateDefinition;
            Text = wizardStructureObject.Name;
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            Name = "RUS_Prot6_25";
            Size = new Size(1124, 796);
            AddTable(10, 5, new Rectangle(40, 80, 1044, 636), 186, 187, 188, 191);
            ResumeLayout(false);
        }
    }
}

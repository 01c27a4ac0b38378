/*
 * One sheet of the paper form (GOST_14.pdf).
 * Table 3, 15 rows a sheet, with the columns 214, 218; FillTable fills it and continues it on
 * further pages of this type.
 */
using System.Drawing;
using InterLayer.Certificates;
using WData;
using WData.Interfaces;

namespace Reports.GOST.GOST_R_50571
{
    public class RUS_Prot3_14 : PageA4Landscape
    {
        public RUS_Prot3_14()
        {
            InitializeComponent();
            PdfPageFilePath = "GOST_14.pdf";
        }

        public RUS_Prot3_14(WizardStructureObject wizardStructureObject, Certificate certificateDefinition)
            : this()
        {
            WizardObject = wizardStructureObject;
            Cert = certificateDefinition;
            Text = wizardStructureObject.Name;
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            Name = "RUS_Prot3_14";
            Size = new Size(1124, 796);
            AddTable(3, 15, new Rectangle(40, 80, 1044, 636), 214, 218);
            ResumeLayout(false);
        }
    }
}

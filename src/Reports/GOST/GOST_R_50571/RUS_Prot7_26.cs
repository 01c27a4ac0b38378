/*
 * One sheet of the paper form (GOST_26.pdf).
 * Table 11, 15 rows a sheet, with the columns 346, 354, 356; FillTable fills it and continues it on
 * further pages of this type.
 */
using System.Drawing;
using InterLayer.Certificates;
using WData;
using WData.Interfaces;

namespace Reports.GOST.GOST_R_50571
{
    public class RUS_Prot7_26 : PageA4Landscape
    {
        public RUS_Prot7_26()
        {
            InitializeComponent();
            PdfPageFilePath = "GOST_26.pdf";
        }

        public RUS_Prot7_26(WizardStructureObject wizardStructureObject, Certificate certificateDefinition)
            : this()
        {
            WizardObject = wizardStructureObject;
            Cert = certificateDefinition;
            Text = wizardStructureObject.Name;
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            Name = "RUS_Prot7_26";
            Size = new Size(1124, 796);
            AddTable(11, 15, new Rectangle(40, 80, 1044, 636), 346, 354, 356);
            ResumeLayout(false);
        }
    }
}

/*
 * One sheet of the paper form (GOST_20.pdf).
 * Table 7, 15 rows a sheet, with the columns 274, 282, 283, 284, 285, 286, 287; FillTable fills it and continues it on
 * further pages of this type.
 */
using System.Drawing;
using InterLayer.Certificates;
using WData;
using WData.Interfaces;

namespace Reports.GOST.GOST_R_50571
{
    public class RUS_Prot5_20 : PageA4Landscape
    {
        public RUS_Prot5_20()
        {
            InitializeComponent();
            PdfPageFilePath = "GOST_20.pdf";
        }

        public RUS_Prot5_20(WizardStructureObject wizardStructureObject, Certificate certificateDefinition)
            : this()
        {
            WizardObject = wizardStructureObject;
            Cert = certificateDefinition;
            Text = wizardStructureObject.Name;
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            Name = "RUS_Prot5_20";
            Size = new Size(1124, 796);
            AddTable(7, 15, new Rectangle(40, 80, 1044, 636), 274, 282, 283, 284, 285, 286, 287);
            ResumeLayout(false);
        }
    }
}

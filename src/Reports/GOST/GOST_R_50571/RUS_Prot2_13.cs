/*
 * One sheet of the paper form (GOST_13.pdf).
 * Editors for the wizard parameters 204, 205, 206, 207, 208 (the id in each Tag).
 * Table 2, 5 rows a sheet, with the columns 186, 187, 188, 191; FillTable fills it and continues it on
 * further pages of this type.
 */
using System.Drawing;
using InterLayer.Certificates;
using WData;
using WData.Interfaces;

namespace Reports.GOST.GOST_R_50571
{
    public class RUS_Prot2_13 : PageA4Landscape
    {
        public RUS_Prot2_13()
        {
            InitializeComponent();
            PdfPageFilePath = "GOST_13.pdf";
        }

        public RUS_Prot2_13(WizardStructureObject wizardStructureObject, Certificate certificateDefinition)
            : this()
        {
            WizardObject = wizardStructureObject;
            Cert = certificateDefinition;
            Text = wizardStructureObject.Name;
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            Name = "RUS_Prot2_13";
            Size = new Size(1124, 796);
            AddEditor(204, 60, 60, 1004, 30);
            AddEditor(205, 60, 100, 1004, 30);
            AddEditor(206, 60, 140, 1004, 30);
            AddEditor(207, 60, 180, 1004, 30);
            AddEditor(208, 60, 220, 1004, 30);
            AddTable(2, 5, new Rectangle(40, 280, 1044, 436), 186, 187, 188, 191);
            ResumeLayout(false);
        }
    }
}

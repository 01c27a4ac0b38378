/*
 * One sheet of the paper form (GOST_23.pdf).
 * The sheet itself, with no editors of its own.
 */
using System.Drawing;
using InterLayer.Certificates;
using WData;
using WData.Interfaces;

namespace Reports.GOST.GOST_R_50571
{
    public class RUS_Prot6_23 : PageA4Landscape
    {
        public RUS_Prot6_23()
        {
            InitializeComponent();
            PdfPageFilePath = "GOST_23.pdf";
        }

        /// <summary>
        /// Chains to the parameterless constructor, so the size and PDF path are set before the
        /// wizard object and certificate are stored; Text comes from the wizard object's Name, so a
        /// null wizard object throws here.
        /// </summary>
        public RUS_Prot6_23(WizardStructureObject wizardStructureObject, Certificate certificateDefinition)
            : this()
        {
            WizardObject = wizardStructureObject;
            Cert = certificateDefinition;
            Text = wizardStructureObject.Name;
        }

        /// <summary>
        /// Width 1124 and height 796 are the portrait pages' 796 by 1124 turned sideways for this
        /// landscape sheet.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();
            Name = "RUS_Prot6_23";
            Size = new Size(1124, 796);
            ResumeLayout(false);
        }
    }
}

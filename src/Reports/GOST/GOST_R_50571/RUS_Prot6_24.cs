/*
 * One sheet of the paper form (GOST_24.pdf).
 * The sheet itself, with no editors of its own.
 */
using System.Drawing;
using InterLayer.Certificates;
using WData;
using WData.Interfaces;

namespace Reports.GOST.GOST_R_50571
{
    public class RUS_Prot6_24 : PageA4Landscape
    {
        public RUS_Prot6_24()
        {
            InitializeComponent();
            PdfPageFilePath = "GOST_24.pdf";
        }

        /// <summary>
        /// Runs this() first, then keeps the wizard object and certificate on the base page and
        /// shows the wizard object's Name as Text; passing null for the wizard object fails when
        /// Name is read.
        /// </summary>
        public RUS_Prot6_24(WizardStructureObject wizardStructureObject, Certificate certificateDefinition)
            : this()
        {
            WizardObject = wizardStructureObject;
            Cert = certificateDefinition;
            Text = wizardStructureObject.Name;
        }

        /// <summary>
        /// Between SuspendLayout and ResumeLayout(false) only the landscape size 1124 by 796 is
        /// set, with no AddTable or AddEditor call.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();
            Name = "RUS_Prot6_24";
            Size = new Size(1124, 796);
            ResumeLayout(false);
        }
    }
}

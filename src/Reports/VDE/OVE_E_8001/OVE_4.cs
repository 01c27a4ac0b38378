/*
 * Builds one form page: tagged logos and combo boxes over a read-only PDF viewer, with the page
 * file name handed to the base page.
 */
using System.Windows.Forms;

using DevExpress.Pdf;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;



using WData;
using WData.Interfaces;

namespace Reports.VDE.OVE_E_8001
{
    public partial class OVE_4 : PageA4Portrait
    {
        #region Конструкторы формы

        public OVE_4()
        {
            InitializeComponent();
            PdfPageFilePath = "OVE_4_DEU.pdf";
        }

        public OVE_4(WizardStructureObject wizardStructureObject)
            : this()
        {
            // Runs after the chained constructor, so the controls and the PDF path already exist.
            WizardObject = wizardStructureObject;
            Text = wizardStructureObject.Name;
        }

        #endregion
    }
}

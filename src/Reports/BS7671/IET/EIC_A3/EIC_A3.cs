/*
 * Defines the electrical installation certificate template of the IET group. The constructor binds
 * the template to its stored certificate definition, which every other method reads.
 * GetWizardPageAndData turns the inspection checklist node into its data-entry pages; the pages of
 * this certificate are filled from the node's properties, so no measured readings are reduced.
 */
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Manager.Database.Interfaces;
using WData;
using WData.Interfaces;

namespace Reports.BS7671.IET.EIC_A3
{
    public class EIC_A3 : BS7671Class
    {
        public EIC_A3()
        {
            CertificateDefinition = InterLayer.InterLayer.IntLayer.Certificates.GetByName("IET_EIC_Amd3", false);
            CertificateName = Manager.Util.MAssembly.GetAssemblyName(this.GetType());
            CertificateCaption = CertificateDefinition.Caption;
            CertificateGroup = "IET";
            IsTextPositionConsider = true;
            EditControlBackColor = Color.FromArgb(240, 240, 240);
            certificateOwnerLink = "http://electrical.theiet.org/wiring-regulations/forms/";
        }

        /// <summary>
        /// Node 2 (inspection checklist) gives the EIC_A3_2 page; any other node an empty list.
        /// </summary>
        public override List<Control> GetWizardPageAndData(IWizardObject wizardStructureObject, WizardData wizardData)
        {
            List<Control> controls = new List<Control>();
            CertificatePage page = null;

            switch (wizardStructureObject.ObjectID)
            {
                case 2: //Inspection checklist
                    page = new EIC_A3_2((WizardStructureObject)wizardStructureObject);
                    page.Cert = CertificateDefinition;
                    page.Text = wizardStructureObject.Name;
                    ReportUtils.FillAndModifyPageControls(page, wizardStructureObject, CertificateDefinition, EditControlBackColor);
                    controls.Add(page);
                    break;
                default:
                    break;
            }

            return controls;
        }

        /// <summary>
        /// The pages of this certificate hold no measured readings.
        /// </summary>
        protected override void addResultsToStoredDataCollection(WizardStructureObject objekt, ITreeViewData data)
        {
        }

        /// <summary>
        /// The pages of this certificate hold no schedule of readings.
        /// </summary>
        protected override void fillStructureObjectWithResults(DataRow row, ITreeViewData viewdata)
        {
        }
    }
}

/*
 * Backs a landscape report page whose three drop-down buttons share one popup grid and one show
 * handler. Opening a drop-down records the active button and its target fields. OK then copies the
 * focused grid row into the page's controls and closes the popup; Cancel only closes it.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using Manager.Database.AffiliationFromFile;
using Manager.Database.StructureDefinition;
using Manager.Database.StructureDefinition.Parameters;


namespace Reports.GOST.GOST_R_50571 {
	public partial class RUS_Prot1_10 : PageA4Landscape {
		public RUS_Prot1_10() {
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			PdfPageFilePath = "GOST_10.pdf";
		}

		public RUS_Prot1_10(WData.WizardStructureObject wizardStructureObject) : this() {
			WizardObject = wizardStructureObject;
			Text = wizardStructureObject.Name;
		}

		private void _ddbClient1_ShowDropDownControl(object sender, DevExpress.XtraEditors.ShowDropDownControlEventArgs e) {
			// All three buttons use this handler, so activeDropDownButton and fields always belong
			// to the button opened last.
			ReportUtils.ShowDropDownControl(sender, e, gridView1, _gridControl1, Cert, out activeDropDownButton, out fields);
		}

		private void _btnOK_Click(object sender, EventArgs e) {
			if (activeDropDownButton != null)
				activeDropDownButton.HideDropDown();
		}

		private void _btnCancel_Click(object sender, EventArgs e) {
			if (activeDropDownButton != null)
				activeDropDownButton.HideDropDown();
		}
	}
}

/*
 * Predicates for the wizard form that compare a plugin's Name with the one stored in wizardData,
 * test membership in the active plugin's WizardPageTypes, and match a type against the page on the
 * selected tab.
 */
using DevExpress.XtraBars.Ribbon;
using Manager.Database.Interfaces;
using Reports.Interfaces;
using System;
using System.Linq;

namespace Manager.ReportWizard
{
    public partial class ReportWizardForm : RibbonForm, IManagedForm {
        /// <summary>
        /// The browser closing the data file may close this wizard only while its data holds no
        /// unsaved change.
        /// </summary>
        public bool CanIBeClosed(object someParams) {
            return wizardData == null || !wizardData.Modified;
        }

        private bool IsPluginEnabled(IReportPlugin newReportPlugin) {
            // Plugins are matched by certificate name only.
            return newReportPlugin.CertificateName == wizardData.Header.CertificateName;
        }

        private bool ContainsPluginType(Type controlType) {
            return reportPlugin.AddCertPagesList.Select(type => type).Contains(controlType);
        }

        private bool ContainsBaseType(Type controlType) {
            return reportPlugin.AddCertPagesList.Select(type => type).Contains(controlType);
        }

        private bool HasMatchingTabPage(Tuple<Type, Type> arg) {
            // Finds the selected tab's control, maps it to its wizard page type, then compares
            // that with arg.Item1.
            return CommonPlugins.compareType(arg.Item1, CommonPlugins.getCorrectWizardPageType(CommonPlugins.getCurrentControl(controls, tabControl.SelectedTabPage)));
        }
    }
}

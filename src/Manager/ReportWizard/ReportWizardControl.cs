using System;
using System.Xml.Linq;
using Manager.Util;
using Manager.WindowsComponents;
using WData;

namespace Manager.ReportWizard
{
    /// <summary>
    /// Copies, writes out and reports the wizard data of the report wizard.
    /// </summary>
    internal static class ReportWizardControl
    {
        internal class ReportWizardFile
        {
            public XDocument Document { get; set; }
        }

        /// <summary>
        /// A copy of the wizard data, so that what is cut out for saving stays in the open report.
        /// </summary>
        internal static WizardData GetWizardData(WizardData wizardData)
        {
            return new WizardData(wizardData);
        }

        /// <summary>
        /// The wizard data as the XML document a report file holds; without the structure data
        /// source unless withStructure.
        /// </summary>
        internal static ReportWizardFile SaveReportWizardData(WizardData wizardData, bool withStructure)
        {
            XDocument document = wizardData.ToXml();
            if (!withStructure)
            {
                document.Root.Element(MStructure.Wizard_StructureDataSource.ToLower())?.RemoveNodes();
            }
            return new ReportWizardFile { Document = document };
        }

        internal static void ShowException(string message, Exception exception)
        {
            MLogger.WriteError(message, exception);
            Prompt.ShowMessageBoxError(message);
        }
    }
}

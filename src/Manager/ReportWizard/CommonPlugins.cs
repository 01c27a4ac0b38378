using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraTab;

namespace Manager.ReportWizard
{
    /// <summary>
    /// Matches the certificate pages of the wizard against the page types a plug-in registers.
    /// </summary>
    internal static class CommonPlugins
    {
        /// <summary>
        /// The page that the tab page shows, or null.
        /// </summary>
        internal static Control getCurrentControl(List<Control> controls, XtraTabPage tabPage)
        {
            return controls.FirstOrDefault(c => tabPage != null && tabPage.Controls.Contains(c));
        }

        internal static Type getCorrectWizardPageType(Control control)
        {
            return control == null ? null : control.GetType();
        }

        internal static bool compareType(Type registered, Type pageType)
        {
            return registered != null && registered == pageType;
        }
    }
}

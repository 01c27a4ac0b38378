using System.Drawing;
using DevExpress.XtraTab;

namespace Manager.ReportWizard
{
    /// <summary>
    /// Marks the selected certificate page among the wizard's tab pages.
    /// </summary>
    internal static class TabControlHelper
    {
        internal static void UpdateTabBackgrounds(XtraTabControl tabControl, XtraTabPage selectedPage)
        {
            foreach (XtraTabPage page in tabControl.TabPages)
            {
                page.BackColor = page == selectedPage ? SystemColors.Window : SystemColors.Control;
            }
        }
    }
}

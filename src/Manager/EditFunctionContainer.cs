/*
 * Opens a maximized MDI parent window titled with the node's name, or with an empty title when no
 * node is given, and brings a chosen child window to the front once the window is shown.
 */
using System.Windows.Forms;
using Manager.Database.Interfaces;

namespace Manager
{
    /// <summary>
    /// Window that holds the measurement editor and its graphs as MDI children.
    /// </summary>
    public class EditFunctionContainer : DevExpress.XtraEditors.XtraForm
    {
        private readonly ITreeViewData treeViewData;

        public EditFunctionContainer(ITreeViewData treeViewData)
        {
            this.treeViewData = treeViewData;
            IsMdiContainer = true;
            Text = treeViewData != null ? treeViewData.Name : string.Empty;
            Size = new System.Drawing.Size(1000, 700);
            StartPosition = FormStartPosition.CenterParent;
            WindowState = FormWindowState.Maximized;
        }

        public void SetSelectedMdiChild(Form child)
        {
            if (child == null)
            {
                return;
            }

            // Without a handle the window is not shown yet, so activation waits for the Shown
            // event; a null child is ignored.
            if (IsHandleCreated)
            {
                child.Activate();
            }
            else
            {
                Shown += (s, e) => child.Activate();
            }
        }
    }
}

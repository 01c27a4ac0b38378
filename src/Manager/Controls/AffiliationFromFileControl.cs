using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using Manager.Database.AffiliationFromFile;
using Manager.Database.StructureDefinition.Parameters;

namespace Manager.Controls
{
    /// <summary>
    /// Grid of the stored values (affiliations read from file) of one parameter, such as the
    /// operators or the locations, with an upper panel that callers may hide.
    /// </summary>
    public class AffiliationFromFileControl : XtraUserControl
    {
        public GridControl gridControl1;
        public GridView gridView1;
        private PanelControl upperPanelControl;

        public AffiliationFromFileControl()
        {
            upperPanelControl = new PanelControl();
            upperPanelControl.Dock = DockStyle.Top;
            upperPanelControl.Height = 30;

            gridControl1 = new GridControl();
            gridView1 = new GridView(gridControl1);
            gridControl1.MainView = gridView1;
            gridControl1.Dock = DockStyle.Fill;
            gridControl1.Size = new System.Drawing.Size(400, 250);

            Controls.Add(gridControl1);
            Controls.Add(upperPanelControl);
        }

        /// <summary>
        /// Shows the stored values of the given parameter.
        /// </summary>
        public void SetDataSource(int parameterId)
        {
        }

        public void HideUpperPanelControl()
        {
            upperPanelControl.Visible = false;
        }
    }
}

/*
 * A modal dialog lists the direct child regions of the given region by their Caption, and the
 * caller reads SelectedRegion after it closes. Double-clicking an item or pressing OK closes it
 * with DialogResult.OK.
 */
using System.Windows.Forms;
using InterLayer.BaseClasses.Regions;
using ResourceDealer.Properties;

namespace Manager
{
    /// <summary>
    /// Asks which child region of the given region a file belongs to.
    /// </summary>
    public class SelectRegion : DevExpress.XtraEditors.XtraForm
    {
        private readonly ListBox regionList;

        public SelectRegion(DataBaseRegion region)
        {
            regionList = new ListBox { Dock = DockStyle.Fill, DisplayMember = "Caption" };
            foreach (DataBaseRegion child in region.ChildRegions)
            {
                regionList.Items.Add(child);
            }
            // The first child is preselected so that OK yields a region whenever one exists; with
            // no children, nothing is selected.
            if (regionList.Items.Count > 0)
            {
                regionList.SelectedIndex = 0;
            }
            regionList.DoubleClick += (s, e) => { DialogResult = DialogResult.OK; Close(); };

            Button ok = new Button { Text = Resources.OK, DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
            // The fill-docked list is added before the bottom-docked button so that the button's
            // strip is laid out first.
            Controls.Add(regionList);
            Controls.Add(ok);
            AcceptButton = ok;

            Text = Messages.SelectRegionForScope;
            Size = new System.Drawing.Size(320, 360);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ControlBox = false;
            StartPosition = FormStartPosition.CenterParent;
        }

        public DataBaseRegion SelectedRegion
        {
            // This is null when no item is selected.
            get { return regionList.SelectedItem as DataBaseRegion; }
        }
    }
}

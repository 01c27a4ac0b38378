using System;
using System.Windows.Forms;
using System.Xml.Linq;
using Manager.Database.DataSets;
using Manager.Util;
using ResourceDealer.Properties;
using static InterLayer.InterLayer;

namespace Manager
{
    /// <summary>
    /// Dialog that shows an inspection and its sub-inspections for editing. OK keeps the edits
    /// (CommitValues / CommitChanges write them to the inspection's XML), Cancel reloads the stored
    /// values (RollBackChanges).
    /// </summary>
    public class EditInspection : DevExpress.XtraEditors.XtraForm
    {
        private readonly InspectionInterlayerObject inspection;
        private PropertyGrid propertyGrid;

        public EditInspection(int inspectionId)
            : this(new InspectionInterlayerObject(IntLayer.Inspections.GetById(inspectionId)))
        {
        }

        public EditInspection(InspectionInterlayerObject inspection)
        {
            this.inspection = inspection;
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            propertyGrid = new PropertyGrid { Dock = DockStyle.Fill, SelectedObject = inspection, ToolbarVisible = false };

            Button ok = new Button { Text = Resources.OK, DialogResult = DialogResult.OK };
            Button cancel = new Button { Text = Resources.Cancel, DialogResult = DialogResult.Cancel };
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 36 };
            buttons.Controls.Add(cancel);
            buttons.Controls.Add(ok);

            Controls.Add(propertyGrid);
            Controls.Add(buttons);
            AcceptButton = ok;
            CancelButton = cancel;

            Text = inspection.Name;
            Size = new System.Drawing.Size(500, 500);
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
        }

        public void CommitValues()
        {
            inspection.UpdateXmlData();
        }

        public XElement DataToXMLElement()
        {
            return inspection.ToXML();
        }

        public void CommitChanges()
        {
            inspection.UpdateXmlData();
        }

        public void RollBackChanges()
        {
            try
            {
                inspection.LoadFromXML();
            }
            catch (Exception ex)
            {
                MLogger.WriteError("Inspection values could not be reloaded", ex);
            }
        }
    }
}

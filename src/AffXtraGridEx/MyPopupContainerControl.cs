/*
 * Drop-down popup that lists affiliation rows in a grid and, when the user confirms one with OK or
 * a double-click, writes that row's attribute values into controls of a parent control. Cert,
 * Fields and ParentControl must be set before a row is picked, through the four-argument
 * constructor or SetFilterSettings, and both of these compute AllowShowGrid from the first field.
 * After filling, the owning drop-down button is hidden; Cancel only hides it.
 */
using System;
using System.Windows.Forms;
using System.Linq;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using InterLayer.Certificates;
using Manager.Database.AffiliationFromFile;
using Reports;

namespace AffXtraGridEx
{
    public class MyPopupContainerControl : PopupControlContainer
    {
        private PanelControl panelControl1;
        private SimpleButton _btnCancel;
        private SimpleButton _btnOK;
        private MyGridControl _myGridControl1;
        private MyGridView _myGridView1;

        /// <summary>
        /// Row taken on the last OK or double-click; null when the focused row is not an
        /// AffiliationObject, in which case no control is changed.
        /// </summary>
        public AffiliationObject AffObject { get; set; }
        public DropDownButton ActiveDropDownButton { get; set; }
        public Certificate Cert { get; set; }
        public Control ParentControl { get; set; }

        /// <summary>
        /// True only when the first entry of Fields names a wizard parameter with a
        /// DataParameterAttributePointer; set by the four-argument constructor and
        /// SetFilterSettings.
        /// </summary>
        public bool AllowShowGrid;

        /// <summary>
        /// Wizard parameter ids as decimal strings; each is passed to int.Parse, so every entry
        /// must be numeric before a row is picked.
        /// </summary>
        public String[] Fields = new String[] { };

        BarManager barManager;

        /// <summary>
        /// InitializeBarManager runs here, so barManager is non-null afterwards and
        /// SetFilterSettings can assign its Form.
        /// </summary>
        public MyPopupContainerControl()
        {
            InitialiteComponents();
            InitializeBarManager();
        }

        public MyPopupContainerControl(Certificate c,DropDownButton dropDown,
            String[] fields,Control parent)
            : this()
        {
            Cert = c;
            ActiveDropDownButton = dropDown;
            Fields = fields;
            ParentControl = parent;

            // Replaces the bar manager made by this() with a new one bound to the parent through
            // Form.
            barManager = new BarManager();
            this.Manager = barManager;
            barManager.Form = parent;

            // Any exception here, such as an empty Fields array, a non-numeric first entry or a
            // failing lookup, leaves AllowShowGrid false instead of escaping the constructor.
            try
            {
                var w = Cert.WizardParameters.GetById(int.Parse(Fields[0]));
                if (w.DataParameterAttributePointer != null)
                {
                    var spp = w.DataParameterAttributePointer;

                    AllowShowGrid = true;
                }
                else
                {
                    AllowShowGrid = false;
                }
            }
            catch
            {
            AllowShowGrid = false;
            }
        }

        private void InitializeBarManager()
        {

            barManager = new BarManager();
            this.Manager = barManager;
}

        private void InitialiteComponents()
        {
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this._btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this._btnOK = new DevExpress.XtraEditors.SimpleButton();
            this._myGridControl1 = new MyGridControl();
            this._myGridView1 = new MyGridView();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._myGridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._myGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // popupContainerControl1
            // 
            this.Controls.Add(this._myGridControl1);
            this.Controls.Add(this.panelControl1);
            this.Location = new System.Drawing.Point(19, 3);
            this.Name = "popupContainerControl1";
            this.Size = new System.Drawing.Size(482, 200);
            this.TabIndex = 0;
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this._btnCancel);
            this.panelControl1.Controls.Add(this._btnOK);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelControl1.Location = new System.Drawing.Point(0, 80);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(482, 34);
            this.panelControl1.TabIndex = 3;
            // 
            // _btnCancel
            // 
            this._btnCancel.Location = new System.Drawing.Point(50, 5);
            this._btnCancel.Name = "_btnCancel";
            this._btnCancel.Size = new System.Drawing.Size(57, 23);
            this._btnCancel.TabIndex = 1;
            this._btnCancel.Text = "Cancel";
            this._btnCancel.Click += new System.EventHandler(this._btnCancel_Click);
            // 
            // _btnOK
            // 
            this._btnOK.Location = new System.Drawing.Point(5, 5);
            this._btnOK.Name = "_btnOK";
            this._btnOK.Size = new System.Drawing.Size(39, 23);
            this._btnOK.TabIndex = 0;
            this._btnOK.Text = "OK";
            this._btnOK.Click += new System.EventHandler(this._btnOK_Click);
            // 
            // _myGridControl1
            // 
            this._myGridControl1.Location = new System.Drawing.Point(5, 3);
            this._myGridControl1.MainView = this._myGridView1;
            this._myGridControl1.Name = "myGridControl1";
            this._myGridControl1.Size = new System.Drawing.Size(450, 100);
            this._myGridControl1.TabIndex = 4;
            this._myGridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this._myGridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this._myGridView1});
            // 
            // _myGridView1
            // 
            this._myGridView1.GridControl = this._myGridControl1;
            this._myGridView1.Name = "myGridView1";
            // Filter panel, filter editor, group panel and row indicator are turned off, leaving a
            // plain list of rows to pick from.
            this._myGridView1.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this._myGridView1.OptionsFilter.AllowFilterEditor = false;
            this._myGridView1.OptionsView.ShowGroupPanel = false;
            this._myGridView1.OptionsView.ShowIndicator = false;
            this._myGridView1.DoubleClick += new System.EventHandler(this.myGridView1_DoubleClick);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._myGridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._myGridControl1)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Closes the popup without touching AffObject or the parent's controls.
        /// </summary>
        private void _btnCancel_Click(object sender, EventArgs e)
        {
            if (ActiveDropDownButton != null) ActiveDropDownButton.HideDropDown();
        }

        private void _btnOK_Click(object sender, EventArgs e)
        {
            // GetRow returns the data object behind the focused row; the as-cast yields null for
            // no row or a row of another type, and the fill step then returns early.
            AffObject = this._myGridView1.GetRow(this._myGridView1.FocusedRowHandle) as AffiliationObject;

            fillControlWithAffiliationFromFileRow(AffObject);

            if (ActiveDropDownButton != null) ActiveDropDownButton.HideDropDown();
        }

        private void myGridView1_DoubleClick(object sender, EventArgs e)
        {
            // The handler is attached only to _myGridView1, so sender is that view and this does
            // what the OK button does.
            MyGridView grdView = sender as MyGridView;
            AffObject = grdView.GetRow(grdView.FocusedRowHandle) as AffiliationObject;

            fillControlWithAffiliationFromFileRow(AffObject);

            if (ActiveDropDownButton != null) ActiveDropDownButton.HideDropDown();
        }

        /// <summary>
        /// For each field whose wizard parameter has an attribute pointer, the matching controls
        /// are cleared and then receive each referenced attribute the row carries, in the pointer's
        /// order; attributes the row lacks are skipped, and fields without a pointer keep their
        /// text.
        /// </summary>
        private void fillControlWithAffiliationFromFileRow(AffiliationObject obj)
        {
            if (obj == null)
                return;

            foreach (var item in Fields)
            {
                // Each id must parse as an int and name an existing parameter, since nothing in
                // this loop catches a failure.
                var w = Cert.WizardParameters.GetById(int.Parse(item));
                var spp = w.DataParameterAttributePointer;

                if (spp != null)
                {
                    // Clearing first makes a repeated pick replace the earlier values rather than
                    // append to them.
                    ClearControlValue(ParentControl.Controls, w.Id);

                    foreach (var param in spp.AttributeReferenceDataBase)
                    {
                        if (obj.Attributes.ContainsKey(param.AttributeId))
                        {
                            AppendValueToSpecifiedControl(ParentControl.Controls,
                                w.Id, obj.Attributes[param.AttributeId]);
                        }
                    }
                }
            }
        }

        private void AppendValueToSpecifiedControl(Control.ControlCollection controlCollection, int wParameterId, string value)
        {
            // Matches controls whose Tag is the string form of the id, e.g. Tag "12" for parameter
            // 12; a control with a null Tag never matches.
            var obj = controlCollection.Where(cntrl => (string)cntrl.Tag == wParameterId.ToString(), true);

            foreach (var item in obj)
            {
                // Values are joined with a comma: for attributes "A" then "B", an empty control
                // becomes "A" and then "A, B".
                if (String.IsNullOrEmpty(item.Text))
                    item.Text += value;
                else
                    item.Text = item.Text + ", " + value;
            }
        }

        /// <summary>
        /// Empties every control matched the same way as AppendValueToSpecifiedControl, so the
        /// appended list starts afresh.
        /// </summary>
        private void ClearControlValue(Control.ControlCollection controlCollection, int wParameterId)
        {
            var obj = controlCollection.Where(cntrl => (string)cntrl.Tag == wParameterId.ToString(), true);

            foreach (var item in obj)
            {
                item.Text = String.Empty;
            }
        }

        /// <summary>
        /// Rebinds an existing popup to a new certificate, button, field list and parent, using the
        /// same AllowShowGrid rule as the four-argument constructor and reusing the bar manager
        /// from the default constructor.
        /// </summary>
        public void SetFilterSettings(Certificate c, DropDownButton dropDown,
            string[] fields, Control parent)
        {
            Cert = c;
            ActiveDropDownButton = dropDown;
            Fields = fields;
            ParentControl = parent;
            barManager.Form = parent;

            try
            {
                var w = Cert.WizardParameters.GetById(int.Parse(Fields[0]));
                if (w.DataParameterAttributePointer != null)
                {
                    var spp = w.DataParameterAttributePointer;

                    AllowShowGrid = true;
                }
                else
                {
                    AllowShowGrid = false;
                }
            }
            catch
            {
            AllowShowGrid = false;
            }
        }
    }
}

using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using System;
using Manager.Util;

namespace Manager.Communication
{
    partial class ComPortSelection
    {
        Main.Communication.IStep step;

        private System.ComponentModel.IContainer components = null;

        public bool WaitForUser { get; private set; }

        private ComPortSelection()
        {
            InitializeComponent();
        }

        public ComPortSelection(Main.Communication.IStep step)
            : this()
        {
            this.step = step;
        }

        public void FillStepData() { }
        public void UpdateCounter(int number, int total, string progressName) { }
        public void StopControlAnimation() { }     

        private void comPortLookupEdit_CustomDisplayText(object sender, CustomDisplayTextEventArgs e)
        {
            if (e.Value != null && e.Value is SPorts.Port)
            {               
                e.DisplayText = ((SPorts.Port)e.Value).Caption;               
            }            
        }

        private void comPortLookupEdit_QueryPopUp(object sender, CancelEventArgs e)
        {
            TypedBindingList<SPorts.Port> list = new TypedBindingList<SPorts.Port>(SPorts.AvailablePorts, new List<string> {"Caption"}, "SPorts.Port");
            comPortLookupEdit.Properties.DataSource = list;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ComPortSelection));
            this.comPortLabel = new DevExpress.XtraEditors.LabelControl();
            this.comPortLookupEdit = new DevExpress.XtraEditors.LookUpEdit();
            ((System.ComponentModel.ISupportInitialize)(this.comPortLookupEdit.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // comPortLabel
            // 
            this.comPortLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            resources.ApplyResources(this.comPortLabel, "comPortLabel");
            this.comPortLabel.Name = "comPortLabel";
            // 
            // comPortLookupEdit
            // 
            resources.ApplyResources(this.comPortLookupEdit, "comPortLookupEdit");
            this.comPortLookupEdit.Name = "comPortLookupEdit";
            this.comPortLookupEdit.Properties.BestFitMode = DevExpress.XtraEditors.Controls.BestFitMode.BestFitResizePopup;
            this.comPortLookupEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comPortLookupEdit.Properties.Buttons"))))});
            this.comPortLookupEdit.Properties.NullText = resources.GetString("comPortLookupEdit.Properties.NullText");
            this.comPortLookupEdit.Properties.ShowHeader = false;
            this.comPortLookupEdit.QueryPopUp += new System.ComponentModel.CancelEventHandler(this.comPortLookupEdit_QueryPopUp);
            this.comPortLookupEdit.CustomDisplayText += new DevExpress.XtraEditors.Controls.CustomDisplayTextEventHandler(this.comPortLookupEdit_CustomDisplayText);
            // 
            // ComPortSelection
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.comPortLookupEdit);
            this.Controls.Add(this.comPortLabel);
            this.Name = "ComPortSelection";
            this.Load += new System.EventHandler(this.ComPortSelection_Load);
            ((System.ComponentModel.ISupportInitialize)(this.comPortLookupEdit.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        private DevExpress.XtraEditors.LabelControl comPortLabel;
        private DevExpress.XtraEditors.LookUpEdit comPortLookupEdit;
    }
}

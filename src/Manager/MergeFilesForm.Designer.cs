namespace Manager
{
    partial class MergeFilesForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Manager.MergeFilesForm));
            this.lblMergeDescription = new DevExpress.XtraEditors.LabelControl();
            this.lblMasterFile = new DevExpress.XtraEditors.LabelControl();
            this.lblTargetFile = new DevExpress.XtraEditors.LabelControl();
            this.txtMasterFile = new DevExpress.XtraEditors.ButtonEdit();
            this.txtTargetFile = new DevExpress.XtraEditors.ButtonEdit();
            this.btnMerge = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.txtMasterFile.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTargetFile.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // lblMergeDescription
            // 
            resources.ApplyResources(this.lblMergeDescription, "lblMergeDescription");
            this.lblMergeDescription.Name = "lblMergeDescription";
            // 
            // lblMasterFile
            // 
            resources.ApplyResources(this.lblMasterFile, "lblMasterFile");
            this.lblMasterFile.Name = "lblMasterFile";
            // 
            // lblTargetFile
            // 
            resources.ApplyResources(this.lblTargetFile, "lblTargetFile");
            this.lblTargetFile.Name = "lblTargetFile";
            // 
            // txtMasterFile
            // 
            resources.ApplyResources(this.txtMasterFile, "txtMasterFile");
            this.txtMasterFile.Name = "txtMasterFile";
            this.txtMasterFile.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtMasterFile.Properties.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.masterButtonEdit_ButtonClick);
            // 
            // txtTargetFile
            // 
            resources.ApplyResources(this.txtTargetFile, "txtTargetFile");
            this.txtTargetFile.Name = "txtTargetFile";
            this.txtTargetFile.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtTargetFile.Properties.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.targetButtonEdit_ButtonClick);
            // 
            // btnMerge
            // 
            resources.ApplyResources(this.btnMerge, "btnMerge");
            this.btnMerge.Name = "btnMerge";
            this.btnMerge.Click += new System.EventHandler(this.btnMerge_Click);
            // 
            // MergeFilesForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnMerge);
            this.Controls.Add(this.txtTargetFile);
            this.Controls.Add(this.txtMasterFile);
            this.Controls.Add(this.lblTargetFile);
            this.Controls.Add(this.lblMasterFile);
            this.Controls.Add(this.lblMergeDescription);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MergeFilesForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.txtMasterFile.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTargetFile.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.LabelControl lblMergeDescription;
        private DevExpress.XtraEditors.LabelControl lblMasterFile;
        private DevExpress.XtraEditors.LabelControl lblTargetFile;
        private DevExpress.XtraEditors.ButtonEdit txtMasterFile;
        private DevExpress.XtraEditors.ButtonEdit txtTargetFile;
        private DevExpress.XtraEditors.SimpleButton btnMerge;
    }
}

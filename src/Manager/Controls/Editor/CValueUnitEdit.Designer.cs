namespace Manager.Controls.Editor
{
    partial class CValueUnitEdit
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.comboValueEdit1 = new DevExpress.XtraEditors.ComboBoxEdit();
            this.comboUnits = new DevExpress.XtraEditors.ComboBoxEdit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboValueEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboUnits.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // barManager1
            // 
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.MaxItemId = 0;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Size = new System.Drawing.Size(116, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 18);
            this.barDockControlBottom.Size = new System.Drawing.Size(116, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 18);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(116, 0);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 18);
            // 
            // comboValueEdit1
            // 
            this.comboValueEdit1.EditValue = "";
            this.comboValueEdit1.Location = new System.Drawing.Point(0, 0);
            this.comboValueEdit1.Margin = new System.Windows.Forms.Padding(0);
            this.comboValueEdit1.MenuManager = this.barManager1;
            this.comboValueEdit1.Name = "comboValueEdit1";
            this.comboValueEdit1.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.comboValueEdit1.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.comboValueEdit1.Properties.Appearance.Options.UseBackColor = true;
            this.comboValueEdit1.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.comboValueEdit1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboValueEdit1.Size = new System.Drawing.Size(73, 18);
            this.comboValueEdit1.TabIndex = 16;
            this.comboValueEdit1.QueryPopUp += new System.ComponentModel.CancelEventHandler(this.comboValueEdit1_QueryPopUp);
            this.comboValueEdit1.EditValueChanged += new System.EventHandler(this.comboBoxEdit1_EditValueChanged);
            // 
            // comboUnits
            // 
            this.comboUnits.Location = new System.Drawing.Point(79, 0);
            this.comboUnits.Margin = new System.Windows.Forms.Padding(0);
            this.comboUnits.MenuManager = this.barManager1;
            this.comboUnits.Name = "comboUnits";
            this.comboUnits.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.comboUnits.Properties.Appearance.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.comboUnits.Properties.Appearance.Options.UseBackColor = true;
            this.comboUnits.Properties.Appearance.Options.UseFont = true;
            this.comboUnits.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            serializableAppearanceObject1.Options.UseTextOptions = true;
            serializableAppearanceObject1.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.comboUnits.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo, "", -1, true, false, true, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, "", null, null, true)});
            this.comboUnits.Properties.ImmediatePopup = true;
            this.comboUnits.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboUnits.Size = new System.Drawing.Size(37, 18);
            this.comboUnits.TabIndex = 31;
            this.comboUnits.EditValueChanged += new System.EventHandler(this.comboUnits_EditValueChanged);
            // 
            // CValueUnitEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.comboUnits);
            this.Controls.Add(this.comboValueEdit1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "CValueUnitEdit";
            this.Size = new System.Drawing.Size(116, 18);
            this.Load += new System.EventHandler(this.CValueUnitEdit_Load);
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboValueEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboUnits.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraEditors.ComboBoxEdit comboValueEdit1;
        private DevExpress.XtraEditors.ComboBoxEdit comboUnits;
    }
}

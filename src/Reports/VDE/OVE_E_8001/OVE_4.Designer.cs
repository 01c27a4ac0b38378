using Reports.VDE;
using DevExpress.XtraEditors;

using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.Pdf;

namespace Reports.VDE.OVE_E_8001
{
    partial class OVE_4
    {
        /// <summary> 
        /// Обязательная переменная конструктора.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Освободить все используемые ресурсы.
        /// </summary>
        /// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Код, автоматически созданный конструктором компонентов

        /// <summary> 
        /// Требуемый метод для поддержки конструктора — не изменяйте 
        /// содержимое этого метода с помощью редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OVE_4));
            _pictLogo = new DevExpress.XtraEditors.PictureEdit();
            _fixedLogo_ECheck = new DevExpress.XtraEditors.PictureEdit();
            comboBoxEdit0 = new DevExpress.XtraEditors.ComboBoxEdit();
            comboBoxEdit1 = new DevExpress.XtraEditors.ComboBoxEdit();
            comboBoxEdit2 = new DevExpress.XtraEditors.ComboBoxEdit();
            comboBoxEdit71 = new DevExpress.XtraEditors.ComboBoxEdit();
            pdfViewer1 = new DevExpress.XtraPdfViewer.PdfViewer();
            ((System.ComponentModel.ISupportInitialize)(_pictLogo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(_fixedLogo_ECheck.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(comboBoxEdit0.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(comboBoxEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(comboBoxEdit2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(comboBoxEdit71.Properties)).BeginInit();
            SuspendLayout();
            // 
            // _pictLogo
            // 
            resources.ApplyResources(_pictLogo, "_pictLogo");
            _pictLogo.Name = "_pictLogo";
            _pictLogo.Properties.AllowFocused = false;
            _pictLogo.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            _pictLogo.Properties.ShowMenu = false;
            _pictLogo.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Squeeze;
            _pictLogo.Tag = "213";
            // 
            // _fixedLogo_ECheck
            // 
            resources.ApplyResources(_fixedLogo_ECheck, "_fixedLogo_ECheck");
            _fixedLogo_ECheck.Name = "_fixedLogo_ECheck";
            _fixedLogo_ECheck.Properties.AllowFocused = false;
            _fixedLogo_ECheck.Properties.ShowMenu = false;
            _fixedLogo_ECheck.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Squeeze;
            _fixedLogo_ECheck.Tag = "214";
            // 
            // comboBoxEdit0
            // 
            resources.ApplyResources(comboBoxEdit0, "comboBoxEdit0");
            comboBoxEdit0.Name = "comboBoxEdit0";
            comboBoxEdit0.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxEdit0.Properties.Buttons"))))});
            comboBoxEdit0.Tag = "1";
            // 
            // comboBoxEdit1
            // 
            resources.ApplyResources(comboBoxEdit1, "comboBoxEdit1");
            comboBoxEdit1.Name = "comboBoxEdit1";
            comboBoxEdit1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxEdit1.Properties.Buttons"))))});
            comboBoxEdit1.Tag = "2";
            // 
            // comboBoxEdit2
            // 
            resources.ApplyResources(comboBoxEdit2, "comboBoxEdit2");
            comboBoxEdit2.Name = "comboBoxEdit2";
            comboBoxEdit2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxEdit2.Properties.Buttons"))))});
            comboBoxEdit2.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            comboBoxEdit2.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            comboBoxEdit2.Tag = "3";
            // 
            // comboBoxEdit71
            // 
            resources.ApplyResources(comboBoxEdit71, "comboBoxEdit71");
            comboBoxEdit71.Name = "comboBoxEdit71";
            comboBoxEdit71.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxEdit71.Properties.Buttons"))))});
            comboBoxEdit71.Tag = "4";
            // 
            // pdfViewer1
            // 
            this.pdfViewer1.HighlightedFormFieldColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(215)))), ((int)(((byte)(255)))));
            resources.ApplyResources(this.pdfViewer1, "pdfViewer1");
            this.pdfViewer1.Name = "pdfViewer1";
            this.pdfViewer1.ReadOnly = true;
            this.pdfViewer1.ZoomMode = DevExpress.XtraPdfViewer.PdfZoomMode.PageLevel;
            // 
            // OVE_4
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pdfViewer1);
            this.Controls.Add(this.comboBoxEdit0);
            this.Controls.Add(this.comboBoxEdit1);
            this.Controls.Add(this.comboBoxEdit2);
            this.Controls.Add(this.comboBoxEdit71);
            this.Controls.Add(_pictLogo);
            this.Controls.Add(_fixedLogo_ECheck);
            this.DoubleBuffered = true;
            this.Name = "OVE_4";
            ((System.ComponentModel.ISupportInitialize)(_pictLogo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(_fixedLogo_ECheck.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(comboBoxEdit0.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(comboBoxEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(comboBoxEdit2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(comboBoxEdit71.Properties)).EndInit();
            ResumeLayout(false);

        }

        #endregion

        private PictureEdit _pictLogo;
        private PictureEdit _fixedLogo_ECheck;
        private ComboBoxEdit comboBoxEdit0;
        private ComboBoxEdit comboBoxEdit1;
        private ComboBoxEdit comboBoxEdit2;
        private ComboBoxEdit comboBoxEdit71;
        private DevExpress.XtraPdfViewer.PdfViewer pdfViewer1;
    }
}

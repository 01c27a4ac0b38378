using System.Drawing;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using System;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;
using Manager.AppUtility;

namespace Manager.Controls
{
    partial class WelcomePage
    {
        /// <summary> 
        /// Обязательная переменная конструктора.
        /// </summary>
        private IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Требуемый метод для поддержки конструктора — не изменяйте 
        /// содержимое этого метода с помощью редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WelcomePage));
            this.lblRecentFilesCaption = new DevExpress.XtraEditors.LabelControl();
            this.PicOpenFile = new DevExpress.XtraEditors.PictureEdit();
            this.pictureEdit2 = new DevExpress.XtraEditors.PictureEdit();
            this.panelRecentFiles = new DevExpress.XtraEditors.PanelControl();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.toolTipController1 = new DevExpress.Utils.ToolTipController(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.PicOpenFile.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelRecentFiles)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblRecentFilesCaption
            // 
            this.lblRecentFilesCaption.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lblRecentFilesCaption.Appearance.Font")));
            this.lblRecentFilesCaption.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("lblRecentFilesCaption.Appearance.ForeColor")));
            resources.ApplyResources(this.lblRecentFilesCaption, "lblRecentFilesCaption");
            this.lblRecentFilesCaption.Name = "lblRecentFilesCaption";
            // 
            // PicOpenFile
            // 
            resources.ApplyResources(this.PicOpenFile, "PicOpenFile");
            this.PicOpenFile.Name = "PicOpenFile";
            this.PicOpenFile.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("PicOpenFile.Properties.Appearance.BackColor")));
            this.PicOpenFile.Properties.Appearance.Options.UseBackColor = true;
            this.PicOpenFile.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.PicOpenFile.Properties.ShowMenu = false;
            this.PicOpenFile.Properties.ShowZoomSubMenu = DevExpress.Utils.DefaultBoolean.False;
            this.PicOpenFile.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Stretch;
            this.PicOpenFile.Click += new System.EventHandler(this.PicOpenFile_Click);
            // 
            // pictureEdit2
            // 
            resources.ApplyResources(this.pictureEdit2, "pictureEdit2");
            this.pictureEdit2.Name = "pictureEdit2";
            this.pictureEdit2.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("pictureEdit2.Properties.Appearance.BackColor")));
            this.pictureEdit2.Properties.Appearance.Options.UseBackColor = true;
            this.pictureEdit2.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pictureEdit2.Properties.ShowMenu = false;
            this.pictureEdit2.Properties.ShowZoomSubMenu = DevExpress.Utils.DefaultBoolean.False;
            this.pictureEdit2.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Stretch;
            this.pictureEdit2.Click += new System.EventHandler(this.picOpen_Click);
            // 
            // panelRecentFiles
            // 
            this.panelRecentFiles.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("panelRecentFiles.Appearance.BackColor")));
            this.panelRecentFiles.Appearance.Options.UseBackColor = true;
            this.panelRecentFiles.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            resources.ApplyResources(this.panelRecentFiles, "panelRecentFiles");
            this.panelRecentFiles.Name = "panelRecentFiles";
            // 
            // panelControl1
            // 
            this.panelControl1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("panelControl1.Appearance.BackColor")));
            this.panelControl1.Appearance.BackColor2 = ((System.Drawing.Color)(resources.GetObject("panelControl1.Appearance.BackColor2")));
            this.panelControl1.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("panelControl1.Appearance.GradientMode")));
            this.panelControl1.Appearance.Options.UseBackColor = true;
            this.panelControl1.Controls.Add(this.lblRecentFilesCaption);
            this.panelControl1.Controls.Add(this.panelRecentFiles);
            this.panelControl1.Controls.Add(this.pictureEdit2);
            this.panelControl1.Controls.Add(this.PicOpenFile);
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.Name = "panelControl1";
            // 
            // toolTipController1
            // 
            this.toolTipController1.AutoPopDelay = 3000;
            this.toolTipController1.InitialDelay = 1000;
            // 
            // WelcomePage
            // 
            this.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("WelcomePage.Appearance.BackColor")));
            this.Appearance.BackColor2 = ((System.Drawing.Color)(resources.GetObject("WelcomePage.Appearance.BackColor2")));
            this.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("WelcomePage.Appearance.GradientMode")));
            this.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelControl1);
            this.Name = "WelcomePage";
            ((System.ComponentModel.ISupportInitialize)(this.PicOpenFile.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelRecentFiles)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        private LabelControl lblRecentFilesCaption;

        private int topControlPosition = 0;
        private PictureEdit PicOpenFile;
        private PictureEdit pictureEdit2;
        private PanelControl panelRecentFiles;
        private PanelControl panelControl1;
        private DevExpress.Utils.ToolTipController toolTipController1;

        private HyperLinkEdit label;
        FileInfo finfo;

        Font boldFont = new Font(new FontFamily("Helvetica"), 9,FontStyle.Underline);
        Font regularFont = new Font(new FontFamily("Helvetica"), 9, FontStyle.Regular);
    }
}

namespace Manager.WindowsComponents
{
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraEditors.Repository;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class MessageBoxCheck : XtraForm
    {
        private IContainer container = null;
        private MessageBoxCheck()
        {
            this.InitializeComponent();
        }
        public MessageBoxCheck(string message, string caption, MessageBoxIcon messageBoxIcon, bool showCancelButton)
            : this()
        {
            lblMessage.Text = message;
            Text = caption;
            SetCancelButtonVisible(showCancelButton);
            if (messageBoxIcon == MessageBoxIcon.Question)
            {
                picImage.Image = SystemIcons.Question.ToBitmap();
            }
        }
        private void btnOK_Click(object sender, EventArgs e)
        {
        }

        internal DialogResult ResultValue
        {
            get { return base.DialogResult; }
        }

        internal bool IsDontShowAgainChecked()
        {
            return cBoxInput.Checked;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            base.DialogResult = DialogResult.Cancel;
            base.Close();
        }

        internal void SetCancelButtonVisible(bool state)
        {
            btnCancel.Visible = state;
        }

        private void MessageBoxCheck_Load(object sender, EventArgs e)
        {

        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.container != null))
            {
                this.container.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(MessageBoxCheck));
            this.cBoxInput = new CheckEdit();
            this.picImage = new PictureEdit();
            this.lblMessage = new LabelControl();
            this.panel1 = new PanelControl();
            this.btnCancel = new SimpleButton();
            this.btnOK = new SimpleButton();
            this.panel2 = new PanelControl();
            ((ISupportInitialize) this.cBoxInput.Properties).BeginInit();
            ((ISupportInitialize) this.picImage.Properties).BeginInit();
            ((ISupportInitialize) this.panel1).BeginInit();
            this.panel1.SuspendLayout();
            ((ISupportInitialize) this.panel2).BeginInit();
            this.panel2.SuspendLayout();
            base.SuspendLayout();
            this.cBoxInput.AutoSizeInLayoutControl = true;
            this.cBoxInput.Location = new Point(0x2a, 5);
            this.cBoxInput.Name = "cBoxInput";
            this.cBoxInput.Properties.Caption = "Do not show this message again.";
            this.cBoxInput.Properties.ReadOnly = false;
            this.cBoxInput.Size = new Size(0xce, 0x13);
            this.cBoxInput.TabIndex = 0;
            this.picImage.AutoSizeInLayoutControl = true;
            this.picImage.EditValue = ((object) resources.GetObject("pictureEdit1.EditValue"));
            this.picImage.Location = new Point(12, 12);
            this.picImage.Name = "picImage";
            this.picImage.Properties.BorderStyle = BorderStyles.NoBorder;
            this.picImage.Properties.ShowMenu = false;
            this.picImage.Properties.SizeMode = PictureSizeMode.Zoom;
            this.picImage.Size = new Size(20, 0x17);
            this.picImage.TabIndex = 5;
            this.lblMessage.ImageAlignToText = ImageAlignToText.LeftTop;
            this.lblMessage.Location = new Point(0x2a, 12);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new Size(0x121, 0x35);
            this.lblMessage.TabIndex = 7;
            this.lblMessage.Text = "labelControl1";
            this.panel1.AutoSizeInLayoutControl = true;
            this.panel1.BorderStyle = BorderStyles.NoBorder;
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Controls.Add(this.btnOK);
            this.panel1.Dock = DockStyle.Bottom;
            this.panel1.Location = new Point(0, 0xa7);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(0x14f, 40);
            this.panel1.TabIndex = 8;
            this.btnCancel.AutoSizeInLayoutControl = true;
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(0x39, 5);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(0x2b, 0x1b);
            this.btnCancel.TabIndex = 8;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            this.btnOK.AutoSizeInLayoutControl = true;
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Location = new Point(1, 5);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(0x33, 0x1b);
            this.btnOK.TabIndex = 7;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.panel2.AutoSizeInLayoutControl = true;
            this.panel2.BorderStyle = BorderStyles.NoBorder;
            this.panel2.Controls.Add(this.cBoxInput);
            this.panel2.Dock = DockStyle.Bottom;
            this.panel2.Location = new Point(0, 0x85);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(0x14f, 0x22);
            this.panel2.TabIndex = 9;
            base.AcceptButton = this.btnOK;
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.BackColor = Color.White;
            base.CancelButton = this.btnCancel;
            base.ClientSize = new Size(0x14f, 0xeb);
            base.ControlBox = false;
            base.Controls.Add(this.lblMessage);
            base.Controls.Add(this.picImage);
            base.Controls.Add(this.panel2);
            base.Controls.Add(this.panel1);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.Name = "MessageBoxCheck";
            base.StartPosition = FormStartPosition.CenterParent;
            base.Load += new EventHandler(this.MessageBoxCheck_Load);
            ((ISupportInitialize) this.cBoxInput.Properties).EndInit();
            ((ISupportInitialize) this.picImage.Properties).EndInit();
            ((ISupportInitialize) this.panel1).EndInit();
            this.panel1.ResumeLayout(false);
            ((ISupportInitialize) this.panel2).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        private CheckEdit cBoxInput;
        private PictureEdit picImage;
        private LabelControl lblMessage;
        private PanelControl panel1;
        private PanelControl panel2;
        private SimpleButton btnCancel;
        private SimpleButton btnOK;
    }
}

/*
 * A certificate page whose layout comes from its "$this" resources, applied at construction. A
 * MouseMove handler is wired in there, but its body is empty, so mouse moves do nothing.
 */
using DevExpress.XtraEditors;
using InterLayer.Certificates;
using Reports.Interfaces;
using System.Drawing;
using WData.Interfaces;
using System.Windows.Forms;
using System.ComponentModel;

namespace Reports
{
    public class PageA4Portrait : CertificatePage, ICertificatePage
    {
        private IContainer components;

        public PageA4Portrait()
        {
            InitializeComponent();
        }

        private void PageA4Portrait_MouseMove(object sender, MouseEventArgs e)
        {

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(PageA4Portrait));
            this.SuspendLayout();
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Name = "PageA4Portrait";
            this.MouseMove += new MouseEventHandler(this.PageA4Portrait_MouseMove);
            this.ResumeLayout(false);
        }
    }
}

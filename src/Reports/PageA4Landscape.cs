/*
 * A certificate page whose layout comes from its "$this" resources, applied at construction. It
 * disposes its own designer container before the base page.
 */
using Reports.Interfaces;
using System.ComponentModel;
using System.Windows.Forms;

namespace Reports
{
    public class PageA4Landscape : CertificatePage, ICertificatePage
    {
        private IContainer components;

        public PageA4Landscape()
        {
            InitializeComponent();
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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(PageA4Landscape));
            this.SuspendLayout();
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Name = "PageA4Landscape";
            this.ResumeLayout(false);
        }
    }
}

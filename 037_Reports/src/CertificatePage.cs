using DevExpress.XtraEditors;
using InterLayer.Certificates;
using Reports.Interfaces;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using WData.Interfaces;
using System.Reflection;
using System;
using System.Linq;
using System.Windows.Forms;
using Manager.Util.UndoRedo;

namespace Reports
{
    public class CertificatePage : XtraUserControl, ICertificatePage, IUserActionManageble
    {
        private IContainer components;

        public Certificate Cert
        {
            get;set;
        }
        public string PdfPageFilePath
        {
            get;set;
        }
        public string PageCaption
        {
            get;set;
        }
        public IWizardObject WizardObject
        {
            get;set;
        }
        public int StartIndex
        {
            get;set;
        }
        public int PageNumber
        {
            get;set;
        }

        public Stream pageStreamPdf
        {
            get;set;
        }

        UserActionManager userActionManager = new UserActionManager(2048);
        public UserActionManager UserActionManager
        {
            get { return userActionManager; }
        }

        public CertificatePage()
        {
            InitializeComponent();
        }

        public CertificatePage(Certificate certificate)
        {
            this.Cert = certificate;
        }

        public virtual Stream GetPdfFromResource()
        {
            var assembly = Assembly.GetAssembly(this.GetType());
            Stream stream = null;
            var resources = assembly.GetManifestResourceNames();
            string res = resources.FirstOrDefault(x => x.EndsWith(".PDF." + this.PdfPageFilePath));
            if (res != null)
                stream = assembly.GetManifestResourceStream(res);
            if (stream == null)
                throw new Exception("Could not locate embedded resource '" + this.PdfPageFilePath + "' in assembly '" + assembly.GetName().Name + "'");

            return stream;
        }

        public virtual void AcceptChanges()
        {
        }

        public void OnEditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
            BaseEdit edit = sender as BaseEdit;

            if (edit == null)
                return; 

            DevExpress.XtraGrid.GridControl gc = edit.Parent as DevExpress.XtraGrid.GridControl;
            DevExpress.XtraGrid.Views.Grid.GridView gridView = null;
            int rowHandle = 0;
            DevExpress.XtraGrid.Columns.GridColumn column = null;
            if (gc != null)
            {
                gridView = gc.MainView as DevExpress.XtraGrid.Views.Grid.GridView;
                if (gridView != null)
                {
                    rowHandle = gridView.FocusedRowHandle;
                    column = gridView.FocusedColumn;
                }
            }
            
            Func<object, bool> setEditValueOperation = (object value) =>
                {
                    if (gridView != null)
                    {
                        gridView.FocusedColumn = column;
                        gridView.FocusedRowHandle = rowHandle;
                        gridView.ShowEditor();
                        edit = gridView.ActiveEditor;
                    }
                    edit.EditValueChanging -= this.OnEditValueChanging;
                    edit.Focus();

                    edit.EditValue = value;
                    edit.DoValidate();

                    TextEdit tEdit = edit as TextEdit;
                    if(tEdit != null)
                    {
                        tEdit.SelectionStart = tEdit.Text.Length;
                        tEdit.SelectionLength = 0;
                        tEdit.ScrollToCaret();
                    }

                    edit.EditValueChanging += this.OnEditValueChanging; 
                    
                    return true; 
                };

            CompletedUserActionWithSavedValues<Object> action = new CompletedUserActionWithSavedValues<Object>(e.NewValue, e.OldValue, setEditValueOperation, setEditValueOperation);
            this.UserActionManager.Do(action);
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
            this.SuspendLayout();
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackgroundImageLayout = ImageLayout.Stretch;
            this.Name = "ICR3_1";
            this.Size = new Size(796, 1124);
            this.ResumeLayout(false);
        }
    }
}

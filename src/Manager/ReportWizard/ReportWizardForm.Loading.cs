/*
 * Loads the wizard: finds the plug-in of the wizard data when none was given, has the plug-in fill
 * new wizard data from the focused tree node, builds the certificate pages of every wizard object
 * into tab pages, numbers them and applies the plug-in's and the data's settings. Also holds the
 * small helpers of page numbering, page insertion and PDF export.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using InterLayer.Wizard.WizardParameters;
using Manager.Util;
using Manager.WindowsComponents;
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using Reports;
using Reports.Interfaces;
using WData;
using WData.Interfaces;

namespace Manager.ReportWizard
{
    public partial class ReportWizardForm
    {
        private void LoadWizard(object sender, EventArgs e)
        {
            if (reportPlugin == null && wizardData != null)
            {
                reportPlugin = new ReportPluginManager().ReportPlugins.FirstOrDefault(plugin => plugin.CertificateName == wizardData.Header.CertificateName);
            }
            if (reportPlugin == null)
            {
                Prompt.ShowMessageBoxError(global::ResourceDealer.Properties.Messages.ReportPluginNotFound);
                Close();
                return;
            }

            if (wizardData == null)
            {
                wizardData = reportPlugin.CreateWizardData(layoutTreeList, gridControl, myTreeList1);
                if (dataSourceTreeView != null)
                {
                    wizardData.StructureXML.RemoveNodes();
                    wizardData.StructureXML.Add(dataSourceTreeView.ToXML());
                }
                wizardData.Header.CertificateName = reportPlugin.CertificateName;
                wizardData.Header.CertificateId = reportPlugin.CertificateDefinition.Id;
                wizardData.Header.CreationDate = DateTime.Now;
            }

            controls = new List<Control>();
            foreach (IWizardObject wizardObject in wizardData.WizardStructureObjectList.ToList())
            {
                controls.AddRange(reportPlugin.GetWizardPageAndData(wizardObject, wizardData));
            }

            tabControl.TabPages.Clear();
            int pageNumber = 0;
            foreach (Control page in controls)
            {
                (page as CertificatePage).PageNumber = ++pageNumber;
                XtraTabPage tabPage = new XtraTabPage();
                tabPage.AutoScroll = true;
                tabPage.Controls.Add(page);
                tabControl.TabPages.Add(tabPage);
            }

            NumberTabPages();
            SynchronizeParameters();
            LoadGuiSettings();
            ConfigureControls();

            openButton.Caption = reportPlugin.CertificateOwnerLink;
            openButton.Visibility = string.IsNullOrEmpty(reportPlugin.CertificateOwnerLink) ? DevExpress.XtraBars.BarItemVisibility.Never : DevExpress.XtraBars.BarItemVisibility.Always;
        }

        private bool IsFixedLogoSetting(GuiSettingData setting)
        {
            return setting.Code == GeneralConstats.isFixedLogo;
        }

        /// <summary>
        /// The pages of one certificate are counted together for "page x of n".
        /// </summary>
        private string GetCertificateName(CertificatePage page)
        {
            return page.Cert == null ? "" : page.Cert.Name;
        }

        private bool IsGroupNamePresent(IGrouping<string, CertificatePage> group, CertificatePage page)
        {
            return group.Key == GetCertificateName(page);
        }

        private bool IsGroupNameMatch(IGrouping<string, CertificatePage> group, CertificatePage page)
        {
            return group.Key == GetCertificateName(page) && group.Contains(page);
        }

        /// <summary>
        /// The parameters whose first default value names a page number, page count or "page x
        /// of n" field.
        /// </summary>
        private bool IsSpecialParameter(WizardParameter wizardParameter)
        {
            if (wizardParameter.DefaultValues.Count == 0)
                return false;

            string parameterKind = wizardParameter.DefaultValues[0].ToString();
            return parameterKind == Properties.Resources.ReportWizardForm_ParameterPageNumber
                || parameterKind == Properties.Resources.ReportWizardForm_ParameterPageCount
                || parameterKind == Properties.Resources.ReportWizardForm_ParameterPageOfCount;
        }

        private bool HasTargetBaseType(Tuple<Type, Type> types, Type pageType)
        {
            return types.Item1 != null && types.Item1.IsAssignableFrom(pageType);
        }

        private bool HasTargetType(Tuple<Type, Type> types, Type pageType)
        {
            return types.Item1 == pageType;
        }

        private Type GetControlType(Control control)
        {
            return control.GetType();
        }

        private void ShowClosingNotice()
        {
            Prompt.ShowMessageBoxWarning(Properties.Resources.ReportWizardForm_SaveFailed);
        }

        /// <summary>
        /// Asks where the certificate's PDF goes; empty when nothing was chosen.
        /// </summary>
        private string AskPdfFilePath()
        {
            using (SaveFileDialog saveFileDialog = new SaveFileDialog())
            {
                saveFileDialog.AddExtension = true;
                saveFileDialog.DefaultExt = ".pdf";
                saveFileDialog.Filter = "PDF (*.pdf)|*.pdf";
                saveFileDialog.FileName = reportPlugin.CertificateName + ".pdf";
                if (saveFileDialog.ShowDialog() != DialogResult.OK)
                    return "";
                return saveFileDialog.FileName;
            }
        }

        private PdfDocument _cs_init_pdf_file()
        {
            return BuildPages();
        }

        private PdfDocument GetPdfDocument()
        {
            return BuildPages();
        }

        /// <summary>
        /// The page as it shows on screen.
        /// </summary>
        private Image ConvertXtraUserControl(Control control)
        {
            Bitmap bitmap = new Bitmap(control.Width, control.Height);
            // the editors of a page show only while its tab is selected
            XtraTabPage shownPage = tabControl.SelectedTabPage;
            tabControl.SelectedTabPage = control.Parent as XtraTabPage ?? shownPage;
            using (Graphics graphics = Graphics.FromImage(bitmap))
            {
                DrawControlTree(control, graphics, 0, 0);
            }
            tabControl.SelectedTabPage = shownPage;
            return bitmap;
        }

        /// <summary>
        /// Draws the control, then its visible children back to front. Mono's DrawToBitmap paints the
        /// control alone and clips it to its bounds in its parent, so each is drawn at the origin.
        /// </summary>
        private void DrawControlTree(Control control, Graphics graphics, int left, int top)
        {
            Point location = control.Location;
            using (Bitmap bitmap = new Bitmap(Math.Max(1, control.Width), Math.Max(1, control.Height)))
            {
                control.Location = Point.Empty;
                control.DrawToBitmap(bitmap, new Rectangle(0, 0, bitmap.Width, bitmap.Height));
                control.Location = location;
                graphics.DrawImage(bitmap, left, top);
            }
            for (int i = control.Controls.Count - 1; i >= 0; i--)
            {
                Control child = control.Controls[i];
                if (child.Visible)
                    DrawControlTree(child, graphics, left + child.Left, top + child.Top);
            }
        }

        /// <summary>
        /// Draws the page image at (left, top), scaled by the points-per-pixel factors and shrunk by
        /// the margin, so that it fits on the PDF page.
        /// </summary>
        private void DrawPageImage(Image image, XGraphics gfx, double heightFactor, double widthFactor, int left, int top, int margin)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                image.Save(stream, System.Drawing.Imaging.ImageFormat.Png);
                stream.Position = 0;
                using (XImage xImage = XImage.FromStream(stream))
                {
                    gfx.DrawImage(xImage, left, top, image.Width * widthFactor - margin, image.Height * heightFactor - margin);
                }
            }
        }
    }
}

/*
 * Drives the certificate wizard window's ribbon actions. A PDF built from the certificate pages is
 * printed through a print dialog, and PrintDirect writes raw bytes to a port. The logo handlers
 * all walk the same `controls` page list and act on every PictureEdit named "_pictLogo", so those
 * logos stay alike across pages. The fixed-logo choice is kept in `wizardData.GuiSettings`. Window
 * position, size and state go to application settings and are read back by RestoreWindowLayout.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Manager.Database.Interfaces;
using PdfSharp.Pdf;
using Manager.Util;
using Manager.WindowsComponents;
using System.Drawing.Printing;
using PdfiumViewer;
using Reports;
using DevExpress.XtraBars;
using System.Diagnostics;
using DevExpress.XtraBars.Ribbon;
using System.ComponentModel;
using DevExpress.XtraEditors;
using System.Drawing;
using Manager.Util.UndoRedo;
using Microsoft.Win32.SafeHandles;
using WData;
namespace Manager.ReportWizard
{
    public partial class ReportWizardForm : RibbonForm, IManagedForm
    {

        #region Print
        private void PrintReportCertificate(object sender, ItemClickEventArgs e)
        {
            // The clicked item's caption is logged before anything else, so the log shows which
            // command started the print.
            MLogger.WriteTrace(e.Item.Caption);
            var document = GetPdfDocument();

            MemoryStream pdfStream = new MemoryStream();
            // The PdfSharp document is written into memory so that PdfiumViewer can load it
            // without a temporary file.
            document.Save(pdfStream, false);
            try
            {
                using (var pdf = PdfiumViewer.PdfDocument.Load(pdfStream))
                // CutMargin is the PdfiumViewer print mode used here, and the PrintDocument it
                // returns is the one the dialog and the Print call use.
                using (PrintDocument prt = pdf.CreatePrintDocument(PdfPrintMode.CutMargin))
                {
                    PrintDialog pd = new PrintDialog();
                    pd.Document = prt;
                    // Presets the range to the whole document; for a 3-page PDF the dialog starts at
                    // pages 1 to 3.
                    pd.Document.PrinterSettings.FromPage = 1;
                    pd.Document.PrinterSettings.ToPage = pdf.PageCount;
                    if (DialogResult.OK == pd.ShowDialog(this))
                    {
                        // Printing goes ahead only if the chosen start page exists; a FromPage of 5 on
                        // a 3-page PDF skips printing without a message.
                        if (pd.Document.PrinterSettings.FromPage <= pdf.PageCount)
                        {
                            pd.Document.Print();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
            }
        }
        public static void PrintDirect(string port, byte[] doc)
        {
            // Passing true to SafeFileHandle gives the stream ownership of the handle, so closing
            // the stream also releases the port handle.
            var fs = new FileStream(
                         new SafeFileHandle(CreateFile(port,
                         FileAccess.ReadWrite,
                         FileShare.ReadWrite,
                         0,
                         FileMode.Create,
                         0,
                         IntPtr.Zero), true),
                    FileAccess.Write);
            // Sends the whole array in one write; an empty array writes nothing but still opens
            // and closes the port.
            try
            {
                fs.Write(doc, 0, doc.Length);
            }
            finally
            {
                fs.Close();
            }
        }
        #endregion

        #region Guimode
        private void SaveLogoSetting(object sender, ItemClickEventArgs e)
        {
            MLogger.WriteTrace(e.Item.Caption);

            // Every page's "_pictLogo" is shown or hidden to match the check item, so the checked
            // state applies to all certificate pages at once.
            foreach (CertificatePage page in controls)
            {
                foreach (Control c in page.Controls)
                {
                    if (c is PictureEdit)
                    {
                        if ((c as PictureEdit).Name == "_pictLogo")
                        {
                            (c as PictureEdit).Visible = ((e.Item as BarCheckItem).Checked);
                        }
                    }
                }
            }

            // Update-or-insert: an existing isFixedLogo entry is overwritten and the early return
            // stops a second entry being added. The value is stored as the bool's text, "True" or
            // "False".
            GuiSettingData gui = wizardData.GuiSettings.FirstOrDefault(s => s.Code == GeneralConstats.isFixedLogo);
            if (gui != null)
            {
                gui.Value = (e.Item as BarCheckItem).Checked.ToString();
                return;
            }
            wizardData.GuiSettings.Add(new GuiSettingData(GeneralConstats.isFixedLogo, (e.Item as BarCheckItem).Checked.ToString()));

        }
        #endregion

        #region Edit Logo

        private void LoadLogoImages(object sender, ItemClickEventArgs e)
        {
            try
            {
                // This PictureEdit only holds the first loaded image; it is never added to the
                // form.
                PictureEdit loadedLogo = new PictureEdit();
                loadedLogo.Image = null;

                foreach (CertificatePage page in controls)
                {
                    foreach (Control c in page.Controls)
                    {
                        if (c is PictureEdit)
                        {
                            if ((c as PictureEdit).Name == "_pictLogo")
                            {
                                // Only the first "_pictLogo" found runs LoadImage. Later ones get
                                // that same Image object, so every page shows the one picked
                                // image.
                                if (loadedLogo.Image == null)
                                {
                                    (c as PictureEdit).LoadImage();
                                    if ((c as PictureEdit).Image != null)
                                    {
                                        loadedLogo.Image = (c as PictureEdit).Image;
                                    }
                                    else
                                    {
                                        // If the first LoadImage leaves no image, the method
                                        // returns before any logo is changed or shown, and all
                                        // pages keep their previous state.
                                        return;
                                    }
                                }
                                else
                                {
                                    (c as PictureEdit).Image = loadedLogo.Image;
                                }

                                (c as PictureEdit).Visible = true;
                            }
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                // The error message is shown through Invoke so it runs on the form's UI thread.
                this.Invoke(new Action(() => Prompt.ShowMessageBoxError(ex.Message)));
                MLogger.WriteError(@"<104>", ex);

            }
        }

        /// <summary>
        /// Removes the image from every page's "_pictLogo" but leaves each control's visibility as
        /// it is.
        /// </summary>
        private void ClearLogoImages(object sender, ItemClickEventArgs e)
        {
            foreach (CertificatePage page in controls)
            {
                foreach (Control c in page.Controls)
                {
                    if (c is PictureEdit)
                    {
                        if ((c as PictureEdit).Name == "_pictLogo")
                        {
                            (c as PictureEdit).Image = null;
                        }
                    }
                }
            }
        }

        #endregion

        #region Tools

        /// <summary>
        /// removeButton ends up reflecting the last "_pictLogo" visited, because each match
        /// overwrites Enabled. If page 1 has an image and page 2 has none, the button ends
        /// disabled.
        /// </summary>
        void UpdateLogoState(object sender, CancelEventArgs e)
        {
            foreach (CertificatePage page in controls)
            {
                foreach (Control c in page.Controls)
                {
                    if (c is PictureEdit)
                    {
                        if ((c as PictureEdit).Name == "_pictLogo")
                        {
                            if ((c as PictureEdit).Image == null)
                            {
                                removeButton.Enabled = false;
                            }
                            else
                            {
                                removeButton.Enabled = true;
                            }
                        }
                    }
                }
            }
        }


        private void OpenDocument(object sender, ItemClickEventArgs e)
        {
            // The item's caption is used as the path or address to open, so captions must hold a
            // launchable target.
            if (!string.IsNullOrEmpty(e.Item.Caption))
            {
                try
                {
                    // Process.Start lets the shell choose the handler. On any failure, the
                    // fallback passes the same text to Internet Explorer, and a failure there is
                    // silently ignored.
                    Process p = Process.Start(e.Item.Caption);
                }
                catch
                {
                    try
                    {
                        OpenWebsite(e.Item.Caption);
                    }
                    catch
                    {
                    }
                }
            }
        }
        public static void OpenWebsite(string url)
        {
            Process.Start("iexplore.exe", url);
        }

        #endregion
        private void AnimateProgress(object sender, EventArgs e)
        {
            // hintLightening acts as the direction flag. Counting up by 2 from 0, the count
            // reaches 100 after 50 ticks, which flips the flag; it then counts down to 0 and flips
            // back.
            if (hintLightening)
            {
                hintLightness += 2;
                hintLightening = hintLightness < 100;
            }
            else
            {
                hintLightness -= 2;
                hintLightening = !(hintLightness > 0);
            }

            // The count is mapped to 0 to 1 as the lightening amount, so the hint text pulses
            // between black at 0 and its lightest at 100.
            hintItem.ItemAppearance.Normal.ForeColor = ControlPaint.Light(Color.Black, hintLightness / 100f);
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // This relies on `controls` being in the same order as the tab pages. Pages that do
            // not support undo/redo fall through to normal key handling.
            var underlyingUndoRedoable = controls[tabControl.SelectedTabPageIndex] as IUserActionManageble;
            if (underlyingUndoRedoable != null)
            {
                if (UndoRedoHelper.HandleUndoRedoKeys(keyData, underlyingUndoRedoable.UserActionManager))
                {
                    // Returning true consumes the key, so an undo/redo shortcut does not also
                    // reach the focused control.
                    return true;
                }
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void SaveLayout(object sender, EventArgs e)
        {
            Properties.Settings.Default.WindowLocation = this.Location;
            Properties.Settings.Default.WindowSize = this.Size;
            // Save persists the values immediately, so the layout survives even if the application
            // later ends abnormally.
            Properties.Settings.Default.Save();
        }

        private void SaveWindowState(object sender, EventArgs e)
        {
            Properties.Settings.Default.WindowState = this.WindowState;
            Properties.Settings.Default.Save();
        }

        private void EmptyHandler(object sender, EventArgs e)
        {
        }

        private void RestoreWindowLayout(object sender, EventArgs e)
        {
            // Reload discards in-memory setting values that were never saved and uses the stored
            // ones.
            Properties.Settings.Default.Reload();
            this.WindowState = Properties.Settings.Default.WindowState;
            // A zero size or location is treated as never saved, and the designer value is kept. A
            // saved location of exactly (0,0) is therefore not restored.
            if (Properties.Settings.Default.WindowSize != new System.Drawing.Size(0, 0))
            {
                this.Size = Properties.Settings.Default.WindowSize;
            }
            if (Properties.Settings.Default.WindowLocation != new System.Drawing.Point(0, 0))
            {
                this.Location = Properties.Settings.Default.WindowLocation;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on an explicit Dispose, not during
            // finalization.
            if (disposing)
                if (components != null)
                    components.Dispose();

            base.Dispose(disposing);
        }
    }
}

/*
 * Runs a dialog where the user picks a source file and a target file, both filtered to the zip
 * extension, and merges the source into the target. The two browse handlers share the same dialog
 * setup, and each refuses a path equal to the one already in the other box. The merge button
 * checks that both paths are filled, loads both files and requires matching database regions. It
 * then merges the source into the loaded target and renames the result to a fixed name. Callers
 * read MergeSucceded and MergedTVD after the form closes.
 */
using System;
using System.IO;
using DevExpress.XtraEditors;
using System.Windows.Forms;
using Manager.AppUtility;
using Manager.WindowsComponents;
using Manager.Database.GUIDataHelper;
using Manager.Util;

namespace Manager
{
    /// <summary>
    /// Form da oferta del merge di due file di GRAND.
    /// </summary>
    public partial class MergeFilesForm : XtraForm
    {
        /// <summary>
        /// Proprietà che ritorna i dati del file zip risultato del merge.
        /// </summary>
        public ListTreeViewData MergedTVD
        {
            // Holds the loaded target data once the merge button has read both files, including
            // when the region check fails and no merge took place.
            get { return mergedTVD; }
            set { mergedTVD = value; }
        }

        /// <summary>
        /// Proprietà che ritorna se l'operazione di merge è andata a buon fine.
        /// </summary>
        public bool MergeSucceded
        {
            // False until a merge finishes without an exception, and set back to false when one
            // throws.
            get { return mergeSucceded; }
            set { mergeSucceded = value; }
        }

        public MergeFilesForm()
        {
            InitializeComponent();
            InitializeComponent2();
        }

        private void InitializeComponent2()
        {
            // Widens the merge button to fit its text as rendered in its font, for example when a
            // localized label is longer than the designed width. It never shrinks the button.
            int btnOkWidth = TextRenderer.MeasureText(btnMerge.Text, btnMerge.Font).Width;
            if (btnMerge.Width < btnOkWidth)
            {
                btnMerge.Width = btnOkWidth;
            }
        }

        /// <summary>
        /// Evento associato alla cliccata del bottone di apertura del file origine del merge.
        /// </summary>
        /// <param name="sender">Oggetto sorgente dell'evento</param>
        /// <param name="e">Argomenti dell'evento</param>
        private void masterButtonEdit_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            using (var ofd = new OpenFileDialog())
            {
                ofd.DefaultExt = Constants.ZIP_FILE_EXTENSION;
                ofd.Filter = string.Format("Data Files ({0})|*{0}", Constants.ZIP_FILE_EXTENSION);
                // Uses the configured database folder when that option is on. If that folder is
                // null, it falls back to the Personal folder combined with the app short name,
                // where the empty-string default keeps Path.Combine from getting a null argument.
                if (Settings.Default.UseDatabasePathFolder)
                    ofd.InitialDirectory = Settings.Default.DatabasePathFolder ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), ApplicationInfoMask.AppInfo.AppShortName ?? string.Empty);
                else
                    ofd.InitialDirectory = CommonData.GetMyDocumentsFolder();
                if (ofd.ShowDialog() == DialogResult.OK)
                {
                    // An exact, case-sensitive string compare against the other box. On a match
                    // the error is shown and the current source path is kept.
                    if (txtTargetFile.EditValue != null && txtTargetFile.EditValue.ToString().Equals(ofd.FileName))
                    {
                        Prompt.ShowMessageBoxError(ResourceDealer.Properties.Messages.CanNotSameTargetMaster);
                        return;
                    }
                    txtMasterFile.EditValue = ofd.FileName;
                }
            }
        }

        /// <summary>
        /// Evento associato alla cliccata del bottone di apertura del file di destinazione del merge.
        /// </summary>
        /// <param name="sender">Oggetto sorgente dell'evento</param>
        /// <param name="e">Argomenti dell'evento</param>
        private void targetButtonEdit_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            using (var ofd = new OpenFileDialog())
            {
                ofd.DefaultExt = Constants.ZIP_FILE_EXTENSION;
                ofd.Filter = string.Format("Data Files ({0})|*{0}", Constants.ZIP_FILE_EXTENSION);
                if (Settings.Default.UseDatabasePathFolder)
                    ofd.InitialDirectory = Settings.Default.DatabasePathFolder ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), ApplicationInfoMask.AppInfo.AppShortName ?? string.Empty);
                else
                    ofd.InitialDirectory = CommonData.GetMyDocumentsFolder();
                if (ofd.ShowDialog() == DialogResult.OK)
                {
                    // Same rule as the source picker, mirrored: a target equal to the chosen
                    // source is rejected and the old target stays.
                    if (txtMasterFile.EditValue != null && txtMasterFile.EditValue.ToString().Equals(ofd.FileName))
                    {
                        Prompt.ShowMessageBoxError(ResourceDealer.Properties.Messages.CanNotSameTargetMaster);
                        return;
                    }
                    txtTargetFile.EditValue = ofd.FileName;
                }
            }
        }

        /// <summary>
        /// Evento associato alla cliccata del bottone di merge.
        /// </summary>
        /// <param name="sender">Oggetto sorgente dell'evento</param>
        /// <param name="e">Argomenti dell'evento</param>
        private void btnMerge_Click(object sender, EventArgs e)
        {
            //controllo che non ci siano campi vuoti
            try
            {
                // The cast throws if EditValue holds something other than a string. The catch
                // below treats that case like an empty field.
                if (string.IsNullOrEmpty((string)txtMasterFile.EditValue) || string.IsNullOrEmpty((string)txtTargetFile.EditValue))
                {
                    Prompt.ShowMessageBoxError(ResourceDealer.Properties.Messages.PromptFillFilelds);
                    return;
                }
            }
            catch
            {
                Prompt.ShowMessageBoxError(ResourceDealer.Properties.Messages.PromptFillFilelds);
                return;
            }
            try
            {
                using (new WaitCursor())               
                {
                    // Both files are loaded before any check, so a read failure in either one
                    // lands in the outer catch and is logged.
                    var masterFileInfo = new ZipFileInfo(new FileInfo(txtMasterFile.EditValue.ToString()));
                    var masterTvd = new ListTreeViewData(masterFileInfo);
                    var targetFileInfo = new ZipFileInfo(new FileInfo(txtTargetFile.EditValue.ToString()));                    
                    mergedTVD = new ListTreeViewData(targetFileInfo);
                    // Aborts without merging and leaves the form open. MergeSucceded stays as it
                    // was, but MergedTVD already holds the target data.
                    if (!RegionHelper.Equal(masterTvd.Header.DatabaseRegion, mergedTVD.Header.DatabaseRegion))
                    {
                        Prompt.ShowMessageBoxError(ResourceDealer.Properties.Messages.NotCompatibleFilesForMerge);
                        return;
                    }
                    // Closes the target's archive after the merge. The result is then detached
                    // from the target path by the renaming below.
                    mergedTVD.FileArchiveInfo.ZipArchive.Dispose();
                    //il nome del file risultato è ferro fisso (preso dalle properties)
                    mergedTVD.Name = ResourceDealer.Properties.Resources.MergedFile;
                    // The fixed name is used as a relative path, so FileInfo resolves it against
                    // the process's current directory.
                    mergedTVD.FileArchiveInfo.FileInfo = new FileInfo(mergedTVD.Name);
                }
            }
            catch (Exception error)
            {
                MLogger.WriteError("Error merge two files", error);
                Prompt.ShowMessageBoxError(ResourceDealer.Properties.ErrorMessages.ErrorMerge + Environment.NewLine + ResourceDealer.Properties.ErrorMessages.SeeLogFile);
                mergeSucceded = false;
                return;
            }
            // Reached only when no early return and no exception occurred, so a true value always
            // comes with a merged MergedTVD.
            mergeSucceded = true;
            UIHelper.CloseFormSmooth(this);            
        }

        #region Private Members

        /// <summary>
        /// Struttura dati del file risultato del merge di due file.
        /// </summary>
        private ListTreeViewData mergedTVD;

        /// <summary>
        /// Variabile privata su cui viene restituito se operazione di merge è andata a buon fine.
        /// </summary>
        private bool mergeSucceded = false;

        #endregion
    }
}

/*
 * Shows installed licenses in a two-level grid and lets the user add, import, delete and
 * synchronize them. Master rows show each license's serial number, and a detail level, bound
 * through the relation "LicenseKeys", lists its keys and feature set names. Manual entry and file
 * import both check each serial/key pair through a SysHashRoot and pass it to dodajKljuc, which
 * rejects keys already present and collects serials that fail. The licenses collection is bound as
 * the grid's data source on load, so adds and deletes change it in place and the grid is refreshed
 * afterwards. Deleting relies on a prior right-click that records the clicked view and row handle.
 */
#region

using System.Linq;

#endregion

namespace Manager
{
    using System;
    using System.Drawing;
    using System.Collections.Generic;
    using System.Text;
    using System.Windows.Forms;
    using System.IO;
    using System.Text.RegularExpressions;

    using DevExpress.Utils;
    using DevExpress.XtraEditors;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.Grid;
    using DevExpress.XtraGrid.Views.Grid.ViewInfo;
    using DevExpress.XtraBars;

    using ResourceDealer.Properties;

    using Util;
    using Util.Exceptions;

    using global::AppUtility;
    using global::AppUtility.Licenses;

    using Manager.WindowsComponents;
    using Manager.Main.Communication;

    public partial class LicenseManager : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Starts as an empty collection, so the grid still gets a non-null source if loading the
        /// shared list throws in LicenseManager_Load.
        /// </summary>
        private LicenseCollection licenses = new LicenseCollection();
        private NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Row handle under the last right-click in a detail view, or -1 when that click missed a
        /// row; btnDeleteLicense_ItemClick acts only when it is not -1.
        /// </summary>
        private int selectedRowHandler = -1;
        /// <summary>
        /// The detail view that received that right-click, kept so the row handle is resolved
        /// against the same view it came from.
        /// </summary>
        private GridView selectedView = null;

        public LicenseManager()
        {
            this.InitializeComponent();
        }

        public void HideSyncLicButton()
        {
            this.btnSyncLic.Visible = false;
        }

        private void btnAddNewLicense_Click(object sender, EventArgs e)
        {
            // Both fields must be non-empty; otherwise the click is ignored without any message.
            if (string.IsNullOrEmpty(this.txtKey.Text) || string.IsNullOrEmpty(this.txtSerial.Text))
            {
                return;
            }

            this.AddLicense(this.txtSerial.Text, this.txtKey.Text);
        }

        private void AddLicense(string ser, string kljuc)
        {
            var invalidLicenses = new StringBuilder();

            using (var syshashRoot = new SysHashRoot())      
            {
                try
                {
                    // dodajKljuc returns 0 only for a key already in the collection, after queuing
                    // its own error message; returning here leaves the method, so the grid refresh
                    // at the end is skipped too.
                    if (this.dodajKljuc(invalidLicenses, syshashRoot, ser.Trim(), kljuc.Trim()) == 0)
                    {
                        return;
                    }

                    storeLicenses();

                    // A pair that failed validation or was refused by licenses.Add is listed in
                    // invalidLicenses rather than thrown, so its serial is reported here and the
                    // inputs stay in the boxes for correction.
                    if (invalidLicenses.Length != 0)
                        this.Invoke(new Action(() => Prompt.ShowMessageBoxError(string.Format(Messages.LicensesInvalid, invalidLicenses.ToString()))));
                    else
                    {
                        this.Invoke(new Action(() => Prompt.ShowMessageBoxInfo(Messages.ThanxForPurchase)));
                        this.txtKey.Text = string.Empty;
                        this.txtSerial.Text = string.Empty;
                        this.btnStatus.Image = new Bitmap(24, 24);
                    }
                }
                catch (MessageBoxException mbe)
                {
                    // A MessageBoxException carries text meant for the user; after showing it, the
                    // key box gets focus with its whole text selected so it can be retyped.
                    Prompt.ShowMessageBoxInfo(mbe.Message);
                    this.txtKey.Focus();
                    this.txtKey.Select(0, this.txtKey.Text.Length);
                }
                catch (Exception)
                {

                }
            }

            this.gridLicenses.RefreshDataSource();
        }

        private void storeLicenses()
        {
        }

        private void txtKey_Leave(object sender, EventArgs e)
        {
            // With either field empty, the status icon is reset to a blank 24x24 bitmap instead of
            // showing a verdict.
            if (string.IsNullOrEmpty(this.txtKey.Text) || string.IsNullOrEmpty(this.txtSerial.Text))
            {
                this.btnStatus.Image = new Bitmap(24, 24);
                return;
            }

            using (var syshashRoot = new SysHashRoot())
            {
                // A result of 1 means the pair is valid and shows image 0, the check mark; any
                // other value shows image 1, the delete icon.
                if (syshashRoot.AliJeKljucPravilen(this.txtSerial.Text, this.txtKey.Text) == 1)
                {
                    this.btnStatus.Image = this.imageCollection24.Images[0];
                }
                else
                {
                    this.btnStatus.Image = this.imageCollection24.Images[1];
                }
            }
        }

        private void LicenseManager_Load(object sender, EventArgs e)
        {
            try
            {
                // Replaces the empty initial collection with the one held by the shared
                // FeatureSetList instance.
                licenses = Manager.AppUtility.Licenses.FeatureSetList.Instance.Licenses;
            }
            catch
            {
                MLogger.WriteError("Error on Load License Manager");
            }

            this.gridLicenses.DataSource = licenses;
        }

        private void btnImportLicenses_Click(object sender, EventArgs e)
        {
            string[] pathToLicense = null;

            var invalidLicenses = new StringBuilder();

            using (var openFileDialog1 = new OpenFileDialog
            {
                Filter = "License files (*.lic)|*.lic",
                Multiselect = true,
            })
            {
                if (openFileDialog1.ShowDialog() == DialogResult.Cancel)
                {
                    return;
                }

                // Several .lic files may be chosen; all of them are read after the dialog has been
                // disposed.
                pathToLicense = openFileDialog1.FileNames;
            }

            try
            {
                using (var syshashRoot = new SysHashRoot())
                {
                    foreach (var path in pathToLicense)
                    {
                        foreach (var line in File.ReadAllLines(path))
                        {
                            // Each line is expected as serial;key. A line without a ';' makes l[1]
                            // throw, and the outer catch turns that into the import error message,
                            // while pairs added before it stay in the collection.
                            var l = line.Split(new[] { ';' });
                            if (this.dodajKljuc(invalidLicenses, syshashRoot, l[0], l[1]) == 0)
                            {
                                // A duplicate key stops the whole import: the remaining lines and
                                // files are skipped and no summary message is shown.
                                return;
                            }
                        }
                    }
                }

                storeLicenses();

                if (invalidLicenses.Length == 0)
                    this.Invoke(new Action(() => Prompt.ShowMessageBoxInfo(Messages.ThanxForPurchase)));
                else
                    this.Invoke(new Action(() => Prompt.ShowMessageBoxError(string.Format(Messages.LicensesInvalid, invalidLicenses.ToString()))));
            }
            catch
            {
                this.Invoke(new Action(() => Prompt.ShowMessageBoxError(Messages.LicensesImportError)));
            }
        }

        /// <summary>
        /// Checks one serial/key pair and adds it as "serial;key"; it returns 0 only when the key
        /// is already present and 1 otherwise. For example, an invalid pair appends its trimmed
        /// serial to invalidLicenses and still returns 1, so callers go on to the next pair.
        /// </summary>
        private int dodajKljuc(StringBuilder invalidLicenses, SysHashRoot syshashRoot, string serijska, string kljuc)
        {
            if (syshashRoot.AliJeKljucPravilen(serijska.Trim(), kljuc.Trim()) == 1)
            {
                if (licenses.ContainsLicenseKey(kljuc.Trim()))
                {
                    // BeginInvoke queues the message, so the caller gets 0 without waiting for the
                    // message box to close.
                    this.BeginInvoke(new Action(() => Prompt.ShowMessageBoxError(string.Format(Messages.LicenseAlreadyEntered, serijska.Trim()))));
                    return 0;
                }

                // licenses.Add signals refusal through its bool result; the serial is then listed
                // as invalid, just like a pair that failed validation.
                if (!licenses.Add(serijska.Trim() + ";" + kljuc.Trim()))
                {
                    invalidLicenses.AppendLine(serijska.Trim());
                }
            }
            else
            {
                invalidLicenses.AppendLine(serijska.Trim());
            }

            return 1;
        }

        private void btnSyncLic_Click(object sender, EventArgs e)
        {
            try
            {
                // The sequence is built from the SynchronizeLic resource and shown in a modal
                // CommunicationDialog; the grid is repainted afterwards whether or not this
                // succeeded.
                IStepSequence branilo = new ReadInstrumentDataSequence(Resources.SynchronizeLic);
                this.Invoke(new Action(() =>
                {
                    using (var dialog = new Communication.CommunicationDialog(branilo))
                        dialog.ShowDialog();
                }
                                         ));
            }
            catch
            {
                Prompt.ShowMessageBoxError(Messages.ErrorSyncLic);
                MLogger.WriteError("Error synchronizing licenses");
            }
            this.gridLicenses.Refresh();
        }

        private void licenseKeysView_MouseDown(object sender, MouseEventArgs e)
        {
            // Reset on every mouse press, so a left click, or a right click off a row, leaves
            // nothing for the delete command to act on.
            selectedRowHandler = -1;

            if (e.Button == MouseButtons.Right)
            {
                // sender is the detail view instance that was clicked, and GetRow must later be
                // called on that same instance.
                selectedView = (GridView)sender;
                GridHitInfo info = selectedView.CalcHitInfo(e.X, e.Y);

                if (info.HitTest == GridHitTest.Row || info.HitTest == GridHitTest.RowCell)
                {
                    selectedRowHandler = info.RowHandle;
                    popupMenu1.ShowPopup(this.PointToScreen(e.Location));
                }
            }
        }

        private void btnDeleteLicense_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (selectedRowHandler != -1)
            {
                try
                {
                    // The key is removed from the LicenseKeys list of the license that owns it,
                    // which drops it from the detail level once the grid refreshes; any exception
                    // is only logged.
                    var lk = selectedView.GetRow(selectedRowHandler) as LicenseKey;
                    lk.InstrLicense.LicenseKeys.Remove(lk);
                    this.gridLicenses.Refresh();
                }
                catch
                {
                    MLogger.WriteError("Delete license was not succesfull");
                }

                storeLicenses();
            }
        }

        private void licenseKeysView_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            // Only the key column is reformatted; other cells keep their default text.
            if (e.Column.Name.Equals("colKey"))
            {
                LicenseKey lk = null;

                try
                {
                    lk = (sender as GridView).GetRow(e.RowHandle) as LicenseKey;
                }
                catch
                {
                    return;
                }

                // Inserts a dash after every full group of five characters and then drops a
                // trailing one: "ABCDEFGHIJ" becomes "ABCDE-FGHIJ-" and then "ABCDE-FGHIJ", while
                // "ABCDEFG" becomes "ABCDE-FG". Only DisplayText changes, not the stored key.
                var tmpstr = Regex.Replace(lk.Key, ".{5}", "$0-");

                if (tmpstr.EndsWith("-")) tmpstr = tmpstr.Remove(tmpstr.Length - 1);

                e.DisplayText = tmpstr;
            }
        }
    } 
}

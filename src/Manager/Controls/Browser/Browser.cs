/*
 * Hosts one tree datasource in a DevExpress form and handles saving it to a file. Closing the form
 * asks to save when the datasource is marked modified. Saving uses a dialog to choose the target
 * file when the current file is missing or virtual, or when a Save As is requested, and it refuses
 * paths already open in another BaseBrowser child of the MainForm. Before writing, the overridable
 * ReSortXMLElements hook runs and instruments are added to the XML. The datasource then saves, its
 * modified flag clears and the path joins the recent-files list. Subclasses fill in the empty
 * hooks.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;

using DevExpress.XtraEditors;
using Manager.AppUtility;
using Manager.Database;
using Manager.Database.GUIDataHelper;
using Manager.DevHelper;
using Manager.Helpers;
using Manager.Util;
using Manager.WindowsComponents;
using ResourceDealer.Properties;

namespace Manager.Controls.Browser
{
    public class Browser : XtraForm,IBrowser
    {
        #region Properties and fields

        /// <summary>
        /// Wrapper property. Return currently selected properties
        /// </summary>
        public SelectedProperties PropertyItems
        {
            get { return propertyItems; }
            set{propertyItems = value;}
        }

        /// <summary>
        /// Starts with an empty instance so reads before any assignment get an object rather than
        /// null.
        /// </summary>
        private SelectedProperties propertyItems = new SelectedProperties();

        /// <summary>
        /// Wrapper property for TreeView current treaeview datasource
        /// </summary>
        public ListTreeViewData DatasourceTv
        {
            get { return datasourceTv; }
            set { datasourceTv = value; }
        }

        /// <summary>
        /// Same default as above; the closing and saving code read this field through DatasourceTv.
        /// </summary>
        private ListTreeViewData datasourceTv = new ListTreeViewData();
        #endregion    
        private IContainer components;

        #region Constructors and destructor

        public Browser()
        {
            InitializeComponent();
        }
        #endregion
        #region Private methods

        /// <summary>
        /// Closing event. It check  if document should be saved 
        /// if so, show dialog to save it.
        /// </summary>

        private void Browser_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing is allowed unless a branch below cancels it.
            e.Cancel = false;

            try
            {


                if (DatasourceTv.Modified)
                {
                    // Yes saves, No discards the changes, Cancel keeps the form open.
                    DialogResult dlr = XtraMessageBox.Show(
                      string.Format(ResourceDealer.Properties.Messages.FileWasModifed + Environment.NewLine + ResourceDealer.Properties.Messages.FileWantToSave, Text),
                      ResourceDealer.Properties.Resources.FileModified, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);

                    if (dlr == DialogResult.Yes)
                    {
                        // Passing false shows the dialog only when the file is missing or virtual;
                        // a cancelled dialog or a failed check returns false and the close is
                        // cancelled.
                        if (!SaveDatabase(false, DatasourceTv))
                        {
                            e.Cancel = true;
                            return;
                        }

                        DatasourceTv.Modified = false;
                       
                        DatasourceTv.FileArchiveInfo.Dispose();
                        return;
                    }
                    else if (dlr == DialogResult.Cancel)
                    {
                        e.Cancel = true;
                        return;
                    }
                    else if (dlr == DialogResult.No)
                    {
                       
                        DatasourceTv.FileArchiveInfo.Dispose();
                    }

                }
            }
            finally
            {
                // Whenever the form actually closes, the archive info is released, including when
                // nothing was modified.
                if (!e.Cancel && DatasourceTv.FileArchiveInfo != null)
                {
                    DatasourceTv.FileArchiveInfo.Dispose();
                }
            }

        }

        private void Browser_FormClosed(object sender, FormClosedEventArgs e)
        {
           

        }

        #endregion

        /// <summary>
        /// Save file, always showing the save dialog
        /// </summary>
        public virtual void SaveDatabase()
        {
            // Save As: forces the dialog even when the current file exists.
            SaveDatabase(true, DatasourceTv);
        }

        /// <summary>
        /// Save fiele
        /// </summary>
        /// <param name="showSaveDialog">shows saveto dialog</param>
        public virtual bool SaveDatabase(bool showSaveDialog,ListTreeViewData datasource)
        {
            // FileInfo caches its state, so refreshing makes Exists reflect the disk now.
            datasource.FileArchiveInfo.FileInfo.Refresh(); 

            bool cycle = true;
            if (!datasource.FileArchiveInfo.FileInfo.Exists || DatasourceTv.FileArchiveInfo.IsVirtual || showSaveDialog)
            {
                using (var fileDialog = new SaveFileDialog())
                {
                    // Repeats the dialog until the user picks a path not open in another tab, or
                    // cancels, which returns false.
                    while (cycle)
                    {
                        fileDialog.DefaultExt = Constants.ZIP_FILE_EXTENSION;
                        fileDialog.AddExtension = true;

                        fileDialog.Filter = string.Format("Data Files ({0})|*{0}", Constants.ZIP_FILE_EXTENSION);

                        // Suggests the window title with asterisks removed as the file name.
                        fileDialog.FileName = Text.Replace("*", "");


                        // Initial directory path
                        if(Manager.AppUtility.Settings.Default.UseDatabasePathFolder)
                        {
                            fileDialog.InitialDirectory = Manager.AppUtility.Settings.Default.DatabasePathFolder;
                        }
                        else
                        {
                            fileDialog.InitialDirectory = CommonData.GetMyDocumentsFolder();
                        }

                        if (fileDialog.ShowDialog() == DialogResult.OK)
                        {
                            // Appends the archive extension when the trimmed name does not already
                            // end with it, comparing in lower case.
                            var fi = new FileInfo(fileDialog.FileName.Trim().ToLower().EndsWith(Constants.ZIP_FILE_EXTENSION) ?
                                fileDialog.FileName.Trim() :
                                fileDialog.FileName.Trim() + Constants.ZIP_FILE_EXTENSION);

                            foreach (var child in (MdiParent as MainForm).MdiChildren)
                            {
                                // Check if this file is open in other tabs
                                try
                                {
                                    // A matching path, compared ignoring case, means another tab
                                    // owns the file, so the warning shows and the loop breaks with
                                    // cycle true to reopen the dialog; otherwise cycle turns
                                    // false.
                                    if (child is BaseBrowser && string.Equals((child as BaseBrowser).DatasourceTv.FileArchiveInfo.FileInfo.FullName, fi.FullName, StringComparison.OrdinalIgnoreCase))
                                    {
                                        XtraMessageBox.Show(Messages.FileAlreadyOpened,
                                                       Resources.WarningCaption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                        cycle = true;
                                        break;
                                    }

                                    cycle = false;
                                }
                                catch
                                {
                                    // Any exception while inspecting the tabs aborts the save.
                                    MLogger.WriteError("Database save error");
                                    return false;
                                }
                            }

                            if (cycle) continue;
                            // The chosen file becomes the datasource's target, and its name is
                            // copied to the datasource and the window title.
                            datasource.FileArchiveInfo.FileInfo = fi;
                            datasource.Name = datasource.FileArchiveInfo.FileInfo.Name;
                            Text = datasource.FileArchiveInfo.FileInfo.Name;
                        }
                        else
                        { return false;}
                    }

                }

            }

            
            try
            {
                // The subclass hook runs before instruments are written so the saved XML reflects
                // both; an exception here is only logged and the save continues.
                ReSortXMLElements();
                datasource.AddInstrumentsToXML();
            }
            catch(Exception ex)
            {MLogger.Logger.Error("Document can not be saved: " + ex.StackTrace);}
      
            

            // Save the XML document file

            using (new WaitCursor())
            {
                // Clearing IsVirtual lets later plain saves write straight to this file without a
                // dialog; clearing Modified stops the closing prompt.
                datasource.FileArchiveInfo.IsVirtual = false;
                datasource.Save();
                datasource.Modified = false;
                SettingsHelper.AddFileToRecentOpened(datasource.FileArchiveInfo.FileInfo.FullName);
            }

            return true;
        }

        /// <summary>
        /// Empty by default; overrides reorder the XML before it is saved.
        /// </summary>
        protected virtual void ReSortXMLElements()
        {
        }

        /// <summary>
        /// Empty by default for subclasses to override.
        /// </summary>
        public virtual void DeleteSelectedNodes()
        {
        }

        protected IEnumerable<XElement> GetObjects(string id)
        {
            // Returns every descendant of the XML data whose Id attribute equals the given id,
            // compared as an exact string.
            return from b in DatasourceTv.XDataSource.XData.Descendants() where b.Attribute(MStructure.Id.ToString()).Value == id select b;
        }


        #region Windows components

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Releases designer components only on an explicit dispose, not from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Browser));
            this.SuspendLayout();
            // 
            // Browser
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Name = "Browser";
            this.FormClosing += new FormClosingEventHandler(this.Browser_FormClosing);
            this.FormClosed += new FormClosedEventHandler(this.Browser_FormClosed);
            this.ResumeLayout(false);
        }
        #endregion
    }
}

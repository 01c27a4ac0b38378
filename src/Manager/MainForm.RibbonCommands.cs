/*
 * Handles the ribbon commands of the main MDI form. Most handlers work on the active child window,
 * cast to BaseBrowser, and several cast it without checking, so they need a browser to be active.
 * Adding a structure element goes through the browser's UserActionManager as an undoable action.
 * Excel and XML export first pass a license check built from the instruments behind the
 * measurements. Download, upload and instrument info run step sequences inside a
 * CommunicationDialog. Connect reads the instrument and its storage blocks through two
 * AggregatorInterface sessions before opening ConnectForm.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using Manager.AppUtility;
using Manager.Controls;
using Manager.Controls.Browser;
using Manager.Communication;
using Manager.Database;
using Manager.Database.GUIDataHelper;
using Manager.Database.Interfaces;
using Manager.Database.StructureHelper;
using Manager.DevHelper;
using Manager.ExtendedControls;
using Manager.Main;
using Manager.Main.Communication;
using Manager.ReportWizard;
using Manager.Util;
using Manager.Util.Exceptions;
using Manager.Util.UndoRedo;
using Manager.WindowsComponents;
using InterLayer.BaseClasses;
using InterLayer.DBParameters.DataSets.DataBaseBase;
using PhyInterface.Aggregator;
using PhyInterface.BaseStructures;
using PhyInterface.StructureTranslator.BaseObjectsAndInterfaces;
using PhyInterface.StructureTranslator.BaseObjectsAndInterfaces.Ipp;
using global::AppUtility.Licenses;
using ResourceDealer.Properties;
using System.Linq.Expressions;
using Manager.Main.ApplicationStructureTranslator;
using DevExpress.XtraBars;

namespace Manager
{
    /// <summary>
    /// Class with all needed functionality.
    /// It's basically should be thin and delegate all functionality to other interface classes.
    /// </summary>
    public partial class MainForm : RibbonForm
    {
        #region Private Methods
        /// <summary>
        /// Item ClickEvent - Add a new Structure Element.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void item_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Adds a new structure element to the active browser; when the active child is not a
            // BaseBrowser, or there is none, the click does nothing.
            var browser = base.ActiveMdiChild as BaseBrowser;

            if (browser == null)
            {
                return;
            }

            // Get unique ID
            string guid = DatabaseUtils.GetUniqueKey();

            string parentId = "";
            browser.GetTreeList().Focus();

            // Calculate Parent Id
            if (browser.GetTreeList().FocusedNode != null && ((StructureButton)e.Item).DataObject.Parents.Count != 0)
            {
                // The new object becomes a child of the focused record only when a node is focused
                // and the button's data object lists at least one parent; the focused record's Id
                // is then the parent id.
                parentId = ((ITreeViewData)((TreeList)browser.GetTreeList()).GetDataRecordByNode(browser.GetTreeList().FocusedNode)).Id;
            }
            else
            {
                // "-1" marks a root-level object; the same value is tested below to choose how the
                // new name is searched.
                parentId = "-1";
            }

            // Find Name for New Structure
            string objName = "???";

            // The cast assumes every item wired to this handler is a StructureButton; any other
            // item type throws here.
            StructureButton btn = (StructureButton)e.Item;

            // Id and parent come from the fresh unique key and the computed parent; ObjectID takes
            // the button's data object Id, so every object created from the same button shares
            // that value.
            var newSO = new TVDStructureObject(guid, parentId);
            newSO.ObjectID = btn.DataObject.Id;

            if (parentId.Equals("-1"))
            {
                // The base name is the name CStructureNames registers for the data object Id, or
                // the button caption when that lookup returns null; the last argument is true only
                // for root-level objects.
                objName = browser.findNameForNewObject((CStructureNames.GetName(btn.DataObject.Id) ?? btn.DataObject.Caption), 1, true);
            }
            else
            {
                objName = browser.findNameForNewObject((CStructureNames.GetName(btn.DataObject.Id) ?? btn.DataObject.Caption), 1, false);
            }

            newSO.Name = objName;

            // Create TVD object with XmlElement
            newSO.CreateXMLElement();

            // Both lambdas capture browser, so undo works on the window that was active at click
            // time even if another window is active when undo runs; value and newSO are the same
            // object here.
            Func<TVDStructureObject, bool> doAction = (value) =>
            {
                // Add to Tree
                browser.DatasourceTv.Add(newSO);

                // Reorganize view
                browser.FindAndRelocateNode(value.Id, StructureObjectDataType.TvdWithoutData);

                // The node is looked up by its Id after relocation, because FindAndRelocateNode
                // may have moved it from where Add placed it.
                MyTreeList tl = browser.GetTreeList();

                TreeListNode addedNode = tl.FindNodeByFieldValue("Id", value.Id);

                // For a child object, focus moves to its parent so that expanding it shows the new
                // node; for a root object focus stays on the current node, and that node is
                // expanded instead.
                if (addedNode.ParentNode != null)
                {
                    tl.FocusedNode = addedNode.ParentNode;
                }

                tl.FocusedNode.Expanded = true;

                return true;
            };

            // Undo finds the node by the same Id and removes it only through the tree's
            // DeleteNode; it does not touch DatasourceTv directly.
            Func<TVDStructureObject, bool> undoAction = (value) =>
            {
                TreeList tl = browser.GetTreeList();

                TreeListNode addedNode = tl.FindNodeByFieldValue("Id", value.Id);

                tl.DeleteNode(addedNode);
                return true;
            };

            // The insertion runs through UserActionManager instead of calling doAction here, which
            // is what gives the manager the undoAction to use later; newSO is passed as both saved
            // values.
            browser.UserActionManager.Do(new UserActionWithSavedValues<TVDStructureObject, TVDStructureObject>(newSO, newSO, doAction, undoAction));
        }

        /// <summary>
        /// Change on Ribbon Tab
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RibbonCntrl_SelectedPageChanged(object sender, EventArgs e)
        {
            // Layout is resumed after the try/catch, so it resumes even when a step throws,
            // because every exception is caught and logged.
            this.SuspendLayout();

            try
            {
                // Pages are told apart by their string Tag; a page without one yields null, Equals
                // then throws, and the catch below logs the error.
                string ribbonName = (sender as RibbonControl).SelectedPage.Tag as string;

                // Home and Structure share this path: paste and edit buttons are re-evaluated
                // against the active browser's selection, the panel and button groups are
                // refreshed, and the toolbar links are shown again.
                if (ribbonName.Equals("Home") || ribbonName.Equals("Structure"))
                {
                    BaseBrowser activeBrowser = this.ActiveMdiChild as BaseBrowser;
                    if (activeBrowser != null)
                    {
                        // Set enable or disable that button with each ribbon change
                        this.bbiPaste.Enabled = SelectedDataHelper.AllowPaste(
                            activeBrowser.DatasourceTv.Header.DatabaseRegion,
                            activeBrowser.SelectedElement,
                            ((TreeList)activeBrowser.GetTreeList()).FocusedNode);

                        // Edit buttons are enabled from the same selected element and focused node
                        // used for the paste check above, so both stay consistent after each page
                        // change.
                        setEditButtonsEnabled(activeBrowser.SelectedElement, ((TreeList)activeBrowser.GetTreeList()).FocusedNode);

                        activeBrowser.GetTreeList().Focus();
                    }

                    ShowPanel(ribbonName, false);

                    HideShowStructureItemsBtns();

                    HideShowFunctionsBtns();

                    HideShowInspectionButtons();

                    EnableUpperStaticBar(true);

                    // Switching to Home or Structure commits pending list organizer edits, even
                    // when the previous page was not the Lists Organizer.
                    listOrganizer1.CommitChanges();
                }
                else if (ribbonName.Equals("Lists Organizer"))
                {
                    // On the Lists Organizer page the quick access toolbar links are hidden, and
                    // the organizer panel is shown.
                    if (this.ActiveMdiChild is BaseBrowser)
                    {
                        (this.ActiveMdiChild as BaseBrowser).Focus();
                    }

                    EnableUpperStaticBar(false);

                    ShowPanel(ribbonName, true, false);
                }
                else if (!(ribbonName.Equals("Debug") || ribbonName.Equals("Settings")))
                {
                    {
                        // Any other page shows its own panel; Debug and Settings fall through with
                        // no change here.
                        ShowPanel(ribbonName, true, false);
                    }
                }
            }
            catch (Exception ex)
            {
                MLogger.WriteError("Error on SelectedPageChanged-->", ex);
            }

            this.ResumeLayout();
            // Refresh repaints the form once, after all the panel and button changes above have
            // been applied together.
            this.Refresh();
        }

        /// <summary>
        /// Enable or disable ribbon item links for the Upper static bar.
        /// </summary>
        /// <param name="enable">True to visible buttons.</param>
        private void EnableUpperStaticBar(bool enable)
        {
            // Only link visibility changes; the items behind the links stay on the toolbar, and
            // passing true later shows them again.
            foreach (BarItemLink link in this.ribbonControl.Toolbar.ItemLinks)
            {
                link.Visible = enable;
            }
        }

        /// <summary>
        /// Show dialog for settings.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bbiSettings_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The dialog result is ignored, so after the settings form closes the button groups,
            // the list organizer and the MDI activation logic are always re-run, letting the UI
            // pick up any changed settings.
            AddNewMDI("Welcome");
            using (SettingsForm form = new SettingsForm())
            {
                form.ShowDialog();
            }

            // Update all items
            HideShowStructureItemsBtns();
            HideShowFunctionsBtns();
            HideShowInspectionButtons();
            this.listOrganizer1.ListOrganizer_Load(null, null);
            MainForm_MdiChildActivate(null, null);
        }

        /// <summary>
        /// Applies locale to Tool Strip.
        /// </summary>
        /// <param name="resources">Resources</param>
        /// <param name="ctls">Tool strips controlers.</param>
        private void applyResources(ComponentResourceManager resources, Control.ControlCollection ctls)
        {
            // Walks the control tree depth first: each control takes the resources keyed by its
            // Name, and then its children are processed recursively.
            foreach (Control ctl in ctls)
            {
                resources.ApplyResources(ctl, ctl.Name);
                applyResources(resources, ctl.Controls);
            }
        }

        /// <summary>
        /// Reset the selected list to default values.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bbiErase_ItemClick(object sender, ItemClickEventArgs e)
        {
            XtraMessageBox.AllowCustomLookAndFeel = true;
            // Only OK erases the list; Cancel or closing the box leaves it unchanged.
            if (XtraMessageBox.Show(Messages.DataResetToDefault, Resources.WarningCaption, MessageBoxButtons.OKCancel) == DialogResult.OK)
            {
                listOrganizer1.EraseSelectedList();
            }
        }

        /// <summary>
        /// Merge files.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnMerge_ItemClick(object sender, ItemClickEventArgs e)
        {
            ListTreeViewData mergedTvd = null;
            using (MergeFilesForm mergeFilesForm = new MergeFilesForm())
            {
                // The dialog result is not checked; the form's MergeSucceded flag and a non-null
                // MergedTVD decide. The result is read before the using block disposes the form.
                mergeFilesForm.ShowDialog();

                mergedTvd = mergeFilesForm.MergedTVD;

                if (mergeFilesForm.MergeSucceded && mergedTvd != null)
                {
                    AddNewMDIAndOpen(mergedTvd);
                }
            }
        }

        /// <summary>
        /// Export to Excel.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bbiExportToExcel_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Nothing happens unless the active child is a browser.
            if (ActiveMdiChild is BaseBrowser)
            {
                try
                {
                    var browser = ActiveMdiChild as BaseBrowser;

                    // Builds a serial and profile-code pair for every TVDMeasurement; Tuple
                    // compares by value, so Distinct collapses duplicates. For example, three
                    // measurements from one instrument give one pair. The query runs only at
                    // ToList.
                    var instrumentInfos = from x in browser.DatasourceTv
                                          where x is TVDMeasurement
                                          select new Tuple<string, string>(x.GetInstrumentInfo().Serial, x.GetInstrumentInfo().ProfilCode);

                    // When the EXPORT check fails, a MessageBoxException is thrown; its catch
                    // below shows the message as information and does not log it.
                    if (new LicenseTable(instrumentInfos.Distinct().ToList(), FeatureName.EXPORT).PreveriNaborDovoljenj() == false)
                    {
                        throw new MessageBoxException(Messages.NotEnoughPrivileges);
                    }

                    string path = "";

                    using (SaveFileDialog saveFileDialog = new SaveFileDialog())
                    {
                        // The FileOk handler keeps the dialog open until the chosen name ends with
                        // the default extension, so an Excel path never needs fixing afterwards.
                        saveFileDialog.FileOk += dialog_FileOk;
                        saveFileDialog.DefaultExt = ".xlsx";
                        saveFileDialog.Filter = "Excell files (*.xlsx)|*.xlsx";

                        saveFileDialog.SupportMultiDottedExtensions = true;
                        saveFileDialog.AddExtension = true;


                        // The starting folder is the configured database folder when that setting
                        // is on, otherwise the user's documents folder.
                        if (Manager.AppUtility.Settings.Default.UseDatabasePathFolder == true)
                        {
                            saveFileDialog.InitialDirectory = Manager.AppUtility.Settings.Default.DatabasePathFolder;
                        }
                        else
                        {
                            saveFileDialog.InitialDirectory = CommonData.GetMyDocumentsFolder();
                        }


                        // Any result other than Cancel is treated as confirmation of the chosen
                        // name.
                        if (saveFileDialog.ShowDialog() != DialogResult.Cancel)
                        {
                            path = saveFileDialog.FileName;
                        }
                        else
                        {
                            // Returning inside the using block disposes the dialog, and the export
                            // is skipped.
                            return;
                        }
                    }

                    // ActiveMdiChild is read again here rather than reusing browser; both refer to
                    // the same window unless the active child changed while the dialog was open.
                    new Exporter((base.ActiveMdiChild as BaseBrowser).DatasourceTv).ToExcel(path);
                }
                catch (MessageBoxException ex)
                {
                    Prompt.ShowMessageBoxInfo(ex.Message);
                }
                catch (Exception exc)
                {
                    // The error box is queued with BeginInvoke, so it appears after this handler
                    // returns; the exception is logged at once.
                    this.BeginInvoke(new Action(() =>
                    {
                        Prompt.ShowMessageBoxError(Messages.SavingError);
                    }));
                    MLogger.WriteError("Error on Export To Excell button click", exc);
                }
            }
        }

        /// <summary>
        /// Dialog FileOk event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dialog_FileOk(object sender, CancelEventArgs e)
        {
            // Setting Cancel keeps the save dialog open so the user can correct the name. For
            // example, "results.xls" fails the check because it does not end with the default
            // extension.
            SaveFileDialog saveFileDialog = sender as SaveFileDialog;
            if (!saveFileDialog.FileName.EndsWith("." + saveFileDialog.DefaultExt))
            {
                // The warning is queued with BeginInvoke, so it shows after FileOk has returned
                // rather than inside the dialog's validation.
                this.BeginInvoke(new Action(() =>
                {
                    Prompt.ShowMessageBoxWarning(Messages.WrongExtension);
                }));
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Export to XML
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bbiExportToXML_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Same license gate as the Excel export, with two differences: the dialog sets no
            // starting folder and no FileOk check, and a missing extension is appended instead of
            // rejected.
            if (ActiveMdiChild is BaseBrowser)
            {
                try
                {
                    var browser = ActiveMdiChild as BaseBrowser;

                    var instrumentInfos = from x in browser.DatasourceTv
                                          where x is TVDMeasurement
                                          select new Tuple<string, string>(x.GetInstrumentInfo().Serial, x.GetInstrumentInfo().ProfilCode);

                    if (new LicenseTable(instrumentInfos.Distinct().ToList(), FeatureName.EXPORT).PreveriNaborDovoljenj() == false)
                    {
                        throw new MessageBoxException(Messages.NotEnoughPrivileges);
                    }

                    string path = "";

                    using (SaveFileDialog saveFileDialog = new SaveFileDialog())
                    {
                        saveFileDialog.DefaultExt = ".xml";
                        saveFileDialog.Filter = "XML files (*.xml)|*.xml";
                        saveFileDialog.SupportMultiDottedExtensions = true;
                        saveFileDialog.AddExtension = true;

                        if (saveFileDialog.ShowDialog() != DialogResult.Cancel)
                        {
                            path = saveFileDialog.FileName;

                            // For example, a chosen name "data" gets "." and the default extension
                            // appended before the export runs.
                            if (!path.EndsWith("." + saveFileDialog.DefaultExt))
                            {
                                path += "." + saveFileDialog.DefaultExt;
                            }
                        }
                        else
                        {
                            return;
                        }
                    }

                     // Unlike the Excel export there is no MessageBoxException catch here, so a
                     // privilege failure reaches the general handler below, which shows the saving
                     // error and logs it.
                     new Exporter((base.ActiveMdiChild as BaseBrowser).DatasourceTv).ToXML(path);
                }
                catch (Exception exc)
                {
                    this.BeginInvoke(new Action(() =>
                    {
                        Prompt.ShowMessageBoxError(Messages.SavingError);
                    }));
                    MLogger.WriteError("Error on Export To XML button click", exc);
                }
            }
        }

        /// <summary>
        /// Cut the currently Selected Tree Node.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bbiCut_ItemClick(object sender, ItemClickEventArgs e)
        {
            ((BaseBrowser)this.ActiveMdiChild).SetCopiedNode(true);
        }

        /// <summary>
        /// Paste the currently Selected Tree Node.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bbiPaste_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The two paste handlers differ only in the flag passed to PasteCopiedNode; the wait
            // cursor is shown for the whole paste.
            using (new WaitCursor())
            {
                ((BaseBrowser)this.ActiveMdiChild).PasteCopiedNode(true);
            }
        }

        /// <summary>
        /// Paste the currently Selected Tree Node.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnPasteAsSame_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Same as the handler above, but passes false to PasteCopiedNode.
            using (new WaitCursor())
            {
                ((BaseBrowser)this.ActiveMdiChild).PasteCopiedNode(false);
            }
        }

        /// <summary>
        /// Copy the currently Selected Tree Node.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bbiCopy_ItemClick(object sender, ItemClickEventArgs e)
        {
            ((BaseBrowser)this.ActiveMdiChild).SetCopiedNode(false);
        }

        /// <summary>
        /// Delete all Selected Nodes.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void deleteBarButtonItem1_ItemClick(object sender, ItemClickEventArgs e)
        {
            // A failure is only logged; the user is not told.
            try
            {
                ((BaseBrowser)this.ActiveMdiChild).DeleteSelectedNodes();
            }
            catch (Exception ex)
            {
                MLogger.WriteError("Error on Delete Selected Nodes", ex);
            }
        }

        /// <summary>
        /// Download data from the Device to the PC
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void downloadBtn_ItemClick(object sender, ItemClickEventArgs e)
        {
            // When a browser is active, the sequence is built on that browser's datasource;
            // otherwise a new sequence is created without one.
            try
            {
                IStepSequence step = null;

                if (this.ActiveMdiChild is BaseBrowser)
                {
                    step = new DownloadSequence(((BaseBrowser)this.ActiveMdiChild).DatasourceTv);
                }
                else
                {
                    step = new DownloadSequence();
                }

                // Control.Invoke from the thread that owns the form runs the delegate
                // synchronously, so the dialog is modal to this click.
                this.Invoke(new Action(() =>
                {
                    using (CommunicationDialog communication = new CommunicationDialog(step))
                    {
                        communication.ShowDialog();
                        // A new window opens only when the sequence returns at least one item and
                        // reports it as new data; the cast holds because step is always a
                        // DownloadSequence here.
                        if (step.DatasourceTV != null && step.DatasourceTV.Count > 0 && ((step as DownloadSequence).IsNewData))
                        {
                            using (new WaitCursor())
                            {
                              
                                this.Invoke(new Action(() =>
                                {
                                    // The downloaded datasource is flagged Modified so the new
                                    // window counts as unsaved; it is made an MDI child of this
                                    // form before Show.
                                    var viewControl = new TableViewControl();
                                    viewControl.DatasourceTv = step.DatasourceTV;
                                    viewControl.DatasourceTv.Modified = true;
                                    viewControl.Text = step.DatasourceTV.Name;
                                    viewControl.MdiParent = this;
                                   
                                 

                                    viewControl.Show();
                                                
                                    // The database region comes from the downloaded header, so
                                    // later region-dependent checks follow the new data; the
                                    // ribbon and the Explorer panel are then updated for it.
                                    Constants.SetCurrentRegion(viewControl.DatasourceTv.Header.DatabaseRegion);
                                    EnableRibbonButtons(0);

                                    ShowPanel("Explorer", false, true);
                                   
                                }));
                            }
                        }     
                       }
                }));
            }
            catch (Exception ex)
            {
                // Download errors are only logged.
                MLogger.Logger.Error("Error while downloading data", ex);
            }
        }
       
       
        /// <summary>
        /// Upload data from the PC to the Device
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void uploadBtn_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Unsaved changes must be stored before uploading; declining the question, or a Save
            // that returns false, stops the upload.
            bool doContinue = true;
            try
            {
                if (((BaseBrowser)this.ActiveMdiChild).DatasourceTv.Modified)
                {
                    doContinue = Prompt.ShowMessageBoxQuestion(Messages.DatabaseMustBeStored + Environment.NewLine + Messages.WantToContinue);
                    if (!doContinue || !Save())
                    {
                        return;
                    }
                }

                if (doContinue)
                {
                    // The upload list is the browser's children of type TVDStructureObject,
                    // collected before the dialog opens.
                    List<TransitionTreeObject> objects =
                        ((BaseBrowser)this.ActiveMdiChild).getTransitionTreeObjectChildren(typeof(TVDStructureObject));

                    this.Invoke(new Action(() =>
                    {
                        using (CommunicationDialog communication = new CommunicationDialog(
                            new UploadSequence(((BaseBrowser)this.ActiveMdiChild).DatasourceTv, objects)))
                        {
                            // Errors raised while the dialog runs are logged and reported to the
                            // user; errors before this point reach the outer catch, which only
                            // logs.
                            try
                            {
                                communication.ShowDialog();
                            }
                            catch (Exception dialogEx)
                            {
                                MLogger.WriteError("Error while uploading data", dialogEx);
                                Prompt.ShowMessageBoxError(Messages.ErrorDuringCommunicationOccured);
                                communication.Dispose();
                            }
                        }
                    }));
                }
            }
            catch (Exception ex)
            {
                MLogger.Logger.Error("Error while uploading data", ex);
            }
        }

        /// <summary>
        /// Connect to instrument.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnConnect_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The first session reads the instrument; if that gives nothing, a port search runs
            // and the read is tried once more. ConnectForm opens only when both that read and the
            // block listing in the second session succeed.
            StructureInstrument instrumentData = null;

            List<DropDownListValue<InstrumentStorageBlock>> blocks = new List<DropDownListValue<InstrumentStorageBlock>>();
            
            using (new WaitCursor())
            {
                using (AggregatorInterface aggregatorInterface = new AggregatorInterface())
                {
                    var instrumentInfoTranslator = aggregatorInterface.AggregatedTranslator.GetInstrumentInfo();

                    instrumentData = instrumentInfoTranslator.StructureInstrument;
                    if (instrumentData == null)
                    {
                        // Searches for a connected port with the given rate and the Bluetooth lag
                        // saved in the aggregator settings, so the repeated GetInstrumentInfo
                        // below can reach the device.
                        CommunicationHelper.FindConnectedPort(115200, aggregatorInterface.AggregatorSettings.SavedBlueToothLag);
                        instrumentInfoTranslator = aggregatorInterface.AggregatedTranslator.GetInstrumentInfo();

                        instrumentData = instrumentInfoTranslator.StructureInstrument;
                    }

                    // Still no instrument after the retry: an error is shown and the connect form
                    // is not opened.
                    if (instrumentData == null)
                    {
                        Manager.WindowsComponents.Prompt.ShowMessageBoxError(Manager.Main.ApplicationStructureTranslator.TranslatorExtensions.ToFormatedString(PhyInterface.StructureTranslator.BaseStructureObjectsAndInterfaces.Enteties.GeneralDownloadUploadErrors.WRONG_OR_CORRUPT_INSTRUMENT_DATA));
                        return;
                    }


                    // Older-generation instruments are refused with an information message.
                    if (!instrumentData.IsOldGenerationInstrument)
                    {
                        LicenseCollection dovoljenjaProgram = Manager.AppUtility.Licenses.FeatureSetList.Instance.Licenses;

                        // Gathers every license key the program holds for entries whose serial
                        // number matches the instrument, flattened across all matching entries.
                        List<string> licencesDevice = (from x in dovoljenjaProgram
                                                       where x.SerialNumber.Equals(instrumentData.SerialNumber)
                                                       select x).SelectMany(y => y.LicenseKeys.Select(yy => yy.Key)).ToList();

                        if (instrumentData.Licences != null)
                            foreach (String key in instrumentData.Licences.Select(x => x.Value))
                            {

                                // Inserts a dash after every five characters; for example
                                // "ABCDEFGHIJ" becomes "ABCDE-FGHIJ-", including the trailing
                                // dash.
                                String formattedKey = Regex.Replace(key, ".{5}", "$0-");
                                if (licencesDevice.Contains(formattedKey) == false)
                                {
                                }
                            }
                    }
                    else
                    {
                        Prompt.ShowMessageBoxInfo(Messages.NotAllowedOperationForInstrument);
                        return;
                    }
                }

                // A second session lists the storage blocks, after the first session has been
                // disposed.
                using (AggregatorInterface aggregatorInterface2 = new AggregatorInterface())
                {
                    List<InstrumentStorageBlock> instrumentDataCollectionsBlocks;
                    List<InstrumentStorageBlock> instrumentFilesAndFolders;

                    // Each query reports a status and fills its list through an out parameter;
                    // either list may come back null, which the checks below handle.
                    IppStatusHolder instrumentsProjectsAndBackupFilesStatus = aggregatorInterface2.AggregatorIppConnector.GetInstrumentsProjectsAndBackupFiles(out instrumentDataCollectionsBlocks);

                    IppStatusHolder instrumentsFilesAndFoldersStatus = aggregatorInterface2.AggregatorIppConnector.GetInstrumentsFoldersAndFiles(@".\__MOS__\TEMP_PC", out instrumentFilesAndFolders);

                    if (instrumentDataCollectionsBlocks != null)
                    {
                        // Each block is offered under its WholePath, with the block itself as the
                        // value, and both lists go into one combined list.
                        blocks.AddRange(instrumentDataCollectionsBlocks.Select(instrumentStorageBlock => new DropDownListValue<InstrumentStorageBlock>(instrumentStorageBlock.WholePath, instrumentStorageBlock)));
                    }
                    if (instrumentFilesAndFolders != null)
                    {
                        blocks.AddRange(instrumentFilesAndFolders.Select(instrumentStorageBlock => new DropDownListValue<InstrumentStorageBlock>(instrumentStorageBlock.WholePath, instrumentStorageBlock)));
                    }

                    String gettingFilesInfoError = String.Empty;

                    // Every query that did not finish adds a labelled line to the error text; any
                    // non-empty text is logged in full, only a generic error is shown, and connect
                    // stops.
                    if (instrumentsProjectsAndBackupFilesStatus.PackageComposerStatus != IppPackageComposerStatus.IppPackageComposerFinished)
                    {
                        gettingFilesInfoError = "Project and Files: " + instrumentsProjectsAndBackupFilesStatus + Environment.NewLine;
                    }
                    if (instrumentsFilesAndFoldersStatus.PackageComposerStatus != IppPackageComposerStatus.IppPackageComposerFinished)
                    {
                        gettingFilesInfoError += "Files and Folders: " + instrumentsFilesAndFoldersStatus + Environment.NewLine;
                    }

                    if (!String.IsNullOrEmpty(gettingFilesInfoError))
                    {
                        MLogger.WriteError(gettingFilesInfoError);
                        Prompt.ShowMessageBoxError(Messages.ErrorDuringCommunicationOccured);
                        return;
                    }
                }

            }

            // Opened after the wait cursor ends, with the instrument read above and the combined
            // block list.
            using (ConnectForm connectForm = new ConnectForm(instrumentData, blocks))
            {
                connectForm.ShowDialog();
            }
        }

        /// <summary>
        /// Reads instrument data through a communication dialog, and opens InstrumentInfoForm only
        /// when the sequence ends in FinishedOK; any exception is logged without a message.
        /// </summary>
        private void OnBtnGetInstrumentInfoItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                IStepSequence step = new ReadInstrumentDataSequence(Resources.ReadInstrumentInfo);

                using (CommunicationDialog communication = new CommunicationDialog(step))
                {

                    communication.ShowDialog();
                    if (step.SequenceState == StepState.FinishedOK)
                    {
                        using (InstrumentInfoForm instrumentInfoForm = new InstrumentInfoForm(step.InstrumentData))
                        {
                            instrumentInfoForm.ShowDialog();
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                MLogger.Logger.Error("Error getting instrument info or updating firmware!", exc);
            }
        }

        /// <summary>
        /// Open Report Wizard Bar Button Item - Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void reportWizardBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            // get the Active window database

            if (((BaseBrowser)ActiveMdiChild).DatasourceTv.FileArchiveInfo.IsVirtual)
            {
                // A database that exists only in memory must be stored before reports run, so the
                // user is told and a save is started.
                Prompt.ShowMessageBoxInfo(Messages.DatabaseMustBeStored);
                ((BaseBrowser)ActiveMdiChild).SaveDatabase();
            }

            // Checked again after the save: if the data is still virtual, for example because the
            // save was cancelled, the wizard does not open.
            if (((BaseBrowser)ActiveMdiChild).DatasourceTv.FileArchiveInfo.IsVirtual)
                return;

            // Set the link as focused - so that poup window does not overlay ribbon opened with this button
            e.Link.Focus();

            // Layout is resumed on the empty-collection return inside the try and again after the
            // catch, so every path resumes it.
            SuspendLayout();
            try
            {
                Form form = null;

                // Update datasource - get data from grid
                ((BaseBrowser)ActiveMdiChild).UpdateDatasource();
               
                // The selection dialog gets the tree, the grid and the datasource; the grid comes
                // from casting the active child to TableViewControl.
                using (ReportSelection reportSelection = new ReportSelection(((BaseBrowser)ActiveMdiChild).GetTreeList(), ((TableViewControl)ActiveMdiChild).GetGridControl(), ((BaseBrowser)ActiveMdiChild).DatasourceTv))
                {
                    // When no reports are available, the user is informed and the method returns
                    // before the dialog is shown.
                    if (reportSelection.IsCertificateCollectionEmpty)
                    {
                        Prompt.ShowMessageBoxInfo(Messages.NoAvailableReports);
                        ResumeLayout();
                        return;
                    }
                    reportSelection.ShowDialog();
                    // FormToShow is read before the dialog is disposed; null means the user chose
                    // nothing.
                    form = reportSelection.FormToShow;
                }
                if (form != null)
                {
                    using (new WaitCursor())
                    {
                        // The chosen form is shown modelessly under a wait cursor.
                        form.Show();
                    }

                    if (form != null)
                    {
                        using (new WaitCursor())
                        {
                            form.Show();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and their message is shown to the user.
                MLogger.WriteError("Error with open 'Upload results dialog' -->", ex);
                Prompt.ShowMessageBoxError(ex.Message);
            }

            ResumeLayout();
        }
        #endregion
    }
}

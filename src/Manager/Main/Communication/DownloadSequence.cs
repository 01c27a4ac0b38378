/*
 * Downloads data from a connected instrument into the application's tree-view data source as an
 * ordered series of steps. The steps check the instrument, read and vet its data and license,
 * record it, then fetch and store measurements. The work splits on
 * instrumentData.IsOldGenerationInstrument. Old-generation instruments return raw data that is
 * translated into tree objects and merged into a data source. Others have their opened project
 * downloaded as a file tree that is packed into a zip in the My Documents folder. Steps share
 * state through fields (readProjectList sets openedProject, readMeasurements fills downloadedList
 * or downloadedFiles, storeMeasurements consumes them), so they rely on running in the registered
 * order.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using AppUtility;
using Manager.AppUtility;
using Manager.Database;
using Manager.Database.GUIDataHelper;
using Manager.Main.ApplicationStructureTranslator;
using Manager.Util;
using Manager.WindowsComponents;
using ResourceDealer.Properties;
using PhyInterface.Aggregator;
using PhyInterface.StructureTranslator.BaseObjectsAndInterfaces;
using PhyInterface.StructureTranslator.BaseObjectsAndInterfaces.CallBackObjects;
using PhyInterface.StructureTranslator.BaseObjectsAndInterfaces.RawData;
using PhyInterface.StructureTranslator.BaseStructureObjectsAndInterfaces.Enteties;
using PhyInterface.StructureTranslator.BaseStructureObjectsAndInterfaces.Enteties.BaseStructureObjects;
using InterLayer.BaseClasses.Regions;
using Ionic.Zip;

namespace Manager.Main.Communication
{
    public class DownloadSequence : StepSequence
    {
        /// <summary>
        /// Project block flagged as opened, set by readProjectList; it stays null if none was
        /// found, and readMeasurements then returns NoOpenedProject on the newer path.
        /// </summary>
        private InstrumentStorageBlock openedProject;
        /// <summary>
        /// Tree objects parsed from an old-generation download by readMeasurements and merged into
        /// the data source by storeMeasurements.
        /// </summary>
        private ListTreeViewData downloadedList;
        /// <summary>
        /// Starts from an empty data source, so it is flagged as new and given a fresh header for
        /// Constants.CurrentChildRegion; the chained constructor runs first and registers the
        /// steps.
        /// </summary>
        public DownloadSequence()
            : this(new ListTreeViewData())
        {
            IsNewData = true;
            DatasourceTV.Header = new Header(Constants.CurrentChildRegion);
        }

        /// <summary>
        /// Downloaded file trees for newer instruments; storeMeasurements turns each entry into its
        /// own zip file.
        /// </summary>
        private List<FileHolder> downloadedFiles = new List<FileHolder>();

        /// <summary>
        /// Registers the steps in the order they are meant to run; the overloads taking a resource
        /// text and StepControlType carry a visible description, the others only a StepActionType.
        /// </summary>
        public DownloadSequence(ListTreeViewData listTreeViewData)
        {
            DatasourceTV = listTreeViewData;
            SequenceName = Resources.DownloadData;
            steps.Add(isInstrumentReady, Resources.InstrumentChecking, StepControlType.Description);
            steps.Add(readInstrumentData, Resources.ReadingInstrumentData, StepControlType.Description);
            steps.Add(checkInstrumentCompatibility, StepActionType.BackgroundAction);
            steps.Add(PreveriDovoljenja, StepActionType.BackgroundAction);
            steps.Add(storeInstrumentData, Resources.StoringInstrumentData, StepControlType.Description);
            steps.Add(readProjectList, StepActionType.BackgroundAction);
            steps.Add(readMeasurements, Resources.ReadingMeasurements, StepControlType.DescriptionWithProgressBar);
            steps.Add(storeMeasurements, Resources.StoringMeasurements, StepControlType.Description);
        }

        /// <summary>
        /// Adds the instrument unless one with the same GuId is already listed, so repeated
        /// downloads from one instrument do not duplicate it. For new data the header region is the
        /// first child region of the instrument region; an empty child list throws, and like any
        /// other exception this yields FinishedFailed.
        /// </summary>
        protected virtual StepState storeInstrumentData(IStep step)
        {
            try
            {
                var instr = new Instrument(instrumentData);
                if (!DatasourceTV.Instruments.Any(x => x.GuId.Equals(instr.GuId)))
                    DatasourceTV.Instruments.Add(instr);

                if (IsNewData)
                    DatasourceTV.Header.DatabaseRegion = (DataBaseRegion)instrumentData.InstrumentRegion.ChildRegions[0];

                return StepState.FinishedOK;
            }
            #region Catch all
            catch
            {
                return StepState.FinishedFailed;
            }
            #endregion Catch all

        }

        /// <summary>
        /// Old-generation instruments are not asked for a project list and pass with FinishedOK.
        /// Otherwise the instrument's projects and backup files are read, and the first block
        /// flagged IsOpened is kept; a null list or no opened block gives NoOpenedProject, and any
        /// exception gives FinishedFailed.
        /// </summary>
        protected virtual StepState readProjectList(IStep step)
        {
            if (instrumentData.IsOldGenerationInstrument)
            {
                step.StepState = StepState.FinishedOK;
            }
            else
            {
                try
                {
                    using (var aggregatorInterface = new AggregatorInterface())
                    {
                        List<InstrumentStorageBlock> list;
                        aggregatorInterface.AggregatorIppConnector.GetInstrumentsProjectsAndBackupFiles(out list);
                        List<InstrumentStorageBlock> list2;
                        aggregatorInterface.AggregatorIppConnector.GetInstrumentsFoldersAndFiles(@".\__MOS__\TEMP_PC", out list2);

                        if (list != null)
                        {
                            // With several blocks flagged opened, only the first one is used for
                            // the download.
                            openedProject = list.FirstOrDefault(x => x.IsOpened);
                            if (openedProject == null)
                                step.StepState = StepState.NoOpenedProject;
                            else
                                step.StepState = StepState.FinishedOK;
                        }
                        else
                            step.StepState = StepState.NoOpenedProject;
                    }
                }
                catch
                {
                    step.StepState = StepState.FinishedFailed;
                }

            }
            return step.StepState;
        }

        /// <summary>
        /// Old-generation path: download raw data, log and map any error through GetStepState, then
        /// translate the raw data into a BaseStructureProject and parse it into downloadedList.
        /// </summary>
        protected virtual StepState readMeasurements(IStep step)
        {
            if (instrumentData.IsOldGenerationInstrument)
            {
                try
                {
                    using (var aggregatorInterface = new AggregatorInterface())
                    {
                        // The handlers capture this step so the inherited progress handlers update
                        // its display as item counts reset and items complete.
                        aggregatorInterface.DownloadCountReset += (numberOfItems, events) => AggregatorInterface_CountReset(numberOfItems, events, step);
                        aggregatorInterface.DownloadStepExecuted += () => AggregatorInterface_StepExecuted(step);

                        BaseStructureProject baseStructureProject;
                        var errorHolders = new List<BaseStructureErrorHolder>();

                        DownloadedRawData downloadedRawData = new DownloadedRawData();

                        var errors = aggregatorInterface.AggregatedTranslator.DownloadDataFromTheInstrument(downloadedRawData, errorHolders);

                        // A download error returns before translation; every error holder's
                        // message goes on its own line in a single log entry.
                        if (errors != GeneralDownloadUploadErrors.NoError)
                        {
                            StringBuilder sb = new StringBuilder();
                            foreach (BaseStructureErrorHolder errorHolder in errorHolders)
                                sb.AppendLine(errorHolder.Error.ToFormatedString());
                            MLogger.WriteError("GeneralDownloadUploadErrors while downloading --> " + Environment.NewLine + errors.ToFormatedString() + Environment.NewLine + sb.ToString());
                            step.StepState = GetStepState(errors);
                            return step.StepState;
                        }

                        var translationErrors = aggregatorInterface.AggregatedTranslator.TranslateAllDataFromTheInstrument(downloadedRawData, out baseStructureProject);
                        if (translationErrors == GeneralDownloadUploadErrors.NoError)
                        {
                            var baseStructureTranslator = new BaseStructureTranslator();
                            downloadedList = baseStructureTranslator.ParseStructureObjects(baseStructureProject);
                            step.StepState = StepState.FinishedOK;
                        }
                        else
                        {
                            MLogger.WriteError("Error on parsing data --> " + translationErrors.ToFormatedString());
                            step.StepState = GetStepState(translationErrors);
                        }
                    }
                }
                catch (Exception ex)
                {
                    MLogger.WriteError("Error while downloading ", ex);
                    step.StepState = StepState.FinishedFailed;
                }
            }
            else
            {
                // The newer path needs the project chosen by readProjectList; without it the step
                // returns at once and step.StepState is left untouched.
                if (openedProject == null) return StepState.NoOpenedProject;

                try
                {
                    // Only an initial value; the out parameter of ConvertAndDownloadProjectToXml
                    // replaces it.
                    FileHolder storedDataFileHolder = new FileHolder(openedProject.WholePath, string.Empty);

                    using (var aggregatorInterface = new AggregatorInterface())
                    {

                        aggregatorInterface.DownloadCountReset += (numberOfItems, events) => AggregatorInterface_CountReset(numberOfItems, events, step);
                        aggregatorInterface.DownloadStepExecuted += () => AggregatorInterface_StepExecuted(step);
                        aggregatorInterface.DownloadProggresExecuted += (percent) => AggregatorInterface_StepProgress(percent, step);

                        string errCode = "";

                        // Only a FinishedOk package composer status counts as success; any other
                        // status is logged and ends the step as FinishedFailed.
                        IppStatusHolder statusHolder = aggregatorInterface.AggregatorIppConnector.ConvertAndDownloadProjectToXml(openedProject, out storedDataFileHolder);

                        if (statusHolder.PackageComposerStatus != PhyInterface.StructureTranslator.BaseObjectsAndInterfaces.Ipp.IppPackageComposerStatus.FinishedOk)
                        {
                            string sr = string.Format("Status: {0}", statusHolder);
                            if (!string.IsNullOrEmpty(errCode))
                                sr += "\r\nErrCode: " + errCode;

                            MLogger.WriteError("Communication error -->" + sr);

                            step.StepState = StepState.FinishedFailed;
                        }
                        else
                        {
                            // Kept for storeMeasurements, which writes each downloaded tree to its
                            // own zip file.
                            downloadedFiles.Add(storedDataFileHolder);

                            step.StepState = GetStepState(statusHolder.PackageComposerStatus);
                        }
                    }
                }
                catch (Exception ex)
                {
                    MLogger.WriteError("Error while downloading ", ex);

                    step.StepState = StepState.FinishedFailed;
                }
            }
            return step.StepState;
        }

        /// <summary>
        /// Old-generation data is merged into a data source. A fresh temporary database is used
        /// when wrongRegion is set or the current data is new; otherwise the user chooses between a
        /// new file and the current one.
        /// </summary>
        protected virtual StepState storeMeasurements(IStep step)
        {
            step.StepState = StepState.FinishedOK;
            bool storeToCurrentFile = false;
            if (instrumentData.IsOldGenerationInstrument)
            {
                try
                {
                    if (wrongRegion)
                        Prompt.AutoCloseMessageBox(Messages.StoreToNewFile, 1500);
                    else if (!IsNewData)
                        storeToCurrentFile = Prompt.ShowDoubleDialog(Resources.DownloadData, Resources.DownloadToNewFile, Resources.DownloadToCurrentFile) == (int)DialogResult.Cancel;

                    string parentGUID = "";
                    if (!storeToCurrentFile)
                    {
                        // New file: a data source is built on a temporary database file for the
                        // instrument's first child region, replaces DatasourceTV and gets the
                        // instrument added. Its first tree item, if any, becomes the parent of the
                        // downloaded objects; otherwise parentGUID stays empty.
                        var fileHolder = DatasourceHelper.createNewDatasource(new ZipFileInfo(CommonData.GetTempDatabaseFileInfo(), true), (DataBaseRegion)instrumentData.InstrumentRegion.ChildRegions[0]);
                        DatasourceTV = new ListTreeViewData();
                        IsNewData = true;
                        DatasourceTV.SetDataSource(fileHolder);
                        DatasourceTV.Name = Resources.NewDocument;
                        DatasourceTV.Instruments.Add(new Instrument(instrumentData));
                        if (DatasourceTV.Count > 0)
                            parentGUID = DatasourceTV[0].Id;
                    }
                    else
                    {
                        // Current file: the parent is the first structure object with ObjectID 0.
                        // If there is none, FirstOrDefault returns null and reading Id throws,
                        // which the catch turns into FinishedFailed.
                        parentGUID = DatasourceTV.FirstOrDefault(n => (n is TVDStructureObject && n.ObjectID == 0)).Id;
                        if (DatasourceTV.Instruments.FirstOrDefault(inst => inst.GuId.Equals(instrumentData.GuId)) == null)
                            DatasourceTV.Instruments.Add(new Instrument(instrumentData));
                    }

                    // Merges the parsed objects under the chosen parent.
                    DatasourceTV.AddDownloadedData(parentGUID, downloadedList, true);
                    step.StepState = StepState.FinishedOK;
                }
                #region Catch all
                catch
                {
                    step.StepState = StepState.FinishedFailed;
                }
                #endregion Catch all
            }
            else
            {
                IsNewData = true; // ker bomo odprli vse shranjene podatke bomo zaprli trenutni file in odprli novega

                try
                {
                    if (wrongRegion)
                        Prompt.AutoCloseMessageBox(Messages.StoreToNewFile, 1500);

                        // Each downloaded tree becomes one zip in My Documents, and DatasourceTV
                        // is replaced on every pass, so it ends up on the last zip saved.
                        if (downloadedFiles.Count > 0)
                        {
                            foreach (var downloadedFile in downloadedFiles)
                            {
                                // Takes the last path segment and drops ".tmp", e.g. folder
                                // "C:\t\Site.tmp" gives "Site", and the file becomes "Site" plus
                                // ZIP_FILE_EXTENSION.
                                string fName = downloadedFile.FolderName.Substring(downloadedFile.FolderName.LastIndexOf("\\") + 1).Replace(".tmp", "");
                                ZipFileInfo zipFileInfo = new ZipFileInfo();
                                zipFileInfo.ZipArchive = new ZipFile();
                                // Fills the archive from the tree before a path is chosen and the
                                // archive is saved.
                                SaveFilesInDirOpt(zipFileInfo, downloadedFile.FolderName, downloadedFile);
                                var fileInfo = new FileInfo(Path.Combine(CommonData.GetMyDocumentsFolder(), fName + Constants.ZIP_FILE_EXTENSION));

                                //ce datoteka ze obstaja se preverimo ali se da preimenovat
                                if (fileInfo.Exists)
                                    fileInfo = new FileInfo(MFile.CreateNewFileName(fileInfo.FullName));

                                // The possibly renamed path is used both to save the archive and
                                // to open it as the new data source.
                                zipFileInfo.FileInfo = fileInfo;
                                zipFileInfo.ZipArchive.Save(fileInfo.FullName);
                                DatasourceTV = new ListTreeViewData(zipFileInfo);
                            }

                            step.StepState = StepState.FinishedOK;
                        }
                        else
                        {
                            // No downloaded files gives NoDownloadedData instead of success.
                            step.StepState = StepState.NoDownloadedData;
                        }
                }
                #region Catch all
                catch (Exception ex)
                {
                    MLogger.WriteError("Error while saving to disk", ex);

                    step.StepState = StepState.FinishedFailed;
                }
                #endregion Catch all
            }
            return step.StepState;
        }

        /// <summary>
        /// Walks a FileHolder tree recursively. Holders with a FileName are files, stored under
        /// their path with baseFolder removed; holders without one are folders, added as directory
        /// entries and then descended into. Example: base "C:\t\P" and file "C:\t\P\a\b.txt" give
        /// the entry "\a\b.txt".
        /// </summary>
        private void SaveFilesInDirOpt(ZipFileInfo zipFileInfo, string baseFolder, FileHolder file )
        {
            foreach (FileHolder fileHolder in file.ChildList)
            {
                if (!string.IsNullOrEmpty(fileHolder.FileName))
                {
                    //ce se konca v .mtp pomeni, da je datoteka ne reports
                    //tista pa je bila spet prebrana v programu: DataSource.padf in je tista prava
                    string filePath = fileHolder.FullName.Replace(baseFolder, "");
                    // Every .mtp or .padf file is stored under the one fixed name, and UpdateEntry
                    // replaces an existing entry, so when several match, the last one written is
                    // kept.
                    if (filePath.EndsWith(".mtp") || filePath.EndsWith(".padf"))
                        filePath = "DataSource.padf";

                    zipFileInfo.ZipArchive.UpdateEntry(filePath, fileHolder.FileContent.ToArray());
                }
                else
                {
                    string directory = fileHolder.FolderName.Replace(baseFolder, "");
                    zipFileInfo.ZipArchive.AddDirectoryByName(directory);
                    SaveFilesInDirOpt(zipFileInfo, baseFolder, fileHolder);
                }
            }
        }

        /// <summary>
        /// Checks the instrument's serial number and profile code against the license table for the
        /// Instrument feature. A failed check ends with FinishedNotLicensed; the table is disposed
        /// after the check.
        /// </summary>
        protected virtual StepState PreveriDovoljenja(IStep step)
        {
            using (var licenseTable = new global::AppUtility.Licenses.LicenseTable(global::AppUtility.Licenses.FeatureName.Instrument))
            {
                if (!licenseTable.PreveriNaborDovoljenj(instrumentData.SerialNumber, instrumentData.ProfileCode))
                    step.StepState = StepState.FinishedNotLicensed;
                else
                    step.StepState = StepState.FinishedOK;
            }
            return step.StepState;
        }
    }
}

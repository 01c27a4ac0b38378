/*
 * Uploads the user's data to a connected instrument as an ordered series of steps: check the
 * instrument, read its data, check region, compatibility and license, then send. Old-generation
 * instruments receive a structure built from the transition tree objects given to the constructor.
 * Other instruments receive the data source's zip archive, extracted to a temporary folder without
 * its reports and attachments folders, which the connector converts into a project. Both paths
 * forward the connector's count, item and progress events to the inherited handlers, so the step's
 * progress display follows the transfer.
 */
using System;
using System.Collections.Generic;
using System.IO;

using AppUtility;

using Manager.AppUtility;
using Manager.Database.GUIDataHelper;
using Manager.Database.StructureHelper;
using Manager.Main.ApplicationStructureTranslator;
using Manager.Util;
using Manager.WindowsComponents;

using ResourceDealer.Properties;

using PhyInterface.Aggregator;
using PhyInterface.StructureTranslator.BaseObjectsAndInterfaces;
using PhyInterface.StructureTranslator.BaseObjectsAndInterfaces.CallBackObjects;
using PhyInterface.StructureTranslator.BaseStructureObjectsAndInterfaces.Enteties;

using BaseStructureProject = PhyInterface.StructureTranslator.BaseStructureObjectsAndInterfaces.Enteties.BaseStructureObjects.BaseStructureProject;

namespace Manager.Main.Communication
{
    public class UploadSequence : StepSequence
    {
        /// <summary>
        /// Tree objects selected for upload; only the old-generation path reads them.
        /// </summary>
        private List<TransitionTreeObject> TransitionList;

        /// <summary>
        /// Same opening steps as the download, plus checkRegion before the compatibility check, and
        /// a single sending step with a progress bar at the end.
        /// </summary>
        public UploadSequence(ListTreeViewData listTreeViewData, List<TransitionTreeObject> transList)
        {
            DatasourceTV = listTreeViewData;
            this.TransitionList = transList;
            SequenceName = Resources.UploadData;

            steps.Add(isInstrumentReady, Resources.InstrumentChecking, StepControlType.Description);
            steps.Add(readInstrumentData, Resources.ReadingInstrumentData, StepControlType.Description);
            steps.Add(checkRegion, StepActionType.BackgroundAction);
            steps.Add(checkInstrumentCompatibility, StepActionType.BackgroundAction);
            steps.Add(PreveriDovoljenja, StepActionType.BackgroundAction);
            steps.Add(sendList, Resources.SendingDataToInstrument, StepControlType.DescriptionWithProgressBar);
        }

        private StepState sendList(IStep step)
        {
            if (instrumentData.IsOldGenerationInstrument)
            {
                using (var aggregatorInterface = new AggregatorInterface())
                {
                    try
                    {
                        aggregatorInterface.DownloadCountReset += (numberOfItems, events) => AggregatorInterface_CountReset(numberOfItems, events, step);
                        aggregatorInterface.DownloadStepExecuted += () => AggregatorInterface_StepExecuted(step);
                        var bsp = StructureTranslatorHelper.PrepareProjectToUploadStructure(TransitionList, true);
                        List<BaseStructureErrorHolder> errorHolders;
                        var errs = aggregatorInterface.AggregatedTranslator.UploadSchemaToTheInstrument(bsp, out errorHolders);
                        // Any upload error is turned into a CommunicationException so the catch
                        // below shows its message; any other exception shows the generic
                        // ErrorOccured text instead.
                        if (errs != GeneralDownloadUploadErrors.NoError)
                            throw new CommunicationException(errs, errorHolders);

                        step.StepState = StepState.FinishedOK;
                    }
                    catch (CommunicationException ex)
                    {
                        Prompt.ShowMessageBoxError(ex.GetMessage());
                        step.StepState = StepState.FinishedFailed;
                    }
                    #region Catch all
                    catch
                    {
                        Prompt.ShowMessageBoxError(Messages.ErrorOccured);
                        step.StepState = StepState.FinishedFailed;
                    }
                    #endregion Catch all
                }
            }
            else
            {
                string tempFolder = null;
                try
                {
                    // The folder path is stored before extraction so the finally block can remove
                    // the folder whatever fails afterwards.
                    tempFolder = MFile.CreateTemporaryDirectory();
                    DatasourceTV.FileArchiveInfo.ZipArchive.ExtractAll(tempFolder);

                    // Reports and attachments are removed from the extracted copy so they are not
                    // part of what is converted and sent.
                    if (Directory.Exists(Path.Combine(tempFolder, Constants.ZIP_REPORTS_DIR)))
                        Directory.Delete(Path.Combine(tempFolder, Constants.ZIP_REPORTS_DIR), true);

                    if (Directory.Exists(Path.Combine(tempFolder, Constants.ATTACHMENT_FOLDER)))
                        Directory.Delete(Path.Combine(tempFolder, Constants.ATTACHMENT_FOLDER), true);

                    using (var aggregatorInterface = new AggregatorInterface())
                    {
                        aggregatorInterface.DownloadCountReset += (numberOfItems, events) => AggregatorInterface_CountReset(numberOfItems, events, step);
                        aggregatorInterface.DownloadStepExecuted += () => AggregatorInterface_StepExecuted(step);
                        aggregatorInterface.DownloadProggresExecuted += (percent) => AggregatorInterface_StepProgress(percent, step);
                        // The project name is the data source name without its last extension,
                        // e.g. "Site.zip" gives "Site". A name without a dot makes LastIndexOf
                        // return -1, Substring throws, and the step ends as FinishedFailed.
                        string fileName = DatasourceTV.Name.Substring(0, DatasourceTV.Name.LastIndexOf("."));
                        IppStatusHolder statusHolder = aggregatorInterface.AggregatorIppConnector.UploadXmlAndCovertToProject(tempFolder, fileName, AggregatorIppConnector.InstrumentUploadTo.None);
                        string errCode = "";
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
                            Directory.Delete(tempFolder, true);
                            step.StepState = StepState.FinishedOK;
                        }
                    }
                }
                catch (Exception ex)
                {
                    MLogger.WriteError("Error while sending items on " + instrumentData.ProfileCode, ex);
                    step.StepState = StepState.FinishedFailed;
                }
                finally
                {
                    // Cleanup runs on every outcome; a failed delete is only logged, so it cannot
                    // change the step result.
                    if (tempFolder != null && Directory.Exists(tempFolder))
                    {
                        try { Directory.Delete(tempFolder, true); }
                        catch (Exception ex) { MLogger.WriteError("Error while deleting temporary folder", ex); }
                    }
                }


            }
            return step.StepState;
        }
        /// <summary>
        /// Same check as in the download sequence, but against the Aggregator feature's license
        /// table; a failed check ends with FinishedNotLicensed.
        /// </summary>
        protected virtual StepState PreveriDovoljenja(IStep step)
        {
            using (var licenseTable = new global::AppUtility.Licenses.LicenseTable(global::AppUtility.Licenses.FeatureName.Aggregator))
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

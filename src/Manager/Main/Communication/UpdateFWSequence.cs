/*
 * Runs a firmware update as an ordered list of steps: check the instrument, read its data, find
 * the newest firmware package for its item code, download it into a random temp folder and launch
 * the flashing program from it. The steps share state through fields: getLatestFW stores
 * latestUpdate, which downloadFirmware and installFirmware both read, and tempPath is the one
 * folder the download writes to and the install extracts into. instrumentData feeds both the
 * version check and the generation check.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using Ionic.Zip;
using Manager.AppUtility;
using Manager.Util;
using RenreNex;
using PhyInterface.BaseStructures;

namespace Manager.Main.Communication
{
    using Resources = ResourceDealer.Properties.Resources;

    /// <summary>
    /// Sequence of steps that are used for firmware update.
    /// </summary>
    public class UpdateFWSequence : StepSequence
    {
        private IUpdateDownload currentDownload;
        readonly string http_path = Properties.Settings.Default.BaseHttpUpdateRepositoryPath;

        AutoResetEvent autoResetEvent = new AutoResetEvent(false);

        readonly String firmware = "firmware";

        /// <summary>
        /// One random folder per instance, holding both the downloaded archive and its extracted
        /// contents.
        /// </summary>
        string tempPath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

        private IUpdate latestUpdate;

        [DllImport("user32.dll")]
        static extern bool SetForegroundWindow(IntPtr hWnd);
        

        public UpdateFWSequence()
        {
          
            SequenceName = Resources.UpdateFirmware;

            // Check if Instrument is ready
            steps.Add(isInstrumentReady, Resources.InstrumentChecking, StepControlType.Description);

            // Read instrument data
            steps.Add(readInstrumentData, Resources.ReadingInstrumentData, StepControlType.Description);

            // Find update
            steps.Add(getLatestFW, StepActionType.BackgroundAction);

            // Download 
            steps.Add(downloadFirmware, Resources.DownloadData, StepControlType.DescriptionWithProgressBar);

            steps.Add(installFirmware, Resources.InstallFw, StepControlType.Description);

        }

        protected virtual StepState getLatestFW(IStep step)
        {
            try
            {
                HtmlUpdater updater = new HtmlUpdater(http_path);


                IRepository rep = updater.GetRepository();

                try
                {
                    // Narrows the repository to firmware packages, then to this instrument's item
                    // code, before taking the newest entry; any failure in this block, including
                    // no matching update, ends as FwNotExists.
                    latestUpdate = rep.Filter(firmware).Filter(instrumentData.Instrument.KopaInfoData.KopaItemCode).GetLatestUpdate();

                    // Only the part of SwVersion before the first colon is compared, so
                    // "2.1.5:abc" gives 2.1.5; with no colon Substring throws and the step ends as
                    // FwNotExists.
                    VersionNumber currentKopaItemVersionNumber = new VersionNumber(instrumentData.SwVersion.Substring(0, instrumentData.SwVersion.IndexOf(':')));

                    // Only a strictly newer package lets the sequence go on; an equal or older one
                    // ends as LatestFirmwareAlreadyInstalled.
                    if (new VersionNumber(latestUpdate.FirmwareVersion).CompareTo(currentKopaItemVersionNumber) > 0)
                    {
                        step.StepState = StepState.FinishedOK;
                    }
                    else
                    {
                        step.StepState = StepState.LatestFirmwareAlreadyInstalled;
                    }
                        
                }
                catch
                {
                    step.StepState = StepState.FwNotExists;
                }

                return step.StepState;
            }
            catch
            {
                return StepState.FinishedFailed;
            }
        }

        protected virtual StepState downloadFirmware(IStep step)
        {
            if (instrumentData.IsOldGenerationInstrument)
            {
                step.StepState = StepState.InstrumentNotSupported;
                return step.StepState;
            }

            if (latestUpdate == null)
            {
                step.StepState = StepState.FinishedFailed;
                return step.StepState;
            }

            //Prepare wait var
            autoResetEvent.Reset();

            try
            {
                Directory.CreateDirectory(tempPath);
            }
            catch
            {
                step.StepState = StepState.FinishedFailed;
                return step.StepState;
            }


            currentDownload = latestUpdate.Download;

            currentDownload.DownloadProgressChange += (sender, e) =>
            {
                OnProgress(step, e.ProgressPercentage, 100, progressName, ThreeStateStatus.Success);//Report progress
            };

            currentDownload.DownloadFinished += (sender, e) =>
            {
                // Cancel or error set the step state here; a normal finish leaves it to the check
                // after the wait.
                if (e.WasCancelled)
                {
                    step.StepState = StepState.Cancelled;
                }
                else if (e.Error != null)
                {
                    step.StepState = StepState.FinishedFailed;
                }

                autoResetEvent.Set();
            };


            currentDownload.Start(tempPath);

            // Polls every 100 ms and pumps Windows Forms messages between polls, so the UI keeps
            // responding while this step blocks.
            while (!autoResetEvent.WaitOne(100))
                System.Windows.Forms.Application.DoEvents();


            // Any state other than Cancelled or FinishedFailed after the wait counts as success.
            if (step.StepState != StepState.Cancelled && step.StepState != StepState.FinishedFailed)
                step.StepState = StepState.FinishedOK;

            return step.StepState;
        }

        protected virtual StepState installFirmware(IStep step)
        {
            FileInfo file = new FileInfo(Path.Combine(tempPath, latestUpdate.FileName));

            // The archive is used only if it exists and its hash matches the one published with
            // the update; otherwise the step fails.
            if (file.Exists && Hash.CalculateFromFile(file.FullName).AreHashesEqual(latestUpdate.Hash))
            {
                //unzip
                using (ZipFile zipped = new ZipFile(file.FullName))
                {
                    zipped.ExtractAll(tempPath);
                }

                // The flashing program is expected at data\automatic\FlashMe.exe inside the
                // extracted archive and runs with that folder as its working directory.
                string directory = Path.Combine(tempPath, "data", "automatic");
                string execFile = Path.Combine(directory, "FlashMe.exe");


                try
                {
                    Process fwProcess = new Process();

                    fwProcess.StartInfo.FileName = execFile;
                    fwProcess.StartInfo.WorkingDirectory = directory;
                    // Brings this application's main window to the front before the flasher
                    // starts.
                    SetForegroundWindow(Process.GetCurrentProcess().MainWindowHandle);
                    fwProcess.Start();
                    // Close frees the Process object without waiting for the flasher to exit, so
                    // FinishedOK means it was launched, not that flashing completed.
                    fwProcess.Close();
                    step.StepState = StepState.FinishedOK;
                }
                catch (Win32Exception winException)
                {
                    // Native error code 1223 is mapped to Cancelled and not logged; every other
                    // Win32 error is logged and fails the step.
                    if (winException.NativeErrorCode != 1223)
                    {
                        MLogger.WriteError("Error while installing the upgrade", winException);
                        step.StepState = StepState.FinishedFailed;
                    }
                    else
                    {
                        step.StepState = StepState.Cancelled;
                    }

                }
                catch (Exception ex)
                {
                    MLogger.WriteError("Error while installing the upgrade", ex);
                    step.StepState = StepState.FinishedFailed;
                }
            }
            else
                step.StepState = StepState.FinishedFailed;
            return step.StepState;
        }
    }
}

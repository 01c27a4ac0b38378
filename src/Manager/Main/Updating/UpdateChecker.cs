/*
 * Checks a web update repository in the background for a package newer than a given version.
 * CheckForUpdate moves the state from Idle to CheckingForUpdate, runs FindUpdate on a task, and in
 * a continuation stores the result, returns to Idle and raises UpdateCheckCompleted. The
 * continuation runs on the synchronization context captured when CheckForUpdate is called. State
 * and LatestUpdate are read and written under one lock, because the task's continuation and the
 * caller's thread both touch them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Ionic.Zip;
using Manager.Util;
using RenreNex;

namespace Manager.Main.Updating
{
    public class UpdateChecker
    {
        #region Events
        public event EventHandler<UpdateCheckEventArgs> UpdateCheckCompleted;
        #endregion

        #region Fields
        IUpdate latestUpdate;
        UpdateCheckerState currentState;
        /// <summary>
        /// Guards currentState and latestUpdate.
        /// </summary>
        object locker;
        /// <summary>
        /// Repository filters, applied in order, one per entry.
        /// </summary>
        List<String> listOfCategories;
        string temporaryPath;
        VersionNumber currentVersionNumber;
        Category category;
        #endregion

        #region Methods

        /// <summary>
        /// Returns the newest update whose version for the chosen category is above
        /// currentVersionNumber, or null when there is none or the lookup fails; runs on a worker
        /// task.
        /// </summary>
        private IUpdate FindUpdate()
        {
            HtmlUpdater htmlUpdater = null;
            try
            {
                htmlUpdater = new HtmlUpdater(Properties.Settings.Default.BaseHttpUpdateRepositoryPath);

                // When the updater reports a different repository address, it replaces the saved
                // one and is persisted, so later lookups start from it.
                if (htmlUpdater.LatestPath != Properties.Settings.Default.BaseHttpUpdateRepositoryPath)
                {
                    string previousPath = Properties.Settings.Default.BaseHttpUpdateRepositoryPath;
                    Properties.Settings.Default.BaseHttpUpdateRepositoryPath = htmlUpdater.LatestPath;
                    Properties.Settings.Default.Save();
                    MLogger.WriteTrace("Http path to the repository has changed from " + previousPath + " to " + htmlUpdater.LatestPath + ".");
                }
            }
            catch (LatestPathNotFoundException ex)
            {
                MLogger.WriteTrace(ex.Message);
                MLogger.WriteError("Cannot find update");
                return null;
            }

            // Exceptions other than LatestPathNotFoundException from the updater, and any from
            // GetRepository, escape this method, fault the task and are logged by the continuation
            // in CheckForUpdate.
            IRepository rep = htmlUpdater.GetRepository();

            foreach (string cat in listOfCategories)
            {
                rep = rep.Filter(cat);
            }

            try
            {
                IUpdate update = rep.GetLatestUpdate();


                // Which version field is compared depends on category; for example, Software with
                // update 1.3 and current 1.2 compares above zero and the update is returned.
                VersionNumber versionNumber = new VersionNumber("0.0");

                if (category == Category.Software)
                {
                    versionNumber = new VersionNumber(update.SoftwareVersion);
                }
                else if (category == Category.Firmware)
                {
                    versionNumber = new VersionNumber(update.FirmwareVersion);
                }


                MLogger.WriteTrace("Found update version: " + versionNumber.ToString() + ".");

                MLogger.WriteTrace("Current version: " + currentVersionNumber.ToString() + ".");


                if (versionNumber.CompareTo(currentVersionNumber) > 0)
                {

                    try
                    {
                        // Release notes are fetched into temporaryPath before returning; the loop
                        // polls once a second until the download finishes, then the archive is
                        // unpacked there, overwriting older files.
                        var downloadTask = update.ReleaseNotesDownload;

                        downloadTask.Start(temporaryPath);
                        while (!downloadTask.HasDownloadFinished)
                        {

                            Thread.Sleep(1000);
                        }

                        using (ZipFile zipped = new ZipFile(Path.Combine(temporaryPath, update.ReleaseNotesFileName)))
                        {
                            zipped.ExtractAll(temporaryPath, ExtractExistingFileAction.OverwriteSilently);
                        }
                    }
                    catch
                    {
                        // A release-notes failure is only logged; the update is still returned.
                        MLogger.WriteError("There was a problem with downloading or extracting release notes.");
                    }

                    return update;
                }
            }
            catch (Exception ex)
            {
                // Any error while finding or comparing the latest update yields null.
                MLogger.WriteTrace(ex.Message);
                MLogger.WriteError("Cannot update FW with latest version!");
                return null;
            }

            return null;
        }

        protected virtual void OnUpdateCheckCompleted(UpdateCheckEventArgs args)
        {
            if (UpdateCheckCompleted != null)
            {
                // Raise event
                UpdateCheckCompleted(this, args);
            }
        }
        #endregion
        #region Nested types

        public class NotInIdleStateException : Exception
        {
            public NotInIdleStateException()
                : base("Not in idle state!")
            {

            }
        }

        public class NoUpdateAvailableException : Exception
        {
            public NoUpdateAvailableException()
                : base("No available update!")
            {

            }
        }

        public enum UpdateCheckerState
        {
            Idle,
            CheckingForUpdate
        }

        public class UpdateCheckEventArgs : EventArgs
        {
            /// <summary>
            /// True exactly when the check returned an update.
            /// </summary>
            public bool FoundUpdate
            {
                get
                {
                    return update != null;
                }
            }

            public IUpdate Update
            {
                get
                {
                    return update;
                }
            }

            IUpdate update;

            public UpdateCheckEventArgs(IUpdate update)
            {
                this.update = update;
            }
        }
        #endregion


        public UpdateCheckerState State
        {
            get
            {
                lock (locker)  //can't set state while another thread is reading it
                {
                    return currentState;
                }
            }

            private set
            {
                lock (locker)
                {
                    currentState = value;
                }
            }

        }

        /// <summary>
        /// False while a check is running, because CheckForUpdate clears LatestUpdate before
        /// starting.
        /// </summary>
        public bool IsUpdateAvailable
        {
            get
            {
                return LatestUpdate != null;
            }
        }

        public IUpdate LatestUpdate
        {
            get
            {
                lock (locker)  //can't set state while another thread is reading it
                {
                    return latestUpdate;
                }
            }

            private set
            {
                lock (locker)
                {
                    latestUpdate = value;
                }
            }

        }

        public void CheckForUpdate()
        {
            // A second call while a check runs throws NotInIdleStateException instead of starting
            // another.
            if (State != UpdateCheckerState.Idle)
                throw new NotInIdleStateException();

            State = UpdateCheckerState.CheckingForUpdate;
            LatestUpdate = null;

            // TaskScheduler.FromCurrentSynchronizationContext throws when the calling thread has
            // no synchronization context, so the call needs a thread that has one, such as a
            // Windows Forms UI thread.
            Task<IUpdate>.Factory.StartNew(FindUpdate).ContinueWith((value) =>
            {
          
                // A faulted or cancelled task is logged and reported as no update.
                if (value.Status == TaskStatus.RanToCompletion)
                {
                    LatestUpdate = value.Result;
                }
                else
                {
                    if (value.Exception != null)
                    {
                        MLogger.WriteTrace(value.Exception.ToString());
                        MLogger.WriteError("Cannot find update");
                    }
                    LatestUpdate = null;
                }


                // State returns to Idle before the event fires, so handlers can start a new check.
                State = UpdateCheckerState.Idle;

     
                OnUpdateCheckCompleted(new UpdateCheckEventArgs(LatestUpdate));
            }, TaskScheduler.FromCurrentSynchronizationContext());
        }

        public UpdateChecker(IEnumerable<string> categories, VersionNumber currentVersionNumber, Category category, String temporaryPath)
        {
            // The categories are copied, so later changes to the caller's collection do not change
            // the filters.
            listOfCategories = new List<string>(categories);
            this.currentVersionNumber = currentVersionNumber;
            this.category = category;

            this.temporaryPath = temporaryPath;

            locker = new object();

            latestUpdate = null;

            currentState = UpdateChecker.UpdateCheckerState.Idle;

        }


    }
}

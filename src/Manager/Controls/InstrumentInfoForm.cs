/*
 * Shows an instrument's data in a property grid and runs a firmware update workflow through one
 * status label and one action link. The constructor parses the instrument's software version,
 * builds an UpdateChecker and starts a check unless the instrument is old generation. Each click
 * on the action link calls ExecuteUpdateAction, which moves the workflow on by state (check,
 * download, cancel, upload), and then UpdateUpdateControls redraws the label and links from that
 * same state. Download events are passed to the UI thread with BeginInvoke when needed, and a
 * shared stopwatch limits how often progress text changes. Closing the form cancels a download
 * that is still running.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using DevExpress.XtraEditors.Controls;
using Manager.Database.GUIDataHelper;
using Manager.Helpers;
using Manager.Main.Updating;
using Manager.Util;
using Manager.WindowsComponents;
using RenreNex;
using PhyInterface.BaseStructures;
using ResourceDealer.Properties;

namespace Manager.Controls
{
	public class InstrumentInfoForm : DevExpress.XtraEditors.XtraForm
	{
		UpdateChecker updateChecker;
		/// <summary>
		/// Shared by the three download handlers: restarted when a download starts, reset when it
		/// finishes, and used to limit progress text to one update per 100 ms.
		/// </summary>
		Stopwatch stopWatch;
		VersionNumber currentVersionNumber;
		StructureInstrument instrumentData;

		#region UpdateHandling

		/// <summary>
		/// Set false for old generation instruments in InitializeComponent2 and ANDed into every
		/// Visible assignment of the action link, so a later refresh cannot show the link again.
		/// </summary>
		private bool showUpdateControls = true;

		/// <summary>
		/// Runs after each completed check; only an available update has a Download whose events
		/// can be attached.
		/// </summary>
		void CheckAndConnectDownloadEvents()
		{
			if (updateChecker.IsUpdateAvailable)
			{
				updateChecker.LatestUpdate.Download.DownloadStarted += OnDownloadDownloadStarted;
				updateChecker.LatestUpdate.Download.DownloadProgressChange += OnDownloadDownloadProgressChange;
				updateChecker.LatestUpdate.Download.DownloadFinished += OnDownloadDownloadFinished;
			}
		}

		void UploadUpdate(IUpdate update)
		{
			// Redraws the form before the modal prompts so the dialog behind them shows the
			// current state.
			UpdateUpdateControls();
			Refresh();

			VersionNumber instrumentVersion = new VersionNumber(update.CompatibleVersion);
			if (currentVersionNumber.CompareTo(instrumentVersion) < 0)
			{
				if (!Prompt.ShowMessageBoxQuestion(Messages.UpdateDeystroyUserData))
					return;
			}

			VersionNumber softwareVersion = new VersionNumber(Assembly.GetExecutingAssembly().GetName().Version.ToString(4));

			VersionNumber releaseVersion = new VersionNumber(update.SoftwareVersion);
			if (softwareVersion.CompareTo(releaseVersion) < 0)
			{
				Prompt.ShowMessageBoxError(String.Format(Messages.WrongSoftwareVersionNumber, ((VersionNumber)releaseVersion).ToString(), ((VersionNumber)softwareVersion).ToString()));
				return;
			}

			Helpers.FirmwareUpdateHelper.TryStartingUpdateUpload(update);
		}

		/// <summary>
		/// Mirrors UpdateUpdateControls: a running download is canceled; a finished one is uploaded
		/// only if it succeeded and its hash matches, and otherwise it is downloaded again. Without
		/// an update, a new check starts only while the checker is idle, so a click during a check
		/// does nothing.
		/// </summary>
		private void ExecuteUpdateAction()
		{
			if (updateChecker.IsUpdateAvailable)
			{
				IUpdateDownload download = updateChecker.LatestUpdate.Download;

				if (download.IsDownloadInProgress)
				{
					updateChecker.LatestUpdate.Download.Cancel();
				}
				else if (download.HasDownloadFinished)
				{
					if (download.WasDownloadSuccessful && FirmwareUpdateHelper.IsHashCorrect(updateChecker.LatestUpdate))
					{
						UploadUpdate(updateChecker.LatestUpdate);
					}
					else
					{
						download.Start(FirmwareUpdateHelper.GetDownloadPath());
					}
				}
				else
				{
					download.Start(FirmwareUpdateHelper.GetDownloadPath());
				}
			}
			else
			{
				if (updateChecker.State == UpdateChecker.UpdateCheckerState.Idle)
				{
					updateChecker.CheckForUpdate();
				}
			}
		}

		/// <summary>
		/// Sets the label text and link captions from the same states as ExecuteUpdateAction, so
		/// each caption names what the next click will do. It touches controls and must run on the
		/// UI thread.
		/// </summary>
		private void UpdateUpdateControls()
		{
			// Stays false in this method, so the action link is hidden while a check is running.
			bool startedDownloading = false;

			if (updateChecker.IsUpdateAvailable)
			{
				IUpdateDownload download = updateChecker.LatestUpdate.Download;
				if (download.IsDownloadInProgress)
				{
					labelControlUpdateStatus.Text = Messages.StartingDownload;
					hyperLinkEditUpdateAction.Text = Messages.Cancel;
					hyperLinkEditUpdateAction.Visible = showUpdateControls;
					hyperLinkEditViewReleaseNotes.Visible = false;
				}
				else if (download.HasDownloadFinished)
				{
					hyperLinkEditUpdateAction.Visible = showUpdateControls;
					hyperLinkEditViewReleaseNotes.Visible = false;
					if (download.WasDownloadSuccessful && FirmwareUpdateHelper.IsHashCorrect(updateChecker.LatestUpdate))
					{
						labelControlUpdateStatus.Text = Messages.NewUpdateReady;
						hyperLinkEditUpdateAction.Text = Messages.UploadFirmwareToInstrument;
					}
					else
					{
						if (download.WasDownloadCanceled)
						{
							labelControlUpdateStatus.Text = Messages.DownloadCanceled;
							hyperLinkEditUpdateAction.Text = Messages.DownloadAgain;
						}
						else
						{
							labelControlUpdateStatus.Text = Messages.ErrorWhenDownloading;
							hyperLinkEditUpdateAction.Text = Messages.TryDownloadAgain;
						}
					}
				}
				else
				{
					if (updateChecker.LatestUpdate.Importance == Importance.Critical)
						labelControlUpdateStatus.Text = Messages.NewCriticalUpdateAvailable + " " + Messages.Version + ": " + updateChecker.LatestUpdate.FirmwareVersion;
					else
						labelControlUpdateStatus.Text = Messages.NewUpdateAvailable + " " + Messages.Version + ": " + updateChecker.LatestUpdate.FirmwareVersion;
					hyperLinkEditUpdateAction.Text = Messages.Download;
					hyperLinkEditUpdateAction.Visible = showUpdateControls;

					// The release notes link appears only when the notes file exists on disk, and
					// its text is the full path.
					var releaseNoteFilePath = FirmwareUpdateHelper.GetReleaseNotesDocumentFileFullPath();
					if (File.Exists(releaseNoteFilePath))
					{
						hyperLinkEditViewReleaseNotes.Visible = true;
						hyperLinkEditViewReleaseNotes.Text = releaseNoteFilePath;
					}
					else
					{
						hyperLinkEditViewReleaseNotes.Visible = false;
					}
				}
			}
			else
			{
				if (updateChecker.State == UpdateChecker.UpdateCheckerState.Idle)
				{
					labelControlUpdateStatus.Text = Messages.NoUpdatesAvailable;
					hyperLinkEditUpdateAction.Text = Messages.CheckForNewUpdates;
					hyperLinkEditUpdateAction.Visible = showUpdateControls;
				}
				else
				{
					labelControlUpdateStatus.Text = Messages.CheckingForUpdates;
					hyperLinkEditUpdateAction.Visible = startedDownloading && showUpdateControls;
				}
				hyperLinkEditViewReleaseNotes.Visible = false;
			}
		}

		void OnButtonCloseClick(object sender, EventArgs e)
		{
			Close();
		}

		private void OnUpdateCheckerUpdateCheckCompleted(object sender, UpdateChecker.UpdateCheckEventArgs e)
		{
			// Attaches the download handlers before redrawing, so a download started from the new
			// state reports its progress.
			CheckAndConnectDownloadEvents();
			UpdateUpdateControls();
			Refresh();
		}

		void OnDownloadDownloadFinished(object sender, FinishedDownloadEventArgs e)
		{
			System.Action work = () =>
			{
				// Reset stops and zeroes the stopwatch, so the next download's first progress
				// event starts timing afresh.
				stopWatch.Reset();
				UpdateUpdateControls();
				Refresh();
			};
			if (InvokeRequired)
			{
				BeginInvoke(work);
			}
			else
			{
				work();
			}
		}

		void OnDownloadDownloadProgressChange(object sender, DownloadProgressEventArgs e)
		{
			System.Action work = () =>
			{
				// The first progress event starts the stopwatch and then returns early because
				// less than 100 ms has elapsed. Example: events at 0, 40 and 120 ms update the
				// label only at 120 ms, and timing restarts from there.
				if (!stopWatch.IsRunning)
				{
					stopWatch.Restart();
				}

				if (stopWatch.ElapsedMilliseconds < 100)
				{
					return;
				}
				labelControlUpdateStatus.Text = Messages.Downloading + e.ProgressPercentage.ToString() + "%";
				// Repaints the label right away instead of waiting for the message loop.
				labelControlUpdateStatus.Refresh();
				stopWatch.Restart();
			};
			if (InvokeRequired)
			{
				BeginInvoke(work);
			}
			else
			{
				work();
			}
		}

		void OnDownloadDownloadStarted(object sender, StartedDownloadEventArgs e)
		{
			System.Action work = () =>
			{
				// Restarts timing at download start so the progress throttle counts from there.
				stopWatch.Restart();
				UpdateUpdateControls();
				Refresh();
			};
			if (InvokeRequired)
			{
				BeginInvoke(work);
			}
			else
			{
				work();
			}
		}
		#endregion UpdateHandling

		private void OnHyperLinkEditUpdateActionOpenLink(object sender, OpenLinkEventArgs e)
		{
			ExecuteUpdateAction();
			// Redraws at once after the action; later changes arrive through the checker and
			// download events.
			UpdateUpdateControls();
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			hyperLinkEditViewReleaseNotes.Properties.Caption = Messages.ViewReleaseNotes;
			UpdateUpdateControls();
		}

		protected override void OnClosing(CancelEventArgs e)
		{
			// Cancels a running download so it does not go on after the form is gone.
			if (updateChecker.IsUpdateAvailable && updateChecker.LatestUpdate.Download.IsDownloadInProgress)
			{
				updateChecker.LatestUpdate.Download.Cancel();
			}
			base.OnClosing(e);
		}

		#region Constructors
		/// <summary>
		/// Holds only the designer setup; the public constructor chains here through this() so the
		/// controls exist before it uses them.
		/// </summary>
		private InstrumentInfoForm()
		{
			using (new WaitCursor())
			{
				InitializeComponent();
			}
		}

		public InstrumentInfoForm(StructureInstrument instrumentData) : this()
		{
			using (new WaitCursor())
			{
				this.instrumentData = instrumentData;

				stopWatch = new Stopwatch();

				propGridInstrumentInfo.SelectedObject = new Manager.Database.GUIDataHelper.Instrument(instrumentData);
				try
				{
					currentVersionNumber = new VersionNumber(instrumentData.SwVersion.Replace(':', '.'));
				}
				catch
				{
					String version = instrumentData.SwVersion.Substring(instrumentData.SwVersion.LastIndexOf(':') + 1);
					MLogger.WriteError("Can not read fw version" + instrumentData.SwVersion);
					currentVersionNumber = new VersionNumber("0.0.0." + version);
				}

				// Searches with the "firmware" tag and the instrument's item code; the
				// null-conditional puts null in the list when Instrument is null.
				updateChecker = new UpdateChecker(new List<string>() { "firmware", instrumentData.Instrument?.KopaInfoData.KopaItemCode }, currentVersionNumber, Category.Firmware, FirmwareUpdateHelper.GetReleaseNotesDownloadPath());
				updateChecker.UpdateCheckCompleted += OnUpdateCheckerUpdateCheckCompleted;

				// Old generation instruments never get a check, and InitializeComponent2 hides
				// their update controls.
				if (!instrumentData.IsOldGenerationInstrument)
				{
					checkForUpdates();
				}

				// Runs last so the visibility set from the instrument's generation overrides the
				// designer defaults before OnLoad redraws the controls.
				InitializeComponent2();
			}
		}

		private void InitializeComponent2()
		{
			hyperLinkEditViewReleaseNotes.Visible = !instrumentData.IsOldGenerationInstrument;
			hyperLinkEditUpdateAction.Visible = !instrumentData.IsOldGenerationInstrument;
			labelControlUpdateStatus.Visible = !instrumentData.IsOldGenerationInstrument;
			showUpdateControls = !instrumentData.IsOldGenerationInstrument;
		}
		private void checkForUpdates()
		{
			updateChecker.CheckForUpdate();
		}
		#endregion Constructors

		#region Part That Should not be edited
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InstrumentInfoForm));
			this.propGridInstrumentInfo = new DevExpress.XtraVerticalGrid.PropertyGridControl();
			this.buttonClose = new DevExpress.XtraEditors.SimpleButton();
			this.labelControlUpdateStatus = new DevExpress.XtraEditors.LabelControl();
			this.hyperLinkEditUpdateAction = new DevExpress.XtraEditors.HyperLinkEdit();
			this.hyperLinkEditViewReleaseNotes = new DevExpress.XtraEditors.HyperLinkEdit();
			((System.ComponentModel.ISupportInitialize)(this.propGridInstrumentInfo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.hyperLinkEditUpdateAction.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.hyperLinkEditViewReleaseNotes.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// propGridInstrumentInfo
			// 
			resources.ApplyResources(this.propGridInstrumentInfo, "propGridInstrumentInfo");
			this.propGridInstrumentInfo.Name = "propGridInstrumentInfo";
			this.propGridInstrumentInfo.OptionsView.ShowRootCategories = false;
			// 
			// buttonClose
			// 
			resources.ApplyResources(this.buttonClose, "buttonClose");
			this.buttonClose.Name = "buttonClose";
			this.buttonClose.Click += new System.EventHandler(this.OnButtonCloseClick);
			// 
			// labelControlUpdateStatus
			// 
			this.labelControlUpdateStatus.AllowHtmlString = true;
			this.labelControlUpdateStatus.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControlUpdateStatus.Appearance.Font")));
			resources.ApplyResources(this.labelControlUpdateStatus, "labelControlUpdateStatus");
			this.labelControlUpdateStatus.Name = "labelControlUpdateStatus";
			// 
			// hyperLinkEditUpdateAction
			// 
			resources.ApplyResources(this.hyperLinkEditUpdateAction, "hyperLinkEditUpdateAction");
			this.hyperLinkEditUpdateAction.Name = "hyperLinkEditUpdateAction";
			this.hyperLinkEditUpdateAction.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("hyperLinkEditUpdateAction.Properties.Appearance.BackColor")));
			this.hyperLinkEditUpdateAction.Properties.Appearance.Options.UseBackColor = true;
			this.hyperLinkEditUpdateAction.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.hyperLinkEditUpdateAction.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.OnHyperLinkEditUpdateActionOpenLink);
			// 
			// hyperLinkEditViewReleaseNotes
			// 
			resources.ApplyResources(this.hyperLinkEditViewReleaseNotes, "hyperLinkEditViewReleaseNotes");
			this.hyperLinkEditViewReleaseNotes.Name = "hyperLinkEditViewReleaseNotes";
			this.hyperLinkEditViewReleaseNotes.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("hyperLinkEditViewReleaseNotes.Properties.Appearance.BackColor")));
			this.hyperLinkEditViewReleaseNotes.Properties.Appearance.Options.UseBackColor = true;
			this.hyperLinkEditViewReleaseNotes.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			// 
			// InstrumentInfoForm
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.hyperLinkEditViewReleaseNotes);
			this.Controls.Add(this.hyperLinkEditUpdateAction);
			this.Controls.Add(this.labelControlUpdateStatus);
			this.Controls.Add(this.buttonClose);
			this.Controls.Add(this.propGridInstrumentInfo);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "InstrumentInfoForm";
			this.ShowInTaskbar = false;
			((System.ComponentModel.ISupportInitialize)(this.propGridInstrumentInfo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.hyperLinkEditUpdateAction.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.hyperLinkEditViewReleaseNotes.Properties)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		#endregion Part That Should not be edited
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Shows the Instrument wrapper that the constructor builds around instrumentData.
		/// </summary>
		private DevExpress.XtraVerticalGrid.PropertyGridControl propGridInstrumentInfo;
		private DevExpress.XtraEditors.SimpleButton buttonClose;

		private DevExpress.XtraEditors.LabelControl labelControlUpdateStatus;
		private DevExpress.XtraEditors.HyperLinkEdit hyperLinkEditUpdateAction;
		private DevExpress.XtraEditors.HyperLinkEdit hyperLinkEditViewReleaseNotes;

	}
}

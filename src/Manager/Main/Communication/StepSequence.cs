/*
 * Runs an ordered list of steps and decides for each one whether it runs, is skipped or is
 * cancelled, using its Enabled flag, its ExecuteCondition and the results so far. It works out an
 * overall sequence state from the state changes the step collection reports. It also supplies step
 * bodies that match DoWorkDelegate. isInstrumentReady reads the instrument into instrumentData,
 * which checkRegion, readInstrumentData and checkInstrumentCompatibility all read, so it must run
 * before them. Callers get progress, output and state changes through three events, and the
 * aggregator callbacks at the end share the progress counters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AppUtility;
using AppUtility;
using AppUtility.Licenses;
using InterLayer.BaseClasses;
using InterLayer.BaseClasses.Regions;
using Manager.AppUtility;
using BaseStructures = PhyInterface.BaseStructures;
using Manager.Database.GUIDataHelper;
using Manager.Util;
using Aggregator = PhyInterface.Aggregator;
using ApplicationStructureTranslator = Manager.Main.ApplicationStructureTranslator;
using BaseObjectsAndInterfaces = PhyInterface.StructureTranslator.BaseObjectsAndInterfaces;
using BaseStructureObjectsAndInterfaces = PhyInterface.StructureTranslator.BaseStructureObjectsAndInterfaces;

namespace Manager.Main.Communication {
	/// <summary>
	/// Base class for concrete sequences: they fill steps and can override the virtual step bodies
	/// below.
	/// </summary>
	[Serializable]
	public abstract class StepSequence : IStepSequence {
		#region Declarations

		/// <summary>
		/// The steps in run order; the constructor subscribes to its StateChanged so that every
		/// step state change updates sequenceState.
		/// </summary>
		protected StepCollection steps = new StepCollection();
		/// <summary>
		/// The AND of the results so far: it starts true after Clear and turns false as soon as one
		/// executed step ends in anything but FinishedOK.
		/// </summary>
		protected bool executionSuccessful = true;
		/// <summary>
		/// Set by Cancel and reset by Clear, so a Cancel made before Execute starts has no effect.
		/// </summary>
		protected bool cancelPending;
		protected string progressName = string.Empty;
		protected Step currentStep;
		/// <summary>
		/// The overall state, recomputed on each step change and also forced to FinishedFailed by
		/// the compatibility check.
		/// </summary>
		protected StepState sequenceState;
		/// <summary>
		/// Filled only by isInstrumentReady through its out argument; it stays null if the
		/// instrument never answered.
		/// </summary>
		protected BaseStructures.StructureInstrument instrumentData;

		private AutoDetectionOptions autoDetectionOptions;

		public event StateChangedEventHandler StateChanged;
		public event ProgressEventHandler Progress;
		public event OutputEventHandler OutputData;

		protected bool isOldGenerationInstrument;

		private ListTreeViewData datasourceTV;

		/// <summary>
		/// Progress counters shared by the aggregator callbacks: CountReset sets the total and
		/// zeroes the count, and StepExecuted increments it.
		/// </summary>
		protected int itemCount;
		protected int numberOfItemsExpected;

		/// <summary>
		/// Set when the instrument region differs from the data source region; the compatibility
		/// step still finishes OK in that case.
		/// </summary>
		protected bool wrongRegion = false;

		private bool isNewDatasource;

		#endregion Declarations
		#region Constructor
		public StepSequence() {
			steps.StateChanged += steps_StateChanged;
		}
		#endregion Constructor
		#region Private methods

		/// <summary>
		/// Updates sequenceState before forwarding, so StateChanged subscribers already see the new
		/// SequenceState.
		/// </summary>
		void steps_StateChanged(object sender, StateChangedEventArgs args) {
			updateSequenceState(args.Step);
			OnStateChanged(args.Step);
		}

		/// <summary>
		/// Any step but the last keeps the sequence InProgress. The last step passes Clear,
		/// InProgress or Cancelled straight through, and any finished state becomes FinishedOK only
		/// while every step so far has succeeded and the last step itself finished OK or was skipped.
		/// </summary>
		private void updateSequenceState(Step step) {
			try {
				if (steps.IndexOf(step) != steps.Count - 1) {
					sequenceState = StepState.InProgress;
					return;
				}

				switch (step.StepState) {
					case StepState.Clear:
					case StepState.InProgress:
					case StepState.Cancelled:
						sequenceState = step.StepState;
						break;
					default:
						sequenceState = executionSuccessful && (step.StepState == StepState.FinishedOK || step.StepState == StepState.Skipped) ? StepState.FinishedOK : StepState.FinishedFailed;
						break;
				}
			}
			catch(Exception e)
			{
				MLogger.WriteError("StepSequence: error on updateSequenceState--> " + e.StackTrace);
			}
		}
		#endregion Private Methods
		#region Public methods

		/// <summary>
		/// Converts a boolean outcome into FinishedOK or FinishedFailed.
		/// </summary>
		public static StepState GetStepState(bool success) {
			return success ? StepState.FinishedOK : StepState.FinishedFailed;
		}

		/// <summary>
		/// Only InstrumentState.OK counts as success; NoAnswer, NotCompatible and unknown values
		/// all map to FinishedFailed.
		/// </summary>
		public static StepState GetStepState(Aggregator.AggregatorInterface.InstrumentState dataRet) {
			switch (dataRet) {
				case Aggregator.AggregatorInterface.InstrumentState.NoAnswer:
					return StepState.FinishedFailed;
				case Aggregator.AggregatorInterface.InstrumentState.OK:
					return StepState.FinishedOK;
				case Aggregator.AggregatorInterface.InstrumentState.NotCompatible:
					return StepState.FinishedFailed;
				default:
					return StepState.FinishedFailed;
			}
		}
		/// <summary>
		/// Maps a package composer status to a step state; unlisted values map to FinishedFailed.
		/// </summary>
		public static StepState GetStepState(BaseObjectsAndInterfaces.Ipp.IppPackageComposerStatus data) {
			switch (data) {
				case BaseObjectsAndInterfaces.Ipp.IppPackageComposerStatus.File_Not_Found:
				case BaseObjectsAndInterfaces.Ipp.IppPackageComposerStatus.Other_Exception:
					return StepState.FinishedFailed;
				case BaseObjectsAndInterfaces.Ipp.IppPackageComposerStatus.OK:
				case BaseObjectsAndInterfaces.Ipp.IppPackageComposerStatus.CRC_ERROR:
					return StepState.FinishedOK;
				default:
					return StepState.FinishedFailed;
			}
		}

		/// <summary>
		/// Converts download and upload error codes into the specific StepState values; the generic
		/// errors and any unlisted code become FinishedFailed.
		/// </summary>
		public static StepState GetStepState(BaseStructureObjectsAndInterfaces.Enteties.GeneralDownloadUploadErrors globalError) {
			switch(globalError) {
				case BaseStructureObjectsAndInterfaces.Enteties.GeneralDownloadUploadErrors.DOWNLOAD_ERROR_CRC:
					return StepState.DownloadingCrcError;
				case BaseStructureObjectsAndInterfaces.Enteties.GeneralDownloadUploadErrors.DOWNLOAD_ERROR_PROTOCOL:
					return StepState.FirmwareNotCompatible;
				case BaseStructureObjectsAndInterfaces.Enteties.GeneralDownloadUploadErrors.DOWNLOAD_ERROR_RESPONCE:
					return StepState.InstrumentNoAnswer;
				case BaseStructureObjectsAndInterfaces.Enteties.GeneralDownloadUploadErrors.DOWNLOAD_ERROR_STRUCTURE:
					return StepState.InstrumentNotReady;
				case BaseStructureObjectsAndInterfaces.Enteties.GeneralDownloadUploadErrors.DOWNLOAD_ERROR_TYPE:
					return StepState.InstrumentNotSupported;
				case BaseStructureObjectsAndInterfaces.Enteties.GeneralDownloadUploadErrors.DOWNLOAD_OK:
					return StepState.FinishedOK;
				case BaseStructureObjectsAndInterfaces.Enteties.GeneralDownloadUploadErrors.DOWNLOAD_PACKET_GROUP_COUNT_HEADER_ERROR:
				case BaseStructureObjectsAndInterfaces.Enteties.GeneralDownloadUploadErrors.UPLOAD_ERROR_CONFIGURATION_UNREADABLE:
				case BaseStructureObjectsAndInterfaces.Enteties.GeneralDownloadUploadErrors.UPLOAD_ERROR_INTERNAL_ERROR:
				case BaseStructureObjectsAndInterfaces.Enteties.GeneralDownloadUploadErrors.UPLOAD_ERROR_READ_TIMEOUT:
					return StepState.FinishedFailed;
				case BaseStructureObjectsAndInterfaces.Enteties.GeneralDownloadUploadErrors.UPLOAD_ERROR_NOT_SUPPORTED:
					return StepState.UploadLevelsNotSupported;
				case BaseStructureObjectsAndInterfaces.Enteties.GeneralDownloadUploadErrors.UPLOAD_ERROR_PROJECT_NAME_OVERFLOW:
					return StepState.UploadStructureNameOverflow;
				case BaseStructureObjectsAndInterfaces.Enteties.GeneralDownloadUploadErrors.UPLOAD_ERROR_STRUCTURE_NOT_SUPPORTED:
					return StepState.UploadStructureNotSupported;
				default:
					return StepState.FinishedFailed;
			}
		}
		/// <summary>
		/// Clear runs first, so each call starts with all steps reset, success assumed and no
		/// cancel pending. While every executed step has finished OK, each enabled step runs
		/// whatever its condition. After a failure, only Always and SequenceFailed steps run. For
		/// example, with A ok, then B failing, then C (SequenceSuccessful) and D (Always), C is
		/// Skipped and D still runs.
		/// </summary>
		public void Execute() {
			Clear();
			foreach (Step step in steps) {
				currentStep = step;

				// The Enabled check comes first, so a disabled step is marked Skipped even when a
				// cancel is pending.
				if (!step.Enabled) {
					step.StepState=StepState.Skipped;
					continue;
				}

				// A pending cancel stops only SequenceSuccessful steps; Always and SequenceFailed
				// steps still go through the check below.
				if (cancelPending && step.ExecuteCondition == ExecuteCondition.SequenceSuccessful) {
					step.StepState = StepState.Cancelled;
					continue;
				}

				if (executionSuccessful || step.ExecuteCondition == ExecuteCondition.Always || (!executionSuccessful && step.ExecuteCondition == ExecuteCondition.SequenceFailed)) {
					step.Execute();
					// The result is read from the step's state after it runs, so any state other
					// than FinishedOK, including WrongRegion or IsMergeNeeded, fails the rest of
					// the sequence.
					executionSuccessful &= step.StepState == StepState.FinishedOK;
				}
				else {
					step.StepState = StepState.Skipped;
				}
			}
		}

		public void Clear() {
			foreach (IStep step in steps) {
				step.Clear();
			}
			executionSuccessful = true;
			cancelPending = false;
			sequenceState = StepState.Clear;
		}

		/// <summary>
		/// Only sets the flag; Execute reads it before each later step, so the step that is already
		/// running is not interrupted here.
		/// </summary>
		public virtual void Cancel() {
			cancelPending = true;
			MLogger.Logger.Trace("CancelSearch()");
		}
		#endregion Public Method
		#region private/protected methods

		/// <summary>
		/// Compares the instrument's first child region with the application's current one. This
		/// needs instrumentData and at least one child region, which isInstrumentReady provides.
		/// </summary>
		protected virtual StepState checkRegion(IStep step) {
			if (!Manager.AppUtility.RegionHelper.Equal(instrumentData.InstrumentRegion.ChildRegions[0], Manager.AppUtility.Constants.CurrentChildRegion)) {
				step.StepState = StepState.WrongRegion;
			}
			else {
				step.StepState = StepState.FinishedOK;
			}
			return step.StepState;
		}

		/// <summary>
		/// For newer instruments, licences are synced both ways. Keys the instrument holds that are
		/// missing locally are stored for its serial number. Local keys are then installed on the
		/// instrument when it lacks them, after dashes are removed and the key is trimmed; for
		/// example, a local "AB-12" is compared and installed as "AB12". Older instruments skip
		/// both passes. Either way the data is published through OutputData.
		/// </summary>
		protected virtual StepState readInstrumentData(IStep step) {
			List<string> instrumentLicenses = null;
			try {
				// Without data from isInstrumentReady, the step shows an error box and returns
				// FinishedFailed without setting the step's own state.
				if(instrumentData == null) {
					Manager.WindowsComponents.Prompt.ShowMessageBoxError(ApplicationStructureTranslator.TranslatorExtensions.ToFormatedString(BaseStructureObjectsAndInterfaces.Enteties.GeneralDownloadUploadErrors.DOWNLOAD_ERROR_RESPONCE));
					return StepState.FinishedFailed;
				}
				if(!instrumentData.IsOldGenerationInstrument) {
					LicenseCollection dataFile = Manager.AppUtility.Licenses.FeatureSetList.Instance.Licenses;
					// Takes a snapshot of the local keys for this serial number before anything is
					// stored, and the install loop below uses that snapshot.
					instrumentLicenses =
					dataFile.Where(x => x.SerialNumber.Equals(instrumentData.SerialNumber))
					.SelectMany(y => y.LicenseKeys.Select(yy => yy.Key)).ToList();

					if(instrumentData.Licences != null) {
						foreach(string store in instrumentData.Licences.Select(x => x.Value)) {
							if(!instrumentLicenses.Contains(store)) {
								dataFile.Add(string.Concat(instrumentData.SerialNumber, ";", store));
							}
						}
					}
				}

				if(!instrumentData.IsOldGenerationInstrument) {
					using(Aggregator.AggregatorInterface aggregator = new Aggregator.AggregatorInterface()) {
						foreach(string license in instrumentLicenses) {
							string lic = license.Replace("-", "").Trim();
							if(!instrumentData.Licences.Select(x => x.Value).Contains(lic)) {
								aggregator.AggregatorIppConnector.InstallLincence(lic);
							}
						}
					}
				}

				OnOutputData(step, instrumentData);
				return StepState.FinishedOK;
			}
			catch (Exception error) {
				MLogger.WriteError("Error reading instrument Data", error);
				step.StepState = StepState.FinishedFailed;
				return step.StepState;
			}
		}

		/// <summary>
		/// Asks the instrument whether it is online and compatible. When it gives no answer, the
		/// remaining standard serial speeds are tried, highest first. If the saved speed is 57600,
		/// only 115200 is tried; if the saved speed is something else, 115200 is tried and then
		/// 57600. The first speed that gets an OK is saved to the aggregator settings. Any
		/// exception makes the step FinishedFailed.
		/// </summary>
		protected virtual StepState isInstrumentReady(IStep step) {
			try {
				using(Aggregator.AggregatorInterface aggr = new Aggregator.AggregatorInterface()) {
					Aggregator.AggregatorInterface.InstrumentState state = aggr.IsInstrumentOnLineAndCompatible(out instrumentData, 6);

					if(state == Aggregator.AggregatorInterface.InstrumentState.OK) {
						step.StepState = StepState.FinishedOK;
					}

					if(state == Aggregator.AggregatorInterface.InstrumentState.NoAnswer) {
						List<int> serialSpeeds = new List<int> { 57600, 115200 };
						// The saved speed was already tried by the first query, so it is removed
						// from the retry list.
						if(serialSpeeds.Contains(aggr.AggregatorSettings.SavedSerialPortSpeed)) {
							serialSpeeds.Remove(aggr.AggregatorSettings.SavedSerialPortSpeed);
						}

						foreach(int speed in serialSpeeds.OrderByDescending(x=>x)) {
							aggr.AggregatorSettings.SavedSerialPortSpeed = speed;
							aggr.ChangeSerialPortValues(aggr.AggregatorSettings.SavedSerialPortName, aggr.AggregatorSettings.SavedSerialPortSpeed, true);

							state = aggr.IsInstrumentOnLineAndCompatible(out instrumentData, 6);
							if(state == Aggregator.AggregatorInterface.InstrumentState.OK) {
								aggr.AggregatorSettings.Serialize(aggr.SerialPort);
								aggr.SaveAggregatorSettings();
								step.StepState = StepState.FinishedOK;
								break;
							}
							else if(state == Aggregator.AggregatorInterface.InstrumentState.NotCompatible) {
								// NotCompatible means the instrument did answer, so trying further
								// speeds is stopped and the state is reported as a firmware
								// problem below.
								break;
							}
						}
					}

					if(state == Aggregator.AggregatorInterface.InstrumentState.NotCompatible) {
						step.StepState = StepState.FirmwareNotCompatible;
					}
					else if (state == Aggregator.AggregatorInterface.InstrumentState.NoAnswer) {
						step.StepState = StepState.InstrumentNoAnswer;
					}
				}
				MLogger.WriteTrace("IsInstrumentReady OK");
				return step.StepState;
			}
			catch {
				step.StepState = StepState.FinishedFailed;
				MLogger.WriteError("Instrument is not ready");
				return step.StepState;
			}
		}

		/// <summary>
		/// The checks run in order: firmware, then whether the dealer privileges support the
		/// profile code, then the region when a data source is set. The first two fail the whole
		/// sequence at once. A region mismatch only sets wrongRegion and still returns FinishedOK.
		/// The privilege object is disposed when the step ends.
		/// </summary>
		protected virtual StepState checkInstrumentCompatibility(IStep step) {
			using(Manager.AppUtility.Licenses.DealerSpecificExtraPrivileges privilege = new Manager.AppUtility.Licenses.DealerSpecificExtraPrivileges()) {
				try {
					if(!instrumentData.IsFirmwareCompatible) {
						executionSuccessful = false;
						sequenceState = StepState.FinishedFailed;
						step.StepState = StepState.FirmwareNotCompatible;
					}
					else if(!privilege.isSupportedInstrument(instrumentData.ProfileCode)) {
						executionSuccessful = false;
						sequenceState = StepState.FinishedFailed;
						step.StepState = StepState.InstrumentNotSupported;
					}
					else if(DatasourceTV != null && Manager.AppUtility.RegionHelper.Equal((instrumentData).InstrumentRegion.ChildRegions[0], DatasourceTV.Header.DatabaseRegion) == false) {
						step.StepState = StepState.FinishedOK;
						wrongRegion = true;
					}
					else {
						isOldGenerationInstrument = instrumentData.IsOldGenerationInstrument;
						step.StepState = StepState.FinishedOK;
					}
					return step.StepState;
				}
				catch {
					sequenceState = StepState.FinishedFailed;
					return StepState.FinishedFailed;
				}
			}
		}
		#endregion
		#region Properties

		public StepCollection Steps {
			get { return steps; }
		}

		public bool CancelPending {
			get { return cancelPending; }
		}

		public AutoDetectionOptions AutoDetectionOptions {
			get { return autoDetectionOptions; }
			set { autoDetectionOptions = value; }
		}

		public Step CurrentStep {
			get {
				return currentStep;
			}
		}

		public StepState SequenceState {
			get { return sequenceState; }
		}

		public ListTreeViewData DatasourceTV {
			get { return datasourceTV; }
			set { datasourceTV = value; }
		}

		public string SequenceName { get; set; }

		public MergeType MergeType { get; set; }

		public bool IsNewData { get { return isNewDatasource; } protected set { isNewDatasource = value; } }
		public BaseStructures.StructureInstrument InstrumentData { get { return instrumentData; } }
		#endregion Properties
		#region Event Handling

		protected void OnProgress(IStep step, int progressCount, int total, string progressName, ThreeStateStatus status) {
			if (Progress != null)
				Progress(this, new ProgressEventArgs(step, progressCount, total, progressName, status));
		}

		protected void OnOutputData(IStep step, object outputData) {
			if (OutputData != null)
				OutputData(this, new OutputEventArgs(step, outputData));
		}

		protected void OnStateChanged(Step step) {
			if (StateChanged != null)
				StateChanged(this, new StateChangedEventArgs(step));
		}

		/// <summary>
		/// The default body reports that a merge is needed; subclasses can override it.
		/// </summary>
		protected virtual StepState wantMerge(IStep step) {
			return StepState.IsMergeNeeded;
		}

		/// <summary>
		/// Called once per finished item, so with a total of 20 the third call reports 3 of 20.
		/// </summary>
		protected void AggregatorInterface_StepExecuted(IStep step) {
			itemCount++;
			OnProgress(step, itemCount, numberOfItemsExpected, progressName, ThreeStateStatus.InProgress);
		}

		/// <summary>
		/// Reports a percentage against a fixed total of 100, under the progress name set by the
		/// latest CountReset.
		/// </summary>
		protected void AggregatorInterface_StepProgress(int percent, IStep step) {
			OnProgress(step, percent, 100, progressName, ThreeStateStatus.InProgress);
		}

		/// <summary>
		/// Starts a new counted phase: it stores the expected total, zeroes the count and sets the
		/// translated phase name, then reports 0 of total at once.
		/// </summary>
		protected void AggregatorInterface_CountReset(int numberOfItems, PhyInterface.StructureTranslator.BaseObjectsAndInterfaces.CallBackObjects.CallBackDownloadEvents events, IStep step) {
			numberOfItemsExpected = numberOfItems;
			itemCount = 0;
			progressName = ApplicationStructureTranslator.TranslatorExtensions.ToFormatedString(events);
			OnProgress(step, itemCount, numberOfItemsExpected, progressName, ThreeStateStatus.InProgress);
		}
		#endregion Event Handling
	}
}

/*
 * Outcomes of steps and sequences. StepSequence.Execute treats only FinishedOK as success, so
 * every other finished value, including WrongRegion and IsMergeNeeded, marks the sequence as
 * failed.
 */
namespace Manager.Main.Communication {
	public enum StepState {
		Clear,
		Skipped,
		InProgress,
		Cancelled,
		FinishedOK,
		FinishedFailed,
		FinishedNotLicensed,
		NoOpenedProject,
		DownloadingCrcError,
		FirmwareNotCompatible,
		InstrumentNoAnswer,
		InstrumentNotReady,
		InstrumentNotSupported,
		UploadLevelsNotSupported,
		UploadStructureNameOverflow,
		UploadStructureNotSupported,
		DownloadError,
		NoDownloadedData,
		WrongRegion,
		IsMergeNeeded,
		LatestFirmwareAlreadyInstalled,
		FwNotExists,
		// the same values under the names the communication dialog reads
		Cancel = Cancelled,
		Finish = FinishedOK,
		ErrorOccured = FinishedFailed,
		InvalidCredentialsReceived = FinishedNotLicensed,
		NoOpenedProjects = NoOpenedProject,
		OldFirmware = FirmwareNotCompatible,
		GeneralUploadDownloadError = InstrumentNoAnswer,
		NoResultsForDownload = NoDownloadedData,
		WrongInstrumentRegion = WrongRegion,
		CounterProjectsLoaded = IsMergeNeeded,
		NoFirmwarePackages = FwNotExists
	}
}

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
		FwNotExists
	}
}

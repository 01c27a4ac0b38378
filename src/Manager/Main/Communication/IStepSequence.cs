/*
 * Declares what a step sequence exposes to its callers: three events for state, progress and
 * output, the calls Execute, Cancel and Clear, and the step list with the settings around it.
 * AutoDetectionOptions and MergeType are option sets that the sequence carries; StepSequence only
 * stores them and never reads them. InstrumentData holds whatever the last instrument check read,
 * and it is null until one succeeds.
 */
using System;
using Microsoft.Win32;
using AppUtility;
using Manager.AppUtility;
using Manager.Database.GUIDataHelper;
using BaseStructures = PhyInterface.BaseStructures;
using BaseStructureObjectsAndInterfaces = PhyInterface.StructureTranslator.BaseStructureObjectsAndInterfaces;
using Aggregator = PhyInterface.Aggregator;
using BaseObjectsAndInterfaces = PhyInterface.StructureTranslator.BaseObjectsAndInterfaces;
using AppUtility.Licenses;

namespace Manager.Main.Communication {
	public enum AutoDetectionOptions {
		None,
		Settings,
		Instrument,
	}

	public enum MergeType {
		None,
		MergeUsingSource,
		MergeUsignDest,
		// the same values under the names the communication dialog reads
		UseInstrumentData = MergeUsingSource,
		UseCurrentData = MergeUsignDest,
		LeaveDuplicates = None
	}

	public interface IStepSequence {

		event StateChangedEventHandler StateChanged;
		event ProgressEventHandler Progress;
		event OutputEventHandler OutputData;

		void Execute();
		void Cancel();
		void Clear();
		StepCollection Steps { get; }
		AutoDetectionOptions AutoDetectionOptions { get; set; }
		StepState SequenceState { get; }
		ListTreeViewData DatasourceTV { get; set; }
		string SequenceName { get; set; }
		bool CancelPending { get; }
		bool IsNewData { get; }
		MergeType MergeType { get; set; }
		BaseStructures.StructureInstrument InstrumentData { get; }
	}
}

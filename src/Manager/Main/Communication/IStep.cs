/*
 * Declares a single step. StepSequence.Execute reads its Enabled flag, its ExecuteCondition and
 * its resulting StepState to decide whether it runs and to record the outcome, and Execute, Cancel
 * and Clear drive it.
 */
using System;
using AppUtility;
using Manager.AppUtility;

namespace Manager.Main.Communication {
	public interface IStep {
		event StateChangedEventHandler StateChanged;

		void Execute();
		void Cancel();
		void Clear();
		string Description { get; set; }
		ExecuteCondition ExecuteCondition { get; set; }
		DoWorkDelegate DoWork { get; set; }
		StepActionType StepActionType { get; set; }
		StepState StepState { get; set; }
		bool CancelPending { get; set; }
		bool Enabled { get; set; }
		TimeSpan RemainingTime { get; }
		StepControlType ControlType { get; }
	}
}

/*
 * Tells StepSequence.Execute whether a step still runs after earlier steps have failed.
 */
namespace Manager.Main.Communication {
	public enum ExecuteCondition {
		None,
		SequenceSuccessful,
		SequenceFailed,
		Always
	}
}

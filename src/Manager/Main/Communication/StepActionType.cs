/*
 * Kinds of step action; StepSequence never reads these values.
 */
namespace Manager.Main.Communication {
	public enum StepActionType {
		SingleAction,
		MultiItemAction,
		BackgroundAction
	}
}

/*
 * Signature of a step body: it receives its step and returns that step's resulting state.
 */
namespace Manager.Main.Communication {
	public delegate StepState DoWorkDelegate(IStep step);
}

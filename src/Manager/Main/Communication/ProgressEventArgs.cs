/*
 * Handler signature for StepSequence's Progress event, which carries count, total and status.
 */
namespace Manager.Main.Communication {
	public delegate void ProgressEventHandler(object sender, ProgressEventArgs args);
}

/*
 * Handler signature for the OutputData event that StepSequence raises with instrument data.
 */
namespace Manager.Main.Communication {
	public delegate void OutputEventHandler(object sender, OutputEventArgs args);
}

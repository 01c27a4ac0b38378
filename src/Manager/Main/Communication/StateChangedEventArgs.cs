/*
 * Handler signature for the state-change events that StepSequence raises for each step.
 */
using AppUtility;
using Manager.Main;
namespace Manager.Main.Communication {
	public delegate void StateChangedEventHandler(object sender, StateChangedEventArgs args);
}

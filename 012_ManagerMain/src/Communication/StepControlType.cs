/*
 * The kind of control a step reports through IStep.ControlType.
 */
namespace Manager.Main.Communication {
	public enum StepControlType {
		None,
		Description,
		DescriptionWithProgressBar,
		DescriptionWithContProgress,
		ProjectListSelector,
		ComPortSelector
	}
}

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
		ComPortSelector,
		// the same values under the names the communication dialog reads
		DescriptionProgress = DescriptionWithProgressBar,
		ContinualProgress = DescriptionWithContProgress,
		SelectVersion = ProjectListSelector,
		SelectComPort = ComPortSelector
	}
}

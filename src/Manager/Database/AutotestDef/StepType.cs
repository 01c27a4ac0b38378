/*
 * Order kinds of an autotest step: first, single test, last.
 */
using Manager.Util;
namespace Manager.Database.AutotestDef
{
	public enum StepType
	{
		FirstStep = 0,
		SingleTestStep = 1,
		LastStep = 2
	}
}

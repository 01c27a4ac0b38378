using Manager.Util;
using InterLayer.Common.Rules;
using InterLayer.BaseClasses.SimpleTypes;
namespace Manager.Database.AutotestDef
{
	public enum StepType
	{
		FirstStep = 0,
		SingleTestStep = 1,
		LastStep = 2
	}
}

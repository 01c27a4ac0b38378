/*
 * Declares a rule that ranks a new result against an old one and derives a status from a limit and
 * a result.
 */
using System;
using InterLayer.Common.Statuses;
using Manager.Database.DataSets;


namespace Manager.Database.Rules
{
	public interface IStatusRule
	{
		ResultComparison CompareResults(String resultNew, String resultOld);
		GeneralStatus GetStatus(String limit, String result);

		GeneralStatus GetStatus(object limit, object result);
	}

	public enum ResultComparison
	{
		None = 255,
		IsBetter = 1,
		IsWorse = -1,
		IsEqual = 0
	}
}

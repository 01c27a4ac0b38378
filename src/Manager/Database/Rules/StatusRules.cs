using System;
using System.Globalization;
using System.Text.RegularExpressions;
using InterLayer.Common.Statuses;

namespace Manager.Database.Rules
{
    /// <summary>
    /// Status rule of a limit given by its comparer sign: the result passes when
    /// "result comparer limit" holds (e.g. "&lt;=" : result &lt;= limit).
    /// A result that lies further on the failing side is the worse one.
    /// </summary>
    public class LimitStatusRule : IStatusRule
    {
        private static readonly Regex NumberPattern = new Regex(@"[-+]?\d+([.,]\d+)?([eE][-+]?\d+)?");

        public LimitStatusRule(string comparer)
        {
            Comparer = comparer;
        }

        public string Comparer { get; private set; }

        /// <summary>
        /// The first number in the text; "&gt;999" gives 999, "0,5" gives 0.5.
        /// </summary>
        public static bool TryGetNumber(object value, out double number)
        {
            number = 0;
            if (value == null)
                return false;
            if (value is double)
            {
                number = (double)value;
                return true;
            }
            Match match = NumberPattern.Match(value.ToString());
            if (!match.Success)
                return false;
            return Double.TryParse(match.Value.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out number);
        }

        public ResultComparison CompareResults(String resultNew, String resultOld)
        {
            double newValue, oldValue;
            if (!TryGetNumber(resultNew, out newValue) || !TryGetNumber(resultOld, out oldValue))
                return ResultComparison.None;
            if (newValue == oldValue)
                return ResultComparison.IsEqual;
            switch (Comparer)
            {
                case "<":
                case "<=":
                    return newValue > oldValue ? ResultComparison.IsWorse : ResultComparison.IsBetter;
                case ">":
                case ">=":
                    return newValue < oldValue ? ResultComparison.IsWorse : ResultComparison.IsBetter;
                default:
                    return ResultComparison.None;
            }
        }

        public GeneralStatus GetStatus(String limit, String result)
        {
            return GetStatus((object)limit, (object)result);
        }

        public GeneralStatus GetStatus(object limit, object result)
        {
            double limitValue, resultValue;
            if (!TryGetNumber(limit, out limitValue) || !TryGetNumber(result, out resultValue))
                return new GeneralStatus(GenStatus.Nothing);
            bool pass;
            switch (Comparer)
            {
                case "<": pass = resultValue < limitValue; break;
                case "<=": pass = resultValue <= limitValue; break;
                case ">": pass = resultValue > limitValue; break;
                case ">=": pass = resultValue >= limitValue; break;
                case "=":
                case "==": pass = resultValue == limitValue; break;
                default: return new GeneralStatus(GenStatus.Nothing);
            }
            return new GeneralStatus(pass ? GenStatus.Pass : GenStatus.Fail);
        }
    }

    /// <summary>
    /// The result must stay below the limit; the highest result is the worst.
    /// </summary>
    public class BelowLimitStatusRule : LimitStatusRule
    {
        public BelowLimitStatusRule()
            : base("<=")
        {
        }
    }

    /// <summary>
    /// The result must stay above the limit; the lowest result is the worst.
    /// </summary>
    public class AboveLimitStatusRule : LimitStatusRule
    {
        public AboveLimitStatusRule()
            : base(">=")
        {
        }
    }

    public static class StatusRules
    {
        /// <summary>
        /// The rule of a limit comparer sign; an unknown sign gives the below-limit rule.
        /// </summary>
        public static IStatusRule ParseComparer(string comparer)
        {
            switch ((comparer ?? String.Empty).Trim())
            {
                case "<":
                case "<=":
                case ">":
                case ">=":
                case "=":
                case "==":
                    return new LimitStatusRule(comparer.Trim());
                default:
                    return new BelowLimitStatusRule();
            }
        }
    }
}

/*
 * General status codes with implicit values, so Nothing is 0 and the default; inserting or
 * reordering members shifts the numbers of all later members.
 */
namespace InterLayer.Common.Statuses
{
    public enum GenStatus
    {
        Nothing, Pass, Fail, Cancel, Abort, Empty,
        NotTested, NoInformation, Ok, Normal, Failure, Good, Warning, WARN, UnSure, UnFilled, Qualified,
        EvaluationOnly, EvaluationIncorrect, EvaluationIncorrectDependent, CalculationError, BadMetrErr,
        Measured, NotMeasured, Unactual, VirtualCreated, Ready, eNotSet, SUCCESS, FAILED, DETAILED_ERROR
    }
}

/*
 * Success is zero, so an uninitialized status reads as success.
 */
namespace Manager.AppUtility
{
    public enum ThreeStateStatus
	{
        Success,
        Failure,
        Skip,
        InProgress
	}
}

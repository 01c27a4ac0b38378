/*
 * Contract for a step control that shows run progress and can wait for the user.
 */
namespace Manager.Communication
{
    public interface IStepControl
    {
        bool WaitForUser { get; }
        void FillStepData();
        void UpdateCounter(int number, int total, string progressName);
        void StopControlAnimation();
    }
}

/*
 * Delegate signatures for reporting how a download from an instrument is progressing.
 */
namespace PhyInterface.GeneralInterfaces
{
    public class CallBackDelegates
    {
        public delegate bool StartDownloadFromInstrument(int countMax);
        public delegate bool StepExecutedDownloadFromInstrument();
    }
}

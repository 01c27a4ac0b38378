/*
 * Callbacks a download uses for progress: a count reset with its event, a single step, and a
 * progress value.
 */
namespace PhyInterface.StructureTranslator.BaseObjectsAndInterfaces.CallBackObjects.GeneralCallBackObjects
{
    public delegate void CountReset(int count, CallBackDownloadEvents downloadEvent);

    public delegate void DownloadStep();

    public delegate void ProgressStep(int progress);
}

/*
 * Enumerates two communication kinds: uploading data or downloading data.
 */
namespace Manager.ApplicationStructureTranslator
{
    public enum CommunicationType
    {
        UploadData,
        DownloadData
    };
}

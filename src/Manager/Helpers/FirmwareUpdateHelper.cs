using System.IO;
using System.Linq;
using Manager.AppUtility;
using Manager.Communication;
using Manager.Main.Communication;
using RenreNex;

namespace Manager.Helpers
{
    /// <summary>
    /// Folders of the downloaded firmware package and its release notes, and the start of the
    /// firmware upload to the instrument.
    /// </summary>
    public static class FirmwareUpdateHelper
    {
        public static string GetDownloadPath()
        {
            string path = Path.Combine(Path.GetTempPath(), ApplicationInfoMask.AppInfo.AppShortName ?? "Manager", "Firmware");
            Directory.CreateDirectory(path);
            return path;
        }

        public static string GetReleaseNotesDownloadPath()
        {
            string path = Path.Combine(GetDownloadPath(), "ReleaseNotes");
            Directory.CreateDirectory(path);
            return path;
        }

        /// <summary>
        /// The release notes document unpacked from the release notes archive.
        /// </summary>
        public static string GetReleaseNotesDocumentFileFullPath()
        {
            string document = Directory.GetFiles(GetReleaseNotesDownloadPath(), "*.pdf").FirstOrDefault();
            return document ?? Path.Combine(GetReleaseNotesDownloadPath(), "ReleaseNotes.pdf");
        }

        public static bool IsHashCorrect(IUpdate update)
        {
            if (update == null || update.Hash == null)
            {
                return false;
            }

            string file = Path.Combine(GetDownloadPath(), update.FileName);
            return File.Exists(file) && Hash.CalculateFromFile(file).AreHashesEqual(update.Hash);
        }

        /// <summary>
        /// Runs the firmware update sequence with the instrument.
        /// </summary>
        public static void TryStartingUpdateUpload(IUpdate update)
        {
            using (CommunicationDialog dialog = new CommunicationDialog(new UpdateFWSequence()))
            {
                dialog.ShowDialog();
            }
        }
    }
}

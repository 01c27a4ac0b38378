/*
 * Declares the shared contracts of the updater: a repository yields its latest update and can be
 * narrowed by category, an update exposes metadata plus two downloads (the package and its release
 * notes), and a download runs asynchronously, reporting start, progress and finish through events.
 */
using System;

namespace RenreNex
{
  public enum Category
  {
    Firmware, Software
  }


  public static class CommonValues
  {
    public const String                    DEFAULT_UPDATE_FILE_NAME = "update.zip";
    public const String                    DEFAULT_UPDATE_INFO_FILE_NAME = "update.info";
  }


  public static class GlobalSettings
  {
    /// <summary>
    /// Sent as the User-Agent on each HTTP request in HtmlUpdater, including the HEAD size probes
    /// and the WebClient file downloads.
    /// </summary>
    public const String                    USER_AGENT = "Updater - Elsalix d.d.";
  }


  public interface IRepository
  {
    IUpdate GetLatestUpdate();
    /// <summary>
    /// In HtmlUpdater the category becomes a subfolder appended to the base URL, and a new
    /// repository is returned.
    /// </summary>
    IRepository Filter(String category);
  }


  public interface IUpdate
  {
    IUpdateDownload Download     { get; }
    IUpdateDownload ReleaseNotesDownload { get; }

    String FileName              { get; }
    String ReleaseNotesFileName  { get; }
    Int64 FileSize               { get; }
    Int64 ReleaseNotesFileSize   { get; }
    String Description           { get; }
    String ChangeLog             { get; }

    Importance Importance        { get; }
    Category Category            { get; }

    String Dependency            { get; }
    String FirmwareVersion       { get; }
    String SoftwareVersion       { get; }
    String CompatibleVersion     { get; } 
    Hash Hash                    { get; }
    Hash ReleaseNotesHash        { get; }
  }


  public enum Importance
  {
    Normal, High, Critical
  }


  public interface IUpdateDownload
  {
    event EventHandler<StartedDownloadEventArgs> DownloadStarted;
    event EventHandler<DownloadProgressEventArgs> DownloadProgressChange;
    event EventHandler<FinishedDownloadEventArgs> DownloadFinished;

    Boolean IsDownloadInProgress { get; }
    Boolean HasDownloadFinished  { get; }
    Boolean WasDownloadSuccessful{ get; }
    Boolean WasDownloadCanceled  { get; }

    void Cancel();
    /// <summary>
    /// Returns before the file arrives; the outcome is reported through DownloadFinished and the
    /// state flags.
    /// </summary>
    void Start(String destinationPath);
  }


  public interface IUpdater
  {
    String LatestPath            { get; }

    IRepository GetRepository();
  }
}

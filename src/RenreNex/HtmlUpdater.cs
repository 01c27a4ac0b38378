/*
 * Fetches update metadata and files over HTTP from a server laid out in folders. The constructor
 * reads settings.xml under the base URL to find LatestPath and keeps a repository rooted at that
 * base URL. Filter descends into category subfolders, and GetLatestUpdate builds an update by
 * downloading update.info, parsing its fields and probing file sizes with HEAD requests. Each
 * update then owns two download objects, one for the package and one for its release notes. These
 * stream a file asynchronously into a local folder and report state through locked flags and
 * events.
 */
using System;
using System.Xml;
using System.Net;
using System.ComponentModel;
using System.IO;

namespace RenreNex
{
  public class HtmlUpdater
  {
    /// <summary>
    /// Built from the same base URL passed to the constructor, not from LatestPath.
    /// </summary>
    private HiarchicalHtmlRepository       repository;
    private String                         latestPath;


    private String GetLatestPath(String httpPath)
    {
      try
      {
        XmlDocument           xmlDocument;
        HttpWebRequest        httpWebRequest;

        xmlDocument = new XmlDocument();

        httpWebRequest = (HttpWebRequest)WebRequest.Create(httpPath + "settings.xml");
        httpWebRequest.UserAgent = GlobalSettings.USER_AGENT;
        using (Stream stream = httpWebRequest.GetResponse().GetResponseStream())
          xmlDocument.Load(stream);

        { //XML Settings File
          XmlNodeList           nodes;

          nodes = xmlDocument.GetElementsByTagName("LatestPath");

          // Zero or several LatestPath elements both land in the else branch and fail.
          if (nodes.Count == 1)
          {
            Uri               uriResult;
            Boolean           isValid;

            isValid = Uri.TryCreate(nodes[0].InnerText, UriKind.Absolute, out uriResult) &&
              (uriResult.Scheme == Uri.UriSchemeHttp || uriResult.Scheme == Uri.UriSchemeHttps);
            if (isValid)
            {
              latestPath = nodes[0].InnerText;
              return latestPath;
            }
            else
              throw new InvalidDataException();
           }
          else
            throw new ArgumentOutOfRangeException();
        }
      }
      catch
      {
        // Every failure above (network, XML parsing or either validation throw) is replaced by
        // this one exception, so the original cause is not carried along.
        throw new LatestPathNotFoundException();
      }
    }
    
    
    public String LatestPath
    { 
      get { return latestPath; } 
    }


    public IRepository GetRepository()
    {
      return repository;
    }


    /// <summary>
    /// Creates the repository first, then fetches settings.xml; if that fetch fails the constructor
    /// throws and no HtmlUpdater is returned.
    /// </summary>
    public HtmlUpdater(String httpPath)
    {
      repository = new HiarchicalHtmlRepository(httpPath);
      latestPath = GetLatestPath(httpPath);
    }


    class HiarchicalHtmlRepository : IRepository
    {
      private String                     httpPath;


      /// <summary>
      /// Each call builds a fresh HtmlUpdate, which makes its HTTP requests right away in its
      /// constructor; any of their failures is wrapped in UpdateNotFoundException with the inner
      /// exception kept.
      /// </summary>
      public IUpdate GetLatestUpdate()
      {
        try
        {
          IUpdate       latestUpdate;

          latestUpdate = new HtmlUpdate("update", httpPath);

          return latestUpdate;
        }
        catch (Exception exception)
        {
          throw new UpdateNotFoundException("LATEST", httpPath, exception);
        }
      }


      public IRepository Filter(String category)
      {
        return new HiarchicalHtmlRepository(httpPath + category + "/");
      }


      public HiarchicalHtmlRepository(String httpPath)
      {
        this.httpPath = httpPath;
      }


      class HtmlUpdate : IUpdate
      {
        private String                         baseFileName;
        private String                         httpPath;

        private String                         fileName            = "";
        private String                         releaseNotesFileName = "";
        /// <summary>
        /// -1 stands for an unknown size, which is left in place when the HEAD probe fails.
        /// </summary>
        private Int64                          fileSize            = -1;
        private Int64                          releaseNotesFileSize = -1;
        private String                         description         = "";
        private String                         changeLog           = "";
        private Importance                     importance;
        private Category                       category;
        private String                         dependency          = "";
        private String                         firmwareVersion     = "";
        private String                         compatibleVersion   = "";
        private String                         softwareVersion     = "";
        private Hash                           hash;                 
        private Hash                           releaseNotesHash;      
        private IUpdateDownload                download;
        private IUpdateDownload                releaseNotesDownload;


        /// <summary>
        /// Downloads httpPath + base name + ".info" (for the base name "update", "update.info") and
        /// fills each field from the XML element of the same name. It runs inside the constructor,
        /// so a network or XML failure propagates from there.
        /// </summary>
        private void GetInfo()
        {
          XmlDocument                        xmlDocument;
          HttpWebRequest                     httpWebRequest;

          xmlDocument = new XmlDocument();

          httpWebRequest = (HttpWebRequest)WebRequest.Create(httpPath + 
            baseFileName + ".info");
          httpWebRequest.UserAgent = GlobalSettings.USER_AGENT;
          using (Stream stream = httpWebRequest.GetResponse().GetResponseStream())
            xmlDocument.Load(stream);

          CommonUtility.FillData(xmlDocument, "FileName", out fileName);
          CommonUtility.FillData(xmlDocument, "ReleaseNotesFileName", out releaseNotesFileName);
          CommonUtility.FillData(xmlDocument, "Description", out description);
          CommonUtility.FillData(xmlDocument, "ChangeLog", out changeLog);
          CommonUtility.FillData(xmlDocument, "Dependency", out dependency);
          CommonUtility.FillData(xmlDocument, "FirmwareVersion", out firmwareVersion);
          CommonUtility.FillData(xmlDocument, "SoftwareVersion", out softwareVersion);
          CommonUtility.FillData(xmlDocument, "CompatibleVersion", out compatibleVersion);
          { //Enum & Hash
            String                           tempString;

            CommonUtility.FillData(xmlDocument, "Importance", out tempString);
            // Enum.TryParse is case-sensitive here and also accepts numbers, so "High" and "1"
            // both give High, while "high" falls back to Normal.
            if (!Enum.TryParse(tempString, out importance))
              importance = Importance.Normal;
            CommonUtility.FillData(xmlDocument, "Category", out tempString);
            // Category text that does not parse falls back to Firmware.
            if (!Enum.TryParse(tempString, out category))
              category = Category.Firmware;
            CommonUtility.FillData(xmlDocument, "Hash", out tempString);
            hash = new Hash(tempString);
            CommonUtility.FillData(xmlDocument, "ReleaseNotesHash", out tempString);
            releaseNotesHash = new Hash(tempString);

            //Determine the size of the files, which will actually be 
            //downloaded!
            try
            {
              // The URL uses the file name read from the info file, in the same folder. Probe
              // failures are swallowed so the metadata still loads, and the size becomes -1
              // instead.
              fileSize = GetFileSize(httpPath + fileName);
            }
            catch
            {
              fileSize = -1;
            }
            try
            {
              releaseNotesFileSize = GetFileSize(httpPath + releaseNotesFileName);
            }
            catch
            {
              releaseNotesFileSize = -1;
            }
          }
        }

        /// <summary>
        /// Issues a HEAD request so only headers are transferred, and returns Content-Length, which
        /// HttpWebResponse reports as -1 when the server omits it.
        /// </summary>
        private static Int64 GetFileSize(String url)
        {
          HttpWebRequest         webRequest;

          webRequest = (WebRequest.Create(url) as HttpWebRequest);
          webRequest.Method = "HEAD";
          webRequest.UserAgent = GlobalSettings.USER_AGENT;
          using (HttpWebResponse webResponse = (webRequest.GetResponse() as HttpWebResponse))
            return webResponse.ContentLength;
        }

        
        public String FileName
        { 
          get { return fileName; }
        }


        public String ReleaseNotesFileName
        { 
          get { return releaseNotesFileName; }
        }


        public Int64 FileSize
        {
          get { return fileSize; }
        }


        public Int64 ReleaseNotesFileSize
        {
          get { return releaseNotesFileSize; }
        }


        public String Description
        { 
          get { return description; }
        }


        public String ChangeLog
        { 
          get { return changeLog; }
        }


        public Importance Importance
        { 
          get { return importance; }
        }


        public Category Category
        { 
          get { return category; }
        }


        public String Dependency
        { 
          get { return dependency; }
        }


        public String FirmwareVersion
        { 
          get { return firmwareVersion; }
        }


        public String CompatibleVersion
        {
          get { return compatibleVersion; }
        }
    

        public String SoftwareVersion
        { 
          get { return softwareVersion; }
        }


        public Hash Hash
        { 
          get { return hash; }    
        }


        public Hash ReleaseNotesHash
        { 
          get { return releaseNotesHash; }
        } 


        public IUpdateDownload Download
        {
          get { return download; }
        }


        public IUpdateDownload ReleaseNotesDownload
        {
          get { return releaseNotesDownload; }
        }


        /// <summary>
        /// GetInfo must run before the downloads are created, because they take this.fileName as
        /// filled by GetInfo, not the fileName parameter that holds the base name "update".
        /// </summary>
        public HtmlUpdate(String fileName, String httpPath)
        {
          baseFileName = fileName;
          this.httpPath = httpPath;
          GetInfo();
          download = new HtmlUpdateDownload(this.fileName, httpPath);
          releaseNotesDownload = new HtmlUpdateDownload(releaseNotesFileName, httpPath);
        }


        class HtmlUpdateDownload : IUpdateDownload
        {
          /// <summary>
          /// Guards the state flags, which are written from the caller's thread in Start and from
          /// the WebClient callbacks.
          /// </summary>
          private Object                     locker              = new Object();

          private String                     httpPath;
          private String                     fileName;

          private Boolean                    isDownloading;
          private Boolean                    isCancelling;
          private Boolean                    hasDownloadFinished;
          private Boolean                    wasDownloadSuccessful;
          private Boolean                    wasDownloadCanceled;
          /// <summary>
          /// A new client is created for each Start and disposed in the completion handler.
          /// </summary>
          private WebClient                  webClient;

          private Boolean IsDownloading
          {
            get { lock(locker) return isDownloading; }
            set { lock(locker) isDownloading = value; }
          }

          private Boolean IsCancelling
          {
            get { lock(locker) return isCancelling; }
            set { lock(locker) isCancelling = value; }
          }


          private void HandleWebClientDownloadProgressChanged(
            object sender, DownloadProgressChangedEventArgs e)
          { 
            OnDownloadProgressChange(new DownloadProgressEventArgs(e.ProgressPercentage));
          }


          /// <summary>
          /// Runs when WebClient completes, fails or is cancelled. Flags are set before
          /// DownloadFinished is raised, so handlers see the final state. On cancel or error
          /// WasDownloadSuccessful stays false from the reset in Start.
          /// </summary>
          private void HandleWebClientDownloadFileCompleted(
            object sender, AsyncCompletedEventArgs e)
          {
            IsDownloading = false;
            HasDownloadFinished = true;
            if (e.Cancelled)
              WasDownloadCanceled = true;
            else if (e.Error != null)
              WasDownloadSuccessful = false;
            else
              WasDownloadSuccessful = true;
            OnDownloadFinished(new FinishedDownloadEventArgs(e.Cancelled, e.Error));
            // The client is released here; the next Start creates a new one.
            webClient.Dispose();
          }


          protected virtual void OnDownloadStarted(StartedDownloadEventArgs e) 
          {
            if (DownloadStarted != null) 
              DownloadStarted(this, e);
          }


          protected virtual void OnDownloadProgressChange(DownloadProgressEventArgs e) 
          {
            if (DownloadProgressChange != null) 
              DownloadProgressChange(this, e); 
          }


          protected virtual void OnDownloadFinished(FinishedDownloadEventArgs e) 
          {
            if (DownloadFinished != null) 
              DownloadFinished(this, e); 
          }


          public event EventHandler<StartedDownloadEventArgs>
            DownloadStarted;
          public event EventHandler<DownloadProgressEventArgs>
            DownloadProgressChange;
          public event EventHandler<FinishedDownloadEventArgs>
            DownloadFinished;


          public Boolean IsDownloadInProgress
          { 
            get 
            { 
              return IsDownloading; 
            } 
          }


          public Boolean HasDownloadFinished
          {
            get { lock(locker) return hasDownloadFinished; }
            private set { lock(locker) hasDownloadFinished = value; }
          }


          public Boolean WasDownloadSuccessful
          {
            get { lock(locker) return wasDownloadSuccessful; }
            private set { lock(locker) wasDownloadSuccessful = value; }
          }


          public Boolean WasDownloadCanceled
          {
            get { lock(locker) return wasDownloadCanceled; }
            private set { lock(locker) wasDownloadCanceled = value; }
          }


          /// <summary>
          /// Does nothing when no download is running or a cancel is already pending. Otherwise
          /// CancelAsync makes WebClient finish through the completion handler with Cancelled set.
          /// </summary>
          public void Cancel()
          {
            if (!isDownloading)
              return;
            if (IsCancelling)
              return;
            IsCancelling = true;
            webClient.CancelAsync();//Event is raised!
          }


          /// <summary>
          /// Throws InvalidDataException unless filePath resolves to destinationPath itself or to a
          /// location beneath it. Both paths are made absolute first, with empty values meaning the
          /// current folder, and compared case-insensitively.
          /// </summary>
          private static void CheckInsideFolder(String destinationPath, String filePath)
          {
            String basePath = Path.GetFullPath(String.IsNullOrEmpty(destinationPath) ? "." : destinationPath);
            String fullPath = Path.GetFullPath(String.IsNullOrEmpty(filePath) ? "." : filePath);
            if (String.Equals(basePath.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar),
              fullPath.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar),
              StringComparison.OrdinalIgnoreCase))
              return;
            // Appending the separator stops a sibling such as "C:\dl2\a.zip" from matching the
            // base "C:\dl". With it, "C:\dl\..\a.zip", which resolves to "C:\a.zip", is rejected
            // as well.
            if (!basePath.EndsWith(Path.DirectorySeparatorChar.ToString()))
              basePath += Path.DirectorySeparatorChar;
            if (!fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase))
              throw new InvalidDataException();
          }


          /// <summary>
          /// Ignored while a download is running. The path check runs before any flag changes, so a
          /// rejected file name leaves the previous state in place and raises no events.
          /// </summary>
          public void Start(String destinationPath)
          {
            if (isDownloading)
              return;
            CheckInsideFolder(destinationPath, Path.Combine(destinationPath, fileName));
            IsDownloading = true;
            IsCancelling = false;
            HasDownloadFinished = false;
            WasDownloadSuccessful = false;
            WasDownloadCanceled = false;

            String filePath = Path.Combine(destinationPath, fileName);
            OnDownloadStarted(new StartedDownloadEventArgs(filePath));
            webClient = new WebClient();
            webClient.Headers.Add("user-agent", GlobalSettings.USER_AGENT);
            webClient.DownloadFileCompleted += HandleWebClientDownloadFileCompleted; 
            webClient.DownloadProgressChanged += HandleWebClientDownloadProgressChanged;

            // Returns immediately; progress and completion arrive through the two handlers
            // attached above.
            webClient.DownloadFileAsync(new Uri(httpPath + fileName), filePath);
          }


          public HtmlUpdateDownload(String fileName, String httpPath)
          {
            this.fileName = fileName;
            this.httpPath = httpPath;
          }
        }
      }
    }
  }


  public class LatestPathNotFoundException : Exception
  {
    /// <summary>
    /// Always carries the same fixed message and no inner exception.
    /// </summary>
    public LatestPathNotFoundException() : base("Couldn't get the latest path!")
    { 
    }
  }
}

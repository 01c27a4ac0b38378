/*
 * Authenticates against an Edocs HTTP server with a user name and password, finds the current
 * document version for a category code, downloads its zip and extracts update.zip and update.info
 * into a fixed temp folder, then reads the update's metadata from update.info. EdocsUpdater
 * creates an EdocsRepository, whose constructor fetches a token at once unless one is passed in.
 * Filter makes a repository that reuses that token for one category, and GetLatestUpdate builds an
 * EdocsUpdate, whose constructor does all the network and disk work. The "download" objects it
 * exposes only copy the already extracted files from the temp folder. Every EdocsUpdate uses the
 * same "RenreNex" temp folder and empties it first, so a newer instance removes the files of an
 * older one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.IO;
using System.Security.Cryptography;
using System.Xml;
using Newtonsoft.Json.Linq;
using ICSharpCode.SharpZipLib.Zip;

namespace RenreNex
{
    /// <summary>
    /// Owns one repository, created in the constructor. Constructing an updater therefore contacts
    /// the server, and it throws AuthenticationException when the token request fails.
    /// </summary>
    public class EdocsUpdater : IUpdater
    {
        /// <summary>
        /// Returns the server base path exactly as given. Both a Path.Combine call and a plain
        /// string concatenation build URLs from it, so it is expected to end with '/'.
        /// </summary>
        public string LatestPath { get { return httpPath; } }
        private string httpPath;
        private EdocsRepository repository;

        public IRepository GetRepository()
        {
            return repository;
        }

        /// <summary>
        /// The token request runs here, before the constructor returns.
        /// </summary>
        public EdocsUpdater(string httpPath, string userName, string password)
        {
            this.httpPath = httpPath;
            this.repository = new EdocsRepository(httpPath, userName, password);
        }

        /// <summary>
        /// Holds the credentials and a token shared with the repositories made by Filter. kodaKopa
        /// is the category code sent in the document query, and it is null for the repository built
        /// by EdocsUpdater.
        /// </summary>
        private class EdocsRepository : IRepository
        {
            private string httpPath;
            private string userName;
            private string password;
            /// <summary>
            /// Passed on to every EdocsUpdate, which sends it in a "Token" header on each document
            /// and file request.
            /// </summary>
            private string token;
            private string kodaKopa;

            /// <summary>
            /// Posts the credentials to the Token endpoint and pulls the first JSON value out by
            /// plain string splitting, without a JSON parser.
            /// </summary>
            private string GetToken()
            {
                try
                {
                    // Path.Combine adds no separator when httpPath already ends with '/'. Without
                    // that trailing slash it inserts the platform separator, which on Windows is
                    // '\'.
                    string url = Path.Combine(httpPath, "Token");

                    WebRequest request = System.Net.WebRequest.Create(url);
                    request.Method = "POST";
                    request.ContentType = "text/xml";
                    // Each value is escaped with Uri.EscapeDataString, so an '&' or '=' in a user
                    // name or password cannot split or merge the form pairs.
                    byte[] byteArray = System.Text.Encoding.ASCII.GetBytes("grant_type=password&username=" + Uri.EscapeDataString(userName) + "&password=" + Uri.EscapeDataString(password));
                    // ContentLength has to be set before GetRequestStream is called, because the
                    // body is written right after.
                    request.ContentLength = byteArray.Length;
                    using (Stream dataStream = request.GetRequestStream())
                    {
                        dataStream.Write(byteArray, 0, byteArray.Length);
                    }

                    using (var response = (HttpWebResponse)request.GetResponse())
                    {
                        // HttpWebRequest.GetResponse already throws WebException for error
                        // statuses. This check therefore only rejects other non-200 success codes,
                        // and the catch block below wraps both cases.
                        if (response.StatusCode != HttpStatusCode.OK)
                        {
                            throw new Exception("Edocs server respoding with an error code!");
                        }
                        using (var stream = response.GetResponseStream())
                        {
                            if (stream != null)
                            {
                                using (StreamReader reader = new StreamReader(stream))
                                {
                                    try 
                                    {
                                        string json = reader.ReadToEnd();
                                        // Example: the body {"t":"abc","n":1} gives the first pair
                                        // {"t":"abc", and splitting on ':' gives "abc" with
                                        // quotes, which are then trimmed to abc. This only works
                                        // when the token is the first property and contains no
                                        // comma or colon.
                                        string firstPair = json.Split(',')[0];
                                        string quotedToken = firstPair.Split(':')[1];
                                        string tokenWithEndQuote = quotedToken.TrimStart('\"');
                                        string res = tokenWithEndQuote.TrimEnd('\"');

                                        return res;
                                    }
                                    catch
                                    {
                                        // Also catches the IndexOutOfRangeException that
                                        // Split(':')[1] throws when the first pair has no colon.
                                        throw new Exception("Error parsing response from the server!");
                                    }
                                }
                            }
                            else
                            {
                                throw new Exception("There was no response from the server!");

                            }   
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Every failure in this method reaches the caller as AuthenticationException,
                    // with the original exception as the inner exception. That includes the status
                    // check, the parse error and the network errors.
                    throw new AuthenticationException(ex);
                }
            }

            /// <summary>
            /// Each call builds a new EdocsUpdate, so each call downloads and extracts again and
            /// replaces the temp folder. Any failure, including a missing update.info, is reported
            /// as an UpdateNotFoundException named "LATEST", with the category code as its path.
            /// </summary>
            public IUpdate GetLatestUpdate()
            {
                try
                {
                    return new EdocsUpdate(this.httpPath, this.token, this.kodaKopa);
                }
                catch (Exception ex)
                {
                    throw new UpdateNotFoundException("LATEST", this.kodaKopa, ex);
                }
            }

            /// <summary>
            /// Passes the current token on, so no new authentication request is made. Calling
            /// Filter on an already filtered repository replaces the category; it does not combine
            /// the two.
            /// </summary>
            public IRepository Filter(string category)
            {
                return new EdocsRepository(this.httpPath, this.userName, this.password, this.token, category);
            }

            /// <summary>
            /// A null or empty token triggers GetToken. kodaKopa is stored before that call,
            /// although GetToken does not use it.
            /// </summary>
            public EdocsRepository(string httpPath, string userName, string password, string token = null, string kodaKopa = null)
            {
                this.httpPath = httpPath;
                this.userName = userName;
                this.password = password;
                this.kodaKopa = kodaKopa;

                if (string.IsNullOrEmpty(token))
                {
                    this.token = GetToken();
                }
                else
                {
                    this.token = token;
                }
            }

            /// <summary>
            /// An update whose fields are all filled once, by the constructor, from the server and
            /// the extracted files. Fields that the data never sets keep their defaults: "" for
            /// text and -1 for sizes.
            /// </summary>
            private class EdocsUpdate : IUpdate
            {
                public string FileName { get { return fileName; } }
                public string ReleaseNotesFileName { get { return releaseNotesFileName; } }
                public long FileSize { get { return fileSize; } }
                public long ReleaseNotesFileSize { get { return releaseNotesFileSize; } }
                public string Description { get { return description; } }
                public string ChangeLog { get { return changeLog; } }
                public Importance Importance { get { return importance; } }
                public Category Category { get { return category; } }
                public string Dependency { get { return dependency; } }
                public string FirmwareVersion { get { return firmwareVersion; } }
                public string CompatibleVersion { get { return compatibleVersion; } }
                public string SoftwareVersion { get { return softwareVersion; } }
                public Hash Hash { get { return hash; } }
                public Hash ReleaseNotesHash { get { return releaseNotesHash; } }
                public IUpdateDownload Download { get { return download; } }
                public IUpdateDownload ReleaseNotesDownload { get { return releaseNotesDownload; } }

                private string httpPath;
                private string token;
                private string kodaKopa;
                private string fileName = "";
                private string releaseNotesFileName = "";
                /// <summary>
                /// A size of -1 means unknown. GetInfoFromEdocs falls back to it whenever the file
                /// cannot be measured.
                /// </summary>
                private long fileSize = -1;
                private long releaseNotesFileSize = -1;
                private string description = "";
                private string changeLog = "";
                private string dependency = "";
                private string firmwareVersion = "";
                private string compatibleVersion = "";
                private string softwareVersion = "";
                /// <summary>
                /// The folder the files were extracted into. Both downloads copy from here, so the
                /// files must still be present when Start is called.
                /// </summary>
                private string edocsFilesTempPath;
                private Importance importance;
                private Category category;
                private Hash hash;
                private Hash releaseNotesHash;
                private IUpdateDownload download;
                private IUpdateDownload releaseNotesDownload;

                /// <summary>
                /// GetInfoFromEdocs has to run before the two downloads are created. The downloads
                /// store fileName, releaseNotesFileName and edocsFilesTempPath when they are
                /// constructed, and those fields are only set by that call.
                /// </summary>
                public EdocsUpdate(string httpPath, string token, string kodaKopa)
                {
                    this.httpPath = httpPath;
                    this.token = token;
                    this.kodaKopa = kodaKopa;

                    GetInfoFromEdocs();
                    this.download = new EdocsUpdateDownload(this.fileName, this.edocsFilesTempPath);
                    this.releaseNotesDownload = new EdocsUpdateDownload(this.releaseNotesFileName, this.edocsFilesTempPath);
                }

                #region Implement
                /// <summary>
                /// Sends a GET with the token header and returns the raw response body. The caller
                /// parses it.
                /// </summary>
                private string GetJson(string url)
                {
                    WebRequest request = System.Net.WebRequest.Create(url);
                    request.Method = "GET";
                    request.ContentType = "text/xml";
                    // WebHeaderCollection.Add(string) splits "name:value" at the colon, so this
                    // adds a header named Token.
                    request.Headers.Add("Token:"+token);

                    using (var response = (HttpWebResponse)request.GetResponse())
                    {
                        if (response.StatusCode != HttpStatusCode.OK)
                        {
                            throw new Exception("Edocs server respoding with an error code!");
                        }

                        using (var stream = response.GetResponseStream())
                        {
                            if (stream != null)
                            {
                                using (StreamReader reader = new StreamReader(stream))
                                {
                                    try
                                    {
                                        return reader.ReadToEnd();
                                    }
                                    catch
                                    {
                                        throw new Exception("Error parsing response from the server!");
                                    }
                                }
                            }
                            else
                            {
                                throw new Exception("There was no response from the server!");
                            }
                        }
                    }
                }

                /// <summary>
                /// Expects an object with a "List" array and picks the first entry whose OldVersion
                /// reads "false". The comparison is lowercased, so a JSON boolean false, whose
                /// ToString is "False", also matches. Only the first element of that entry's Files
                /// is used. No match, a missing key or an empty Files array throws, and the error
                /// is rethrown with the message below.
                /// </summary>
                private EdocsFileInfo GetEdocsFileInfoFromJson(string json)
                {
                    try
                    {
                        JObject jsonObj = JObject.Parse(json);
                        JToken ver = jsonObj["List"].First(x => x["OldVersion"].ToString().ToLowerInvariant() == "false");
                        string versionId = ver["VersionId"].ToString();
                        string code = ver["Code"].ToString();
                        JToken file = ver["Files"][0];
                        string fileId = file["FileId"].ToString();
                        string fileSize = file["Size"].ToString();

                        return new EdocsFileInfo(versionId, code, fileId, fileSize);
                    }
                    catch (Exception ex)
                    {
                        throw new Exception("Error parsing json data from edocs!", ex);
                    }
                }

                /// <summary>
                /// WebClient.DownloadFile overwrites any existing file at localFilePath. The token
                /// goes in the same "Token" header that GetJson uses.
                /// </summary>
                private void DownloadEdocsFile(string localFilePath, string httpFilePath)
                {
                    try
                    {
                        using (WebClient wc = new WebClient())
                        {
                            wc.Headers.Add("Token", token);
                            wc.DownloadFile(httpFilePath,localFilePath);
                        }
                    }
                    catch(Exception ex)
                    {
                        throw new Exception("Error downloading file from edocs!", ex);
                    }
                }

                /// <summary>
                /// The destination folder is deleted recursively and recreated first, so files left
                /// by an earlier update cannot be mistaken for this one's. Only update.zip and
                /// update.info are extracted here.
                /// </summary>
                private void UnzipEdocsFile(string srcFilePath, string dstPath)
                {
                    try
                    {
                        if (Directory.Exists(dstPath))
                        {
                            Directory.Delete(dstPath, true);
                        }
                        Directory.CreateDirectory(dstPath);

                        CommonUtility.UnzipContainer(srcFilePath, dstPath);
                    }
                    catch (Exception ex)
                    {
                        throw new Exception("Error unzipping edocs file!", ex);
                    }
                }

                /// <summary>
                /// Runs the whole fetch in order: query the documents, download the zip, extract
                /// it, read update.info, rename the inner update.zip, then measure the files. Any
                /// step that throws stops the constructor.
                /// </summary>
                private void GetInfoFromEdocs()
                {
                    // The category is appended without escaping. A null category gives an empty
                    // KodaKOPA value.
                    string jsonUrl = Path.Combine(httpPath, "Documents?KodaKOPA=" + kodaKopa);

                    string json = GetJson(jsonUrl);

                    EdocsFileInfo fileInfo = GetEdocsFileInfoFromJson(json);
                    // The outer zip is saved as "<Code>.zip" in the system temp folder.
                    // CombineWithinFolder throws if Code contains something like "..\" that would
                    // place the file outside that folder.
                    string edocsZipFilePath = CombineWithinFolder(Path.GetTempPath(), fileInfo.Code + ".zip");
                    // This URL is built by concatenation with no separator, so httpPath has to end
                    // with '/' for it to be well formed.
                    string zipUrl = httpPath + "Documents/" + fileInfo.VersionId + "/Files/" + fileInfo.FileId;
                    DownloadEdocsFile(edocsZipFilePath, zipUrl);

                    // A fixed folder name, the same for every EdocsUpdate instance.
                    string srcPath = Path.Combine(Path.GetTempPath(), "RenreNex");
                    UnzipEdocsFile(edocsZipFilePath, srcPath);

                    edocsFilesTempPath = srcPath;
                    XmlDocument document = new XmlDocument();
                    // update.info must exist in the zip. Otherwise Load throws here, and
                    // GetLatestUpdate turns that into UpdateNotFoundException.
                    document.Load(Path.Combine(srcPath, "update.info"));
                    CommonUtility.FillData(document, "FileName", out fileName);
                    CommonUtility.FillData(document, "ReleaseNotesFileName", out releaseNotesFileName);
                    // UnzipContainer skips the release notes entry, so it is extracted separately
                    // from the outer zip, matched by bare file name.
                    if (!string.IsNullOrEmpty(releaseNotesFileName))
                    {
                        ExtractEntry(edocsZipFilePath, releaseNotesFileName, srcPath);
                    }
                    CommonUtility.FillData(document, "Description", out description);
                    CommonUtility.FillData(document, "ChangeLog", out changeLog);
                    CommonUtility.FillData(document, "Dependency", out dependency);
                    CommonUtility.FillData(document, "FirmwareVersion", out firmwareVersion);
                    CommonUtility.FillData(document, "SoftwareVersion", out softwareVersion);
                    CommonUtility.FillData(document, "CompatibleVersion", out compatibleVersion);

                    string parameter;
                    CommonUtility.FillData(document, "Importance", out parameter);
                    // Enum.TryParse is case-sensitive, so an empty or unknown value falls back to
                    // Normal. A numeric string parses even when no member has that value.
                    if (!Enum.TryParse<Importance>(parameter, out this.importance))
                    {
                        importance = Importance.Normal;
                    }

                    CommonUtility.FillData(document, "Category", out parameter);
                    if (!Enum.TryParse<Category>(parameter, out this.category))
                    {
                        this.category = Category.Firmware;
                    }

                    CommonUtility.FillData(document, "Hash", out parameter);
                    // When the tag is missing or appears more than once, FillData yields "" and
                    // the Hash is created with an empty code.
                    this.hash = new Hash(parameter);

                    CommonUtility.FillData(document, "ReleaseNotesHash", out parameter);
                    this.releaseNotesHash = new Hash(parameter);

                    string updateZipPath = Path.Combine(srcPath, "update.zip");
                    string updatePath = CombineWithinFolder(srcPath, fileName);
                    // Renames the extracted update.zip to the FileName from update.info. File.Move
                    // throws if a file with that name already exists in the folder. An empty
                    // FileName also throws, because of CombineWithinFolder's check.
                    File.Move(updateZipPath, updatePath);
                    try
                    {
                        // If the size cannot be read, it stays at the -1 "unknown" value instead
                        // of failing the update.
                        this.fileSize = new FileInfo(updatePath).Length;
                    }
                    catch
                    {
                        fileSize = -1;
                    }

                    try
                    {
                        // When there are no release notes, the name is "". CombineWithinFolder
                        // then throws and the catch records -1. The same happens when the entry
                        // was not found in the zip.
                        this.releaseNotesFileSize = new FileInfo(CombineWithinFolder(srcPath, releaseNotesFileName)).Length;
                    }
                    catch
                    {
                        this.releaseNotesFileSize = -1;
                    }
                }

                /// <summary>
                /// Joins a name to a folder and rejects any result that resolves outside that
                /// folder. A separator is appended to the base so that a sibling like "tmpX" does
                /// not pass as inside "tmp". Example: base C:\t with "..\a" resolves to C:\a, which
                /// does not start with C:\t\, so it throws. A rooted name replaces the base in
                /// Path.Combine and is rejected the same way. An empty name resolves to the folder
                /// itself, without the trailing separator, and is rejected too.
                /// </summary>
                private static string CombineWithinFolder(string basePath, string name)
                {
                    string combined = Path.Combine(basePath, name);
                    string baseFull = Path.GetFullPath(string.IsNullOrEmpty(basePath) ? "." : basePath)
                        .TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
                    string full = Path.GetFullPath(combined);
                    if (!full.StartsWith(baseFull, StringComparison.OrdinalIgnoreCase))
                    {
                        throw new IOException("File name points outside of the folder: " + name);
                    }
                    return combined;
                }

                /// <summary>
                /// Reads the entries in order and writes only the first one whose bare file name
                /// matches, ignoring any folders inside the zip, then stops. If no entry matches,
                /// nothing is written and no error is raised.
                /// </summary>
                private static void ExtractEntry(string zipFilePath, string entryFileName, string dstPath)
                {
                    using (ZipInputStream s = new ZipInputStream(File.OpenRead(zipFilePath)))
                    {
                        ZipEntry entry;
                        while ((entry = s.GetNextEntry()) != null)
                        {
                            if (Path.GetFileName(entry.Name) != entryFileName)
                            {
                                continue;
                            }
                            // File.Create overwrites an existing file. The ZipInputStream Read
                            // calls below return only the current entry's data, ending at 0.
                            using (FileStream streamWriter = File.Create(CombineWithinFolder(dstPath, entryFileName)))
                            {
                                byte[] buffer = new byte[4096];
                                int size;
                                while ((size = s.Read(buffer, 0, buffer.Length)) > 0)
                                {
                                    streamWriter.Write(buffer, 0, size);
                                }
                            }
                            return;
                        }
                    }
                }
                #endregion

                /// <summary>
                /// Keeps the ids from the chosen JSON entry that are needed to build the file URL
                /// and the local zip name.
                /// </summary>
                private class EdocsFileInfo
                {
                    public string VersionId { get { return versionId; } }
                    public string Code { get { return code; } }
                    public string FileId { get { return fileId; } }
                    public string FileSize { get { return fileSize; } }
                    private string versionId;
                    private string code;
                    private string fileId;
                    private string fileSize;

                    public EdocsFileInfo(string versionId, string code, string fileId, string fileSize)
                    {
                        this.versionId = versionId;
                        this.code = code;
                        this.fileId = fileId;
                        this.fileSize = fileSize;
                    }
                }

                /// <summary>
                /// Completes a "download" as one synchronous local copy from the extraction folder.
                /// Every event is raised on the calling thread before Start returns.
                /// </summary>
                private class EdocsUpdateDownload : IUpdateDownload
                {
                    public bool IsDownloadInProgress { get { return isDownloadInProgress; } }
                    public bool HasDownloadFinished { get { return hasDownloadFinished; } }
                    public bool WasDownloadSuccessful { get { return wasDownloadSuccessful; } }
                    public bool WasDownloadCanceled { get { return wasDownloadCanceled; } }
                    public event EventHandler<StartedDownloadEventArgs> DownloadStarted;
                    public event EventHandler<DownloadProgressEventArgs> DownloadProgressChange;
                    public event EventHandler<FinishedDownloadEventArgs> DownloadFinished;

                    private string sourcePath;
                    private string fileName;
                    private bool hasDownloadFinished = false;
                    private bool wasDownloadSuccessful = false;
                    private bool wasDownloadCanceled = false;
                    private bool isDownloadInProgress = false;

                    /// <summary>
                    /// Only changes the flags. It does not touch files or raise events, and the
                    /// next Start resets all the flags.
                    /// </summary>
                    public void Cancel()
                    {
                        this.wasDownloadSuccessful = false;
                        this.wasDownloadCanceled = true;
                        this.isDownloadInProgress = false;
                    }

                    /// <summary>
                    /// Copies the file into destinationPath, overwriting it, and reports start,
                    /// 100% progress and finish through the events.
                    /// </summary>
                    public void Start(string destinationPath)
                    {
                        try
                        {
                            // The destination path is resolved before any flag or event changes. A
                            // name that points outside the folder therefore fails with only
                            // DownloadFinished raised.
                            string filePath = CombineWithinFolder(destinationPath, fileName);
                            this.isDownloadInProgress = true;
                            this.wasDownloadSuccessful = false;
                            this.wasDownloadCanceled = false;
                            this.hasDownloadFinished = false;
                            OnDownloadStarted(new StartedDownloadEventArgs(filePath));
                            File.Copy(CombineWithinFolder(sourcePath, fileName), filePath, true);
                            this.isDownloadInProgress = false;
                            this.wasDownloadSuccessful = true;
                            this.hasDownloadFinished = true;
                            OnDownloadProgressChange(new DownloadProgressEventArgs(100));
                            // A null error marks success. Cancellation is never reported as true
                            // here.
                            OnDownloadFinished(new FinishedDownloadEventArgs(false, null));
                        }
                        catch (Exception ex)
                        {
                            this.isDownloadInProgress = false;
                            this.wasDownloadSuccessful = false;
                            // After a failure hasDownloadFinished stays false, so subscribers have
                            // to look at FinishedDownloadEventArgs.Error to tell what happened.
                            this.hasDownloadFinished = false;
                            OnDownloadFinished(new FinishedDownloadEventArgs(false, ex));
                        }
                    }

                    protected virtual void OnDownloadStarted(StartedDownloadEventArgs e)
                    {
                        if (DownloadStarted != null)
                        {
                            DownloadStarted(this, e);
                        }
                    }

                    protected virtual void OnDownloadProgressChange(DownloadProgressEventArgs e)
                    {
                        if (DownloadProgressChange != null)
                        {
                            DownloadProgressChange(this, e);
                        }
                    }

                    protected virtual void OnDownloadFinished(FinishedDownloadEventArgs e)
                    {
                        if (DownloadFinished != null)
                        {
                            DownloadFinished(this, e);
                        }
                    }

                    /// <summary>
                    /// sourcePath is the folder the update was extracted into, and fileName is the
                    /// name of the file inside it.
                    /// </summary>
                    public EdocsUpdateDownload(string fileName, string sourcePath)
                    {
                        this.fileName = fileName;
                        this.sourcePath = sourcePath;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Helpers for the update container zip and for reading single values from update.info.
    /// </summary>
    public static class CommonUtility
    {
        /// <summary>
        /// Extracts only the entries whose bare name is update.zip or update.info and writes them
        /// flat into dstPath, which must already exist. Folders inside the zip are ignored, so if
        /// two entries share a name, the later one overwrites the earlier.
        /// </summary>
        public static void UnzipContainer(string sourceFilePath, string dstPath)
        {
            using (ZipInputStream s = new ZipInputStream(File.OpenRead(sourceFilePath)))
            {
                ZipEntry theEntry;
                while ((theEntry = s.GetNextEntry()) != null)
                {
                    string fileName = Path.GetFileName(theEntry.Name);
                    if (fileName != "update.zip" && fileName != "update.info")
                    {
                        continue;
                    }

                    if (!string.IsNullOrEmpty(fileName))
                    {
                        // create output filestream for writing (overwriting destination file when it already exists)
                        using (FileStream streamWriter = File.Create(Path.Combine(dstPath, fileName)))
                        {
                            int size;
                            byte[] buffer = new byte[4096];
                            while (true)
                            {

                                // read data from current entry in input stream to our byte array buffer
                                size = s.Read(buffer, 0, buffer.Length);
                                if (size > 0)
                                {

                                    // write byte array buffer to output stream
                                    streamWriter.Write(buffer, 0, size);
                                }
                                else
                                {
                                    break;
                                }
                            }
                        }
                    }

                }
            }
        }

        /// <summary>
        /// Matches the tag name anywhere in the document, case-sensitively. Exactly one match gives
        /// its InnerText, which joins all descendant text. Zero matches, or two or more, give "".
        /// </summary>
        public static void FillData(XmlDocument document, string parameter, out string value)
        {
            XmlNodeList elemList = document.GetElementsByTagName(parameter);
            if (elemList.Count == 1)
            {
                value = elemList[0].InnerText;
            }
            else
            {
                value = "";
            }
        }
    }

    public class StartedDownloadEventArgs : EventArgs
    {
        private string fullPath;

        public StartedDownloadEventArgs(string fullPath)
        {
            this.fullPath = fullPath;
        }
    }

    public class DownloadProgressEventArgs : EventArgs
    {
        private int progressPercentage;

        /// <summary>
        /// Percentage value of the download progress
        /// </summary>
        public int ProgressPercentage { get { return this.progressPercentage; } }

        public DownloadProgressEventArgs(int progressPercentage)
        {
            this.progressPercentage = progressPercentage;
        }
    }

    /// <summary>
    /// Used by EdocsUpdateDownload with WasCancelled always false. A null Error means the copy
    /// succeeded.
    /// </summary>
    public class FinishedDownloadEventArgs : EventArgs
    {
        private bool wasCancelled;
        private Exception error;

        /// <summary>
        /// Indicator that tells if the download was cancelled
        /// </summary>
        public bool WasCancelled { get { return this.wasCancelled; } }
        /// <summary>
        /// Exception that tells if the download was successful or not
        /// </summary>
        public Exception Error { get { return this.error; } }

        public FinishedDownloadEventArgs(bool wasCancelled, Exception error)
        {
            this.wasCancelled = wasCancelled;
            this.error = error;
        }
    }

    /// <summary>
    /// Wraps a hash string. Comparison is ordinal and case-sensitive, which suits Base64, where
    /// case matters.
    /// </summary>
    public class Hash
    {
        public string Code { get { return this.hashCode; } }

        private string hashCode;
        public bool AreHashesEqual(Hash hash)
        {
            // Reads hash.hashCode directly, so passing null throws NullReferenceException.
            return (string.CompareOrdinal(this.hashCode, hash.hashCode) == 0);
        }

        public Hash(string hashCode)
        {
            this.hashCode = hashCode;
        }

        public static Hash CalculateFromFile(string filePath)
        {
            using (var md5 = MD5.Create())
            {
                using (var stream = File.OpenRead(filePath))
                {
                    // MD5 is computed over the whole file. Its 16 bytes always encode to a
                    // 24-character Base64 string ending in "==", which is the form AreHashesEqual
                    // compares against.
                    return new Hash(Convert.ToBase64String(md5.ComputeHash(stream)));
                }
            }
        }
    }

    /// <summary>
    /// Raised by GetToken for every failure of the token request. The parameterless constructor
    /// passes a null inner exception.
    /// </summary>
    public class AuthenticationException : Exception
    {
        public AuthenticationException()
            :this(null)
        {
        }

        public AuthenticationException(Exception innerException)
            : base("Could not authenticate with the server!", innerException)
        {
        }
    }

    /// <summary>
    /// Class containing different version numbers as an array of uint.
    /// This class is useful when we want to compare version numbers.
    /// </summary>
    public class VersionNumber : IComparable<VersionNumber>
    {
        private uint[] versions;

        /// <summary>
        /// Compares component by component, treating missing components as 0, so 1.2 equals 1.2.0.
        /// Example: 1.10 against 1.9 finds 10 &gt; 9 at index 1 and returns 1. Any instance sorts
        /// above null.
        /// </summary>
        public int CompareTo(VersionNumber other)
        {
            if (other == null)
            {
                return 1;
            }
            else
            {
                int maxValue = Math.Max(this.versions.Length, other.versions.Length);
                for (int i = 0; i < maxValue; i++)
                {
                    uint mine = i < this.versions.Length ? this.versions[i] : 0;
                    uint theirs = i < other.versions.Length ? other.versions[i] : 0;
                    if (mine > theirs)
                    {
                        return 1;
                    }
                    else if (mine < theirs)
                    {
                        return -1;
                    }
                }
            }

            return 0;
        }

        /// <summary>
        /// Joins the components with dots, for example {1,2,3} gives "1.2.3". At least one
        /// component is expected, because the last element is appended outside the loop.
        /// </summary>
        public override string ToString()
        {
            System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
            for (int i = 0; i < versions.Length - 1; i++)
            {
                stringBuilder.Append(versions[i]);
                stringBuilder.Append('.');
            }

            stringBuilder.Append(versions[versions.Length - 1]);
            return stringBuilder.ToString();
        }

        /// <summary>
        /// Stores the caller's array reference itself, so later changes to that array change this
        /// version.
        /// </summary>
        public VersionNumber(uint[] versionNumbers)
        {
            this.versions = versionNumbers;
        }

        /// <summary>
        /// Parses a string of format [number].[number]...[number] into a VersionNumber class
        /// </summary>
        /// <param name="value">
        /// The string of format [number].[number]...[number]
        /// </param>
        public VersionNumber(string value)
        {
            // "1.2" gives {1,2}. An empty string, "1..2" or a negative part fails TryParse and
            // throws ArgumentException. uint.TryParse's default style accepts leading and trailing
            // spaces, so " 1" is accepted.
            string[] vals = value.Split('.');
            if (vals.Length==0)
            {
                throw new ArgumentException("Bad format!");
            }
            versions = new uint[vals.Length];
            for (int i = 0; i < vals.Length; i++)
            {
                if (!uint.TryParse(vals[i], out versions[i]))
                {
                    throw new ArgumentException("Bad format!");
                }
            }
        }
    }
}

/*
 * Wraps a DotNetZip archive together with the file it is saved to. It adds attachments and XML
 * reports as entries, reads entries back as streams or documents, and collects header details of
 * the stored reports. Entries are addressed by paths of the form folder\name, built from the
 * attachment and reports folder constants. Save writes the archive to the file, disposes it and
 * reopens it from disk with UTF-8 alternate encoding, so ZipArchive refers to a new instance
 * afterwards. Dispose releases the current archive only when one is set.
 */
using System;
using System.Text;
using Ionic.Zip;
using System.IO;
using System.Xml.Linq;
using Manager.Util;

namespace Manager.Database.GUIDataHelper
{
    [Serializable]
    public class ZipFileInfo : IDisposable
    {
        // Members
        private ZipFile _zipArchive = null;
        private FileInfo _fileInfo = null;
        /// <summary>
        /// When true, Save shows no confirmation message whatever showMessage says.
        /// </summary>
        private bool _isVirtual = false;
        
        // Constructors
        public ZipFileInfo(FileInfo file) : base()
        {
            _fileInfo = file;
        }

        public ZipFileInfo(): base()
        {
        }

        public ZipFileInfo(FileInfo fileInfo, bool isVirtual): base()
        {
            _fileInfo = fileInfo;
            _isVirtual = isVirtual;
        }

        // Properties
        public ZipFile ZipArchive
        {
        	get { return _zipArchive; }
        	set { _zipArchive = value; }
        }
        public FileInfo FileInfo
        {
        	get { return _fileInfo; }
            set { _fileInfo = value; }
        }
        /// <summary>
        /// Zip, ZipFile, file and the get/set methods are aliases that read and write the same two
        /// backing fields.
        /// </summary>
        public ZipFile Zip
        {
            get { return ZipArchive; }
            set { ZipArchive = value; }
        }
        public ZipFile ZipFile
        {
            get { return ZipArchive; }
            set { ZipArchive = value; }
        }
        public FileInfo file
        {
            get { return FileInfo; }
            set { FileInfo = value; }
        }
        public ZipFile getZipFile()
        {
            return ZipArchive;
        }
        public void setZipFile(ZipFile zipFile)
        {
            ZipArchive = zipFile;
        }
        public bool IsVirtual
        {
            get { return _isVirtual; }
            set { _isVirtual = value; }
        }
        
        // Methods
        public void Save(bool showMessage)
        {
            // Assert
            if (ZipArchive == null)
            {
                // With no archive loaded, Save does nothing and raises no error.
                return;
            }

            // After a successful save ZipArchive is a new instance read from disk, so a reference
            // to the previous ZipFile object no longer points at the live archive. Failures are
            // logged and rethrown.
            try
            {
                //Refresh the file information
                FileInfo = new FileInfo(FileInfo.FullName);

                //Save Reports       
                ZipArchive.Save(FileInfo.FullName);

                //Close database zip archive
                ZipArchive.Dispose();

                //Reopen the saved zip archive
                ZipArchive = ZipFile.Read(FileInfo.FullName);
                // The reopened archive uses UTF-8 for entry names and comments on every entry, not
                // only on those that need it.
                ZipArchive.AlternateEncodingUsage = ZipOption.Always;
                ZipArchive.AlternateEncoding = System.Text.Encoding.UTF8;

                // The message box appears only for non-virtual archives and only when the caller
                // asks for it.
                if (IsVirtual == false && showMessage == true)
                {
                    System.Windows.Forms.MessageBox.Show(global::ResourceDealer.Properties.Messages.DatabaseSaved, global::ResourceDealer.Properties.Resources.InfoCaption);
                }

            }
            catch (Exception ex)
            {
                Logger.LogError("Save", ex);
                throw;
            }
        }

        internal void RefreshVirtualFlag()
        {
            _isVirtual = (IsVirtual == true) ? true : false;
        }

        internal void SetFileName(string strModifiedFile)
        {
            FileInfo = new FileInfo(strModifiedFile);
            _isVirtual = (IsVirtual == true) ? true : false;
        }

        public string AddAttachment(FileInfo attachedFile)
        {
            string strFileName = attachedFile.FullName;
            string strFolder = AppUtility.Constants.ATTACHMENT_FOLDER;

            // Check if the file already exists in the attachment folder
            if (ZipArchive[String.Format("{0}\\{1}", strFolder, attachedFile.Name)] == null)
            {
                // AddFile stores the file under strFolder using only its file name, which is the
                // same folder\name key checked above. A second file with the same name is
                // therefore refused rather than replaced.
                ZipEntry entry = ZipArchive.AddFile(strFileName, strFolder);

                ZipEntry attachmentEntry = entry;
                // The entry comment records the folder, a backslash, a semicolon and the file
                // name; folder F and file a.pdf give F\;a.pdf.
                attachmentEntry.Comment = String.Concat(new string[] { strFolder, "\\", string.Empty, ";", attachedFile.Name });

                // The returned archive path is the key that ExtractAttachment and GetStream
                // accept.
                return entry.FileName;
            }
            else
            {
                System.Windows.Forms.MessageBox.Show(global::ResourceDealer.Properties.Messages.AttachmentExists);
                // On a duplicate name the user is told, null is returned and the archive is left
                // unchanged.
                return null;
            }
        }

        public void AddXMLReport(XDocument xDoc, string fileName)
        {
            try
            {
                // Create a string writer to store the temporal file
                StringWriter strWriter = new StringWriter();
                // The report is serialized without indentation and stored as UTF-16 text under the
                // reports folder; the new entry lives only in memory until Save writes the
                // archive.
                xDoc.Save(strWriter, SaveOptions.DisableFormatting);

                // Create the entry in the memory and save it to the folder
                ZipArchive.AddEntry(String.Format("{0}\\{1}", AppUtility.Constants.REPORTS_FOLDER, fileName), 
                                    strWriter.ToString(), System.Text.Encoding.Unicode);
            }
            catch (ZipException ex)
            {
                Logger.LogError("AddXMLReport", ex);
                throw;
            }
            catch (Exception ex)
            {
                Logger.LogError("AddXMLReport", ex);
                throw;
            }

            RefreshVirtualFlag();
        }

        public string ExtractAttachment(string filepath, string directoryToExtract)
        {
            try
            {
                // Unzip to directoryToExtract
                ZipEntry zipEntry = ZipArchive[filepath];

                // A missing entry yields null instead of an exception.
                if (zipEntry == null)
                {
                    return null;
                }

                using (MemoryStream memory = new MemoryStream())
                {
                    // Extraction recreates the entry's folder path under directoryToExtract and
                    // overwrites an existing file there; the returned path joins the target
                    // directory with the entry path.
                    zipEntry.Extract(directoryToExtract, ExtractExistingFileAction.OverwriteSilently);
                    return System.IO.Path.Combine(directoryToExtract, filepath);
                }
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        public Stream GetStream(string filepath)
        {
                  // The caller owns the returned stream and must dispose it; for an unknown path
                  // the indexer returns null and the call throws.
                  try{    return ZipArchive[filepath].OpenReader();
                   }
            catch (Exception ex)
            {
                throw;
            }
        }

        public bool IsFileNameExcepted(string directoryName, string name)
        {
            // True when an entry already exists at directory\name. On Windows, Path.Combine joins
            // with the backslash that AddAttachment uses in its keys.
            return (ZipArchive[Path.Combine(directoryName, name)] != null) ? true :false;
        }

        public StructureHelper.ReportInfoCollection GetReportInfoList()
        {
            StructureHelper.ReportInfoCollection reportInfoList = new StructureHelper.ReportInfoCollection();
            
            // Avoid problems with folders and files with same name
            foreach (ZipEntry zipItem in ZipArchive.Entries)
            {
                // Directory entries are skipped, so a folder whose name begins with the reports
                // folder text is never parsed as XML.
                if (zipItem.IsDirectory == false)
                {
                    // This is a plain prefix test on the entry name, so any file whose path starts
                    // with the reports folder text is treated as a report.
                    if (zipItem.FileName.StartsWith(AppUtility.Constants.REPORTS_FOLDER))
                    {
                        XDocument xReportHeader;
                        try
                        {
                            using (Stream reader = zipItem.OpenReader())
                            {
                                // Each report is loaded in full, and its date, name, author, id,
                                // certificate name and structure object id are then read from it.
                                xReportHeader = XDocument.Load(reader);
                            }
                            DateTime? testDate = StructureHelper.XHelper.GetDate(xReportHeader);
                            string strName = StructureHelper.XHelper.GetName(xReportHeader);
                            string strAuthor = StructureHelper.XHelper.GetAuthor(xReportHeader);
                            int iID = StructureHelper.XHelper.GetId(xReportHeader);

                            reportInfoList.Add(new StructureHelper.ReportHeaderInformation(zipItem.FileName, testDate, strName, strAuthor, iID) { CertificateName = StructureHelper.XHelper.GetCertificateName(xReportHeader), StructureObjectId = StructureHelper.XHelper.GetStructureObjectId(xReportHeader) });
                        }
                        catch (Exception ex)
                        {
                            // A report that cannot be read or parsed is logged and left out, so
                            // the list holds only readable reports and may be empty.
                            Logger.LogError("GetReportInfoList", ex);
                        }
                    }
                }
            }

            return reportInfoList;
        }

        public XDocument GetXMLReportFile(string fileName)
        {
            // fileName must be the full entry path; an unknown name makes the indexer return null
            // and OpenReader throws.
            using (Stream reader = ZipArchive[fileName].OpenReader())
            {
                return XDocument.Load(reader);
            }
        }

 
        #region IDisposable Members

        public void Dispose()
        {
            // Only the archive is released; the FileInfo and the virtual flag keep their values.
            if (ZipArchive != null)
            {
                ZipArchive.Dispose();
            }
        }

        #endregion
    }
}

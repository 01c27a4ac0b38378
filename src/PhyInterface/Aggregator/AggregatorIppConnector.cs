/*
 * Drives an instrument over a serial link by sending text commands through the IIppPacketCmps
 * composer taken from Root, then parsing the key=value reply lines into storage listings, folder
 * trees, buffer sizes and error codes. Most public methods return an IppStatusHolder, and the
 * composer's Ok is rewritten as NoError so callers test one value. Multi-step operations stop at
 * the first step that isn't NoError. Transfers keep a fixed order: clear the instrument's
 * temporary folder, query COM_BUF_SIZE, move files one by one with that size stored in the shared
 * serial properties, then ask the instrument to convert XML and projects or import autotests.
 * Composer progress callbacks are forwarded to the three delegates given to the constructor.
 */
#region using directives

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using PhyInterface.CompositionRoot;
using PhyInterface.StructureTranslator.BaseObjectsAndInterfaces;
using PhyInterface.StructureTranslator.BaseObjectsAndInterfaces.CallBackObjects;
using PhyInterface.StructureTranslator.BaseObjectsAndInterfaces.CallBackObjects.GeneralCallBackObjects;
using PhyInterface.StructureTranslator.BaseObjectsAndInterfaces.Ipp;
using PhyInterface.StructureTranslator.BaseObjectsAndInterfaces.Ipp.IppInterfaces;
using PhyInterface.StructureTranslator.BaseObjectsAndInterfaces.SerialPortData;
using PhyInterface.StructureTranslator.Helpers;

#endregion

namespace PhyInterface.Aggregator
{
    public class AggregatorIppConnector
    {
        /// <summary>
        /// Picks the base folder for UploadSingleFile: ToProjects uses the temporary folder,
        /// ToExports the exports folder, and None makes it throw.
        /// </summary>
        public enum InstrumentUploadTo
        {
            ToProjects,
            ToExports,
            None
        }

        /// <summary>
        /// Selects the command and argument order in the private ConvertBetweenProjectAndXml
        /// overload, and whether the public overload first clears a temporary target.
        /// </summary>
        public enum InstrumentConversionType
        {
            FromXmlToProject,
            FromProjectToXml
        }

        /// <summary>
        /// Numeric codes parsed from "ERROR;E" reply lines by ConvertToError; NoError is -1.
        /// </summary>
        public enum InstrumentInternalStatus
        {
            NoError=-1,
            FileFolderDoesntExists=9,
            RegionsIncompatible=12,
            CrcNotOk=13
        }

        /// <summary>
        /// Encoding passed to SendFile for uploads; downloads use ReceiveFile, which takes no
        /// encoding here.
        /// </summary>
        private const IppTransferEncoding IppEncoding = IppTransferEncoding.A7Bit;

        /// <summary>
        /// Relative instrument-side path used as a staging area by the conversion, download and
        /// upload sequences; DIR_DELETE_ALL clears it at the start of each multi-step operation.
        /// </summary>
        public const string DefaultInstrumentTemporaryDirectoryName = @".\__MOS__\TEMP_PC";
        public const string DefaultInstrumentExportDirectoryName = @".\__MOS__\EXPORTS";

        /// <summary>
        /// Shared by every call; UploadSingleFileToInstrument and DownloadSingleFile overwrite its
        /// UploadDownloadBufferSize before each transfer, so the value left behind is the last size
        /// queried.
        /// </summary>
        private readonly SerialPortProperties _serialProperties;

        /// <summary>
        /// Raised through serialInterface_DownloadCountReset with the expected item count and a
        /// phase marker; the conversion sends 100 items with ProgressStepExecutedOnlyProgress
        /// before it starts and 0 with EndOfDownload after it ends.
        /// </summary>
        internal event CountReset DownloadCountReset;

        internal event DownloadStep DownloadStepExecuted;

        internal event ProgressStep DownloadProggresExecuted;

        /// <summary>
        /// The given delegates become the initial subscribers of the three events; any of them may
        /// be null, because the forwarding handlers check for null before raising.
        /// </summary>
        public AggregatorIppConnector(SerialPortProperties serProperties, CountReset countReset, DownloadStep downloadStep, ProgressStep downloadProgress)
        {
            _serialProperties = serProperties;
            DownloadCountReset = countReset;
            DownloadStepExecuted = downloadStep;
            DownloadProggresExecuted = downloadProgress;
        }

        /// <summary>
        /// Sends FILES_DIR and sorts each "KEY=value" reply line into project, XML and autotest
        /// entries. OPENED lines are not added as entries. Instead they mark an already listed
        /// entry whose WholePath matches exactly. On failure files is null and the composer status
        /// is returned unchanged.
        /// </summary>
        public IppStatusHolder GetInstrumentsProjectsAndBackupFiles(out List<InstrumentStorageBlock> files)
        {
            IIppAggregatedPck ippAgrOut;

            var filesDir = new IppCommand("FILES_DIR", new List<string>() { "DONE" });
            var result = Root.Instance.GetObject<IIppPacketCmps>().SendReciveStandardPackage(_serialProperties, filesDir, out ippAgrOut);
            if (result != IppPackageComposerStatus.Ok)
            {
                files = null;
                return new IppStatusHolder(result, "Action: FILES_DIR", null);
            }

            var allData = ippAgrOut.GetAllPackagesDatas(Encoding.UTF8);
            files = new List<InstrumentStorageBlock>();
            var openedProjectList = new List<string>();
            foreach (var myString in allData)
            {
                // A value that contains '=' splits into more than two parts and is skipped; for
                // example "PROJECT=a=b" gives three elements. Unknown keys are also ignored.
                var elements = myString.Split(new[] { '=' });
                if (elements.Length == 2)
                {
                    if (elements[0] == "PROJECT")
                    {
                        files.Add(new InstrumentStorageBlock(elements[1], InstrumentStorageBlockType.ProjectFile));
                    }
                    else if (elements[0] == "XMLFILE")
                    {
                        files.Add(new InstrumentStorageBlock(elements[1], InstrumentStorageBlockType.XmlFile));
                    }
                    else if (elements[0] == "AUTOTEST")
                    {
                        files.Add(new InstrumentStorageBlock(elements[1], InstrumentStorageBlockType.AutotestFile));
                    }
                    else if (elements[0] == "OPENED")
                    {
                        openedProjectList.Add(elements[1]);
                    }
                }
            }

            // Matching runs only after all lines are read, so an OPENED line may come before its
            // PROJECT line. The comparison is ordinal and case-sensitive. SingleOrDefault throws
            // if two entries share the same path, and an opened path with no entry is ignored.
            foreach (var openedProject in openedProjectList)
            {
                var exists = files.SingleOrDefault(x => String.CompareOrdinal(x.WholePath, openedProject) == 0);
                if (exists != null)
                {
                    exists.IsOpened = true;
                }
            }

            return new IppStatusHolder(IppPackageComposerStatus.NoError, "Action: FILES_DIR");
        }

        /// <summary>
        /// Lists one folder level with "DIR;F=&lt;startDir&gt;". Each "F=" line becomes an XmlFile
        /// entry and each "D=" line a FolderFile entry, and the path is built as startDir, a
        /// backslash, then the name. For example startDir ".\X" with "F=a.xml" gives ".\X\a.xml".
        /// Every F entry is typed XmlFile whatever its extension, and subfolders are not entered.
        /// </summary>
        public IppStatusHolder GetInstrumentsFoldersAndFiles(string startDir, out List<InstrumentStorageBlock> files)
        {
            IIppAggregatedPck agrPackage;
            var ippCmps = Root.Instance.GetObject<IIppPacketCmps>();

            string fileCommandToSend = String.Format("DIR;F={0}", startDir);

            var filesDir = new IppCommand(fileCommandToSend, new List<string>() { "DONE" });
            var result = ippCmps.SendReciveStandardPackage(_serialProperties, filesDir, out agrPackage);
            if (result != IppPackageComposerStatus.Ok)
            {
                files = null;
                return new IppStatusHolder(result, "Action: DIR", null);
            }

            var allData = agrPackage.GetAllPackagesDatas(Encoding.UTF8);
            files = new List<InstrumentStorageBlock>();
            foreach (var myString in allData)
            {
                var element = myString.Split(new[] { '=' });
                if (element.Length == 2)
                {
                    if (element[0] == "F")
                    {
                        files.Add(new InstrumentStorageBlock(startDir + @"\" + element[1], InstrumentStorageBlockType.XmlFile));
                    }
                    else if (element[0] == "D")
                    {
                        files.Add(new InstrumentStorageBlock(startDir + @"\" + element[1], InstrumentStorageBlockType.FolderFile));
                    }
                }
            }

            return new IppStatusHolder(IppPackageComposerStatus.NoError, "Action: DIR");
        }

        /// <summary>
        /// For FromXmlToProject the block's WholePath is the source XML and GetProjectName() the
        /// target, with no clearing. For FromProjectToXml the XML goes into the temporary folder
        /// under GetTemporaryProjectName(). That target is deleted first, and a failed delete is
        /// returned before any conversion is sent.
        /// </summary>
        public IppStatusHolder ConvertBetweenProjectAndXml(InstrumentStorageBlock project, InstrumentConversionType type)
        {
            if (type == InstrumentConversionType.FromXmlToProject)
            {
                return ConvertBetweenProjectAndXml(project.GetProjectName(), project.WholePath, type);
            }

            var temporaryProjectPath = DefaultInstrumentTemporaryDirectoryName + @"\" + project.GetTemporaryProjectName();

            var deletionStatus = DeleteProjectOrFile(temporaryProjectPath);
            if (deletionStatus.PackageComposerStatus != IppPackageComposerStatus.NoError)
            {
                return deletionStatus;
            }

            return ConvertBetweenProjectAndXml(project.GetFullProjectPathAndName(), temporaryProjectPath, type);
        }

        /// <summary>
        /// Runs four steps in order: clear the whole temporary folder, convert the project to XML
        /// into it, list the result tree, and download every file in it. After each step the merged
        /// status is checked, and file is set to null on any failure. On success file is the folder
        /// holder with each child file's FileContent filled.
        /// </summary>
        public IppStatusHolder ConvertAndDownloadProjectToXml(InstrumentStorageBlock project, out FileHolder file)
        {
            var statusHolder = new IppStatusHolder(IppPackageComposerStatus.NoError);

            var deletionStatus = DeleteDirectoryAndContent(DefaultInstrumentTemporaryDirectoryName);
            statusHolder.AddDataFromHolder(deletionStatus);
            if (statusHolder.PackageComposerStatus != IppPackageComposerStatus.NoError)
            {
                file = null;
                return statusHolder;
            }


            var status = ConvertBetweenProjectAndXml(project, InstrumentConversionType.FromProjectToXml);
            statusHolder.AddDataFromHolder(status);
            if (statusHolder.PackageComposerStatus != IppPackageComposerStatus.NoError)
            {
                file = null;
                return statusHolder;
            }

            var temporaryProjectPath = DefaultInstrumentTemporaryDirectoryName + @"\" + project.GetTemporaryProjectName();
            file = new FileHolder(temporaryProjectPath, string.Empty);

            var downloadStatus = DownloadDirectory(file);
            statusHolder.AddDataFromHolder(downloadStatus);
            if (statusHolder.PackageComposerStatus != IppPackageComposerStatus.NoError)
            {
                file = null;
                return statusHolder;
            }

            return statusHolder;
        }

        /// <summary>
        /// Fills file.ChildList recursively first, then queries the transfer size, then downloads.
        /// The tree must be built before DownloadFilesRecursevly runs, because that method only
        /// walks ChildList. A failed listing or size query returns before any file is read.
        /// </summary>
        public IppStatusHolder DownloadDirectory(FileHolder file)
        {
            var statusHolder = GetFilesAndFolderInDirectory(file);
            if (statusHolder.PackageComposerStatus != IppPackageComposerStatus.NoError)
            {
                return statusHolder;
            }

            int transferBuffer = 0;
            var getBufOut = GetInstrumentTransferDataBufferSize(out transferBuffer);
            statusHolder.AddDataFromHolder(getBufOut);
            if (statusHolder.PackageComposerStatus != IppPackageComposerStatus.NoError)
            {
                return statusHolder;
            }

            var getAllFilesOut = DownloadFilesRecursevly(transferBuffer, file);
            statusHolder.AddDataFromHolder(getAllFilesOut);

            return getAllFilesOut;

        }

        /// <summary>
        /// Walks the tree depth-first in ChildList order and stops at the first failing file. An
        /// entry with an empty FileName is treated as a folder and descended into; any other entry
        /// is read from FullName. Content is assigned only after a successful read, so files before
        /// a failure keep theirs and later ones stay unset.
        /// </summary>
        private IppStatusHolder DownloadFilesRecursevly(int bufferSize, FileHolder file)
        {
            foreach (var subFile in file.ChildList)
            {
                if (!string.IsNullOrEmpty(subFile.FileName))
                {
                    var container = new ByteArrayBuilder();
                    var status = DownloadSingleFile(bufferSize, subFile.FullName, out container);

                    if (status.PackageComposerStatus != IppPackageComposerStatus.NoError)
                    {
                        return status;
                    }

                    subFile.FileContent = container;
                }
                else
                {
                    var subFolderStatus = DownloadFilesRecursevly(bufferSize, subFile);
                    if (subFolderStatus.PackageComposerStatus != IppPackageComposerStatus.NoError)
                    {
                        return subFolderStatus;
                    }
                }
            }

            return new IppStatusHolder(IppPackageComposerStatus.NoError, string.Format("Action: DownloadFile: {0}", file.FolderName));
        }

        /// <summary>
        /// Sends "DIR;F=&lt;FolderName&gt;" and appends a child holder per reply line. A "D=" line
        /// is listed at once by a recursive call, so one round trip is made per folder, in depth
        /// order, before the remaining lines of the current reply are handled. The first failing
        /// level is returned with its parsed error codes.
        /// </summary>
        public IppStatusHolder GetFilesAndFolderInDirectory(FileHolder file)
        {
            IIppAggregatedPck agrPackage;
            var ippCmps = Root.Instance.GetObject<IIppPacketCmps>();
            var ret = ippCmps.SendReciveStandardPackage(_serialProperties, new IppCommand(string.Format("DIR;F={0}", file.FolderName), new List<string> { "DONE" }), out agrPackage);
            if (ret != IppPackageComposerStatus.Ok)
            {
                return new IppStatusHolder(ret, string.Format("Action: DIR;F={0}", file.FolderName), ConvertToError(agrPackage));
            }

            var allData = agrPackage.GetAllPackagesDatas(Encoding.UTF8);
            foreach (var myString in allData)
            {
                // Replace strips every "F=" in the line, not only the prefix. Files keep the
                // parent folder and take the name as the second argument, while folders get the
                // joined path and an empty name, which is how DownloadFilesRecursevly tells them
                // apart.
                if (myString.StartsWith("F="))
                {
                    var tempFile = new FileHolder(file.FolderName, myString.Replace("F=", string.Empty));
                    file.ChildList.Add(tempFile);
                }
                else if (myString.StartsWith("D="))
                {
                    var tempFile = new FileHolder(file.FolderName + "\\" + myString.Replace("D=", string.Empty), string.Empty);
                    file.ChildList.Add(tempFile);

                    var getFileOut = GetFilesAndFolderInDirectory(tempFile);
                    if (getFileOut.PackageComposerStatus != IppPackageComposerStatus.NoError)
                    {
                        return getFileOut;
                    }
                }
            }

            return new IppStatusHolder(IppPackageComposerStatus.NoError, string.Format("Action: DIR;F={0}", file.FolderName));
        }

        /// <summary>
        /// Mirrors a local folder tree into the instrument's temporary folder, then converts it
        /// into the project toProjectName. The temporary folder is cleared first so no leftover
        /// files join the conversion. Files are sent one at a time and the first failed upload is
        /// returned. Empty local subfolders are not sent, because only files are enumerated.
        /// </summary>
        public IppStatusHolder UploadXmlAndCovertToProject(string directoryName, string toProjectName, InstrumentUploadTo toMemory)
        {
            var statusHolder = new IppStatusHolder(IppPackageComposerStatus.NoError);

            var deletionStatus = DeleteDirectoryAndContent(DefaultInstrumentTemporaryDirectoryName);
            statusHolder.AddDataFromHolder(deletionStatus);
            if (statusHolder.PackageComposerStatus != IppPackageComposerStatus.NoError)
            {
                return statusHolder;
            }

            int transferBuffer = 0;
            var getBufOut = GetInstrumentTransferDataBufferSize(out transferBuffer);
            statusHolder.AddDataFromHolder(getBufOut);
            if (statusHolder.PackageComposerStatus != IppPackageComposerStatus.NoError)
            {
                return statusHolder;
            }

            var topDirectory = new DirectoryInfo(directoryName);
            var allFilesInDirectory = topDirectory.GetFiles("*", SearchOption.AllDirectories).ToList();
            var ippCmps = Root.Instance.GetObject<IIppPacketCmps>();
            ippCmps.DownloadCountReset += serialInterface_DownloadCountReset;
            ippCmps.DownloadStepExecuted += serialInterface_DownloadStepExecuted;

            // Takes the last path segment as the folder name: "C:\data\MyProj" gives "MyProj" and
            // ".\__MOS__\TEMP_PC\MyProj". A trailing separator leaves an empty last segment, so
            // the path then ends in a bare backslash.
            var tempDirCorrectName = directoryName.Split(new[] { '\\', '/' });
            var templateToSave = DefaultInstrumentTemporaryDirectoryName + @"\" + tempDirCorrectName[tempDirCorrectName.Length - 1];

            foreach (var fileInDir in allFilesInDirectory)
            {
                // Catches files that disappear between enumeration and upload; the whole operation
                // stops with FileDoesntExist.
                if (!fileInDir.Exists)
                {
                    return new IppStatusHolder(IppPackageComposerStatus.FileDoesntExist, "UploadXmlAndCovertToProject");
                }

                // Removing directoryName keeps the relative part: "C:\data\MyProj\sub\a.xml"
                // becomes "\sub\a.xml", then ".\__MOS__\TEMP_PC\MyProj\sub\a.xml". This only works
                // when directoryName appears verbatim in FullName. Platform separators are turned
                // into backslashes for the instrument.
                var fileCorrectPlacement = templateToSave + fileInDir.FullName.Replace(directoryName, string.Empty).Replace(Path.DirectorySeparatorChar, '\\');
                var uploadOut = UploadSingleFileToInstrument(transferBuffer, fileCorrectPlacement, fileInDir);
                statusHolder.AddDataFromHolder(uploadOut);
                if (statusHolder.PackageComposerStatus != IppPackageComposerStatus.NoError)
                {
                    return uploadOut;
                }
            }


            var convert = ConvertBetweenProjectAndXml(toProjectName, templateToSave, InstrumentConversionType.FromXmlToProject);
            statusHolder.AddDataFromHolder(convert);
            if (statusHolder.PackageComposerStatus != IppPackageComposerStatus.NoError)
            {
                return convert;
            }

            return statusHolder;

        }

        /// <summary>
        /// Uploads one local file under the folder chosen by toMemory. None throws
        /// ArgumentOutOfRangeException before anything is sent. Path.Combine uses the platform
        /// separator and returns fileName alone if it is rooted. The transfer size is queried on
        /// each call, and only a failed query returns before the upload.
        /// </summary>
        public IppStatusHolder UploadSingleFile(string fileName, FileInfo fileInfo, InstrumentUploadTo toMemory)
        {
            string directory = "";
            if (toMemory == InstrumentUploadTo.ToProjects)
            {
                directory = Path.Combine(DefaultInstrumentTemporaryDirectoryName, fileName);
            }else if (toMemory == InstrumentUploadTo.ToExports)
            {
                directory = Path.Combine(DefaultInstrumentExportDirectoryName, fileName);
            }
            else
            {
                throw new ArgumentOutOfRangeException("toMemory");
            }

            var statusHolder = new IppStatusHolder(IppPackageComposerStatus.NoError);

            int transferBuffer = 0;
            var bufStatus = GetInstrumentTransferDataBufferSize(out transferBuffer);
            statusHolder.AddDataFromHolder(bufStatus);
            if (statusHolder.PackageComposerStatus != IppPackageComposerStatus.NoError)
            {
                return statusHolder;
            }

            var uploadOut = UploadSingleFileToInstrument(transferBuffer, directory, fileInfo);
            statusHolder.AddDataFromHolder(uploadOut);

            return statusHolder;
        }

        /// <summary>
        /// Builds FILE_TO_XML with the project first, or FILE_FROM_XML with the file first. The
        /// progress reset is raised before the call and EndOfDownload after it whatever the
        /// outcome. 15000 is passed as the last argument, which the other calls leave out. A non-Ok
        /// composer status is returned as is; otherwise it becomes NoError, with error codes parsed
        /// from the reply.
        /// </summary>
        private IppStatusHolder ConvertBetweenProjectAndXml(string projectWholePath, string fileWholePath, InstrumentConversionType type)
        {
            var serIf = Root.Instance.GetObject<IIppPacketCmps>();
            IIppAggregatedPck agrPackage;
                string command = string.Empty;

                if (type == InstrumentConversionType.FromProjectToXml)
                {
                    command = String.Format("FILE_TO_XML;P={0};F={1}", projectWholePath, fileWholePath);
                }
                else if (type == InstrumentConversionType.FromXmlToProject)
                {
                    command = String.Format("FILE_FROM_XML;F={0};P={1}", fileWholePath, projectWholePath);
                }

                serialInterface_DownloadCountReset(100, CallBackDownloadEvents.ProgressStepExecutedOnlyProgress);
                serIf.ProgressStepExecuted += serialInterface_ProgressStepExecuted;
                var ret = serIf.SendReciveStandardPackage(_serialProperties, new IppCommand(command,new List<string>() { "DONE" }, new List<string>() { "ERROR;E" }, true), out agrPackage, 15000);
                serialInterface_DownloadCountReset(0, CallBackDownloadEvents.EndOfDownload);


                return new IppStatusHolder(ret != IppPackageComposerStatus.Ok ? ret : IppPackageComposerStatus.NoError, "Action: " + command, ConvertToError(agrPackage));

        }

        /// <summary>
        /// Same staging sequence as UploadXmlAndCovertToProject (clear, size query, mirror files),
        /// but it finishes with AUTOTEST_IMP into atGroupName. The import result is merged into the
        /// holder rather than returned on its own. A missing file reports the action text of the
        /// XML upload method.
        /// </summary>
        public IppStatusHolder UploadAutotestToInstrument(string directoryName, string atGroupName)
        {
            var statusHolder = new IppStatusHolder(IppPackageComposerStatus.NoError);

            var deletionStatus = DeleteDirectoryAndContent(DefaultInstrumentTemporaryDirectoryName);
            statusHolder.AddDataFromHolder(deletionStatus);
            if (statusHolder.PackageComposerStatus != IppPackageComposerStatus.NoError)
            {
                return statusHolder;
            }

            int transferBuffer = 0;
            var getBufOut = GetInstrumentTransferDataBufferSize(out transferBuffer);
            statusHolder.AddDataFromHolder(getBufOut);
            if (statusHolder.PackageComposerStatus != IppPackageComposerStatus.NoError)
            {
                return statusHolder;
            }

            var topDirectory = new DirectoryInfo(directoryName);
            var allFilesInDirectory = topDirectory.GetFiles("*", SearchOption.AllDirectories).ToList();
            var ippCmps = Root.Instance.GetObject<IIppPacketCmps>();
            ippCmps.DownloadCountReset += serialInterface_DownloadCountReset;
            ippCmps.DownloadStepExecuted += serialInterface_DownloadStepExecuted;

            var tempDirCorrectName = directoryName.Split(new[] { '\\', '/' });
            var templateToSave = DefaultInstrumentTemporaryDirectoryName + @"\" + tempDirCorrectName[tempDirCorrectName.Length - 1];

            foreach (var fileInDir in allFilesInDirectory)
            {
                if (!fileInDir.Exists)
                {
                    return new IppStatusHolder(IppPackageComposerStatus.FileDoesntExist, "UploadXmlAndCovertToProject");
                }

                var fileCorrectPlacement = templateToSave + fileInDir.FullName.Replace(directoryName, string.Empty).Replace(Path.DirectorySeparatorChar, '\\');
                var uploadOut = UploadSingleFileToInstrument(transferBuffer, fileCorrectPlacement, fileInDir);
                statusHolder.AddDataFromHolder(uploadOut);
                if (statusHolder.PackageComposerStatus != IppPackageComposerStatus.NoError)
                {
                    return uploadOut;
                }
            }


            var convert = ConvertUploadedAutoTestToAutoTestGroup(templateToSave, atGroupName);
            statusHolder.AddDataFromHolder(convert);

            return statusHolder;
        }

        /// <summary>
        /// Sends "AUTOTEST_IMP;F=&lt;uploadedPath&gt;;P=&lt;group&gt;". Unlike the project
        /// conversion it raises no count reset or end marker around the call and passes no extra
        /// final argument. Reply errors are parsed the same way.
        /// </summary>
        private IppStatusHolder ConvertUploadedAutoTestToAutoTestGroup(string uploadedPath, string autotestGroupName)
        {
            var serIf = Root.Instance.GetObject<IIppPacketCmps>();
            IIppAggregatedPck agrPackage;
            string command = string.Format("AUTOTEST_IMP;F={0};P={1}", uploadedPath, autotestGroupName);

            serIf.ProgressStepExecuted += serialInterface_ProgressStepExecuted;
            var ret = serIf.SendReciveStandardPackage(_serialProperties, new IppCommand(command, new List<string>() { "DONE" }, new List<string>() { "ERROR;E" }, true), out agrPackage);


            return new IppStatusHolder(ret != IppPackageComposerStatus.Ok ? ret : IppPackageComposerStatus.NoError, "Action: " + command, ConvertToError(agrPackage));

        }

        /// <summary>
        /// Stores the queried size in the shared serial properties right before SendFile, which
        /// reads them. The returned reply lines are scanned for "ERROR;E" codes into the status
        /// holder.
        /// </summary>
        private IppStatusHolder UploadSingleFileToInstrument(int bufferSize, string fileName, FileInfo fileInfo)
        {
            var statusHolder = new IppStatusHolder(IppPackageComposerStatus.NoError);

            var serIf = Root.Instance.GetObject<IIppPacketCmps>();
            serIf.DownloadCountReset += serialInterface_DownloadCountReset;
            serIf.DownloadStepExecuted += serialInterface_DownloadStepExecuted;


            var consStr = new List<string>();
            _serialProperties.UploadDownloadBufferSize = bufferSize;
            var status = serIf.SendFile(_serialProperties, fileName, fileInfo, IppEncoding, out consStr);
            statusHolder.AddDataFromHolder(new IppStatusHolder(status, "Action: UploadingSingleFile", ConvertToError(consStr)));
            return statusHolder;
        }

        /// <summary>
        /// Sets the shared buffer size, then reads fileName into fileContainer through ReceiveFile.
        /// The ReceiveFile status is returned directly, with no Ok-to-NoError mapping, together
        /// with any "ERROR;E" codes from the reply lines.
        /// </summary>
        public IppStatusHolder DownloadSingleFile(int bufferSize, string fileName, out ByteArrayBuilder fileContainer)
        {
            var serIf = Root.Instance.GetObject<IIppPacketCmps>();
            serIf.DownloadCountReset += serialInterface_DownloadCountReset;
            serIf.DownloadStepExecuted += serialInterface_DownloadStepExecuted;


            var consStr = new List<string>();
            _serialProperties.UploadDownloadBufferSize = bufferSize;
            var status = serIf.ReceiveFile(_serialProperties, fileName, out fileContainer, out consStr);
            return new IppStatusHolder(status, "Action: DownloadSingleFile", ConvertToError(consStr));
        }

        public IppStatusHolder SetDateTimeToTheInstrument(DateTime dtm)
        {
            // The custom format puts day, month and year separated by dots, then a 24-hour time.
            // With no culture passed, ':' becomes the current culture's time separator.
            string command = string.Format("SET_TIME;D={0}", dtm.ToString("dd.MM.yyyy HH:mm:ss"));
            string returnData;
            return new IppStatusHolder(GetSingleReturn(new IppCommand(command,new List<string>() { "DONE" },new List<string>() { "ERROR;E" }), out returnData), "Action: SetDateTime");
        }

        public IppStatusHolder InstallLincence(string licenceIn)
        {
            string command = string.Format("KEYADD;K={0}", licenceIn);
            string returnData;
            return new IppStatusHolder(GetSingleReturn(new IppCommand(command, new List<string>() { "DONE" }, new List<string>() { "ERROR;E" }), out returnData), "Action: KEYADD");
        }

        public IppStatusHolder RemoveLincence(int licencePossition)
        {
            // Unlike the other commands this one has no '='; for example position 2 gives
            // "KEYDELETE;I2".
            string command = string.Format("KEYDELETE;I{0}", licencePossition);
            string returnData;
            return new IppStatusHolder(GetSingleReturn(new IppCommand(command, new List<string>() { "DONE" }, new List<string>() { "ERROR;E" }), out returnData), "Action:KEYDELETE");
        }

        public IppStatusHolder DeleteProjectOrFile(string fileName)
        {
            string command = string.Format("FILE_DELETE;F={0}", fileName);
            string returnData;
            return new IppStatusHolder(GetSingleReturn(new IppCommand(command, new List<string>() { "DONE" }, new List<string>() { "ERROR;E" }), out returnData), "Action: FILE_DELETE");
        }

        public IppStatusHolder DeleteDirectoryAndContent(string directoryName)
        {
            string command = string.Format("DIR_DELETE_ALL;F={0}", directoryName);
            string returnData;
            return new IppStatusHolder(GetSingleReturn(new IppCommand(command, new List<string>() { "DONE" }, new List<string>() { "ERROR;E" }), out returnData), "Action: DIR_DELETE_ALL");
        }

        /// <summary>
        /// transferBuffer stays -1 on failure. On success the reply is expected as
        /// "COM_BUF_SIZE;R=&lt;n&gt;", for example "COM_BUF_SIZE;R=512" gives 512. Any other
        /// leftover text makes Convert.ToInt32 throw instead of returning a status.
        /// </summary>
        public IppStatusHolder GetInstrumentTransferDataBufferSize(out int transferBuffer)
        {
            transferBuffer = -1;
            string command = string.Format("COM_BUF_SIZE");
            string returnData;

            var status = GetSingleReturn(new IppCommand(command, new List<string> { "COM_BUF_SIZE;R" }, null, false, false), out returnData);

            if (status != IppPackageComposerStatus.NoError)
            {
                return new IppStatusHolder(status, "Action: COM_BUF_SIZE");
            }

            transferBuffer = Convert.ToInt32(returnData.Replace("COM_BUF_SIZE;R=", string.Empty));

            return new IppStatusHolder(status, "Action: COM_BUF_SIZE");
        }

        /// <summary>
        /// Sends one command and joins the whole reply into a single UTF-8 string. Ok is mapped to
        /// NoError, which the public wrappers pass on. On failure data is null, and the composer
        /// status is returned unchanged.
        /// </summary>
        internal IppPackageComposerStatus GetSingleReturn(IppCommand command, out string data)
        {
            IIppAggregatedPck agrPackage;
            var ippCmps = Root.Instance.GetObject<IIppPacketCmps>();
            var ret = ippCmps.SendReciveStandardPackage(_serialProperties, command, out agrPackage);
            if (ret != IppPackageComposerStatus.Ok)
            {
                data = null;
                return ret;
            }

            data = agrPackage.GetAllDataAsString(Encoding.UTF8);
            return IppPackageComposerStatus.NoError;
        }

        /// <summary>
        /// Forwards composer step callbacks to this class's event; the null check covers an event
        /// with no subscribers.
        /// </summary>
        void serialInterface_DownloadStepExecuted()
        {
            if (DownloadStepExecuted != null)
            {
                DownloadStepExecuted();
            }
        }

        void serialInterface_DownloadCountReset(int numberOfItemsExpected, CallBackDownloadEvents events)
        {
            if (DownloadCountReset != null)
            {
                DownloadCountReset(numberOfItemsExpected, events);
            }
        }

        void serialInterface_ProgressStepExecuted(int proc)
        {
            if (DownloadProggresExecuted != null)
            {
                DownloadProggresExecuted(proc);
            }
        }

        /// <summary>
        /// Returns an empty list for null or empty input. Only lines starting with "ERROR;E" count,
        /// and the text after that prefix, as given by TrimStartOnEq, is parsed as an integer. A
        /// non-numeric code throws. A number with no named member is still cast into the enum
        /// without error.
        /// </summary>
        private static List<InstrumentInternalStatus> ConvertToError(List<string> dataIn)
        {
            if (dataIn == null || !dataIn.Any())
            {
                return new List<InstrumentInternalStatus>();
            }

            var ret = new List<InstrumentInternalStatus>();
            foreach (var data in dataIn)
            {
                if (data.StartsWith("ERROR;E"))
                {
                    var subData = data.TrimStartOnEq("ERROR;E");
                    ret.Add((InstrumentInternalStatus)Convert.ToInt32(subData));
                }
            }

            return ret;
        }

        /// <summary>
        /// A null package gives no codes, so callers can pass the out value of a failed exchange
        /// without checking it.
        /// </summary>
        private static List<InstrumentInternalStatus> ConvertToError(IIppAggregatedPck outPck)
        {
            var dataTemp = new List<string>();
            if (outPck == null)
            {
                return new List<InstrumentInternalStatus>();
            }

            dataTemp.AddRange(outPck.GetErrorCodes(Encoding.UTF8));
            return ConvertToError(dataTemp);
        }
    }
}
